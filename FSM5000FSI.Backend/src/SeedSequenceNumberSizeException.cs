/*
 * Reports a seed sequence number whose width does not fit the LORLAFEN type, with a message naming
 * the supported width, e.g. "Backend only supports 32 bit SSN" when Is32Bit is true.
 */
using System;

using MPSTDSSN = LORLAFEN.SeedSequenceNumber;

namespace FSM5000FSI.Backend
{
    public class SeedSequenceNumberSizeException : ArgumentException
    {
        internal static string SizeString()
        {
            if (MPSTDSSN.Is32Bit)
                return "32 bit";
            else
                return "64 bit";
        }

        internal static string CreateMessage()
        {
           return "Backend only supports " + SizeString() + " SSN";
        }

        internal SeedSequenceNumberSizeException() : base(CreateMessage()) {}
        internal SeedSequenceNumberSizeException(string message) :
            base(message + "(" + CreateMessage() + ")") { }
    }
}
