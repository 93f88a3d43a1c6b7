/*
 * Routes text written through the TextWriter API into a multi-line WinForms TextBox, moving the
 * work to the UI thread when the caller is on another thread. Write and WriteLine turn every line
 * break into NewLine, then SetText appends the text, trims the oldest lines beyond maxTraceLines
 * and scrolls to the bottom with a Win32 WM_VSCROLL message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;

namespace TraceWindow
{
    // This class should only ever be used with the .dll, so therefore all values can be 
    // hardcoded as needed.
    public sealed class TextBoxTextWriter : TextWriter
    {
        #region Delegate API
        private delegate void SetTextCallback(string text);
        #endregion

        #region private member variable API
        private TextBox textBox;
        private uint maxTraceLines;
        #endregion

        #region scroll API
        /// <summary>
        /// Win32 vertical-scroll message; sent with SB.BOTTOM as wParam, it scrolls the control to
        /// its last line.
        /// </summary>
        private enum WM : uint { VSCROLL = 0x0115 }

        private enum SB { BOTTOM = 7 }

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        #endregion

        #region Constructor API
        internal TextBoxTextWriter(TextBox textBox, uint maxTraceLines) 
        {
            this.textBox = textBox;
            this.maxTraceLines = maxTraceLines;
        }
        #endregion

        #region encoding methods
        public override System.Text.Encoding Encoding
        {
            get { return Encoding.Default; }
        }
        #endregion

        #region internal methods

        private void SetText(String text)
        {
            // This will check whether the call came from me or another thread.
            if (this.textBox.InvokeRequired == true)
            {
                // BeginInvoke queues the call and returns at once, so a writing thread never waits
                // on the UI thread; SetText then runs again on that thread and takes the else
                // branch.
                SetTextCallback d = new SetTextCallback(SetText);

                this.textBox.BeginInvoke(d, new object[] {text});
            }
            else
            {
                this.textBox.Select();
                this.textBox.AppendText(text);
                this.RemoveOldestLines();
                this.ScrollToEnd();
            }
        }

        private void RemoveOldestLines()
        {
            // Each pass cuts the text up to and including the first "\n"; with a limit of 2,
            // "a\r\nb\r\nc" has 3 lines and loses "a\r\n" to leave 2. The break stops an endless
            // loop when the count is still too high but no "\n" remains.
            while (this.textBox.Lines.Length > this.maxTraceLines)
            {
                int index = this.textBox.Text.IndexOf("\n", 0);

                if (index < 0)
                {
                    break;
                }
                else
                {
                    this.textBox.Text = this.textBox.Text.Remove(0, (index + 1));
                }
            }
        }

        private void ScrollToEnd() 
        {
            IntPtr wParam = new IntPtr((int)SB.BOTTOM);
            IntPtr lParam = new IntPtr(0);

            SendMessage(this.textBox.Handle, (uint)WM.VSCROLL, wParam, lParam);
        }
	
	    #endregion

        #region TextWriter members
        public override void Write(string value)
        {
            // A multi-line TextBox breaks lines only on NewLine, so each "\r\n" or bare "\n" is
            // made NewLine first; value must not be null.
            this.SetText(value.Replace("\r\n", "\n").Replace("\n", this.NewLine));
        }

        /// <summary>
        /// Same break normalisation as Write, plus a trailing NewLine so the next write starts on a
        /// fresh line.
        /// </summary>
        public override void WriteLine(string value)
        {
            value = value.Replace("\r\n", "\n").Replace("\n", this.NewLine);
            value += this.NewLine;
            this.SetText(value);
        }
        #endregion
    }
}
