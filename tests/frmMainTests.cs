/*
 * Drives frmMain end to end against one csTdsServer, built from SCRIPT and shared by every test in
 * the class. The constructor shows the window and answers the About box. Each test then combines
 * helpers: _Connect fills the login box, _Select picks a procedure, _Collection chooses a
 * collection, and _Output ticks rows, presses OK and returns the clipboard text read while the
 * confirmation box is open. The tests check the titles of the boxes returned by csUi.Run, the list
 * contents and the generated text, which _Code builds for one input parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SQLParameter.Stubs;
using Xunit;

namespace SQLParameter.Tests
{
    /// <summary>
    /// The main window as the program joins it, with its login dialog and parameter list, against
    /// the SQL Server stand-in on a free port of this machine.
    /// </summary>
    public class frmMainTests : IDisposable
    {
        const string SCRIPT = "CREATE DATABASE Shop\nGO\nCREATE DATABASE Staff\nGO\nUSE Shop\nGO\n" +
            "CREATE PROCEDURE dbo.Zap @b int, @A nvarchar(10) OUTPUT AS SELECT 1\nGO\n" +
            "CREATE PROCEDURE dbo.AddOrder @OrderId int, @CustomerId int, @Notes nvarchar(20) = NULL AS SELECT 1\nGO\n" +
            "CREATE PROCEDURE dbo.ListAll AS SELECT 1\nGO\nUSE Staff\nGO\nCREATE PROCEDURE GetEmployee @EmployeeId int AS SELECT 1\n";

        /// <summary>
        /// Static, so the server is built and started once and then serves every test.
        /// </summary>
        private static readonly csTdsServer _oServer = _StartServer();

        private readonly frmMain _oMain = new frmMain();

        private static csTdsServer _StartServer()
        {
            // The port is passed as 0, and the port actually used is read back through iPort when
            // the login box is filled.
            csTdsServer oServer = new csTdsServer(new csScript(SCRIPT), "tester", "Secret1", 0);
            oServer.Start();
            return oServer;
        }

        /// <summary>
        /// Titles of the boxes shown while the constructor ran;
        /// FirstActivation_ShowsTheAboutBoxOnce compares them.
        /// </summary>
        private readonly List<string> _oShown;

        public frmMainTests()
        {
            //  the About box opens at the main window's first activation
            bool bAbout = false;
            // Wait returns only once the answer function has met the About box and clicked its Ok
            // button. Button text is matched ignoring case and "&".
            _oShown = csUi.Run(() =>
            {
                _oMain.Show();
                csUi.Wait(() => bAbout);
            }, oBox =>
            {
                bAbout = oBox is frmAbout;
                return "Ok";
            });
        }

        public void Dispose()
        {
            _oMain.Dispose();
        }

        private T _Find<T>(string sName) where T : Control
        {
            return csUi.Find<T>(_oMain, sName);
        }

        private crlParameterList _List
        {
            get { return _Find<crlParameterList>("crlParameters"); }
        }

        /// <summary>
        /// Connect..., then the login typed as a user would; returns the titles of the boxes shown.
        /// </summary>
        private List<string> _Connect(string sDatabase, string sPassword, string sButton = "Ok")
        {
            // The login box gets the server, database, user and password, and then sButton. Any
            // other box, such as an error, is answered with OK.
            return csUi.Run(() => _Find<Button>("cmdConnect").PerformClick(), oBox =>
            {
                if (oBox is frmLogin)
                {
                    // "host,port" is SQL Server's form for naming a server on a given port.
                    csUi.Find<TextBox>(oBox, "txtServer").Text = "localhost," + _oServer.iPort;
                    csUi.Find<TextBox>(oBox, "txtDatabase").Text = sDatabase;
                    csUi.Find<TextBox>(oBox, "txtUserName").Text = "tester";
                    csUi.Find<TextBox>(oBox, "txtPassword").Text = sPassword;
                    return sButton;
                }
                return "OK";
            });
        }

        private string[] _Procedures()
        {
            return _Find<ComboBox>("cboProcedures").Items.Cast<string>().ToArray();
        }

        private List<string> _Select(string sProcedure)
        {
            // Setting SelectedItem loads that procedure's parameters. The returned list of box
            // titles is empty when no box opened.
            return csUi.Run(() => _Find<ComboBox>("cboProcedures").SelectedItem = sProcedure, oBox => "OK");
        }

        /// <summary>
        /// Ticks the named rows in turn, then OK; returns what the clipboard held under the confirmation box.
        /// </summary>
        private string _Output(params string[] oVariables)
        {
            foreach (string sVariable in oVariables)
            {
                // First throws if no row carries that variable name, which fails the test.
                crlParameter oRow = _List.Parameters.Cast<crlParameter>().First(o => o.sVariableName == sVariable);
                csUi.Find<CheckBox>(oRow, "chkInclude").Checked = true;
            }
            string sClipboard = null;
            // Exactly one box, titled "SQL Parameters", must open. The clipboard is read inside
            // the answer, while that box is still up.
            Assert.Equal(new[] { "SQL Parameters" }, csUi.Run(() => _Find<Button>("cmdOk").PerformClick(), oBox =>
            {
                sClipboard = Clipboard.GetText();
                return "OK";
            }));
            return sClipboard;
        }

        private void _Collection(int iKind, string sName)
        {
            _Find<CheckBox>("chkAddParams").Checked = true;
            // As the tests below use it, index 0 gives an ArrayList and index 1 gives an array.
            _Find<ComboBox>("cboCollections").SelectedIndex = iKind;
            _Find<TextBox>("txtCollectionName").Text = sName;
        }

        private static string _Code(string sVariable, string sName)
        {
            // Matches the row's output for an Input parameter, including the trailing space after
            // the declaration.
            return "SqlParameter " + sVariable + " = new SqlParameter(); \r\n" + sVariable + ".Direction = ParameterDirection.Input;\r\n" +
                sVariable + ".ParameterName = \"" + sName + "\";\r\n";
        }

        [Fact]
        public void FirstActivation_ShowsTheAboutBoxOnce()
        {
            Assert.Equal(new[] { "About SQL Parameters" }, _oShown);
            // The About box is shown once and is closed again by the time the constructor ends.
            Assert.Empty(Application.OpenForms.OfType<frmAbout>());

            Form oOther = new Form();
            // Activating the main window a second time, after another form had the focus, must
            // open no box.
            Assert.Empty(csUi.Run(() =>
            {
                oOther.Show();
                csUi.Wait(() => Form.ActiveForm == oOther);
                _oMain.Activate();
                csUi.Wait(() => Form.ActiveForm == _oMain);
            }, oBox => "Ok"));
            oOther.Dispose();
        }

        [Fact]
        public void Connect_ListsTheDatabasesProceduresLowercasedInOrder_AndAgainReplacesThem()
        {
            Assert.Equal(new[] { "Connect to SQL Server" }, _Connect("Shop", "Secret1"));
            // Procedure names come back lowercased and sorted: addorder, listall, zap. The
            // database box shows "shop" in lowercase as well.
            Assert.Equal(new[] { "addorder", "listall", "zap" }, _Procedures());
            Assert.Equal("shop", _Find<TextBox>("txtDatabase").Text);

            _Select("zap");
            _Connect("Staff", "Secret1");
            // A second connection replaces the list instead of adding to it.
            Assert.Equal(new[] { "getemployee" }, _Procedures());
        }

        [Fact]
        public void Connect_WithAWrongPasswordOrCancelled_ListsNothing()
        {
            // Cancelling the login leaves the database box empty.
            Assert.Equal(new[] { "Connect to SQL Server" }, _Connect("Shop", "Secret1", "Cancel"));
            Assert.Equal("", _Find<TextBox>("txtDatabase").Text);

            // A wrong password adds a "Connection Error" box and leaves no procedures listed.
            Assert.Equal(new[] { "Connect to SQL Server", "Connection Error" }, _Connect("Shop", "wrong"));
            Assert.Empty(_Procedures());
        }

        [Fact]
        public void SelectingAProcedure_ListsItsParametersInNameOrder_AndEnablesCollectionsOnlyWhenThereAreAny()
        {
            _Connect("Shop", "Secret1");
            Assert.Empty(_Select("zap"));
            // Rows come in name order, not declaration order: @A gives pA before @b gives pb.
            Assert.Equal(new[] { "pA", "pb" }, _List.Parameters.Cast<crlParameter>().Select(o => o.sVariableName));
            Assert.True(_Find<CheckBox>("chkAddParams").Enabled);

            Assert.Empty(_Select("listall"));
            // A procedure with no parameters empties the list and disables chkAddParams.
            Assert.Equal(0, _List.iParamaterCount);
            Assert.False(_Find<CheckBox>("chkAddParams").Enabled);
        }

        [Fact]
        public void Ok_WithAnArrayList_CopiesTheTickedParametersAndTheirAdds()
        {
            _Connect("Shop", "Secret1");
            _Select("addorder");
            _Collection(0, "oParams");

            // The ticked rows appear in tick order: pOrderId before pNotes, although pNotes comes
            // first among the rows. Each row is followed by its Add call and a blank line.
            Assert.Equal("ArrayList oParams = new ArrayList();\r\n\r\n" +
                _Code("pOrderId", "@OrderId") + "oParams.Add(pOrderId);\r\n\r\n" +
                _Code("pNotes", "@Notes") + "oParams.Add(pNotes);\r\n\r\n", _Output("pOrderId", "pNotes"));
        }

        [Fact]
        public void Ok_WithAnArray_CopiesTheTickedParametersIntoItsElements()
        {
            _Connect("Shop", "Secret1");
            _Select("addorder");
            _Collection(1, "arrParams");

            // The array is sized to the three ticked rows. Its elements are filled in tick order,
            // from index 0.
            Assert.Equal("SqlParameter[] arrParams = new SqlParameter[3];\r\n\r\n" +
                _Code("pNotes", "@Notes") + "arrParams[0] = pNotes;\r\n\r\n" +
                _Code("pCustomerId", "@CustomerId") + "arrParams[1] = pCustomerId;\r\n\r\n" +
                _Code("pOrderId", "@OrderId") + "arrParams[2] = pOrderId;\r\n\r\n", _Output("pNotes", "pCustomerId", "pOrderId"));
        }

        [Fact]
        public void Ok_CopiesTheVariableAndParameterNamesAsTyped()
        {
            _Connect("Shop", "Secret1");
            _Select("addorder");
            crlParameter oRow = _List.Parameters.Cast<crlParameter>().First(o => o.sVariableName == "pOrderId");
            // Expanding the row shows its name boxes and also ticks it, which is why _Output is
            // then called with no names.
            csUi.Click(csUi.Find<PictureBox>(oRow, "picState"));
            TextBox txtVariableName = csUi.Find<TextBox>(oRow, "txtVariableName");
            txtVariableName.Text = "pOrder";
            // Type appends keystrokes after the text already set, so the final names are
            // "pOrderNumber" and "@OrderNo".
            csUi.Type(txtVariableName, "Number");
            TextBox txtParameterName = csUi.Find<TextBox>(oRow, "txtParameterName");
            txtParameterName.Text = "@Order";
            csUi.Type(txtParameterName, "No");

            // With no collection chosen, the output is the row's code followed by one extra CRLF.
            Assert.Equal(_Code("pOrderNumber", "@OrderNo") + "\r\n", _Output());
        }
    }
}
