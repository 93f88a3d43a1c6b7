using System;

namespace VeltaRio.BISOPC
{
    /// <summary>
    /// Used to parse command XML template
    /// </summary>
    internal class CommandParser
    {
        #region Parameter

        private string stream;
        private const char startSeparator = '(';
        private const char endSeparator = ')';
        /// <summary>
        /// Any of these three characters ends a value, so a value itself can never contain '|', '('
        /// or ')'.
        /// </summary>
        readonly private char[] separator = { '|', endSeparator, startSeparator };
        /// <summary>
        /// Starts before the first character; every read pre-increments, so the first value is read
        /// from index 0.
        /// </summary>
        private int position = -1;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="stream">Command XML command template</param>
        public CommandParser(string stream)
        {
            this.stream = stream;
        }

        
        #region Public methods

        /// <summary>
        /// Check for start separator
        /// </summary>
        public bool IsNewLevel
        {
            get
            {
                // Guards the index so that being past the end reports false instead of throwing.
                return position < stream.Length && stream[position] == startSeparator;
            }
        }

        /// <summary>
        /// Start next elementary element.
        /// </summary>
        /// <returns>yes - ok, no - actual element has no subelements</returns>
        public bool StartNextElement()
        {
            bool start = false;
            // Looks one character ahead and only advances when the next character opens a level.
            if (stream.Length > position + 1 && stream[position + 1] == startSeparator)
            {
                position++;
                start = true;
            }
            return start;
        }

        /// <summary>
        /// Finish actual elementary element
        /// </summary>
        /// <returns>yes - ok, no- element structure is not valid</returns>
        public bool FinishElement()
        {
            bool end = false;
            // Consumes a closing bracket only when the current position is on one; otherwise the
            // position stays unchanged.
            if (position < stream.Length && stream[position] == endSeparator)
            {
                position++;
                end = true;
            }
            return end;
        }

        /// <summary>
        /// Read next value
        /// </summary>
        /// <returns>next value | '|' | '(' | ')'</returns>
        public string ReadNextValue()
        {
            position++;
            int startOfNextValue = position;
            // After this the position rests on the separator that ended the value, which
            // IsNewLevel and FinishElement then inspect.
            position = stream.IndexOfAny(separator, position);

            string result = "";
            // IndexOfAny returns -1 when no separator follows, so running off the end of the
            // template throws. A match at index 0 also throws, so a template must not begin with a
            // separator.
            if (position > 0)
            {
                // For "(ab|c)" with the position at 0, the value read is "ab" and the position
                // ends on '|' at index 3.
                result = stream.Substring(startOfNextValue, position - startOfNextValue);
            }
            else
            {
                throw new Exception("Command template parse error");
            }

            return result;
        }

        #endregion
    }
}
