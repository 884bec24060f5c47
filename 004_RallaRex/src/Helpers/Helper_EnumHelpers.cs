using System;

namespace RallaRex.Helpers
{
    public static class Helper_EnumHelpers
    {
        /// <summary>
        /// True when every bit of flag is set in value.
        /// </summary>
        public static bool Helper_EnumIsSet<T>(this T value, T flag) where T : Enum
        {
            return value.HasFlag(flag);
        }

        /// <summary>
        /// Returns bits firstBit to lastBit of value (both counted from 0 and included), moved
        /// down to bit 0. For example (0xB5, 0, 3) gives 0x05.
        /// </summary>
        public static byte Helper_GetBitRange(byte value, int firstBit, int lastBit)
        {
            return (byte)((value >> firstBit) & ((1 << (lastBit - firstBit + 1)) - 1));
        }
    }
}
