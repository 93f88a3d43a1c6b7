using System;

namespace FSM5000FSIAPI.Version4.Internal
{
    /// <summary>
    /// Sequence Comparer evaulates boolean statements of
    ///   - IsNewerThan
    ///   - IsOlderThan
    ///   - IsSameAs
    ///   - IsNotSameAs
    /// based on the sequence value in the SeedSequenceNumber.
    /// 
    /// For sequenceNumbers that are the 24Bit 'application' values (Audible Alarms, Operator Commands and Log Messages)
    /// The SequenceComparer will logically comparethe numbers.
    /// 
    /// For sequenceNumbers that are 56Bit 'static' values (Static Point Set, Serialized Point Types, Serialized Collection)
    /// It will compare as a simple increment.  The only way the numbers will be different will
    /// be if they are in fact different values and the higher value is a later revision of the data.
    /// </summary>
    internal static class SequenceComparer
    {
        /// <summary>
        /// Wraps at 24 bits: Maximum 0xFFFFFF, Epsilon 0x800000.
        /// </summary>
        internal static readonly TimePointComparer Comparer24Bit
            = new TimePointComparer(SeedSequenceNumber.Limits.Sequence24.BitLength);

        /// <summary>
        /// Wraps at 56 bits: Maximum 2^56-1, Epsilon 2^55.
        /// </summary>
        internal static readonly TimePointComparer Comparer56Bit
            = new TimePointComparer(SeedSequenceNumber.Limits.Sequence56.BitLength);

        public static bool? IsOlderThan(SeedSequenceNumber lhs, SeedSequenceNumber rhs)
        {
            // Stays null when the two sides do not share the same sequence width. Callers must
            // treat null as "not comparable", not as false.
            bool? result = null;
            if (lhs.IsSequenceValue24Bit && rhs.IsSequenceValue24Bit)
            {
                result = Comparer24Bit.IsOlderThan(lhs.SequenceValue, rhs.SequenceValue);
            }
            else if (lhs.IsSequenceValue56Bit && rhs.IsSequenceValue56Bit)
            {
                result = Comparer56Bit.IsOlderThan(lhs.SequenceValue, rhs.SequenceValue);
            }
            return result;
        }

        public static bool? IsNewerThan(SeedSequenceNumber lhs, SeedSequenceNumber rhs)
        {
            bool? result = null;
            if (lhs.IsSequenceValue24Bit && rhs.IsSequenceValue24Bit)
            {
                result = Comparer24Bit.IsNewerThan(lhs.SequenceValue, rhs.SequenceValue);
            }
            else if (lhs.IsSequenceValue56Bit && rhs.IsSequenceValue56Bit)
            {
                result = Comparer56Bit.IsNewerThan(lhs.SequenceValue, rhs.SequenceValue);
            }
            return result;
        }

        public static bool? IsSameAs(SeedSequenceNumber lhs, SeedSequenceNumber rhs)
        {
            bool? result = null;
            if (lhs.IsSequenceValue24Bit && rhs.IsSequenceValue24Bit)
            {
                result = Comparer24Bit.IsSameAs(lhs.SequenceValue, rhs.SequenceValue);
            }
            else if (lhs.IsSequenceValue56Bit && rhs.IsSequenceValue56Bit)
            {
                result = Comparer56Bit.IsSameAs(lhs.SequenceValue, rhs.SequenceValue);
            }
            return result;
        }

        public static bool? IsNotSameAs(SeedSequenceNumber lhs, SeedSequenceNumber rhs)
        {
            var result = IsSameAs(lhs, rhs);
            // A null result from IsSameAs is passed on as null rather than turned into true.
            if (result.HasValue)
            {
                return !result.Value;
            }
            return null;
        }
    }

    /// <summary>
    /// TimePoint Comparer provides a method to determine if a TimePoint (ulong) is newer or older than another.
    /// 
    /// One consideration for comparing values when there is a possibility of a value "rolling over"
    /// is that the point where the mechanism will switch from one value to the next needs to be carefully considered.
    /// 
    /// Attempting to compare time by simple subtraction will fail for rollover conditions.
    /// Instead compare time to a maximum and an epsilon (half-maximum)
    /// </summary>
    internal class TimePointComparer
    {
        public byte BitLength { get; private set; }
        public ulong Epsilon { get; private set; }
        public ulong Maximum { get; private set; }

        internal TimePointComparer(byte bits)
        {
            // The limit is 63 because 1ul << 64 would not fit in a ulong. Below 2 bits there is no
            // usable half range.
            if (bits < 2 || bits > 63)
            {
                throw new ArgumentException("bits must be 2 - 63 as the resulting value would be too large for an System.UInt64");
            }
            BitLength = bits;
            // For 24 bits: Maximum = 0xFFFFFF. It is used both as the mask and as the largest
            // value.
            Maximum = (1ul << bits) - 1;
            // Half the range. For 24 bits this is 0x800000. Values closer than this are ordered
            // directly, and values farther apart are taken to have wrapped.
            Epsilon = (1ul << bits) / 2;
        }

        private ulong MaskValue(ulong value)
        {
            // Bits above BitLength are dropped before every comparison, so only the low bits take
            // part.
            return value & Maximum;
        }

        public bool IsNewerThan(ulong lhs, ulong rhs)
        {
            return IsNewerThanUnMasked(MaskValue(lhs), MaskValue(rhs));
        }

        /// <summary>
        /// Example for 24 bits: lhs=2 and rhs=0xFFFFFE give a gap of 0xFFFFFC, which is more than
        /// Epsilon, so lhs is newer because the counter has wrapped.
        /// </summary>
        private bool IsNewerThanUnMasked(ulong lhs, ulong rhs)
        {
            if (lhs > rhs)
            {
                // A gap of exactly Epsilon is neither newer nor older in either direction.
                return (lhs - rhs < Epsilon);
            }
            else if (lhs < rhs)
            {
                return (rhs - lhs > Epsilon);
            }
            return false;
        }

        public bool IsOlderThan(ulong lhs, ulong rhs)
        {
            return IsOlderUnMasked(MaskValue(lhs), MaskValue(rhs));
        }

        /// <summary>
        /// This is the exact mirror of IsNewerThanUnMasked, so equal values and gaps of exactly
        /// Epsilon give false in both.
        /// </summary>
        private bool IsOlderUnMasked(ulong lhs, ulong rhs)
        {
            if (lhs > rhs)
            {
                return (lhs - rhs > Epsilon);
            }
            else if (lhs < rhs)
            {
                return (rhs - lhs < Epsilon);
            }
            return false;
        }

        public bool IsSameAs(ulong lhs, ulong rhs)
        {
            return IsSameAsUnMasked(MaskValue(lhs), MaskValue(rhs));
        }

        private bool IsSameAsUnMasked(ulong lhs, ulong rhs)
        {
            return (lhs == rhs);
        }

        public bool IsNotSameAs(ulong lhs, ulong rhs)
        {
            return !IsSameAs(lhs, rhs);
        }
    }
}
