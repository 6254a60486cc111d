using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.Framework.Common.Collections
{
    /// <summary>
    /// A dictionary whose every call runs under one lock. Keys, Values and enumeration hand out
    /// copies, so callers can walk them while other threads change the dictionary.
    /// </summary>
    public class ThreadSafeDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> mDictionary = new Dictionary<TKey, TValue>();
        private readonly object mSync = new object();

        public TValue this[TKey key]
        {
            get { lock (mSync) return mDictionary[key]; }
            set { lock (mSync) mDictionary[key] = value; }
        }

        public ICollection<TKey> Keys
        {
            get { lock (mSync) return mDictionary.Keys.ToList(); }
        }

        public ICollection<TValue> Values
        {
            get { lock (mSync) return mDictionary.Values.ToList(); }
        }

        public int Count
        {
            get { lock (mSync) return mDictionary.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Add(TKey key, TValue value)
        {
            lock (mSync) mDictionary.Add(key, value);
        }

        /// <summary>
        /// Adds the entry, or replaces the value of an existing one.
        /// </summary>
        public void MergeSafe(TKey key, TValue value)
        {
            lock (mSync) mDictionary[key] = value;
        }

        /// <summary>
        /// Removes the entry if it is there; a missing key is not an error.
        /// </summary>
        public bool RemoveSafe(TKey key)
        {
            lock (mSync) return mDictionary.Remove(key);
        }

        public bool ContainsKey(TKey key)
        {
            lock (mSync) return mDictionary.ContainsKey(key);
        }

        public bool Remove(TKey key)
        {
            lock (mSync) return mDictionary.Remove(key);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            lock (mSync) return mDictionary.TryGetValue(key, out value);
        }

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        public void Clear()
        {
            lock (mSync) mDictionary.Clear();
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            lock (mSync) return ((ICollection<KeyValuePair<TKey, TValue>>)mDictionary).Contains(item);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            lock (mSync) ((ICollection<KeyValuePair<TKey, TValue>>)mDictionary).CopyTo(array, arrayIndex);
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            lock (mSync) return ((ICollection<KeyValuePair<TKey, TValue>>)mDictionary).Remove(item);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            List<KeyValuePair<TKey, TValue>> lCopy;
            lock (mSync) lCopy = mDictionary.ToList();
            return lCopy.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
