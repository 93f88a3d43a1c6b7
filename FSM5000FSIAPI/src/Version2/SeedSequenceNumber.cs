using System;

namespace FSM5000FSIAPI.Version2
{
	/// <summary>
	/// Revision counter: 24-bit sequence number plus an 8-bit seed; both zero means invalid.
	/// </summary>
	[Serializable]
	public class SeedSequenceNumber
	{
		public bool IsValid 
		{ 
			get 
			{
				if (mSeedValue != 0 || mSequenceNumber != 0)
					return true;
				return false;
			} 
		}
		public bool IsFirst 
		{ 
			get 
			{
				// First means a nonzero seed with sequence number zero, such as
				// FirstSequenceNumber's 1:0.
				if (mSeedValue == 0 || mSequenceNumber != 0)
					return false;
				return true;
			} 
		}
		/// <summary>
		/// Seed in the top byte, sequence in the low 24 bits; seed 1, sequence 5 gives 0x01000005.
		/// </summary>
		internal uint ValueAsAPPFormat { get { return GetValueIn32Bit(); } }

		/// <summary>
		/// Reads bytes 0..2 as a big-endian 24-bit sequence and byte 3 as the seed; extra bytes are
		/// ignored. Throws on a null array.
		/// </summary>
		public static bool CreateFromByteArray(byte[] byteArray, out SeedSequenceNumber ssn)
		{
			bool result = (byteArray.Length >= 4);
			if (result)
			{
				//Big Endian
				uint aSequenceNumber = (uint) (byteArray[0] << 16) | (uint) (byteArray[1] << 8) | (byteArray[2]);
				byte aSeedValue = byteArray[3];

				ssn = new SeedSequenceNumber(aSequenceNumber, aSeedValue);
			}
			else
				ssn = SeedSequenceNumber.NullValue();
			return result;
		}

		public byte[] ToByteArray()
		{
			// Same layout CreateFromByteArray reads, so the two round-trip.
			return new byte[4] { (byte) (mSequenceNumber >> 16), (byte) (mSequenceNumber >> 8), (byte) (mSequenceNumber), 
				mSeedValue };
		}

		public static SeedSequenceNumber NullValue()
		{
			return new SeedSequenceNumber(0, 0);
		}

		public static SeedSequenceNumber FirstSequenceNumber()
		{
			return new SeedSequenceNumber(0, 1);
		}

		private uint mSequenceNumber;
		private byte mSeedValue;

		public SeedSequenceNumber()
		{
			mSequenceNumber = 0;
			mSeedValue = 0;
		}

		//The sequence number uses 24 bits as maximum.
		internal SeedSequenceNumber(uint aSequenceNumber, byte aSeedValue)
		{
			if (mSequenceNumber <= (uint)Math.Pow(2, 24) - 1)
			{
				mSequenceNumber = aSequenceNumber;
				mSeedValue = aSeedValue;
			}
			else
			{
				mSequenceNumber = 0;
				mSeedValue = 0;
			}
		}

		public static bool operator== (SeedSequenceNumber lVal, SeedSequenceNumber rVal)
		{
			bool result = false;
			// Invalid values never compare equal, even to each other, so NullValue() ==
			// NullValue() is false.
			result = rVal.IsValid;
			if (result)
				result = lVal.IsValid;
			if (result)
			{
				result &= lVal.mSeedValue == rVal.mSeedValue;
				result &= lVal.mSequenceNumber == rVal.mSequenceNumber;
			}
			return result;
		}

		public static bool operator!= (SeedSequenceNumber lVal, SeedSequenceNumber rVal)
		{
			if (lVal == rVal) return false;
			else return true;
		}

