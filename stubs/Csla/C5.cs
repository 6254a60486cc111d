// Stand-in for the C5 collections that this CSLA build carried as Csla.C5: the array list the
// program buffers events in (add, clear, enumerate), and the hash dictionary the call records keep
// their per-queue and per-agent lists in (C5's Contains asks for a key).
using System;
using System.Collections.Generic;

namespace Csla.C5
{
    [Serializable]
    public class ArrayList<T> : List<T>
    {
        public ArrayList() { }
        public ArrayList(int capacity) : base(capacity) { }
    }

    [Serializable]
    public class HashDictionary<K, V> : Dictionary<K, V>
    {
        public bool Contains(K key) => ContainsKey(key);
    }
}
