/*
 * Moves single bytes into and out of 32-bit and 64-bit unsigned integers by byte position, where
 * position 0 is the least significant byte. The seed-sequence converters use these helpers to pack
 * and unpack values.
 */
using System;

namespace FSM5000FSIAPI.Version4.Internal
{
    internal static class ByteExtensions
    {
        public static byte GetByte(
            this UInt64 value,
            int position)
        {
            return (byte)(value >> (position * 8));
        }

        public static byte GetByte(
            this UInt32 value,
            int position)
        {
            // Shifts right by whole bytes and keeps the low byte; 0x00A1B2C3 at position 2 gives
            // 0xA1.
            return (byte)(value >> (position * 8));
        }

        public static UInt32 ShiftUInt32(
            this byte value,
            int position)
        {
            // Position 2 turns 0x12 into 0x00120000.
            return (UInt32)(value) << (position * 8);
        }

        public static UInt64 ShiftUInt64(
            this byte value,
            int position)
        {
            return (UInt64)(value) << (position * 8);
        }

    } // ByteExtensions
}
