/*
 * A set of distinct items built on a ConcurrentDictionary, whose keys are the items and whose bool
 * values are never read. Adding a duplicate is silently dropped, so Count gives the number of
 * distinct items. Enumeration and CopyTo both read the dictionary's Keys.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Sms.DataLayer.Infrastructure
{
    class SafeCollection<T> : ICollection<T>
    {
        private readonly ConcurrentDictionary<T, bool> _inner = new ConcurrentDictionary<T, bool>();

        public void Add(T item)
        {
            // TryAdd returns false for an item that is already present, and that result is
            // ignored, so adding "a" twice leaves Count at 1.
            _inner.TryAdd(item, true);
        }

        public void Clear()
        {
            _inner.Clear();
        }

        public bool Contains(T item)
        {
            return _inner.ContainsKey(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _inner.Keys.CopyTo(array, arrayIndex);
        }

        public int Count { get { return _inner.Count; } }

        public bool IsReadOnly { get { return false; } }

        public bool Remove(T item)
        {
            bool _;
            // The removed value is discarded; the result is true only if the item was present.
            return _inner.TryRemove(item, out _);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _inner.Keys.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
