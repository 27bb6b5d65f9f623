using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SQLParameter
{
    public partial class crlParameter : UserControl
    {
        private const string CRLF = "\r\n";
        private const int MIN_HEIGHT = 24;
        private const int MAX_HEIGHT = 110;

        public crlParameter()
        {
            InitializeComponent();

            // it gets conflicting, typically I leave the control as designed and copy/paste it to different forms
            // and the expand/collapse get "off" when you switch back to the design mode, so hide this
            txtVariableName.Top = -50;
            
            //  this way the contol can be added to the tableloayout after in the run
            BackColor = System.Drawing.Color.White;

            //  set the defaults
            cboDirections.Items.AddRange(Enum.GetNames(typeof(ParameterDirection)));
            cboDirections.SelectedIndex = 0;

            Height = MIN_HEIGHT;
            
            //the forms often take a while to initialize, this is so we don't infect an unitialized control
            _bSetup = true;
        }
        
        //  Events
        #region Events
        //  expanded state events
        public delegate void ParameterExpandedStateEventHandler(object sender, ParameterExpandedStateEventArgs e);

        //  the event itself
        public event ParameterExpandedStateEventHandler ParameterExpandedStateChanged;

        //  checked state events
        public delegate void ParamaterCheckedStateEventHandler(object sender, ParamaterCheckboxChangedEventArgs e);

        //  the event itself
        public event ParamaterCheckedStateEventHandler ParamaterCheckedStateChanged;
        #endregion

        private bool _bSetup = false;
        private Bitmap Image = Properties.Resources.plus;

        private bool _bSelected = false;
        private bool _bChecked = false;
        public bool bChecked { get { return _bChecked; } }

        private ParameterDirection _Direction = ParameterDirection.Input;
        public ParameterDirection Direction { get { return _Direction; } }

        private string _sParameterName = "";
        public string sParameterName {get{return _sParameterName;}
            set{
                _sParameterName = value;
                //  set this now that we have the name
                _Setup();
            }
        }

        private string _sVariableName = "";
        public string sVariableName { get { return _sVariableName; } }

        private object _oValue = null;
        public object oValue { get { return _oValue; } }
        
        /// <summary>
        /// Gets the parameter code.
        /// </summary>
        /// <returns>The builds the parameter code.</returns>
        public string GetParameterCode() {
            string sRet = "";

            //  don't include it if the box isn't checked
            if (_bChecked)
            {
                //  build the base code
                sRet += "SqlParameter " + _sVariableName + " = new SqlParameter(); " + CRLF;
                sRet += _sVariableName + ".Direction = ParameterDirection." + _Direction + ";" + CRLF;
                sRet += _sVariableName + ".ParameterName = \"" + _sParameterName + "\";" + CRLF;

                //  if we need the value then add it to the end
                if (txtValue.Text != "")
                {
                    sRet += _sVariableName + ".Value = " + txtValue.Text + ";" + CRLF;
                }
            }

            return sRet;
        }

        /// <summary>
        /// Resets the parameter.
        /// </summary>
        public void ResetParameter() {
            //  if this is selected, set it to not be
            if (_bSelected) {
                _ToggleState(true);
            }
        }

        //  updates the checkbox when some data changes
        private void _ItemChanged() {
            if (_bSetup) {
                chkInclude.Checked = true;

                //  bold the label, once
                if (!lblVariableName.Font.Bold) {
                    lblVariableName.Font = new Font(lblVariableName.Font, FontStyle.Bold);
                }
                lblVariableName.ForeColor = Color.Red;
            }
        }

        //  sets up the text boxes to show the parameter names
        private void _Setup() {
            txtParameterName.Text = _sParameterName;

            //  build the variable name by removing the @ sign
            _sVariableName = "p" + _sParameterName.Substring(1);
            lblVariableName.Text = _sVariableName;
        }

        /// <summary>
        /// Toggles the state of the parameter (expanded vs collapsed)
        /// </summary>
        /// <param name="bNoEvent">If set to <c>true</c> set no event to send to the owning form.</param>
        private void _ToggleState(bool bNoEvent) {
            bool bGood = true;

            //  toggle the size
            if (Height == MIN_HEIGHT) {
                //  expand
                Height = MAX_HEIGHT;

                //  set whats visible accordingly
                txtVariableName.Top = 3;
                txtVariableName.Text = lblVariableName.Text;
                txtVariableName.Enabled = true;
                txtVariableName.Visible = true;

                lblVariableName.Visible = false;

                chkInclude.Checked = true;

                cboDirections.Enabled = true;
                txtParameterName.Enabled = true;
                txtValue.Enabled = true;
                txtValue.Focus();

            } else {
                //  validate the name before we allow them to collapse
                bGood = _Validate();
                if (bGood) {
                    Height = MIN_HEIGHT;

                    //  set the label to the text box
                    lblVariableName.Text = txtVariableName.Text;

                    txtVariableName.Enabled = false;
                    txtVariableName.Visible = false;
                    //  move the text box off the screen...
                    txtVariableName.Top = -20;

                    lblVariableName.Visible = true;

                    cboDirections.Enabled = false;
                    txtParameterName.Enabled = false;
                    txtValue.Enabled = false;
                }
            }

            if (bGood) { 
                _bSelected = (Height == MAX_HEIGHT);

                //  set the signal
                ParameterExpandedStateEventArgs.ExpandedState estate;

                //  change images
                if (_bSelected) {
                    picState.Image = Properties.Resources.minus;
                    estate = ParameterExpandedStateEventArgs.ExpandedState.Expanded;
                } else {
                    picState.Image = Properties.Resources.plus;
                    estate = ParameterExpandedStateEventArgs.ExpandedState.Collapsed;
                }

                //  tells the form that this has changed, when it listens
                if (!bNoEvent && ParameterExpandedStateChanged != null) {
                    ParameterExpandedStateChanged(this, new ParameterExpandedStateEventArgs(estate));
                }

                Invalidate();
            }
        }


        private bool _Validate() {
            bool bGood = true;
            string sMessage = "";

            if (chkInclude.Checked)
            {
                //  make sure its not empty
                if (txtParameterName.Text == "") {
                    sMessage = "The parameter name cannot be empty";
                    txtParameterName.Focus();
                }

                //  show error
                if (sMessage != "")
                {
                    bGood = false;
                    MessageBox.Show(null, sMessage, "Invalid Parameter", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            return bGood;
        }

        /// <summary>
        /// Handles the SplitterMoved event of the splitVerticle control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.SplitterEventArgs"/> instance containing the event data.</param>
        private void splitVerticle_SplitterMoved(object sender, SplitterEventArgs e) {
            //  resize the controls accordingly
            cboDirections.Width = splitVerticle.Panel2.Width;
            txtParameterName.Width = splitVerticle.Panel2.Width;
            txtValue.Width = splitVerticle.Panel2.Width;
        }

        private void cboDirections_SelectedIndexChanged(object sender, EventArgs e) {
            //  get the string
            string sDirection = cboDirections.SelectedItem.ToString();

            _ItemChanged();

            //  convert it to the enum
            _Direction = (ParameterDirection)Enum.Parse(typeof(ParameterDirection), sDirection, true);
        }

        private void txtValue_TextChanged(object sender, EventArgs e) {
            _oValue =  txtValue.Text;
            _ItemChanged();
        }

        /// <summary>
        /// Handles the Paint event of the crlParameter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        private void crlParameter_Paint(object sender, PaintEventArgs e) {
            //  draw blue box around the control if its selected
            if (_bSelected) {
                //  draw a blue border
                Pen pen = new Pen(Color.Blue);
                Rectangle rec = new Rectangle(0, 0, Width - 1, Height - 1);
                e.Graphics.DrawRectangle(pen, rec);
                pen.Dispose();
            }
        }

        /// <summary>
        /// Handles the Click event of the picState control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void picState_Click(object sender, EventArgs e) {
            _ToggleState(false);
        }

        /// <summary>
        /// Handles the KeyUp event of the txtParameterName control, once the key has changed the text.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void txtParameterName_KeyUp(object sender, KeyEventArgs e) {
            //  set it
            _sParameterName = txtParameterName.Text.Trim();

            _ItemChanged();
        }

        /// <summary>
        /// Handles the TextChanged event of the txtVariableName control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void txtVariableName_TextChanged(object sender, EventArgs e) {
            //  the output uses the name the user typed
            _sVariableName = txtVariableName.Text.Trim();
        }

        /// <summary>
        /// Handles the CheckedChanged event of the chkInclude control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void chkInclude_CheckedChanged(object sender, EventArgs e) {
            _bChecked = chkInclude.Checked;
            ParamaterCheckboxChangedEventArgs.CheckedState cstate;

            if (_bChecked) {
                cstate = ParamaterCheckboxChangedEventArgs.CheckedState.Checked;
            } else {
                cstate = ParamaterCheckboxChangedEventArgs.CheckedState.Unchecked;
            }

            //  call the event, when the form listens
            if (ParamaterCheckedStateChanged != null) {
                ParamaterCheckedStateChanged(this, new ParamaterCheckboxChangedEventArgs(cstate));
            }
        }
    }

    #region crlParameter EventArgs
    //  event args for the updates 
    public class ParameterExpandedStateEventArgs : EventArgs {
        public enum ExpandedState {
            Collapsed,
            Expanded
        };

        private ExpandedState _State = ExpandedState.Collapsed;
        public ParameterExpandedStateEventArgs(ExpandedState NewState) { _State = NewState; }

        public ExpandedState State {
            get { return _State; }
            set { _State = value; }
        }

    }

    public class ParamaterCheckboxChangedEventArgs : EventArgs {
        public enum CheckedState {
            Checked,
            Unchecked
        }

        private CheckedState _State = CheckedState.Unchecked;
        public ParamaterCheckboxChangedEventArgs(CheckedState NewState) { _State = NewState; }

        public CheckedState State {
            get { return _State; }
            set { _State = value; }
        }
    }
    #endregion
}
