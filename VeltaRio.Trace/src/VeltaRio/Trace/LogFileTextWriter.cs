/*
 * Writes text to a size-limited log file in a Log folder and starts a new timestamped file when
 * the current one grows past the limit. The constructor fixes the folder, then opens a fresh file.
 * Write and WriteLine check the file size before each write and roll over through BeginNewLogFile.
 * Only Write(string), WriteLine(string) and Close are redirected to the file. While the stream
 * writer is null, as after a failed open or Close, those writes are skipped.
 */
using System;
using System.Linq;
using System.IO;
using System.Reflection;

namespace VeltaRio.Trace
{
    public class LogFileTextWriter : StringWriter
    {
        private StreamWriter streamWriter;
        private FileStream fileStream;
        private string fileName;
        private string path;
        /// <summary>
        /// Size limit in kilobytes, compared against 1024 times this value in bytes, so 100 means
        /// 102400 bytes.
        /// </summary>
        private uint maxFileSizeKB;

        public string Path
        {
            get { return path; }
        }

        /// <summary>
        /// The folder is the executing assembly's directory when it exists, otherwise the current
        /// directory, with a Log subfolder appended using a backslash. A failed create is
        /// swallowed. The later file open then fails, and writing stays off.
        /// </summary>
        private void InitLogPath()
        {
            path = Directory.GetCurrentDirectory();

            Assembly myAssembly = Assembly.GetExecutingAssembly();
            if (myAssembly != null)
            {
                FileInfo fileInfo = new FileInfo(myAssembly.Location);
                if (fileInfo.Directory.Exists)
                {
                    path = fileInfo.Directory.FullName;
                }
            }

            path += "\\Log";

            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Among files named with the base name, then anything, then .log, picks the one written
        /// most recently. It returns that file's full path only if the file is below the size
        /// limit; otherwise it returns an empty string.
        /// </summary>
        private String GetCurrentLogFile()
        {
            string path2Log = "";
            FileInfo lastFile = null;

            DirectoryInfo dirInfo = new DirectoryInfo(path);

            foreach (FileInfo file in dirInfo.GetFiles(
                String.Format("{0}*.log", fileName)))
            {
                if ((lastFile == null)
                    || (file.LastWriteTime > lastFile.LastWriteTime))
                {
                    lastFile = file;
                }
            }

            if ((lastFile != null)
                && lastFile.Exists
                && (lastFile.Length < (1024 * maxFileSizeKB)))
            {
                path2Log = lastFile.FullName;
            }

            return path2Log;
        }

        /// <summary>
        /// Switches output to the file GetCurrentLogFile picks and appends to it. When no file
        /// qualifies, returns false and leaves the current writer untouched. When opening throws
        /// after the old writer was closed, returns false with output off.
        /// </summary>
        private bool OpenCurrentLogFile()
        {
            bool result = false;

            String currentLogFile = GetCurrentLogFile();

            if (currentLogFile != "")
            {
                try
                {
                    if (streamWriter != null)
                    {
                        streamWriter.Close();
                        streamWriter = null;
                    }

                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }

                    // append to file
                    fileStream = new FileStream(
                        currentLogFile,
                        FileMode.Append,
                        FileAccess.Write,
                        FileShare.ReadWrite);

                    // AutoFlush pushes every write into the file stream, so the fileStream.Length
                    // check in Write counts it.
                    streamWriter = new StreamWriter(fileStream);
                    streamWriter.AutoFlush = true;

                    result = true;
                }
                catch
                {
                    // read only? other system error?
                    result = false;
                }
            }

            return result;
        }

        private bool BeginNewLogFile()
        {
            bool result = false;
            try
            {
                if (streamWriter != null)
                {
                    streamWriter.Close();
                    // Until the new file opens, writes are skipped.
                    streamWriter = null;
                }

                if (fileStream != null)
                {
                    fileStream.Close();
                }

                DateTime now = DateTime.Now;
                // The name is the base name, an underscore, eight digits of year, month and day,
                // an underscore, and six digits of hour, minute and second. Two rollovers within
                // one second produce the same name.
                string newFileName = String.Format("{0}_{1}{2}{3}_{4}{5}{6}.log",
                    fileName,
                    now.Year.ToString("0000"),
                    now.Month.ToString("00"),
                    now.Day.ToString("00"),
                    now.Hour.ToString("00"),
                    now.Minute.ToString("00"),
                    now.Second.ToString("00")
                    );

                // Append keeps what was written to a file of the same name before.
                fileStream = new FileStream(
                    path + "\\" + newFileName,
                    FileMode.Append,
                    FileAccess.Write,
                    FileShare.ReadWrite);

                streamWriter = new StreamWriter(fileStream);
                // AutoFlush keeps fileStream.Length current for the size check before the next
                // write.
                streamWriter.AutoFlush = true;

                result = true;
            }
            catch
            {
                // maybe readonly?
                result = false;
            }

            return result;
        }

        /// <summary>
        /// fileName and path must be set before BeginNewLogFile, which builds the new file's path
        /// from both. Each construction starts a new file rather than continuing the latest one.
        /// </summary>
        public LogFileTextWriter(string fileName, uint maxFileSizeKB)
        {
            this.fileName = fileName;
            InitLogPath();
            this.maxFileSizeKB = maxFileSizeKB;

            BeginNewLogFile();
        }

        public string FileName
        {
            get { return fileName; }
        }

        public uint MaxFileSizeKB
        {
            get { return maxFileSizeKB; }
        }

        /// <summary>
        /// The size is checked before writing, so a file can pass the limit by one write. With a 1
        /// KB limit, a 100-byte write takes a 1000-byte file to 1100 bytes, and the next write
        /// starts a new file. The second null check covers a failed rollover.
        /// </summary>
        public override void Write(string s)
        {
            if (streamWriter != null)
            {
                if (fileStream.Length > (1024 * maxFileSizeKB))
                {
                    BeginNewLogFile();
                }

                if (streamWriter != null)
                {
                    streamWriter.Write(s);
                }
            }
        }

        /// <summary>
        /// Same rollover rule as Write, checked before the line is written.
        /// </summary>
        public override void WriteLine(string s)
        {
            if (streamWriter != null)
            {
                if (fileStream.Length > (1024 * maxFileSizeKB))
                {
                    BeginNewLogFile();
                }

                if (streamWriter != null)
                {
                    streamWriter.WriteLine(s);
                }
            }
        }

        /// <summary>
        /// Closing the stream writer also closes the file stream beneath it. With streamWriter
        /// null, later writes are skipped.
        /// </summary>
        public override void Close()
        {
            if (streamWriter != null)
            {
                streamWriter.Close();
                streamWriter = null;
            }
        }
    }
}
