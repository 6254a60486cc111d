// Stand-in for WebGrease's WebGrease.Css.Extensions: ForEach over any sequence.
using System;
using System.Collections.Generic;

namespace WebGrease.Css.Extensions
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            if (items == null || action == null) return;
            foreach (T item in items) action(item);
        }
    }
}
