using System;
using System.Windows.Forms;

namespace SQLParameter
{
    /// <summary>
    /// Login dialog that frmMain shows modally and reads after it closes. OK hands on what was
    /// typed; Cancel or closing the box leaves sServer empty, so frmMain connects to nothing.
    /// </summary>
    public partial class frmLogin : Form
    {
        public frmLogin()
        {
            InitializeComponent();
        }

        private string _sServer = "";
        public string sServer { get { return _sServer; } }

        private string _sDatabase = "";
        public string sDatabase { get { return _sDatabase; } }

        private bool _bTrustedConnection = false;
        public bool bTrustedConnection { get { return _bTrustedConnection; } }

        private string _sUserName = "";
        public string sUserName { get { return _sUserName; } }

        private string _sPassword = "";
        public string sPassword { get { return _sPassword; } }

        /// <summary>
        /// Handles the Click event of the cmdOk control; the button's DialogResult then closes the form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            _sServer = txtServer.Text.Trim();
            _sDatabase = txtDatabase.Text.Trim();
            _bTrustedConnection = chkTrustedConnection.Checked;
            _sUserName = txtUserName.Text.Trim();
            _sPassword = txtPassword.Text;
        }
    }
}
