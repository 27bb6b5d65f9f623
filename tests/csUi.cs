using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

//  the forms share one X display and are driven from the test's thread
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SQLParameter.Tests
{
    /// <summary>
    /// Drives the forms as a user would, and answers each modal box that a step opens.
    /// </summary>
    static class csUi
    {
        /// <summary>
        /// Runs oStep while a timer hands each modal box it opens to fAnswer, which may fill the box
        /// and names the button to click. Returns the titles of the boxes, in the order they opened.
        /// </summary>
        public static List<string> Run(Action oStep, Func<Form, string> fAnswer)
        {
            List<string> oTitles = new List<string>();
            HashSet<Form> oSeen = new HashSet<Form>();
            System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer();
            oTimer.Interval = 50;
            oTimer.Tick += delegate
            {
                oTimer.Stop();
                foreach (Form oBox in Application.OpenForms.Cast<Form>().Where(o => o.Modal && o.Visible && oSeen.Add(o)).ToList())
                {
                    oTitles.Add(oBox.Text);
                    string sButton = fAnswer(oBox);
                    Find<Button>(oBox, o => string.Equals(o.Text.Replace("&", ""), sButton, StringComparison.OrdinalIgnoreCase)).PerformClick();
                }
                oTimer.Start();
            };
            oTimer.Start();
            try
            {
                oStep();
                Application.DoEvents();
            }
            finally
            {
                oTimer.Dispose();
            }
            return oTitles;
        }

        /// <summary>
        /// Handles events until fDone is true or ten seconds have passed.
        /// </summary>
        public static void Wait(Func<bool> fDone)
        {
            for (Stopwatch oWatch = Stopwatch.StartNew(); !fDone() && oWatch.ElapsedMilliseconds < 10000; Thread.Sleep(10))
            {
                Application.DoEvents();
            }
        }

        public static T Find<T>(Control oParent, Func<T, bool> fMatch) where T : Control
        {
            foreach (Control oChild in oParent.Controls)
            {
                T oFound = (oChild is T && fMatch((T)oChild)) ? (T)oChild : Find(oChild, fMatch);
                if (oFound != null)
                {
                    return oFound;
                }
            }
            return null;
        }

        public static T Find<T>(Control oParent, string sName) where T : Control
        {
            return Find<T>(oParent, o => o.Name == sName);
        }

        /// <summary>
        /// Clicks a control as the mouse would, through its protected OnClick.
        /// </summary>
        public static void Click(Control oControl)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oControl, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Types sText at the end of a box's text, each key as the keyboard sends it: down, its
        /// character, then up.
        /// </summary>
        public static void Type(TextBox oBox, string sText)
        {
            MethodInfo oWndProc = typeof(TextBox).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            oBox.SelectionStart = oBox.Text.Length;
            foreach (char c in sText)
            {
                foreach (int iMessage in new[] { 0x100, 0x102, 0x101 })
                {
                    oWndProc.Invoke(oBox, new object[] { Message.Create(oBox.Handle, iMessage, (IntPtr)(iMessage == 0x102 ? c : char.ToUpper(c)), IntPtr.Zero) });
                }
            }
        }
    }
}
