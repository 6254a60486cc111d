using System;

namespace BrariTo.Extensions
{
    /// <summary>
    /// Extension methods for arrays
    /// </summary>
    public static class ArrayExtensions
    {
        /// <summary>
        /// Returns a copy of part of an array
        /// </summary>
        public static T[] SubArray<T>(this T[] sourceArray, int sourceIndex, int lengthOfDataToCopy)
        {
            T[] result = new T[lengthOfDataToCopy];
            // Throws if sourceIndex plus lengthOfDataToCopy runs past the source. For example, (5,
            // 2) on 10 elements copies indices 5 and 6.
            Array.Copy(sourceArray, sourceIndex, result, 0, lengthOfDataToCopy);
            return result;
        }

        /// <summary>
        /// Returns a copy of an array from the given index to its end
        /// </summary>
        public static T[] SubArray<T>(this T[] sourceArray, int sourceIndex)
        {
            // A sourceIndex equal to Length gives an empty array. A larger index gives a negative
            // length and throws.
            int length = sourceArray.Length - sourceIndex;
            T[] result = new T[length];
            Array.Copy(sourceArray, sourceIndex, result, 0, length);
            return result;
        }
    }
}
