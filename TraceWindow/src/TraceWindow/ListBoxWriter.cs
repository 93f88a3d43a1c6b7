using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;

namespace TraceWindow
{

    // This class should only ever be used within this .dll, so therefore all information should
    // be hardcoded.
    internal class ListBoxWriter : TextWriter
    {
        private delegate void ProcessTextCallback();
        private delegate void SetTextCallback(string text);

        private string lineBuffer = "";
        private ListBox listBox;
        private uint maxTraceLines;
        private bool scroll = true;
        /// <summary>
        /// True while a flush is posted to the UI thread and not yet run, so a burst of lines from
        /// worker threads posts only one BeginInvoke.
        /// </summary>
        private bool isInvokeReqFlag = false;
        private List<string> lineCache = new List<string>();

        private ProcessTextCallback invokeCallback;

        public ListBoxWriter(ListBox listBox, uint maxTraceLines)
        {
            invokeCallback = new ProcessTextCallback(ProcessingTextCallBack);

            this.listBox = listBox;
            this.maxTraceLines = maxTraceLines;

            // Add handler in the case the user wishes to avoid the forced scrolling.
            listBox.MouseDown += new MouseEventHandler(DownEvent);
            // Runs in the constructor, so the list already shows recent log history before any new
            // trace line arrives.
            RefillFromFile();
        }

        private void RefillFromFile()
        {
            string logPath = FindLastTraceFile();

            // An empty path means no log file was found; the list is then left as it is.
            if (logPath.Length > 0)
            {
                // Open file that is being logged, so that it doesn't lock the file.
                FileStream fs = new FileStream(logPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                StreamReader sr = new StreamReader(fs);
                
                // Clear the listbox, because we are reinitializing it.
                listBox.Items.Clear();

                // Store all of the file contents in a list to make it easier to determine
                // what line we need to start reading from, to show only the last X lines.
                List<string> lines = new List<string>();
                while (!sr.EndOfStream)
                {
                    lines.Add(sr.ReadLine());
                }

                // Determine what line we should start reading from, to get the last X lines.
                int start = 0;
                // Keeps only the newest maxTraceLines lines, e.g. 1200 lines with a limit of 1000
                // gives start 200.
                if (lines.Count > maxTraceLines)
                {
                    start = lines.Count - (int)maxTraceLines;
                }
                sr.Close();
                fs.Close();

                // Read in only the last X lines.
                for (int i = start; i < lines.Count; ++i )
                {
                    SetText(lines[i]);
                }

                // SetText only posts a flush when invoke is required, so on the UI thread the
                // cached lines must be flushed here.
                ProcessingTextCallBack();
            }
        }

        /// <summary>
        /// Returns an empty string when there is no "Log" or "log" folder beside the entry assembly
        /// or it holds no *.log file. The newest LastWriteTimeUtc wins across both folders; on a
        /// tie the first file found stays.
        /// </summary>
        private string FindLastTraceFile()
        {
            string logFile = "";
            // Need to find the location of the log files. So we will find these and read the most
            // recent file created.
            FileInfo fi = new FileInfo(System.Reflection.Assembly.GetEntryAssembly().Location);
            foreach (DirectoryInfo di in fi.Directory.GetDirectories())
            {
                if (di.Name.Equals("Log") || di.Name.Equals("log"))
                {
                    DateTime newest = DateTime.MinValue;

                    foreach (FileInfo fic in di.GetFiles("*.log"))
                    {
                        DateTime written = fic.LastWriteTimeUtc;
                        if (written > newest)
                        {
                            newest = written;
                            logFile = fic.FullName;
                        }
                    }
                }
            }

            return logFile;
        }

        /// <summary>
        /// Each mouse press toggles scrolling; switching it back on jumps to the newest line at
        /// once.
        /// </summary>
        private void DownEvent(object sender, EventArgs args)
        {
            if (scroll == true)
            {
                scroll = false;
                return;
            }
            scroll = true;

            this.ScrollToEnd();
        }

        private void RemoveOldestLines()
        {
            // With a limit of 0 the list is emptied, and the Count > 0 test ends the loop there.
            while (listBox.Items.Count > maxTraceLines && listBox.Items.Count > 0)
            {
                listBox.Items.RemoveAt(0);
            }
        }

        private void ProcessingTextCallBack()
        {
            // BeginUpdate and EndUpdate bracket the whole add, trim and scroll so the list
            // repaints once per batch.
            listBox.BeginUpdate();

            Monitor.Enter(this);
            try
            {
                foreach (string line in lineCache)
                {
                    listBox.Items.Add(line);
                }
                lineCache.Clear();

                // Cleared inside the lock, so a line cached after this point posts a new flush
                // instead of being stranded.
                isInvokeReqFlag = false;
            }
            finally
            {
                Monitor.Exit(this);
            }

            RemoveOldestLines();

            ScrollToEnd();
            listBox.EndUpdate();
        }

        private void SetText(string text)
        {
            Monitor.Enter(this);
            try
            {
                lineCache.Add(text);

                // On the UI thread nothing is posted; the line waits in the cache until the next
                // flush.
                if (isInvokeReqFlag == false && listBox.InvokeRequired)
                {
                    isInvokeReqFlag = true;
                    listBox.BeginInvoke(invokeCallback);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        private void ScrollToEnd()
        {
            if (scroll == true)
            {
                listBox.SelectedIndex = listBox.Items.Count - 1;
            }
        }

        #region TextWriter members

        public override Encoding Encoding
        {
            get { return Encoding.Default; }
        }

        public override void Write(string value)
        {
            // Text without a line end is held back and shows only with the next WriteLine.
            lineBuffer += value;
        }

        public override void WriteLine(string value)
        {
            lineBuffer += value;
            // Embedded line breaks stay inside one list item.
            SetText(lineBuffer);
            lineBuffer = "";
        }

        #endregion
    }
}
