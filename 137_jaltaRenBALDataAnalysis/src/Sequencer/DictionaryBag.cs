using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.BAL.DataAnalysis.Sequencer
{
    /// <summary>
    /// A dictionary that counts how often each key was added; Remove drops the entry only when its
    /// count reaches one, and RemoveAll drops it at once.
    /// </summary>
    public class DictionaryBag<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public delegate void ReferenceCountExpiredHandler(TKey key);
        public event ReferenceCountExpiredHandler ReferenceCountExpired;

        /// <summary>
        /// Maps the key to the number of internal references (total uses, not collection size)
        /// </summary>
        protected Dictionary<TKey, int> m_refCount;

        private void OnReferenceCountExpired(TKey key)
        {
            if (ReferenceCountExpired != null)
            {
                ReferenceCountExpired(key);
            }
        }

        public DictionaryBag()
            : base()
        {
            m_refCount = new Dictionary<TKey, int>();
        }

        /// <summary>
        /// Copied keys start with a count of one each.
        /// </summary>
        public DictionaryBag(IDictionary<TKey, TValue> dictionary)
            : base(dictionary)
        {
            m_refCount = new Dictionary<TKey, int>();
            foreach (TKey key in dictionary.Keys)
            {
                m_refCount.Add(key, 1);
            }
        }

        /// <summary>
        /// valueComparer is accepted but not used.
        /// </summary>
        public DictionaryBag(IEqualityComparer<TKey> keyComparer, IEqualityComparer<TValue> valueComparer)
            : base(keyComparer)
        {
            m_refCount = new Dictionary<TKey, int>(keyComparer);
        }

        public DictionaryBag(int capacity)
            : base(capacity)
        {
            m_refCount = new Dictionary<TKey, int>();
        }

        public DictionaryBag(IDictionary<TKey, TValue> dictionary, IEqualityComparer<TKey> keyComparer)
            : base(dictionary, keyComparer)
        {
            m_refCount = new Dictionary<TKey, int>(keyComparer);
            foreach (TKey key in dictionary.Keys)
            {
                m_refCount.Add(key, 1);
            }
        }

        public DictionaryBag(int capacity, IEqualityComparer<TKey> keyComparer)
            : base(capacity, keyComparer)
        {
            m_refCount = new Dictionary<TKey, int>(keyComparer);
        }

        /// <summary>
        /// The indexer bypasses counting: setting a new key adds it with no count, so Remove
        /// returns false and leaves it in place until RemoveAll or Clear.
        /// </summary>
        new public TValue this[TKey key]
        {
            get
            {
                return base[key];
            }

            set
            {
                base[key] = value;
            }
        }

        /// <summary>
        /// A repeated Add replaces the value and increments the count, so it needs as many Removes
        /// before the key goes.
        /// </summary>
        new public void Add(TKey key, TValue value)
        {
            int refCount;

            if (m_refCount.TryGetValue(key, out refCount))
            {
                // key already exists, increment reference count and replace value
                m_refCount[key]++;
                base[key] = value;
            }
            else
            {
                m_refCount.Add(key, 1);
                base.Add(key, value);
            }
        }

        /// <summary>
        /// Removes all instances of the key from the DictionaryBag.
        /// Even if a given key was added multiple times, this will remove it.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool RemoveAll(TKey key)
        {
            m_refCount.Remove(key);
            return base.Remove(key);
        }

        public int RefCount(TKey key)
        {
            int val;
            if (m_refCount.TryGetValue(key, out val))
            {
                return val;
            }
            return 0;
        }

        /// <summary>
        /// Removes all values from the collection
        /// </summary>
        new public void Clear()
        {
            base.Clear();
            m_refCount.Clear();
        }

        /// <summary>
        /// Returns true whether the key was removed or only its count went down; the expiry event
        /// fires only on actual removal.
        /// </summary>
        new public bool Remove(TKey key)
        {
            int refCount;
            if (m_refCount.TryGetValue(key, out refCount))
            {
                if (refCount <= 1)
                {
                    // we're at or below 1, another remove would put it to 0, it needs removal
                    m_refCount.Remove(key);
                    base.Remove(key);
                    OnReferenceCountExpired(key);
                }
                else
                {
                    // for GetRefCount > 1, decerement counter by one
                    m_refCount[key]--;
                }
                return true;
            }
            return false;
        }
    }
}
