/*
 * Adds array extension methods that copy a fixed-length window and split an array into consecutive
 * chunks, where the last chunk is either shortened or padded with default values.
 */
using System;
using System.Collections.Generic;

namespace RallaRex
{
    public static class Slice
    {
        public static T[] CopySlice<T>(this T[] source, int index, int length, bool padToLength = false)
        {
            int finalLength = length;
            T[] result = null;
            // Source length 10, index 8 and length 4 run past the end, so only 2 items are copied;
            // with padding the result has 4 slots and the last 2 stay default.
            if (source.Length < index + length)
            {
                finalLength = source.Length - index;
                if (padToLength)
                    result = new T[length];
            }

            if (result == null)
                result = new T[finalLength];

            Array.Copy(source, index, result, 0, finalLength);
            return result;
        }

        public static IEnumerable<T[]> Slices<T>(this T[] source, int count, bool padToLength = false)
        {
            // Ten items in chunks of 4 give lengths 4, 4 and 2, or 4, 4 and 4 when padded.
            for (int i = 0; i < source.Length; i += count)
                yield return source.CopySlice(i, count, padToLength);
        }
    }
}
