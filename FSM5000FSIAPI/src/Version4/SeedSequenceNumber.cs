/*
 * Represents a counter made of an 8-bit seed and a sequence value that is either 24 or 56 bits
 * wide, with a flag recording which width applies. Instances come only from the internal factories
 * and constructor, and the factories turn a zero seed or an out-of-range sequence into the null
 * value (seed 0, sequence 0). Ordering and == defer to SeedSequenceNumberComparer, and its
 * nullable answers become an InvalidOperationException when a pair cannot be ordered, while Equals
 * compares the three fields directly. ToByteArray and CreateFromByteArray convert to and from a
 * fixed 9-byte form whose first byte tags the null, 24-bit or 56-bit case.
 */
using System;
using FSM5000FSIAPI.Version4.Internal;
namespace FSM5000FSIAPI.Version4
{
	[Serializable()]
	public class SeedSequenceNumber
	{
		/// <summary>
		/// Bit widths and largest values for each field; each Maximum is 2^BitLength - 1, e.g. 255
		/// for the seed and 16777215 for the 24-bit sequence.
		/// </summary>
		public static class Limits
		{
			public static class Seed
			{
				public static readonly byte BitLength = 8;
				public static readonly byte Maximum = (byte)((1 << BitLength) - 1);
			}
			public static class Sequence24
			{
				public static readonly byte BitLength = 24;
				public static readonly uint Maximum = (1u << BitLength) - 1u;
			}
			public static class Sequence56
			{
				public static readonly byte BitLength = 56;
				public static readonly ulong Maximum = (1ul << BitLength) - 1ul;
			}
		}

		private bool _isSequenceValue24Bit = false;
		private byte _seedValue;
		private ulong _sequenceValue;

		public bool IsSequenceValue24Bit { get { return _isSequenceValue24Bit; } }
		public bool IsSequenceValue56Bit { get { return !_isSequenceValue24Bit; } }
		public byte SeedValue { get { return _seedValue; } }		
		public ulong SequenceValue { get { return _sequenceValue; } }
		public bool IsNullValue
		{
			get { return (SeedValue == 0) && (SequenceValue == 0); }
		}
		/// <summary>
		/// A nonzero seed with sequence 0 marks the first number of a seed, while seed 0 with
		/// sequence 0 is the null value instead.
		/// </summary>
		public bool IsFirst
		{
			get { return (SeedValue != 0) && (SequenceValue == 0); }
		}

		public static SeedSequenceNumber NullValue()
		{
			return new SeedSequenceNumber(0, 0, true);
		}

		/// <summary>
		/// These return null when the comparer cannot order the pair, which the operators below
		/// turn into an exception.
		/// </summary>
		public bool? IsOlderThan(SeedSequenceNumber other)
		{
			return SeedSequenceNumberComparer.IsOlderThan(this, other);
		}

		public bool? IsNewerThan(SeedSequenceNumber other)
		{
			return SeedSequenceNumberComparer.IsNewerThan(this, other);
		}

		public bool? IsSameAs(SeedSequenceNumber other)
		{
			return SeedSequenceNumberComparer.IsSameAs(this, other);
		}

		public static bool operator <(SeedSequenceNumber left, SeedSequenceNumber right)
		{
			bool? result = SeedSequenceNumberComparer.IsOlderThan(left, right);
			if (!result.HasValue)
			{
				throw new InvalidOperationException(string.Format("Cannot compare {0} and {1}", left, right));
			}
			return result.Value;
		}

		/// <summary>
		/// Built on the opposite strict operator, so it throws whenever that operator throws.
		/// </summary>
		public static bool operator <=(SeedSequenceNumber left, SeedSequenceNumber right)
		{
			return !(left > right);
		}

		public static bool operator >(SeedSequenceNumber left, SeedSequenceNumber right)
		{
			bool? result = SeedSequenceNumberComparer.IsNewerThan(left, right);
			if (!result.HasValue)
			{
				throw new InvalidOperationException(string.Format("Cannot compare {0} and {1}", left, right));
			}
			return result.Value;
		}

		public static bool operator >=(SeedSequenceNumber left, SeedSequenceNumber right)
		{
			return !(left < right);
		}

		public static bool operator ==(SeedSequenceNumber left, SeedSequenceNumber right)
		{
			// A null reference equals only another null reference.
			if ((object)left == null || (object)right == null)
			{
				return (object)left == (object)right;
			}
			// Equality of two non-null instances comes from the comparer, a separate path from the
			// field check in Equals, and throws when the comparer returns null.
			bool? result = SeedSequenceNumberComparer.IsSameAs(left, right);
			if (!result.HasValue)
			{
				throw new InvalidOperationException(string.Format("Cannot compare {0} and {1}", left, right));
			}
			return result.Value;
		}

