/*
 * Exercises crlParameterList and its crlParameter rows through their named child controls, which
 * csUi.Find locates so that each step changes a box the way a user would. Each test starts from an
 * empty list, because xUnit builds a new instance of the class for every test. The tests cover
 * variable names, the order of ticked rows, generated code, a refused collapse and the scroll
 * range.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SQLParameter.Tests
{
    /// <summary>
    /// The parameter rows, as frmMain fills them through crlParameterList.AddParameter, and a row
    /// placed on its own with no one listening to its events.
    /// </summary>
    public class crlParameterListTests
    {
        /// <summary>
        /// Rows added to this list keep their order of addition, and _Row and the assertions below
        /// index them by that order.
        /// </summary>
        private readonly crlParameterList _oList = new crlParameterList();

        private crlParameter _Row(int i)
        {
            return (crlParameter)_oList.Parameters[i];
        }

        /// <summary>
        /// Sets the box's Checked directly rather than clicking it, so the row reacts to the change
        /// exactly as it would to a click.
        /// </summary>
        private static void _Tick(crlParameter oRow, bool bChecked)
        {
            csUi.Find<CheckBox>(oRow, "chkInclude").Checked = bChecked;
        }

        [Fact]
        public void AddParameter_MakesARowPerNameThatTicksInTickOrder()
        {
            _oList.AddParameter("@OrderId");
            _oList.AddParameter("@Name");
            _oList.AddParameter("@Total");

            // Each "@" prefix becomes "p", so "@OrderId" gives the variable name "pOrderId".
            Assert.Equal(new[] { "pOrderId", "pName", "pTotal" }, _oList.Parameters.Cast<crlParameter>().Select(o => o.sVariableName));
            Assert.Equal(3, _oList.iParamaterCount);

            // Rows are ticked as 2, 0, 1, and CheckedParameters keeps that tick order rather than
            // row order. Unticking row 0 removes only that row and leaves the order of the rest
            // unchanged.
            _Tick(_Row(2), true);
            _Tick(_Row(0), true);
            _Tick(_Row(1), true);
            Assert.Equal(new[] { _Row(2), _Row(0), _Row(1) }, _oList.CheckedParameters.Cast<crlParameter>());

            _Tick(_Row(0), false);
            Assert.Equal(new[] { _Row(2), _Row(1) }, _oList.CheckedParameters.Cast<crlParameter>());
        }

        [Fact]
        public void GetParameterCode_GivesTheTickedRowsDirectionNameAndTypedValue()
        {
            _oList.AddParameter("@OrderId");
            crlParameter oRow = _Row(0);
            // A row that is not ticked produces no code at all.
            Assert.Equal("", oRow.GetParameterCode());

            //  choosing a direction ticks the row
            csUi.Find<ComboBox>(oRow, "cboDirections").SelectedItem = "Output";
            // The declaration line ends in a space before its CRLF. No Value line is written while
            // the value box is empty.
            string sCode = "SqlParameter pOrderId = new SqlParameter(); \r\n" +
                "pOrderId.Direction = ParameterDirection.Output;\r\n" +
                "pOrderId.ParameterName = \"@OrderId\";\r\n";
            Assert.Equal(sCode, oRow.GetParameterCode());

            csUi.Find<TextBox>(oRow, "txtValue").Text = "42";
            // The typed "42" is written bare, with no quotes around it.
            Assert.Equal(sCode + "pOrderId.Value = 42;\r\n", oRow.GetParameterCode());
        }

        [Fact]
        public void Collapse_WithTheParameterNameEmptied_IsRefused()
        {
            _oList.AddParameter("@OrderId");
            crlParameter oRow = _Row(0);
            PictureBox picState = csUi.Find<PictureBox>(oRow, "picState");
            // The first click on picState expands the row and ticks it. The expanded height is
            // recorded so the refused collapse can be checked against it.
            csUi.Click(picState);
            int iExpanded = oRow.Height;
            Assert.True(oRow.bChecked);

            csUi.Find<TextBox>(oRow, "txtParameterName").Text = "";
            // With the name emptied, the collapse click opens a box titled "Invalid Parameter".
            // The box is answered with OK, and the row keeps its expanded height.
            Assert.Equal(new[] { "Invalid Parameter" }, csUi.Run(() => csUi.Click(picState), oBox => "OK"));
            Assert.Equal(iExpanded, oRow.Height);
        }

        [Fact]
        public void Row_OnItsOwn_ExpandsAndTicksWithNoHandlers()
        {
            // This row is built on its own, with no list around it. Clicking it must still expand
            // it to a height of 110 and tick it.
            crlParameter oRow = new crlParameter();
            oRow.sParameterName = "@OrderId";
            csUi.Click(csUi.Find<PictureBox>(oRow, "picState"));

            Assert.True(oRow.bChecked);
            Assert.Equal(110, oRow.Height);
        }

        [Fact]
        public void Scrollbar_ReachesTheLastRow_AfterAddingAndExpanding_AndClearStartsAtTheTop()
        {
            // The list is hosted in a form at a fixed size, so that scrolling can be measured
            // against its client height.
            Form oHost = new Form();
            _oList.Size = new Size(507, 216);
            oHost.Controls.Add(_oList);
            VScrollBar vScrollBar = csUi.Find<VScrollBar>(_oList, "vScrollBar");
            for (int i = 0; i < 20; i++)
            {
                _oList.AddParameter("@Param" + i);
            }
            crlParameter oLast = _Row(19);

            //  at its highest reachable value the last row's bottom is in view
            vScrollBar.Value = vScrollBar.Maximum - vScrollBar.LargeChange + 1;
            Assert.InRange(_oList.pnlSlider.Top + oLast.Bottom, oLast.Height, _oList.ClientSize.Height);

            // Expanding the last row makes it taller, so the scroll range has to grow before the
            // same check can pass again.
            csUi.Click(csUi.Find<PictureBox>(oLast, "picState"));
            vScrollBar.Value = vScrollBar.Maximum - vScrollBar.LargeChange + 1;
            Assert.InRange(_oList.pnlSlider.Top + oLast.Bottom, oLast.Height, _oList.ClientSize.Height);

            _oList.Clear();
            Assert.Equal(0, _oList.pnlSlider.Top);
            oHost.Dispose();
        }
    }
}
