/*
 * Sends trace output to a list of TextWriters and puts configurable header fields in front of each
 * message. A TraceSource using this listener calls Write with a header built from source name,
 * event type and id, then WriteLine with the message. Write does not output that header text. It
 * writes a prefix instead: timestamp, level, thread name, component, and calling class and method.
 * Level and component come from the header's first tokens. The five flags are exposed through
 * IAdditionalTraceInfos, and AddTextWriter fills the writer list.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.IO;

namespace VeltaRio.Trace
{
    public class ExtendedTextWriterTraceListener : TraceListener, IAdditionalTraceInfos
    {
        private bool timeStampInfo;
        private bool traceLevelInfo;
        private bool currentThreadInfo;
        private bool componentInfo;
        private bool classAndMethodInfo;

        /// <summary>
        /// Every writer in the list gets each Write and WriteLine, in the order the writers were
        /// added.
        /// </summary>
        private List<TextWriter> textWriters;

        /// <summary>
        /// A writer already in the list is not added again, so it never receives the same line
        /// twice.
        /// </summary>
        public void AddTextWriter(TextWriter textWriter)
        {
            if (!textWriters.Contains(textWriter))
            {
                textWriters.Add(textWriter);
            }
        }

        public void RemoveTextWriter(TextWriter textWriter)
        {
            textWriters.Remove(textWriter);
        }

        /// <summary>
        /// Returns the listener itself, so flags set through the interface change this instance's
        /// output directly.
        /// </summary>
        public IAdditionalTraceInfos AdditionalTraceInfos
        {
            get { return this; }
        }

        /// <summary>
        /// Every header field is on until a caller turns it off.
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

        /// <summary>
        /// NoInlining keeps this method as its own stack frame, so starting the walk at frame 1
        /// skips exactly this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetClassAndMethodName()
        {
            StackTrace st = new StackTrace();
            MethodBase mb;

            string currentType = "{unknown type}";
            string currentMethod = "{unknown method}";

            // The walk moves outward and stops at the first frame whose type does not start with
            // System, does not end in Tracer and is not this listener, whose ToString is its full
            // type name. If no frame qualifies, both unknown placeholders remain. A constructor
            // frame reports the type name twice, as in Pump.Pump().
            for (int i = 1; i < st.FrameCount; i++)
            {
                mb = st.GetFrame(i).GetMethod();
                string fullTypeName = mb.ReflectedType.FullName;

                // only use class name and method name, from any type which is not System related or Tracer itself
                if (!fullTypeName.StartsWith("System")
                    && (!fullTypeName.EndsWith("Tracer"))
                    && (!fullTypeName.EndsWith(this.ToString())))
                {
                    currentType = mb.ReflectedType.Name;

                    if (mb.IsConstructor)
                    {
                        currentMethod = currentType;
                        break;
                    }
                    else
                    {
                        currentMethod = mb.Name;
                        break;
                    }
                }
            }

            return currentType + "." + currentMethod + "()";
        }

        /// <summary>
        /// Date and time formats follow the current culture. Milliseconds are padded to three
        /// digits, so 7 ms prints as 007.
        /// </summary>
        private string GetDateTimeString()
        {
            // One reading of the clock, so the seconds and milliseconds belong together.
            DateTime now = DateTime.Now;
            return now.ToShortDateString() + " " +
                    now.ToLongTimeString() + "." +
                    now.Millisecond.ToString("000");
        }

        /// <summary>
        /// Splitting on both space and colon turns a header such as "Db Error: 5 : " into Db,
        /// Error, an empty token, 5 and more, so token 0 is read as component and token 1 as level.
        /// The prefix order is timestamp, level, thread, component, then class and method, each
        /// followed by a blank, and it always ends with ": ".
        /// </summary>
        private string GetAdditionalTraceInfoString(string s)
        {
            string[] tokens = s.Split(new char[] { ' ', ':' });

            string additionalInfoString = "";

            if (TimeStampInfo)
            {
                additionalInfoString += GetDateTimeString() + " ";
            }

            // Level needs at least three tokens and component at least two, so a string with no
            // space or colon adds neither. Level is cut to four characters, so Error becomes Erro.
            if (TraceLevelInfo
                && (tokens.Length > 2)
                && (tokens[1] != ""))
            {
                additionalInfoString += FixedSizeString(tokens[1], 4, true) + " ";
            }

            if (CurrentThreadInfo)
            {
                // An unnamed thread has a null Name, which FixedSizeString turns into eight
                // blanks.
                additionalInfoString += FixedSizeString(Thread.CurrentThread.Name, 8, true) + " ";
            }

            if (ComponentInfo
                && (tokens.Length > 1)
                && (tokens[0] != ""))
            {
                additionalInfoString += FixedSizeString(tokens[0], 8, true) + " ";
            }

            if (ClassAndMethodInfo)
            {
                // Right alignment keeps the tail of a long name, so the method name stays visible
                // when the class name is long.
                additionalInfoString += FixedSizeString(GetClassAndMethodName(), 30, false) + " ";
            }

            additionalInfoString += ": ";

            return additionalInfoString;
        }

        /// <summary>
        /// Any input comes back as exactly fixedLength characters. Left alignment truncates at the
        /// end or pads on the right; right alignment truncates at the front or pads on the left. A
        /// negative width pads on the right, so {0,-8} turns Db into Db followed by six blanks.
        /// </summary>
        private string FixedSizeString(string input, int fixedLength, bool leftAlignment)
        {
            string output = input;

            if (input != null)
            {
                if (input.Length > fixedLength)
                {
                    if (leftAlignment)
                    {
                        // strip the rest
                        output = input.Substring(0, fixedLength);
                    }
                    else
                    {
                        // strip the front
                        output = input.Substring(input.Length - fixedLength, fixedLength);
                    }
                }
                else if (input.Length < fixedLength)
                {
                    if (leftAlignment)
                    {
                        // add right blanks
                        output = string.Format("{0," + (-1 * fixedLength).ToString() + "}", input);
                    }
                    else
                    {
                        // add left blanks
                        output = string.Format("{0," + fixedLength.ToString() + "}", input);
                    }
                }
            }
            else
            {
                // string is null, return a string with blanks
                output = string.Format("{0," + fixedLength.ToString() + "}", ' ');
            }

            return output;
        }

        /// <summary>
        /// The prefix is rebuilt for each writer, so the stack walk repeats per writer and
        /// timestamps can differ slightly between writers.
        /// </summary>
        public override void Write(string s)
        {
            foreach (TextWriter textWriter in textWriters)
            {
                textWriter.Write(GetAdditionalTraceInfoString(s));
            }
        }

        /// <summary>
        /// The message is written unchanged and ends the line that Write's prefix began.
        /// </summary>
        public override void WriteLine(string s)
        {
            foreach (TextWriter textWriter in textWriters)
            {
                textWriter.WriteLine(s);
            }
        }

        public bool TimeStampInfo
        {
            get { return timeStampInfo; }
            set { timeStampInfo = value; }
        }

        public bool TraceLevelInfo
        {
            get { return traceLevelInfo; }
            set { traceLevelInfo = value; }
        }

        public bool CurrentThreadInfo
        {
            get { return currentThreadInfo; }
            set { currentThreadInfo = value; }
        }

        public bool ComponentInfo
        {
            get { return componentInfo; }
            set { componentInfo = value; }
        }

        public bool ClassAndMethodInfo
        {
            get { return classAndMethodInfo; }
            set { classAndMethodInfo = value; }
        }
    }
}
