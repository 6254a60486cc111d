/*
 * Lazily yields every element of a sequence except the last, reading one element ahead; empty and
 * single-element sources yield nothing.
 */
using System.Collections.Generic;

namespace jaltaRen.Routing.Multimedia.MediaProviders
{
    internal static class EnumerableExtension
    {
        public static IEnumerable<T> TakeAllExceptLast<T>(this IEnumerable<T> source)
        {
            using (var e = source.GetEnumerator())
            {
                if (e.MoveNext())
                {
                    T start = e.Current;
                    while (e.MoveNext())
                    {
                        // The held element is yielded only once a successor proves it isn't the
                        // last.
                        yield return start;
                        start = e.Current;
                    }
                }
            }
        }

    }
}
