using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace jaltaRen.Framework.Common.Collections
{
    /// <summary>
    /// A dictionary that tells its listeners of each change: Add and Remove for new and removed keys,
    /// Replace (old and new pair) when an existing key gets a new value through the indexer, Reset on Clear.
    /// The items of the change arguments are KeyValuePair&lt;TKey, TValue&gt;.
    /// </summary>
    [Serializable]
    public class ObservableDictionary<TKey, TValue> : IDictionary<TKey, TValue>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        private readonly Dictionary<TKey, TValue> m_items = new Dictionary<TKey, TValue>();

        [field: NonSerialized]
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public TValue this[TKey key]
        {
            get { return m_items[key]; }
            set
            {
                TValue old;
                if (m_items.TryGetValue(key, out old))
                {
                    m_items[key] = value;
                    OnChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace,
                        new KeyValuePair<TKey, TValue>(key, value), new KeyValuePair<TKey, TValue>(key, old)), false);
                }
                else
                    Add(key, value);
            }
        }

        public ICollection<TKey> Keys { get { return m_items.Keys; } }
        public ICollection<TValue> Values { get { return m_items.Values; } }
        public int Count { get { return m_items.Count; } }
        public bool IsReadOnly { get { return false; } }

        public void Add(TKey key, TValue value)
        {
            m_items.Add(key, value);
            OnChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new KeyValuePair<TKey, TValue>(key, value)), true);
        }

        public void Add(KeyValuePair<TKey, TValue> item) { Add(item.Key, item.Value); }

        public bool Remove(TKey key)
        {
            TValue old;
            if (!m_items.TryGetValue(key, out old))
                return false;
            m_items.Remove(key);
            OnChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, new KeyValuePair<TKey, TValue>(key, old)), true);
            return true;
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            return ((ICollection<KeyValuePair<TKey, TValue>>)m_items).Contains(item) && Remove(item.Key);
        }

        public void Clear()
        {
            m_items.Clear();
            OnChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset), true);
        }

        public bool ContainsKey(TKey key) { return m_items.ContainsKey(key); }
        public bool TryGetValue(TKey key, out TValue value) { return m_items.TryGetValue(key, out value); }
        public bool Contains(KeyValuePair<TKey, TValue> item) { return ((ICollection<KeyValuePair<TKey, TValue>>)m_items).Contains(item); }
        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex) { ((ICollection<KeyValuePair<TKey, TValue>>)m_items).CopyTo(array, arrayIndex); }
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() { return m_items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return m_items.GetEnumerator(); }

        protected virtual void OnChanged(NotifyCollectionChangedEventArgs args, bool countChanged)
        {
            CollectionChanged?.Invoke(this, args);
            if (countChanged)
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Count"));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[]"));
        }
    }
}
