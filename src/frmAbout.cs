using System.Windows.Forms;

namespace SQLParameter
{
    /// <summary>
    /// About box that frmMain shows at its first activation; its OK button closes it.
    /// </summary>
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();

            //  show the version of this build
            lblVersion.Text = "Version " + typeof(frmAbout).Assembly.GetName().Version.ToString();
        }
    }
}
