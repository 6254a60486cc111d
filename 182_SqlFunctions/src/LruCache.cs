namespace SqlFunctions {
    /// <summary>
    /// Provides an generic implementation of caching algorithm based on LRU.
    /// </summary>
    internal class LruCache<TKey, TValue> {
        /// <summary>
        /// Both lists are kept in step: the entry at index i of keys pairs with index i of values,
        /// and index 0 is always the most recently used.
        /// </summary>
        private int capacity;
        private TypedList<TKey> keys;
        private TypedList<TValue> values;

        /// <summary>
        /// Constructs LRUCache instance with the default size of 20 elements.
        /// </summary>
        public LruCache() : this(20) {
        }

        /// <summary>
        /// Constructs LRUCache instance with specified size.
        /// </summary>
        /// <param name="size">Number of elements in cache.</param>
        public LruCache(int size) {
            this.capacity = size;
            keys = new TypedList<TKey>(size);
            values = new TypedList<TValue>(size);
        }

        /// <summary>
        /// Checks whether the cache contains sepcified key or not.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <returns>True - if the cache contains specified key; 
        /// False - otherwise.</returns>
        public bool ContainsKey(TKey key) {
            // All access locks on the keys list, so keys and values never change out of step
            // between threads.
            lock (keys) {
                return keys.Contains(key);
            }
        }

        /// <summary>
        /// Returns value that was stored in cache with specified key.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <returns>Value that was stored in cache with specified key.</returns>
        public TValue Get(TKey key) {
            lock (keys) {
                int index = keys.IndexOf(key);
                if (index < 0) {
                    throw new ScriptException("LRUCache", "Invalid key.");
                }

                // Read the value before removing it, since TakeAt shifts later items down by one.
                TValue value = values.GetItem(index);
                // Moving the hit to the front makes a read count as use, so the entry is the last
                // to be evicted.
                keys.TakeAt(index);
                values.TakeAt(index);
                keys.InsertItem(key, 0);
                values.InsertItem(value, 0);
                return value;
            }
        }

        /// <summary>
        /// Adds new key-value pair to cache.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        public void Put(TKey key, TValue value) {
            lock (keys) {
                int index = keys.IndexOf(key);
                // An existing key is removed first so re-inserting it never leaves a duplicate,
                // and the cache does not grow.
                if (index >= 0) {
                    keys.TakeAt(index);
                    values.TakeAt(index);
                } else if (keys.ItemCount() == this.capacity) {
                    keys.TakeAt(keys.ItemCount() - 1);
                    values.TakeAt(values.ItemCount() - 1);
                }

                keys.InsertItem(key, 0);
                values.InsertItem(value, 0);
            }
        }
    }
}
