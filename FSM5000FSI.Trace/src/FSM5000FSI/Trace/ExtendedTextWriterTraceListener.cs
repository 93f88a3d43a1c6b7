using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Threading;
using System.IO;
using System.Security;

namespace FSM5000FSI.Trace
{
    /// <summary>
    /// This type provides tracing capability to text writers.
    /// </summary>
    public class ExtendedTextWriterTraceListener : TraceListener, IAdditionalTraceInfos
    {
        private bool timeStampInfo;
        private bool traceLevelInfo;
        private bool currentThreadInfo;
        private bool componentInfo;
        private bool classAndMethodInfo;
        private List<TextWriter> textWriters;

        /// <summary>
        /// Initializes a new instance of the ExtendedTextWriterTraceListener class with all additional trace infos enabled.
        /// </summary>
        public ExtendedTextWriterTraceListener()
        {
            textWriters = new List<TextWriter>();
            TimeStampInfo = true;
            TraceLevelInfo = true;
            CurrentThreadInfo = true;
            ComponentInfo = true;
            ClassAndMethodInfo = true;
        }

        internal void AddTextWriter(TextWriter textWriter)
        {
            // A writer is kept once, so each line is not written twice to the same writer.
            if (!textWriters.Contains(textWriter))
            {
                textWriters.Add(textWriter);
            }
        }

        internal void RemoveTextWriter(TextWriter textWriter)
        {
            if (textWriters.Contains(textWriter))
            {
                textWriters.Remove(textWriter);
            }
        }

        /// <summary>
        /// Returns the additional trace infos of this listener.
        /// </summary>
        public IAdditionalTraceInfos AdditionalTraceInfos
        {
            get { return this; }
        }

        #region IAdditionalTraceInfos Members

        /// <summary>
        /// Determine the calling class and the method name at the runtime. 
        /// </summary>
        /// <returns>method name like [classname.methodname()], [methodname()] or empty string</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetClassAndMethodName()
        {
            // Frame 0 is this method; NoInlining keeps it a real frame so the loop can start at 1.
            StackTrace stackTrace = new StackTrace();

            MethodBase methodBase;
            string className = "{unknown type}";
            string methodName = "{unknown method}";

            // first find the first method that is not part of the trace or system classes,
            // from there the constructor or the class and the method are found.
            for (int i = 1; i < stackTrace.FrameCount; i++)
            {
                methodBase = stackTrace.GetFrame(i).GetMethod();
                string fullClassName = methodBase.ReflectedType.FullName;

                // Skips system, Tracer and this listener's own frames, so the first remaining
                // frame is the caller's code. If none qualifies, the result is "{unknown
                // type}.{unknown method}()".
                if (!fullClassName.StartsWith("System") && !fullClassName.EndsWith("Tracer") && !fullClassName.EndsWith(this.ToString()))
                {
                    className = methodBase.ReflectedType.Name;
                    if (methodBase.IsConstructor)
                    {
                        // A constructor is shown by its class name, e.g. "Pump.Pump()" instead of
                        // ".ctor".
                        methodName = className;
                        break;
                    }
                    else
                    {
                        methodName = methodBase.Name;
                        break;
                    }
                }

            }

            return className + "." + methodName + "()";
        }

        /// <summary>
        /// Return the timestamp as a string. 
        /// </summary>
        /// <returns>the timestamp as a string value</returns>
        private string GetDateTimeString()
        {
            // One reading of the clock, so the seconds and milliseconds belong together.
            DateTime now = DateTime.Now;
            return now.ToShortDateString() + " " + now.ToLongTimeString() + "." + now.Millisecond.ToString("000");
        }

