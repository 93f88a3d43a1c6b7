using System;

namespace LORLAFEN
{
    /// <summary>
    /// An 8-bit seed and a 56-bit sequence, eight bytes together. Valid unless both are zero.
    /// </summary>
    [Serializable]
    public class SeedSequenceNumber
    {
        private static readonly ulong SequenceMaximum = (1ul << 56) - 1;
        private byte seed;
        private ulong sequence;

        public SeedSequenceNumber(SeedSequenceNumber copy)
        {
            seed = copy.seed;
            sequence = copy.sequence;
        }

        private SeedSequenceNumber(byte seed, ulong sequence)
        {
            this.seed = seed;
            this.sequence = sequence;
        }

        /// <summary>
        /// A sequence wider than 56 bits gives the invalid number.
        /// </summary>
        public static SeedSequenceNumber Create(byte seed, ulong sequence)
        {
            if (sequence > SequenceMaximum)
            {
                return CreateInvalidSSN();
            }
            return new SeedSequenceNumber(seed, sequence);
        }

        public static SeedSequenceNumber CreateInvalidSSN()
        {
            return new SeedSequenceNumber(0, 0);
        }

        public byte GetSeedValue()
        {
            return seed;
        }

        public ulong GetSequenceValue()
        {
            return sequence;
        }

        /// <summary>
        /// Always false.
        /// </summary>
        static public bool Is32Bit
        {
            get
            {
                return false;
            }
        }
        public bool IsValid
        {
            get
            {
                return seed != 0 || sequence != 0;
            }
        }
        /// <summary>
        /// Both operands must be non-null. The seed orders first, then the sequence.
        /// </summary>
        public static bool operator <(SeedSequenceNumber first, SeedSequenceNumber second)
        {
            return first.seed < second.seed || (first.seed == second.seed && first.sequence < second.sequence);
        }
        public static bool operator >(SeedSequenceNumber first, SeedSequenceNumber second)
        {
            return second < first;
        }
        /// <summary>
        /// Starts as null and stands for the absence of a number.
        /// </summary>
        public static SeedSequenceNumber invalidSSN = null;
        public override bool Equals(object obj)
        {
            bool equal = false;
            // Null or non-SeedSequenceNumber arguments give false.
            SeedSequenceNumber other = obj as SeedSequenceNumber;
            if (other != null)
            {
                equal = seed == other.seed && sequence == other.sequence;
            }
            return equal;
        }
    }
}