		public static bool operator !=(SeedSequenceNumber left, SeedSequenceNumber right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Always yields 9 bytes: a tag (0 null, 1 for 24-bit, 2 for 56-bit), the seed, then
		/// sequence bytes from the highest index down, zero-padded at the end in the 24-bit case.
		/// </summary>
		public byte[] ToByteArray()
		{
			byte[] result;
			if (IsNullValue)
			{
				result = new byte[] { 0,0,0,0,0,0,0,0,0 };
			}
			else if (IsSequenceValue24Bit)
			{
				result = new byte[]
				{
					1, SeedValue,
					SequenceValue.GetByte(3),
					SequenceValue.GetByte(2),
					SequenceValue.GetByte(1),
					SequenceValue.GetByte(0),
					0,
					0,
					0
				};
			}
			else
			{
				result = new byte[]
				{
					2, SeedValue,
					SequenceValue.GetByte(6),
					SequenceValue.GetByte(5),
					SequenceValue.GetByte(4),
					SequenceValue.GetByte(3),
					SequenceValue.GetByte(2),
					SequenceValue.GetByte(1),
					SequenceValue.GetByte(0),
				};
			} 
			return result;
		}

		/// <summary>
		/// Returns false with a null result for any length other than 9 or a tag above 2, and tag 0
		/// ignores the remaining bytes. Decoding goes through Create32Bit or Create64Bit, so a zero
		/// seed gives the null value and true rather than failure.
		/// </summary>
		public static bool CreateFromByteArray(byte[] byteArray, out SeedSequenceNumber seedSequenceNumber)
		{
			if (byteArray.Length != 9)
			{
				seedSequenceNumber = null;
			}
			else if (byteArray[0] == 0)
			{
				seedSequenceNumber = NullValue();
			}
			else if (byteArray[0] == 1)
			{
				byte seed = byteArray[1];
				// Tag 1 reads bytes 2 to 5 into one word, and bytes 6 to 8 are ignored.
				uint sequence = byteArray[2].ShiftUInt32(3) |
								byteArray[3].ShiftUInt32(2) |
								byteArray[4].ShiftUInt32(1) |
								byteArray[5].ShiftUInt32(0)
								;
				seedSequenceNumber = Create32Bit(seed, sequence);
			}
			else if (byteArray[0] == 2)
			{
				byte seed = byteArray[1];
				ulong sequence = byteArray[2].ShiftUInt64(6) |
								byteArray[3].ShiftUInt64(5) |
								byteArray[4].ShiftUInt64(4) |
								byteArray[5].ShiftUInt64(3) |
								byteArray[6].ShiftUInt64(2) |
								byteArray[7].ShiftUInt64(1) |
								byteArray[8].ShiftUInt64(0)
								;
				seedSequenceNumber = Create64Bit(seed, sequence);
			}
			else
			{
				seedSequenceNumber = null;
			}
			return ((object)seedSequenceNumber != null);
		}

		public override string ToString()
		{
			if (IsNullValue)
			{
				return "0:0";
			}
			else
			{
				// For seed 3 and 24-bit sequence 42 this yields "3:42/24".
				return string.Format("{0}:{1}/{2}", SeedValue, SequenceValue, SequenceBitLength);
			}
		}

		public override int GetHashCode()
		{
			// Seed in the top byte over the low 24 bits of the sequence: seed 1, sequence 5 gives
			// 0x01000005. Upper bits of a 56-bit sequence are dropped here, which only allows
			// collisions since Equals still compares them.
			return (SeedValue << Limits.Sequence24.BitLength) | ((int)(SequenceValue & Limits.Sequence24.Maximum));
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as SeedSequenceNumber);
		}

		public bool Equals(SeedSequenceNumber other)
		{
			if ((object)other == null)
			{
				return false;
			}

			if (Object.ReferenceEquals(this, other))
			{
				return true;
			}

			// The width flag takes part, so equal seed and sequence with different widths are
			// unequal.
			return (SequenceValue == other.SequenceValue) && 
				   (SeedValue == other.SeedValue) && 
				   (IsSequenceValue24Bit == other.IsSequenceValue24Bit);
		}

		/// <summary>
		/// A sequence of 16777216 exceeds the 24-bit maximum, so it, like any zero seed, returns
		/// the null value instead of failing.
		/// </summary>
		internal static SeedSequenceNumber Create32Bit(byte seed, uint sequence)
		{
			if (seed == 0)
			{
				return NullValue();
			}
			if (sequence > Limits.Sequence24.Maximum)
			{
				return NullValue();
			}
			return new SeedSequenceNumber(seed, sequence, true);
		}

		/// <summary>
		/// Same rules as Create32Bit, with the 56-bit maximum as the limit.
		/// </summary>
		internal static SeedSequenceNumber Create64Bit(byte seed, ulong sequence)
		{
			if (seed == 0)
			{
				return NullValue();
			}
			if (sequence > Limits.Sequence56.Maximum)
			{
				return NullValue();
			}
			return new SeedSequenceNumber(seed, sequence, false);
		}

		internal SeedSequenceNumber(byte seed, ulong sequence, bool isSequence24Bit)
		{
			_isSequenceValue24Bit = isSequence24Bit;
			_seedValue = seed;
			_sequenceValue = sequence;
		}

		/// <summary>
		/// Reported by ToString after the slash.
		/// </summary>
		internal int SequenceBitLength
		{
			get 
			{
				if (IsSequenceValue24Bit)
				{
					return Limits.Sequence24.BitLength;
				}
				return Limits.Sequence56.BitLength;
			}
		}
	}
}
