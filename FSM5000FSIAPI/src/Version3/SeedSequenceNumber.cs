using System;

namespace FSM5000FSIAPI.Version3
{
    /// <summary>
    /// In order to provide a unique message identification scheme, the <see cref="SeedSequenceNumber"/> class is used.
    /// 
    /// This class is a Sequence Number class for FSM5000 data.
    /// The class supports comparison operators for the following operators:
    ///     >=, &lt;=, >, &lt;, ==, IsValid, IsFirst.
    ///     
    /// Equals and ToString, GetHash are overridden appropriately.
    /// </summary>
    [Serializable]
    public class SeedSequenceNumber
    {
        #region Private Member variables
        /// <summary>
        /// Since the numbers are low 24-bit values, don't use any more room.
        /// 
        /// Need to be careful about overflow. Values 0->0xFFFFFF will work.
        /// </summary>
        private uint mSequenceNumber;
        /// <summary>
        /// Don't really need the extra terms.
        /// 
        /// Since the numbers are low 24-bit values, don't use any more room
        /// 
        /// Need to be careful about overflow. values 0->0xFFFFFF will work.
        /// </summary>
        private byte mSeedValue;
        #endregion

        #region Public Variables and Properties
        /// <summary>
        /// Test if this appears to be a valid message
        /// </summary>
        public bool IsValid
        {
            get
            {
                // The number is valid when either part is non-zero. Only 0:0 is invalid.
                if (mSeedValue != 0 || mSequenceNumber != 0)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Test if this is the first message.
        /// </summary>
        public bool IsFirst
        {
            get
            {
                // A first message has a non-zero seed and a sequence of 0, as made by
                // FirstSequenceNumber (1:0).
                if (mSeedValue != 0
                    && mSequenceNumber == 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the value in application format: the seed value in the high 8 bits and the sequence number in the low 24 bits.
        /// </summary>
        internal uint ValueAsAPPFormat
        {
            get
            {
                return GetValueIn32Bit();
            }
        }
        #endregion

        #region Statics
        /// <summary>
        /// Create a seed sequence number based on a byteArray.
        /// assumes 
        ///     bytes 0, 1, 2 are a 24-bit integer
        ///     byte 3 is an 8 bit seed value
        /// </summary>
        /// <param name="byteArray">The 4-bytes that contain a seed and sequence number</param>
        /// <param name="ssn">The output parameter containing the converted value.  If the number of bytes are not large enough then a null SeedSequenceNumber will be set.</param>
        /// <returns>True if the byte array holds at least 4 bytes</returns>
        public static bool CreateFromByteArray(byte[] byteArray
            , out SeedSequenceNumber ssn)
        {
            // A null array throws here. Any bytes after the fourth are ignored.
            bool ret = (byteArray.Length >= 4);
            if (ret)
            {
                // Big-endian: for example {0x01,0x02,0x03,0x05} gives sequence 0x010203 and seed
                // 5.
                UInt32 sequence = ((uint)byteArray[0] << 16) | ((uint)byteArray[1] << 8) | byteArray[2];
                byte seedValue = byteArray[3];
                ssn = new SeedSequenceNumber(sequence, seedValue);
            }
            else
            {
                // A short array still gives a usable object, the 0:0 value, together with a false
                // return.
                ssn = SeedSequenceNumber.NullValue();
            }
            return ret;
        }

        /// <summary>
        /// Convert the 8 bit seed value and 24 bit sequence number into a byte array
        /// </summary>
        /// <returns>an array of 4 bytes, 3 bytes of sequence number and 1 byte of seed value</returns>
        public byte[] ToByteArray()
        {
            // This is the reverse of CreateFromByteArray, with the sequence high byte first and
            // the seed last.
            return new byte[4] 
                { 
                    (byte)(mSequenceNumber >> 16) ,
                    (byte)(mSequenceNumber >> 8), 
                    (byte)mSequenceNumber,
                    mSeedValue
                };
        }

        /// <summary>
        /// A case that is often handled differently.  Create a null reference
        /// </summary>
        /// <returns>a SeedSequenceNumber with values of 0 for both SeedValue and Sequence Number</returns>
        public static SeedSequenceNumber NullValue()
        {
            return new SeedSequenceNumber(0, 0);
        }

        /// <summary>
        /// Create a SeedSequenceNumber for the first value
        /// </summary>
        /// <returns>a SeedSequenceNumber with a SeedValue of 1 and a SequenceNumber of 0</returns>
        public static SeedSequenceNumber FirstSequenceNumber()
        {
            // The arguments are in (sequence, seed) order, so this makes seed 1 and sequence 0.
            return new SeedSequenceNumber(0, 1);
        }
        #endregion

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SeedSequenceNumber()
        {
            mSequenceNumber = 0;
            mSeedValue = 0;
        }

        /// <summary>
        /// Constructs the number from a 24-bit sequence number and an 8-bit seed value
        /// </summary>
        /// <param name="aSequenceNumber"></param>
        /// <param name="aSeedValue"></param>
        internal SeedSequenceNumber(UInt32 aSequenceNumber, byte aSeedValue)
        {
            // A sequence wider than 24 bits gives the invalid 0:0 value rather than a truncated
            // one.
            if (aSequenceNumber <= 0xFFFFFF)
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
        /// Determines whether two valid seed sequence numbers are equal.
        /// </summary>
        /// <param name="lVal"></param>
        /// <param name="rVal"></param>
        /// <returns>true if lVal equals rVal</returns>
        public static bool operator ==(SeedSequenceNumber lVal, SeedSequenceNumber rVal)
        {
            // Any invalid side makes the result false, so two 0:0 values are not equal. A null
            // reference argument throws.
            bool ret = false;
            // Double cover to make sure that the ssn's are valid
            ret = rVal.IsValid;
            if (ret)
            {
                ret = lVal.IsValid; ;
            }
            if (ret)
            {
                // Default ret to false to avoid the first condition from causing an ==
                ret = (lVal.mSeedValue == rVal.mSeedValue)
                    && (lVal.mSequenceNumber == rVal.mSequenceNumber);
            }
            return ret;
        }     

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lVal"></param>
        /// <param name="rVal"></param>
        /// <returns></returns>
        public static bool operator !=(SeedSequenceNumber lVal, SeedSequenceNumber rVal)
        {
            // This is true for any invalid side, including two 0:0 values.
            if (lVal == rVal)
                return false;
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lVal"></param>
        /// <param name="rVal"></param>
        /// <returns></returns>
        public static bool operator <(SeedSequenceNumber lVal, SeedSequenceNumber rVal)
        {
            // Is Null
            // 1st
            // same
            // flip
            bool ret = false;
            bool l_isValid = lVal.IsValid;
            bool l_isFirst = lVal.IsFirst;
            bool r_isValid = rVal.IsValid;
            bool r_isFirst = rVal.IsFirst;
            // Check for the no valid case
            if (!r_isValid)
            {
                // An invalid right side is never greater, so nothing is less than it.
                ret = false;    // Both are invalid.  neither is less than.
            }
            else if (!l_isValid)
            {
                ret = true;     // Had to test r_isValid first.  rVal is valid, lVal is not and so this is logically correct
            }
            else if (l_isFirst ^ r_isFirst)
            {
                // The first-message side is the smaller one.
                ret = (l_isFirst);  // ^ Operator is an XOR. Therefore the value is l_isFirst
            }
            else
            {
                // the common case
                byte seedDifference = (byte)(rVal.mSeedValue - lVal.mSeedValue);
                if (seedDifference == 0)
                {
                    // The subtraction wraps and the mask keeps 24 bits. For example, left 0xFFFFFE
                    // and right 1 give a diff of 3, so left is less.
                    UInt32 diff = rVal.mSequenceNumber - lVal.mSequenceNumber;
                    diff &= 0xFFFFFF;
                    // All of the available sequence has been used. Roll it back to the beginning
                    // Break if and only if the 23rd bit is 0.
                    ret = ((diff < 0x800000) && (diff != 0));
                }
                else
                {
                    ret = (seedDifference < 128);   // If the comparison is in the higher bits then rely on the comparison.
                    // since the seedDifference is per the difference.
                }
            }
            return ret;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="lVal"></param>
        /// <param name="rVal"></param>
        /// <returns></returns>
        public static bool operator <=(SeedSequenceNumber lVal, SeedSequenceNumber rVal)
        {
            // Because == is false for invalid values, an invalid left side is still <= a valid
            // right side through the < test.
            return (lVal < rVal || lVal == rVal);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lVal"></param>
        /// <param name="rVal"></param>
        /// <returns></returns>
        public static bool operator >(SeedSequenceNumber lVal, SeedSequenceNumber rVal)
        {
            // Is Null
            // 1st
            // same
            // flip
            bool ret = false;
            bool l_isValid = lVal.IsValid;
            bool l_isFirst = lVal.IsFirst;
            bool r_isValid = rVal.IsValid;
            bool r_isFirst = rVal.IsFirst;
            // Check for the no valid case
            if (!l_isValid)
            {
                ret = false;    // Both are invalid.  neither is greater than.
            }
            else if (!r_isValid)
            {
                ret = true;     // Had to test l_isValid first.  lVal is valid, rVal is not.  this is logically correct
            }
            else if (l_isFirst ^ r_isFirst)
            {
                ret = r_isFirst;  // ^ Operator is an XOR. Therefore the value is r_isFirst
            }
            else
            {
                // the common case
                // The cast is there for paranoid reasons. Really the subtraction will be cheap enough.
                byte seedDifference = (byte)(lVal.mSeedValue - rVal.mSeedValue);
                if (seedDifference == 0)
                {
                    UInt32 diff = lVal.mSequenceNumber - rVal.mSequenceNumber;
                    diff &= 0xFFFFFF;
                    // A gap of exactly 0x800000 or 0 gives false.
                    ret = ((diff < 0x800000) && (diff != 0));
                }
                else
                {
                    ret = (seedDifference < 128);   // If the comparison is in the higher bits then rely on the comparison.
                    // since the seedDifference is per the difference.
                }
            }
            return ret;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="lVal"></param>
        /// <param name="rVal"></param>
        /// <returns></returns>
        public static bool operator >=(SeedSequenceNumber lVal, SeedSequenceNumber rVal)
        {
            return lVal > rVal || lVal == rVal;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("{0}:{1}", mSeedValue, mSequenceNumber);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash is the packed seed and sequence. Equal valid values give the same hash.
            return (int)GetValueIn32Bit();
        }

        /// <summary>
        /// Get the current Sequence Number as an APPFormatNumber
        /// </summary>
        /// <returns></returns>
        private uint GetValueIn32Bit()
        {
            UInt32 lower24bits = (mSequenceNumber & 0x00FFFFFF);
            // The seed fills the top 8 bits. For example, 5:0x010203 packs to 0x05010203.
            UInt32 higher8Bits = ((UInt32)mSeedValue) << 24;
            return lower24bits | higher8Bits;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            bool ret = false;
            if (obj is SeedSequenceNumber)
            {
                SeedSequenceNumber other = obj as SeedSequenceNumber;
                // This goes through ==, so an invalid value does not even equal itself.
                ret = (this == other);
            }
            return ret;
        }
    }//end Class seedSequenceNumber  
}
