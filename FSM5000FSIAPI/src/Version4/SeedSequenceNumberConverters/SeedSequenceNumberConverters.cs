/*
 * Translates seed-sequence numbers between the Version4 type and the Version1, Version2 and
 * Version3 types. The older formats carry a byte seed and a 24-bit sequence. Conversion to them
 * succeeds only when the Version4 sequence fits in 24 bits, and returns null otherwise. Conversion
 * to Version4 splits the older value into seed and sequence, and maps an invalid input to the
 * Version4 null value. The Create methods build older values from a raw seed and sequence. The
 * extension methods at the end expose each Convert as ToV1, ToV2, ToV3 or ToV4.
 */
using System;
using System.Text;

using FSM5000FSIAPI.Version4.Internal;

namespace FSM5000FSIAPI.Version4.SeedSequenceNumberConverters
{
    public static class Version1Converter
    {
        public static FSM5000FSIAPI.Version1.SeedSequenceNumber Create(byte seed, UInt32 sequence)
        {
            //
            // preliminary check emulating V1 behaviour
            //
            if (0 == seed)
            {
                // A seed of 0 yields the Version1 null value instead of a number.
                return FSM5000FSIAPI.Version1.SeedSequenceNumber.NullValue();
            }

            // A sequence above Sequence24.Maximum has no Version1 form, so it also yields the null
            // value.
            if (sequence > SeedSequenceNumber.Limits.Sequence24.Maximum)
            {
                return FSM5000FSIAPI.Version1.SeedSequenceNumber.NullValue();
            }

            return CreateV1Private(seed, sequence);
        }


        public static FSM5000FSIAPI.Version1.SeedSequenceNumber Convert(
            SeedSequenceNumber ssn)
        {
            //
            // V1 will have to be phased out - no future development
            //
            if (ssn.IsSequenceValue24Bit)
            {
                // The cast to UInt32 loses nothing, because the 24-bit check has already passed.
                return CreateV1Private(ssn.SeedValue, (UInt32)ssn.SequenceValue);
            }

            // A wider sequence returns null, not a null value object, so callers of Convert and
            // ToV1 must check for it.
            return null;
        }

        private static FSM5000FSIAPI.Version1.SeedSequenceNumber CreateV1Private(byte seed, UInt32 sequence)
        {
            FSM5000FSIAPI.Version1.SeedSequenceNumber v1;

            // Packs the sequence high byte first into bytes 0 to 2 and the seed into byte 3. For
            // example, seed 5 and sequence 0x0A0B0C give {0x0A, 0x0B, 0x0C, 0x05}, and any bits
            // above the 24th are dropped.
            FSM5000FSIAPI.Version1.SeedSequenceNumber.CreateFromByteArray(new Byte[4]
            { sequence.GetByte(2), 
              sequence.GetByte(1), 
              sequence.GetByte(0), 
              seed }, out v1);

            return v1;
        }
    }

    public static class Version2Converter
    {
        public static FSM5000FSIAPI.Version2.SeedSequenceNumber Create(byte seed, UInt32 sequence)
        {
            //
            // preliminary check for V2 consistency
            //
            if (0 == seed)
            {
                // Applies the same seed and range checks as the Version1 Create, but returns the
                // Version2 null value.
                return FSM5000FSIAPI.Version2.SeedSequenceNumber.NullValue();
            }

            if (sequence > SeedSequenceNumber.Limits.Sequence24.Maximum)
            {
                return FSM5000FSIAPI.Version2.SeedSequenceNumber.NullValue();
            }

            // The Version2 constructor takes the sequence first and the seed second, the reverse
            // of this method's parameters.
            return new FSM5000FSIAPI.Version2.SeedSequenceNumber(sequence, seed);
        }


        public static FSM5000FSIAPI.Version2.SeedSequenceNumber Convert(
            SeedSequenceNumber ssn)
        {
            //
            // V2 will have to be phased out - no future development
            //
            if (ssn.IsSequenceValue24Bit)
            {
                return new FSM5000FSIAPI.Version2.SeedSequenceNumber((uint)ssn.SequenceValue, ssn.SeedValue);
            }

            // Null rather than a null value object when the sequence exceeds 24 bits.
            return null;
        }
    }

    public static class Version3Converter
    {
        public static FSM5000FSIAPI.Version3.SeedSequenceNumber Create(byte seed, UInt32 sequence)
        {
            //
            // preliminary check for V3 consistency
            //
            if (0 == seed)
            {
                return FSM5000FSIAPI.Version3.SeedSequenceNumber.NullValue();
            }

            if (sequence > SeedSequenceNumber.Limits.Sequence24.Maximum)
            {
                return FSM5000FSIAPI.Version3.SeedSequenceNumber.NullValue();
            }

            // Same argument order as the Version2 constructor: sequence first, then seed.
            return new FSM5000FSIAPI.Version3.SeedSequenceNumber(sequence, seed);
        }


