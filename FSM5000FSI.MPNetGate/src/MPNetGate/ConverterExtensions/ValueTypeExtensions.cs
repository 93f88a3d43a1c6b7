/*
 * Formats the first N bytes as comma-separated uppercase hex without zero padding, so byte 0x0A
 * prints as A.
 */
using System.Linq;

namespace FSM5000FSI.MPNetGate.ConverterExtensions
{
    internal static class ValueTypeExtensions
    {
        internal static string ToStringFirstNBytes(this byte[] bytes, int N)
        {
            return string.Join(", ", bytes.Take(N).Select(b => string.Format("{0:X}", b)));
        }

    }
}
