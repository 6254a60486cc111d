// Stand-in for Collections.Pooled (PooledList, PooledDictionary, PooledQueue, ClearMode): the
// collections behave as List, Dictionary and Queue; their storage comes from the GC rather than
// an array pool, and Dispose empties them.
using System;
using System.Collections.Generic;

namespace Collections.Pooled
{
    public enum ClearMode { Auto = 0, Always = 1, Never = 2 }

    public class PooledList<T> : List<T>, IDisposable
    {
        public PooledList() { }
        public PooledList(ClearMode clearMode) { }
        public PooledList(int capacity) : base(capacity) { }
        public PooledList(int capacity, ClearMode clearMode) : base(capacity) { }
        public PooledList(int capacity, ClearMode clearMode, bool sizeToCapacity) : base(capacity)
        {
            if (sizeToCapacity) AddRange(new T[capacity]);
        }
        public PooledList(IEnumerable<T> collection) : base(collection) { }
        public void Dispose() { Clear(); }
    }

    public class PooledDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IDisposable
    {
        public PooledDictionary() { }
        public PooledDictionary(ClearMode clearMode) { }
        public PooledDictionary(int capacity) : base(capacity) { }
        public PooledDictionary(int capacity, ClearMode clearMode) : base(capacity) { }
        public PooledDictionary(int capacity, ClearMode clearMode, IEqualityComparer<TKey> comparer) : base(capacity, comparer) { }
        public void Dispose() { Clear(); }
    }

    public class PooledQueue<T> : Queue<T>, IDisposable
    {
        public PooledQueue() { }
        public PooledQueue(ClearMode clearMode) { }
        public PooledQueue(int capacity) : base(capacity) { }
        public PooledQueue(int capacity, ClearMode clearMode) : base(capacity) { }

        public bool TryDequeue(out T result)
        {
            if (Count == 0) { result = default(T); return false; }
            result = Dequeue();
            return true;
        }

        public void Dispose() { Clear(); }
    }
}
