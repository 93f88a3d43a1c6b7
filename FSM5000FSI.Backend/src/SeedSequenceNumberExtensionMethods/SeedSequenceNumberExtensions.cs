using APISSN = FSM5000FSIAPI.Version4.SeedSequenceNumber;
using MPSTDSSN = LORLAFEN.SeedSequenceNumber;

namespace FSM5000FSI.Backend.SeedSequenceNumberExtensionMethods
{
    internal static class SeedSequenceNumberExtensions
    {
        internal static bool IsValidSize(this APISSN value)
        {
            // A null value passes whatever its width; otherwise a 24-bit sequence value is
            // expected exactly when the LORLAFEN type is 32 bit.
            return value.IsNullValue || value.IsSequenceValue24Bit == MPSTDSSN.Is32Bit;

        }
        internal static  MPSTDSSN ToLORLAFEN(this APISSN value)
        {
            if (!value.IsValidSize())
                throw new SeedSequenceNumberSizeException();

            return LORLAFEN.SeedSequenceNumber.Create(value.SeedValue, value.SequenceValue);
        }
    }
}