        /// <summary>
        /// Return the component and trace level as a string. 
        /// </summary>
        /// <returns>the component an trace level as a string value</returns>
        private string GetAdditionalTraceInfoString(string s)
        {
            // TraceSource passes a header such as "Pump Information: 0 : " to Write before the
            // message. Splitting on space and colon gives the source name in [0] and the event
            // type in [1].
            string[] tokens = s.Split(new char[] { ' ', ':' });

            string info = "";

            if (TimeStampInfo)
            {
                info = info + GetDateTimeString() + " ";
            }

            // The length checks guard against text that is not a header. Then the level and
            // component are left out instead of throwing.
            if (TraceLevelInfo && tokens.Length > 2 && tokens[1] != "")
            {
                // Level is cut to 4 chars, e.g. "Information" becomes "Info".
                info = info + FixedSizeString(tokens[1], 4, true) + " ";
            }

            if (CurrentThreadInfo)
            {
                // An unnamed thread has a null name, so this becomes 8 blanks.
                info = info + FixedSizeString(Thread.CurrentThread.Name, 8, true) + " ";
            }

            if (ComponentInfo && tokens.Length > 1 && tokens[0] != "")
            {
                info = info + FixedSizeString(tokens[0], 8, true) + " ";
            }

            if (ClassAndMethodInfo)
            {
                // Right alignment keeps the tail, so a long name loses its start and the method
                // name stays visible.
                info = info + FixedSizeString(GetClassAndMethodName(), 30, false) + " ";
            }

            // The prefix always ends with ": ", even when every info flag is off.
            info += ": ";

            return info;
        }

        /// <summary>
        /// Return a string with a with a fixed size. 
        /// </summary>
        /// <returns>sring of a fixed size</returns>
        private string FixedSizeString(string input, int fixedLength, bool leftAlignment)
        {
            string output = input;

            if (input != null)
            {
                // The result is exactly fixedLength chars. Longer input is cut, shorter input is
                // padded.
                if (input.Length > fixedLength)
                {
                    if (leftAlignment)
                    {
                        output = input.Substring(0, fixedLength);
                    }
                    else
                    {
                        // Keeps the last fixedLength chars, e.g. width 4 on "Abcdef" gives "cdef".
                        output = input.Substring(input.Length - fixedLength, fixedLength);
                    }
                }
                else if (input.Length < fixedLength)
                {
                    if (leftAlignment)
                    {
                        // A negative width pads on the right, e.g. "Pump" at width 8 becomes "Pump
                        // ".
                        output = String.Format("{0,-" + fixedLength.ToString() + "}", input);
                    }
                    else
                    {
                        output = String.Format("{0," + fixedLength.ToString() + "}", input);
                    }

                }
            }
            else
            {
                // Null input becomes fixedLength spaces, so the columns stay aligned.
                output = String.Format("{0," + fixedLength.ToString() + "}", ' ');
            }

            return output;
        }

        /// <summary>
        /// Write the additional trace infos in front of the trace message. 
        /// </summary>
        /// <param name="text">the text which was traced</param>
        public override void Write(string text)
        {
            // Write receives only the header. The whole header is replaced by this prefix, so the
            // id is never written.
            foreach (TextWriter textWriter in textWriters)
            {
                // The prefix is built again for each writer, so with several writers the
                // timestamps can differ slightly.
                textWriter.Write(GetAdditionalTraceInfoString(text));
            }
        }

        /// <summary>
        /// Write the trace message. 
        /// </summary>
        /// <param name="text">the text which was traced</param>
        public override void WriteLine(string text)
        {
            foreach (TextWriter textWriter in textWriters)
            {
                // The message follows the prefix written by Write on the same line.
                textWriter.WriteLine(text);
            }
        }

        /// <summary>
        /// Specifies if the timestamp is written
        /// </summary>
        public bool TimeStampInfo
        {
            get { return timeStampInfo; }
            set { timeStampInfo = value; }
        }

        /// <summary>
        /// Specifies if the trace level is written
        /// </summary>
        public bool TraceLevelInfo
        {
            get { return traceLevelInfo; }
            set { traceLevelInfo = value; }
        }

        /// <summary>
        /// Specifies if the current thread id is written
        /// </summary>
        public bool CurrentThreadInfo
        {
            get { return currentThreadInfo; }
            set { currentThreadInfo = value; }
        }

        /// <summary>
        /// Specifies if the component id is written
        /// </summary>
        public bool ComponentInfo
        {
            get { return componentInfo; }
            set { componentInfo = value; }
        }

        /// <summary>
        /// Specifies if the class and method name is written
        /// </summary>
        public bool ClassAndMethodInfo
        {
            get { return classAndMethodInfo; }
            set { classAndMethodInfo = value; }
        }

        #endregion
    }
}