        public static FSM5000FSIAPI.Version3.SeedSequenceNumber Convert(
            SeedSequenceNumber ssn)
        {
            //
            // V3 will have to be phased out - future development only
            // through APS3MACs
            //
            if (ssn.IsSequenceValue24Bit)
            {
                return new FSM5000FSIAPI.Version3.SeedSequenceNumber((uint)ssn.SequenceValue, ssn.SeedValue);
            }

            // Null rather than a null value object when the sequence exceeds 24 bits.
            return null;
        }
    }

    public static class Version4Converter
    {
        public static SeedSequenceNumber Create32Bit(
            byte seed,
            UInt32 sequence)
        {
            // Passes straight through, so any checks are those of SeedSequenceNumber.Create32Bit.
            return SeedSequenceNumber.Create32Bit(
                seed,
                sequence);
        }

        public static SeedSequenceNumber Create64Bit(
            byte seed,
            UInt64 sequence)
        {
            return SeedSequenceNumber.Create64Bit(
                seed,
                sequence);
        }

        public static SeedSequenceNumber Convert(
            FSM5000FSIAPI.Version1.SeedSequenceNumber ssn)
        {
            if (!ssn.IsValid)
            {
                // An invalid Version1 value maps to the Version4 null value rather than to null.
                return SeedSequenceNumber.NullValue();
            }

            byte[] buffer = ssn.ToByteArray();

            // Rebuilds the sequence from bytes 0 to 2, most significant first, which reverses the
            // packing in CreateV1Private. For example, {0x0A, 0x0B, 0x0C, 0x05} gives sequence
            // 0x0A0B0C, and byte 3 supplies seed 5.
            UInt32 sequence = ((buffer[0]).ShiftUInt32(2) |
                                       (buffer[1]).ShiftUInt32(1) |
                                        buffer[2]);

            return new SeedSequenceNumber(buffer[3], sequence, true);
        }

        public static SeedSequenceNumber Convert(
            FSM5000FSIAPI.Version2.SeedSequenceNumber ssn)
        {
            if (!ssn.IsValid)
            {
                return SeedSequenceNumber.NullValue();
            }

            // In this packed value the seed occupies the top byte and the sequence the low 24
            // bits.
            UInt32 v2SSN = ssn.ValueAsAPPFormat;

            // For example, 0x050A0B0C splits into seed 0x05 and sequence 0x0A0B0C.
            byte newSeed = (byte)(v2SSN >> SeedSequenceNumber.Limits.Sequence24.BitLength);
            UInt32 newSequence = v2SSN & SeedSequenceNumber.Limits.Sequence24.Maximum;

            return new SeedSequenceNumber(newSeed, newSequence, true);
        }

        public static SeedSequenceNumber Convert(
            FSM5000FSIAPI.Version3.SeedSequenceNumber ssn)
        {
            if (!ssn.IsValid)
            {
                return SeedSequenceNumber.NullValue();
            }

            UInt32 v3SSN = ssn.ValueAsAPPFormat;

            // Same top-byte and low-24-bit split as the Version2 conversion.
            byte newSeed = (byte)(v3SSN >> SeedSequenceNumber.Limits.Sequence24.BitLength);
            UInt32 newSequence = v3SSN & SeedSequenceNumber.Limits.Sequence24.Maximum;

            return new SeedSequenceNumber(newSeed, newSequence, true);
        }

    }
}


namespace FSM5000FSIAPI.Version4.ConverterExtensions
{
    /// <summary>
    /// Each method forwards to the matching converter, so ToV1, ToV2 and ToV3 return null when the
    /// sequence is wider than 24 bits.
    /// </summary>
    public static class SeedSequenceNumberConvertersExtensions
    {
        public static FSM5000FSIAPI.Version1.SeedSequenceNumber ToV1(
            this SeedSequenceNumber ssn)
        {
            return SeedSequenceNumberConverters.Version1Converter.Convert(ssn);
        }

        /// <summary>
        /// ToV4 is overloaded on the source type, so the receiver's static type selects the
        /// Version1, Version2 or Version3 conversion.
        /// </summary>
        public static SeedSequenceNumber ToV4(
            this FSM5000FSIAPI.Version1.SeedSequenceNumber ssn)
        {
            return SeedSequenceNumberConverters.Version4Converter.Convert(ssn);
        }

        public static FSM5000FSIAPI.Version2.SeedSequenceNumber ToV2(
            this SeedSequenceNumber ssn)
        {
            return SeedSequenceNumberConverters.Version2Converter.Convert(ssn);
        }

        public static SeedSequenceNumber ToV4(
            this FSM5000FSIAPI.Version2.SeedSequenceNumber ssn)
        {
            return SeedSequenceNumberConverters.Version4Converter.Convert(ssn);
        }

        public static FSM5000FSIAPI.Version3.SeedSequenceNumber ToV3(
            this SeedSequenceNumber ssn)
        {
            return SeedSequenceNumberConverters.Version3Converter.Convert(ssn);
        }

        public static SeedSequenceNumber ToV4(
            this FSM5000FSIAPI.Version3.SeedSequenceNumber ssn)
        {
            return SeedSequenceNumberConverters.Version4Converter.Convert(ssn);
        }

    } // SeedSequenceNumberConvertersExtensions
}
