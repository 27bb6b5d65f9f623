/*
 * Provides the main window and the scrolling list control that together turn a stored procedure's
 * parameters into C# code on the clipboard. frmMain runs a login dialog, builds a connection
 * string and fills a combo box with procedure names read from sys.procedures. Selecting a name
 * queries syscolumns and systypes for its parameter names and passes each one to
 * crlParameterList.AddParameter, which stacks crlParameter controls in a panel and tracks which
 * are checked through their events. On OK, the checked parameters' GetParameterCode text, plus
 * optional collection lines, is joined and put on the clipboard. The shared _oConn is created in
 * _Login and reopened and closed by _ProcedureSelected, so procedures can only be chosen after a
 * login has filled the combo.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

namespace SQLParameter
{
	/// <summary>
	/// Summary description for frmMain.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{

		/// <summary>
		/// Line separator used throughout the generated snippet.
		/// </summary>
		const string CRLF = "\r\n";

		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.TextBox txtDatabase;
		private System.Windows.Forms.Label lblDatabase;
		private System.Windows.Forms.Button cmdConnect;
		private System.Windows.Forms.Label lblProcedure;
		private System.Windows.Forms.ComboBox cboProcedures;

		private crlParameterList crlParameters;

		private System.Windows.Forms.ComboBox cboCollections;
		private System.Windows.Forms.CheckBox chkAddParams;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtCollectionName;

		//connection member
		private SqlConnection _oConn;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Activated fires every time the form regains focus; this flag limits the about dialog to
		/// the first activation.
		/// </summary>
		private bool _bActivated = false;

		public frmMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The designer disables this box, so it only displays the database name set by _Login.
			this.txtDatabase.ForeColor = Color.Gray;
			this.txtDatabase.BackColor = Color.White;

		}

		/// <summary>
		/// Create output and put onto clipboard
		/// </summary>
		private void _CreateOutput()
		{
			// Collection code is produced only when the box is ticked, a collection kind is chosen
			// and a name is typed; otherwise only the per-parameter code is emitted.
			bool bCreateCollection = (this.chkAddParams.Checked && this.cboCollections.SelectedIndex > -1 && this.txtCollectionName.Text != "");
			ArrayList arrParams = this.crlParameters.CheckedParameters;

			String strOutput = "";
			int iCollectionIndex = -1;

			//first add in the collection variable if necessary
			if (bCreateCollection)
			{
				//create an arraylist
				if (this.cboCollections.SelectedIndex == 0)
				{
					// Index 0 is "an ArrayList" and index 1 is "an array", matching the designer's
					// item order.
					strOutput = "ArrayList " + this.txtCollectionName.Text.Trim() + " = new ArrayList();";
				}
				else
				{
					//create an array of sqlparams
					strOutput = "SqlParameter[] " + this.txtCollectionName.Text.Trim() + " = new SqlParameter[" + arrParams.Count.ToString() + "];";
				}

				strOutput += CRLF + CRLF;
			}

			//now create a variable for each sqlparam in the list
			foreach (crlParameter oParam in arrParams)
			{
				// CheckedParameters holds parameters in the order they were ticked, so the snippet
				// follows that order rather than the alphabetical list order.
				strOutput += oParam.GetParameterCode();

				if (bCreateCollection)
				{
					//add the variable to the collection
					if (this.cboCollections.SelectedIndex == 0)
					{
						strOutput += this.txtCollectionName.Text.Trim() + ".Add(" + oParam.sVariableName + ");";
					}
					else 
					{
						// Starts at -1 and is incremented before use, so three checked parameters
						// fill indices 0, 1 and 2, matching the array size of arrParams.Count.
						iCollectionIndex ++;

						strOutput += this.txtCollectionName.Text.Trim() + "[" + iCollectionIndex.ToString() + "] = " + oParam.sVariableName + ";";
					}

					strOutput += CRLF;

				}

				strOutput += CRLF;
		
			}

			//put the new extacted code onto the clip board
			Clipboard.SetDataObject( strOutput, true);

			// Shown only after the clipboard has been set; the form then closes in cmdOk_Click.
			MessageBox.Show(null, "Code snippet copied to clipboard", "SQL Parameters", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}



		//create connection to database
		
		private void _Login()
		{
			// ShowDialog blocks until the login form closes, and its fields are read afterwards;
			// an empty sServer is treated as nothing to connect to.
			frmLogin oLogin = new frmLogin();
			oLogin.Owner = this;
			oLogin.ShowDialog();

			//if server selected sucessfully then try to connect using the 
			//info given in the login dialog box
			if (oLogin.sServer != "")
			{
				this.txtDatabase.Text = oLogin.sDatabase.ToLower();

				string sConn;

				//build connection string
				sConn = "Data Source = " + oLogin.sServer;

				// Chooses Windows authentication or a SQL login; the two are mutually exclusive in
				// the built string.
				if (oLogin.bTrustedConnection)
				{
					sConn +=";Trusted_Connection=Yes";
				}else
				{
					sConn +=";User Id=" + oLogin.sUserName + ";Password=" + oLogin.sPassword;
				}

				sConn += ";Initial Catalog = " + oLogin.sDatabase ;

				_oConn = new SqlConnection(sConn);

				// The procedures listed belong to the last connection, which this one replaces.
				cboProcedures.Items.Clear();

				//open
				try
				{
					// If Open throws, a message is shown and the state stays closed, so the State
					// check below skips listing procedures.
					_oConn.Open();
				}
				catch (SqlException oE)
				{
					MessageBox.Show (null, oE.Message, "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}


				// The query switches to the chosen database, doubling any ] so the name stays one
				// bracketed identifier, then reads procedure names in name order.
				if (_oConn.State == ConnectionState.Open)
				{
					//now populate procedure list
					string sSQL = "USE [" + oLogin.sDatabase.Replace("]", "]]") + "];SELECT Name FROM sys.procedures ORDER BY Name";

					SqlCommand oCmd = new SqlCommand();
					oCmd.Connection = _oConn;
					oCmd.CommandText = sSQL;
					SqlDataReader oRdr = oCmd.ExecuteReader();

					if (oRdr.HasRows)
					{
						while (oRdr.Read())
						{
							// Names are lowercased for display; this text is what
							// _ProcedureSelected later sends as @ProcName.
							cboProcedures.Items.Add(oRdr["Name"].ToString().ToLower());
						}

						cboProcedures.Focus();
					}

					// Closing here lets _ProcedureSelected reopen the same connection object
					// for each selection, and leaves none open when there are no procedures.
					_oConn.Close();
				}
			}

		}

		/// <summary>
		/// a procedure has been selected, populate parameterlist
		/// </summary>
		private void _ProcedureSelected()
		{
			//clear the parameter list
			crlParameters.Clear();

			SqlDataReader oRdr = null;

			// The displayed, trimmed name becomes the query parameter.
			string sProcName = cboProcedures.SelectedItem.ToString().Trim();

			string sSQL;
			
			//populate the parameters for the selected procedure using
			//the system tables
			sSQL = "SELECT syscolumns.Name AS ParamName, systypes.Name as DataType, syscolumns.length " +
					"FROM syscolumns " + 
					"INNER JOIN systypes ON syscolumns.xusertype = systypes.xusertype  " + 
					"INNER JOIN sys.procedures P on SysColumns.ID = P.Object_ID " + 
					"where p.Name = @ProcName order by syscolumns.Name";

			//open
			try
			{
				// Reuses the connection created by _Login.
				_oConn.Open();
			}
			catch (SqlException oE)
			{
				MessageBox.Show (null, oE.Message, "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			
			if (_oConn.State == ConnectionState.Open )
			{
				crlParameters.Clear();
				// Collection options are disabled for the new procedure; chkAddParams is
				// re-enabled below only when parameters were found.
				this.cboCollections.Enabled = false;
				this.txtCollectionName.Enabled = false;

				//now populate parameter list
				SqlCommand oCmd = new SqlCommand();
				oCmd.Connection = _oConn;
				oCmd.CommandText = sSQL;
				// Passed as a parameter so the procedure name is never spliced into the SQL text.
				oCmd.Parameters.AddWithValue("@ProcName", sProcName);

				try
				{
					oRdr = oCmd.ExecuteReader();
				}
				catch (SqlException oE)
				{
					MessageBox.Show (null, oE.Message, "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				

				// oRdr stays null when ExecuteReader threw, so no rows are read.
				if (oRdr != null && oRdr.HasRows)
				{
					while (oRdr.Read())
					{
						string sParamName = oRdr["ParamName"].ToString();
						// Only the name column is used; rows arrive ordered by name, so controls
						// stack alphabetically.
						crlParameters.AddParameter(sParamName);
					}
				}

				_oConn.Close();

				// With no parameters the checkbox stays disabled, so collection output can't be
				// requested.
				this.chkAddParams.Enabled = (crlParameters.iParamaterCount > 0);
			}


		}

		private void cmdConnect_Click(object sender, System.EventArgs e)
		{
			_Login();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			//close the form
			this.Close();
		}

		private void cboProcedures_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			_ProcedureSelected();
		}

		private void chkAddParams_CheckedChanged(object sender, System.EventArgs e)
		{
			bool bEnabled = (this.crlParameters.iParamaterCount > 0);

			// Both controls need the box ticked and at least one parameter present.
			this.cboCollections.Enabled = chkAddParams.Checked && bEnabled;
			this.txtCollectionName.Enabled =chkAddParams.Checked && bEnabled;
		
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			//put the output onto the clipboard
			this._CreateOutput();

			// Output is built before closing so the clipboard holds the snippet when the form goes
			// away.
			Close();

		}

		private void frmMain_Activated(object sender, System.EventArgs e)
		{
			if (!_bActivated)
			{
				this._bActivated = true;

				// Owner keeps the about dialog tied to the main window while it is shown modally.
				frmAbout oAbout = new frmAbout();
				oAbout.Owner = this;
				oAbout.ShowDialog();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.txtDatabase = new System.Windows.Forms.TextBox();
			this.lblDatabase = new System.Windows.Forms.Label();
			this.cmdConnect = new System.Windows.Forms.Button();
			this.lblProcedure = new System.Windows.Forms.Label();
			this.cboProcedures = new System.Windows.Forms.ComboBox();
			this.cboCollections = new System.Windows.Forms.ComboBox();
			this.chkAddParams = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtCollectionName = new System.Windows.Forms.TextBox();
			this.crlParameters = new crlParameterList();
			this.SuspendLayout();
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(368, 322);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(75, 23);
			this.cmdOk.TabIndex = 0;
			this.cmdOk.Text = "&Ok";
			this.cmdOk.UseVisualStyleBackColor = true;
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new System.Drawing.Point(449, 322);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// txtDatabase
			// 
			this.txtDatabase.Enabled = false;
			this.txtDatabase.Location = new System.Drawing.Point(70, 12);
			this.txtDatabase.Name = "txtDatabase";
			this.txtDatabase.Size = new System.Drawing.Size(199, 20);
			this.txtDatabase.TabIndex = 2;
			// 
			// lblDatabase
			// 
			this.lblDatabase.AutoSize = true;
			this.lblDatabase.Location = new System.Drawing.Point(12, 16);
			this.lblDatabase.Name = "lblDatabase";
			this.lblDatabase.Size = new System.Drawing.Size(53, 13);
			this.lblDatabase.TabIndex = 3;
			this.lblDatabase.Text = "&Database";
			// 
			// cmdConnect
			// 
			this.cmdConnect.Location = new System.Drawing.Point(275, 11);
			this.cmdConnect.Name = "cmdConnect";
			this.cmdConnect.Size = new System.Drawing.Size(75, 23);
			this.cmdConnect.TabIndex = 4;
			this.cmdConnect.Text = "&Connect...";
			this.cmdConnect.UseVisualStyleBackColor = true;
			this.cmdConnect.Click += new System.EventHandler(this.cmdConnect_Click);
			// 
			// lblProcedure
			// 
			this.lblProcedure.AutoSize = true;
			this.lblProcedure.Location = new System.Drawing.Point(12, 45);
			this.lblProcedure.Name = "lblProcedure";
			this.lblProcedure.Size = new System.Drawing.Size(56, 13);
			this.lblProcedure.TabIndex = 6;
			this.lblProcedure.Text = "&Procedure";
			// 
			// cboProcedures
			// 
			this.cboProcedures.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboProcedures.FormattingEnabled = true;
			this.cboProcedures.Location = new System.Drawing.Point(70, 41);
			this.cboProcedures.Name = "cboProcedures";
			this.cboProcedures.Size = new System.Drawing.Size(280, 21);
			this.cboProcedures.TabIndex = 7;
			this.cboProcedures.SelectedIndexChanged += new System.EventHandler(this.cboProcedures_SelectedIndexChanged);
			// 
			// crlParameters
			// 
			this.crlParameters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.crlParameters.Location = new System.Drawing.Point(17, 68);
			this.crlParameters.Name = "crlParameters";
			this.crlParameters.Size = new System.Drawing.Size(507, 216);
			this.crlParameters.TabIndex = 8;
			// 
			// cboCollections
			// 
			this.cboCollections.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCollections.Enabled = false;
			this.cboCollections.FormattingEnabled = true;
			this.cboCollections.Items.AddRange(new object[] {
																"an ArrayList",
																"an array"});
			this.cboCollections.Location = new System.Drawing.Point(129, 291);
			this.cboCollections.Name = "cboCollections";
			this.cboCollections.Size = new System.Drawing.Size(105, 21);
			this.cboCollections.TabIndex = 10;
			// 
			// chkAddParams
			// 
			this.chkAddParams.AutoSize = true;
			this.chkAddParams.Enabled = false;
			this.chkAddParams.Location = new System.Drawing.Point(17, 293);
			this.chkAddParams.Name = "chkAddParams";
			this.chkAddParams.Size = new System.Drawing.Size(112, 17);
			this.chkAddParams.TabIndex = 11;
			this.chkAddParams.Text = "&Add parameters to";
			this.chkAddParams.UseVisualStyleBackColor = true;
			this.chkAddParams.CheckedChanged += new System.EventHandler(this.chkAddParams_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(237, 295);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 12;
			this.label1.Text = "&called";
			// 
			// txtCollectionName
			// 
			this.txtCollectionName.Enabled = false;
			this.txtCollectionName.Location = new System.Drawing.Point(278, 291);
			this.txtCollectionName.Name = "txtCollectionName";
			this.txtCollectionName.Size = new System.Drawing.Size(246, 20);
			this.txtCollectionName.TabIndex = 13;
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(531, 352);
			this.Controls.Add(this.txtCollectionName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.chkAddParams);
			this.Controls.Add(this.cboCollections);
			this.Controls.Add(this.crlParameters);
			this.Controls.Add(this.cboProcedures);
			this.Controls.Add(this.lblProcedure);
			this.Controls.Add(this.cmdConnect);
			this.Controls.Add(this.lblDatabase);
			this.Controls.Add(this.txtDatabase);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SQL Parameters";
			this.Activated += new System.EventHandler(this.frmMain_Activated);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}


	/// <summary>
	/// Slider interface to display all selected SQLServer procedure parameters.
	/// </summary>
	public class crlParameterList : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Holds the parameter controls; its height is kept near the sum of their heights, and its
		/// Top is moved by the scrollbar.
		/// </summary>
		public System.Windows.Forms.Panel pnlSlider;
		private System.Windows.Forms.VScrollBar vScrollBar;


		/// <summary>
		/// Y position where the next appended parameter control goes.
		/// </summary>
		private int iTop = 0;

		public int iParamaterCount
		{
			get {return _iParamaterCount;}
		}

		/// <summary>
		/// Mirrors pnlSlider.Controls.Count after each add and returns to 0 on Clear.
		/// </summary>
		private int _iParamaterCount = 0;



		/// <summary>
		/// Collection of all parameters associated with selected procedure.
		/// </summary>
		public System.Collections.ArrayList Parameters
		{
			get {return _Parameters;}
		}

		private System.Collections.ArrayList _Parameters = new System.Collections.ArrayList();


		/// <summary>
		/// Collection of all checked parameters.
		/// </summary>
		public System.Collections.ArrayList CheckedParameters
		{
			get {return _CheckedParameters;}
		}

		/// <summary>
		/// Filled and emptied by _ParameterCheckStateChanged in the order boxes change.
		/// </summary>
		private System.Collections.ArrayList _CheckedParameters = new System.Collections.ArrayList();



		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public crlParameterList()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//set initial scrollbar based on requirements
			vScrollBar.Minimum = 0;
			// _SetScrollbarVisibleState sets the range from the content once controls are added.
			vScrollBar.Maximum = 100;
			vScrollBar.SmallChange = 1;
			vScrollBar.LargeChange = 10;
			vScrollBar.Value = 0;
		}

		public void AddParameter(string sParamaterName)
		{
			//called by the form, to getnerate paramaters
			//for selected procedure. Will add a parameter
			//control for the given name

			//create new paramter
			crlParameter oParam = new crlParameter();
			// The control's name is set before it is added, so its handlers and placement apply to
			// a named parameter.
			oParam.sParameterName = sParamaterName;

			//attach an event handler to track customised variable changes for inflating
			//a control.
			//this is necessary because the top position of the parameters need to 
			//be calculated each time a new parameter is inflated
			oParam.ParameterExpandedStateChanged += new crlParameter.ParameterExpandedStateEventHandler(this._ParameterStateChanged);

			//handler to elect a paramater to copy code snippets
			oParam.ParamaterCheckedStateChanged += new crlParameter.ParamaterCheckedStateEventHandler(this._ParameterCheckStateChanged);

			//add to slider
			pnlSlider.Controls.Add(oParam);

			//update param count
			_iParamaterCount = pnlSlider.Controls.Count;

			//add to collection for easier access
			_Parameters.Add(oParam);
			
			//set placement
			oParam.Left = 0;
			// Controls stack by accumulated height; with 24-pixel rows the third goes at Top
			// 48.
			oParam.Top = iTop;
			oParam.Width = this.Width - 2;

			//update for next top property
			iTop += oParam.Height;

			//update slider height - this height is then used to determine whether to
			//show the scollbar or not
			pnlSlider.Height += oParam.Height;

			//check to see if scrollbars should be visible
			vScrollBar.Visible = pnlSlider.Height > this.Height;

			// Recomputes child widths now that scrollbar visibility is known.
			this._SetScrollbarVisibleState();

		}

		public void Clear()
		{
			//reset variables and empty slider to refresh the interface
			iTop = 0;
			// Resetting iTop and the collections with the controls keeps later AddParameter calls
			// stacking from the top.
			_iParamaterCount = 0;
			// Controls.Clear below only removes the controls, so each is disposed to free its handles.
			foreach (crlParameter oParam in _Parameters)
			{
				oParam.Dispose();
			}
			_Parameters.Clear();
			_CheckedParameters.Clear();
			// The panel height returns to 10, its designer height, so the next adds grow from
			// there.
			this.pnlSlider.Controls.Clear();

			//reset slider height and scroll back to the top
			pnlSlider.Height = 10;
			vScrollBar.Value = 0;

			//refresh
			Invalidate();
		}

		private void _Resized()
		{
			//resize inflated user controls to cover new area

			//set size of scrollbar 
			int iWidth =  this.Width;

			// Keeps the scrollbar on the right edge inside the 2-pixel border.
			vScrollBar.Left = this.Width - vScrollBar.Width - 2;
			vScrollBar.Height = this.Height - 2;

			//if it is in use then subtract vscrollbar
			if (vScrollBar.Visible)
			{
				iWidth -= vScrollBar.Width;
			}
			
			//set new slider properties based on above
			pnlSlider.Width = iWidth;
			
			//resize all user controls in the slide to account for new changes
			foreach(UserControl pUc in pnlSlider.Controls)
			{
				pUc.Width = pnlSlider.Width;
			}

		}

		private void _SetScrollbarVisibleState()
		{
			//set scoll visibility
			
			//start from the slider width
			int iWidth =  pnlSlider.Width;

			// The scrollbar appears only when the stacked controls are taller than this control.
			vScrollBar.Visible = pnlSlider.Height > this.Height;

			// The highest reachable Value (Maximum - LargeChange + 1) is the height of the panel
			// below the visible area, so scrolling to the end shows the last control.
			int iHidden = Math.Max(pnlSlider.Height - this.ClientSize.Height, 0);
			vScrollBar.Maximum = iHidden + vScrollBar.LargeChange - 1;
			vScrollBar.Value = Math.Min(vScrollBar.Value, iHidden);

			if (vScrollBar.Visible)
			{
				iWidth -= vScrollBar.Width;
			}

			// Leaves room for the border so children don't touch the edge.
			iWidth -= 2;
			
			//resize all user controls in the slide to account for new changes
			foreach(UserControl pUc in pnlSlider.Controls)
			{
				pUc.Width = iWidth;
			}

		}

		/// <summary>
		/// The local iTop shadows the field, so re-stacking here leaves the field's append position
		/// untouched.
		/// </summary>
		private void _ParameterStateChanged(object Sender, ParameterExpandedStateEventArgs e)
		{
		
			//a user control is being expanded or collapsed
			//will need to update all subsequent parameters to new position 
			//also reset the ones after to collapsed
		
			int iTop = 0;
			int iNewHeight = 0;

			//when state has changed, adjust all controls with new controls
			//and redraw
			foreach(crlParameter oParam in pnlSlider.Controls)
			{
				oParam.Top = iTop;

				//if this is not the one that requested the change the close it
				if (oParam != Sender)
				{
					// Every control except the sender gets ResetParameter before its height is
					// read, so the summed heights reflect that call.
					oParam.ResetParameter();
				}

				//get height
				iNewHeight += oParam.Height;	//accumulate new height
				iTop += oParam.Height;			//use to adjust top
			}


			//set new height of slider, and the scrollbar to match
			pnlSlider.Height = iNewHeight;
			this._SetScrollbarVisibleState();

		}

		#region event handlers

		private void _ParameterCheckStateChanged(object sender, ParamaterCheckboxChangedEventArgs e)
		{
			// A check appends the sender; an uncheck removes that same instance.
			if (e.State == ParamaterCheckboxChangedEventArgs.CheckedState.Checked)
			{
				//add to the collection
				_CheckedParameters.Add(sender);
			}
			else 
			{
				//remove from collection
				foreach(crlParameter oParam in _CheckedParameters)
				{
					if (sender == oParam)
					{
						// The break is needed because removing from an ArrayList during foreach
						// makes the next enumeration step throw.
						_CheckedParameters.Remove(oParam);
						break;
					}
				}
			}
		}
		#endregion event handlers

		#region component event handlers

		private void crlParameterList_Resize(object sender, System.EventArgs e)
		{
			//resize the parameters to accomodate new space
			_Resized();
		}

		/// <summary>
		/// A negative Top slides the panel up by Value pixels inside the clipped control.
		/// </summary>
		private void vScrollBar_ValueChanged(object sender, System.EventArgs e)
		{
			//scroll value
			pnlSlider.Top = vScrollBar.Value * -1;
		}
		#endregion component event handlers

		#region Generated component code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlSlider = new System.Windows.Forms.Panel();
			this.vScrollBar = new System.Windows.Forms.VScrollBar();
			this.SuspendLayout();
			// 
			// pnlSlider
			// 
			this.pnlSlider.Location = new System.Drawing.Point(0, 0);
			this.pnlSlider.Name = "pnlSlider";
			this.pnlSlider.Size = new System.Drawing.Size(50, 10);
			this.pnlSlider.TabIndex = 0;
			// 
			// vScrollBar
			// 
			this.vScrollBar.Location = new System.Drawing.Point(183, 0);
			this.vScrollBar.Name = "vScrollBar";
			this.vScrollBar.Size = new System.Drawing.Size(17, 80);
			this.vScrollBar.TabIndex = 2;
			this.vScrollBar.Visible = false;
			this.vScrollBar.ValueChanged += new System.EventHandler(this.vScrollBar_ValueChanged);
			// 
			// crlParameterList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.vScrollBar);
			this.Controls.Add(this.pnlSlider);
			this.Name = "crlParameterList";
			this.Size = new System.Drawing.Size(200, 200);
			this.Resize += new System.EventHandler(this.crlParameterList_Resize);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}



}
