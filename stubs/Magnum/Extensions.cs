// Stand-in for Magnum: the small extension methods (time spans from numbers, string tests) that
// the program calls, plus the Guard helper of the root namespace.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Magnum
{
    public static class Guard
    {
        public static void AgainstNull(object value, string name)
        {
            if (value == null) throw new ArgumentNullException(name);
        }
    }
}

namespace Magnum.Extensions
{
    public static class ExtensionsToTimeSpan
    {
        public static TimeSpan Milliseconds(this int value) => TimeSpan.FromMilliseconds(value);
        public static TimeSpan Seconds(this int value) => TimeSpan.FromSeconds(value);
        public static TimeSpan Minutes(this int value) => TimeSpan.FromMinutes(value);
        public static TimeSpan Hours(this int value) => TimeSpan.FromHours(value);
        public static TimeSpan Days(this int value) => TimeSpan.FromDays(value);
    }

    public static class ExtensionsToObject
    {
        // the object as the type the caller knows it holds
        public static T CastAs<T>(this object value) => (T)value;
    }

    public static class ExtensionsToString
    {
        public static bool IsEmpty(this string value) => string.IsNullOrEmpty(value);
        public static bool IsNotEmpty(this string value) => !string.IsNullOrEmpty(value);
    }
}

namespace Magnum.Linq
{
    public static class ExtensionsToEnumerable
    {
        public static void Each<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items) action(item);
        }

        /// <summary>Splits the items into consecutive lists of at most size items.</summary>
        public static IEnumerable<IEnumerable<T>> Batch<T>(this IEnumerable<T> items, int size)
        {
            var batch = new List<T>(size);
            foreach (var item in items)
            {
                batch.Add(item);
                if (batch.Count == size)
                {
                    yield return batch;
                    batch = new List<T>(size);
                }
            }
            if (batch.Count > 0) yield return batch;
        }
    }
}
