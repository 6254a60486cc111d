namespace jaltaRen.Framework.Common.Collections
{
    /// <summary>
    /// Leading and trailing parts of an array as new arrays (the date query parser splits its
    /// tokens around an AND/OR with them).
    /// </summary>
    public static class ArrayExtensions
    {
        /// <summary>
        /// The first count items (all of them when count is larger).
        /// </summary>
        public static T[] Take<T>(T[] array, int count)
        {
            var result = new T[System.Math.Max(0, System.Math.Min(count, array.Length))];
            System.Array.Copy(array, result, result.Length);
            return result;
        }

        /// <summary>
        /// The items after the first count (none when count is larger).
        /// </summary>
        public static T[] Skip<T>(T[] array, int count)
        {
            var start = System.Math.Max(0, System.Math.Min(count, array.Length));
            var result = new T[array.Length - start];
            System.Array.Copy(array, start, result, 0, result.Length);
            return result;
        }
    }
}