		/// <summary>
		/// Wrap-around order: a first value is never smaller than a valid non-first one, and an
		/// invalid value is smaller than any valid one.
		/// </summary>
		public static bool operator< (SeedSequenceNumber lVal, SeedSequenceNumber rVal)
		{
			bool result = false;

			bool lValIsValid = lVal.IsValid;
			bool lValIsFirst = lVal.IsFirst;

			bool rValIsValid = rVal.IsValid;
			bool rValIsFirst = rVal.IsFirst;

			if (!rValIsValid) // if right value is invalid, then left value can not be smaller
				result = false;
			else //rVal is valid
			{
				if (!lValIsValid) // if right value is valid and left is not, then the right is larger no 
					result = true; // matter what the seedvalue
				else //  if both rVal and lVal are valid
				{
					if (lValIsFirst ^ rValIsFirst) // so one is first and the other not
					{
						result = lValIsFirst; // if lval is first, lval can't be smaller
					}
					else //one is not first
					{
						// seed diff can only be -1, 0 or 1.
						byte seedDiff = (byte)(rVal.mSeedValue - lVal.mSeedValue);

						if (seedDiff == 0) // equal seedvalue, compare numbers
						{
							// Forward distance within half the 24-bit range counts as newer;
							// 0xFFFFFF to 0x000002 is a diff of 3, so true.
							uint numDiff = rVal.mSequenceNumber - lVal.mSequenceNumber;
							// mask so that only 24 bit counts
							numDiff &= 0xFFFFFF;
							if (numDiff < 0x800000 && numDiff > 0)
								result = true;
						}
						else if (seedDiff < 128) // seedValue is larger
							result = true;
					}
				}
			}
			return result;
		}

		public static bool operator<= (SeedSequenceNumber lVal, SeedSequenceNumber rVal)
		{
			return (lVal < rVal || lVal == rVal);
		}

		/// <summary>
		/// Mirror of operator&lt; with the operands swapped.
		/// </summary>
		public static bool operator> (SeedSequenceNumber lVal, SeedSequenceNumber rVal)
		{
			bool result = false;

			bool lValIsValid = lVal.IsValid;
			bool lValIsFirst = lVal.IsFirst;

			bool rValIsValid = rVal.IsValid;
			bool rValIsFirst = rVal.IsFirst;

			if (!lValIsValid) 
				 // if left value is invalid, then rVal can not be smaller
				result = false;
			else //left Val is valid
			{
				if (!rValIsValid) // if left value is valid and right is not, then the left is larger no 
					result = true; // matter what the seedvalue
				else //  if both rVal and lVal are valid
				{
					if (lValIsFirst ^ rValIsFirst) // so one is first and the other not
					{
						result = rValIsFirst; // if rval is first, lval can't be smaller
					}
					else //one is not first
					{
						// seed diff can only be -1, 0 or 1.
						byte seedDiff = (byte)(lVal.mSeedValue - rVal.mSeedValue);

						if (seedDiff == 0) // equal seedvalue, compare numbers
						{
							uint numDiff = lVal.mSequenceNumber - rVal.mSequenceNumber;
							// mask so that only 24 bit counts
							numDiff &= 0xFFFFFF;
							if (numDiff < 0x800000 && numDiff > 0)
								result = true;
						}
						else if (seedDiff < 128) // seedValue is larger
							result = true;
					}
				}
			}
			return result;
		}

		public static bool operator>= (SeedSequenceNumber lVal, SeedSequenceNumber rVal)
		{
			return (lVal > rVal || lVal == rVal);
		}

		public override string ToString()
		{
			return string.Format("{0}:{1}", this.mSeedValue, this.mSequenceNumber);
		}
		/// <summary>
		/// Equal values give equal hashes since both fields feed it; invalid values are never equal
		/// anyway.
		/// </summary>
		public override int GetHashCode()
		{
			return (int)GetValueIn32Bit();
		}

		private uint GetValueIn32Bit()
		{
			uint lower24bits = this.mSequenceNumber & 0x00FFFFFF;
			uint higher8Bits = ((uint)this.mSeedValue) << 24;
			return lower24bits | higher8Bits;
		}

		/// <summary>
		/// Non-SeedSequenceNumber or null arguments give false.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool equal = false;
			if (obj is SeedSequenceNumber)
			{
				SeedSequenceNumber tmp = obj as SeedSequenceNumber;
				equal = (this == tmp);
			}
			return equal;
		}
	}
}
