using System;

namespace FSM5000FSIAPI.Version1
{
	/// <summary>
	/// The SeedSequenceNumber (SSN) is carried along with all SAS packets.
	/// From the Source, the SSN will be incremented by one for each update 
	/// of the state of the data at the Source. The 32 bit SSN has a 1-byte 
	/// seeded area that is set to '1' when the Source is power cycled or initialized.
	/// Its purpose in life is to specify the REVISION LEVEL of the data.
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
				if (mSeedValue == 0 || mSequenceNumber != 0)
					return false;
				return true;
			} 
		}

		/// <summary>
		/// Bytes 0..2 big-endian sequence, byte 3 seed; under 4 bytes gives the null value and
		/// false.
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
			// Layout matches CreateFromByteArray, so the bytes round-trip.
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
		private SeedSequenceNumber(uint aSequenceNumber, byte aSeedValue)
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

		/// <summary>
		/// Creates a Sequence Number instance from a 32 bit value: the lower
		/// 24 bits hold the sequence number, the upper 8 bits the seed value.
		/// </summary>
		public SeedSequenceNumber(uint seqno)
		{
			mSequenceNumber = seqno & 0xFFFFFF;
			mSeedValue = (byte)(seqno >> 24);
		}

		public static bool operator== (SeedSequenceNumber lVal, SeedSequenceNumber rVal)
		{
			// A null reference equals only another null reference.
			if ((object)lVal == null || (object)rVal == null)
				return (object)lVal == (object)rVal;
			bool result = false;
			// Invalid values are never equal, even to each other.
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
		/// Invalid is below any valid value; a first value is never smaller than a valid non-first
		/// one.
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
							// Masked 24-bit forward distance under 0x800000 means newer; 0xFFFFFE
							// to 0x000001 is 3.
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
		/// Packs seed and sequence like the 32-bit constructor expects.
		/// </summary>
		public override int GetHashCode()
		{
			uint lower24bits = this.mSequenceNumber & 0x00FFFFFF;
			uint higher8Bits = ((uint)this.mSeedValue) << 24;
			return (int)(lower24bits | higher8Bits);
		}

		public override bool Equals(object obj)
		{
			bool equal = false;
			if (obj is SeedSequenceNumber)
			{
				SeedSequenceNumber tmp = obj as SeedSequenceNumber;
				// The same object is equal to itself, even when it is invalid.
				equal = Object.ReferenceEquals(this, tmp) || (this == tmp);
			}
			return equal;
		}

	}
}
