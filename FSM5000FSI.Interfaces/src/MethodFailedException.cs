/*
 * Exception for a failed transfer that puts an IntResult code into HResult when the result's text
 * parses as an integer.
 */
using System;
using FSM5000FSIAPI.Version4;

namespace FSM5000FSI.Interfaces
{
    class MethodFailedException : Exception
    {
        internal int ErrorCode
        {
            get { return this.HResult; }
        }

        internal MethodFailedException(IntResult res)
            :base()
        {
            int n;
            bool isNumeric = int.TryParse(res.ToString(), out n);
            if (isNumeric)
                HResult = n;
        }
    }
}
