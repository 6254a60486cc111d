using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace jaltaRen.Framework.Common.Collections
{
    /// <summary>
    /// A dictionary that tells its listeners of each change: a new key raises Add, a value set
    /// over an existing key raises Replace (new and old pair), Remove raises Remove and Clear
    /// raises Reset. The items carried are KeyValuePair&lt;TKey, TValue&gt;. It takes no lock.
    /// </summary>
    public class ObservableDictionary<TKey, TValue> : IDictionary<TKey, TValue>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        private readonly Dictionary<TKey, TValue> mDictionary = new Dictionary<TKey, TValue>();

        public event NotifyCollectionChangedEventHandler CollectionChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        public TValue this[TKey key]
        {
            get { return mDictionary[key]; }
            set
            {
                TValue old;
                if (!mDictionary.TryGetValue(key, out old))
                {
                    Add(key, value);
                    return;
                }
                mDictionary[key] = value;
                OnChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace,
                    new KeyValuePair<TKey, TValue>(key, value), new KeyValuePair<TKey, TValue>(key, old)), false);
            }
        }

        public ICollection<TKey> Keys => mDictionary.Keys;
        public ICollection<TValue> Values => mDictionary.Values;
        public int Count => mDictionary.Count;
        public bool IsReadOnly => false;

        public void Add(TKey key, TValue value)
        {
            mDictionary.Add(key, value);
            OnChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add,
                new KeyValuePair<TKey, TValue>(key, value)), true);
        }

        public bool Remove(TKey key)
        {
            TValue old;
            if (!mDictionary.TryGetValue(key, out old)) return false;
            mDictionary.Remove(key);
            OnChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove,
                new KeyValuePair<TKey, TValue>(key, old)), true);
            return true;
        }

        public void Clear()
        {
            mDictionary.Clear();
            OnChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset), true);
        }

        public bool ContainsKey(TKey key) => mDictionary.ContainsKey(key);
        public bool TryGetValue(TKey key, out TValue value) => mDictionary.TryGetValue(key, out value);
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => mDictionary.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item) => Add(item.Key, item.Value);
        bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item) => ((ICollection<KeyValuePair<TKey, TValue>>)mDictionary).Contains(item);
        void ICollection<KeyValuePair<TKey, TValue>>.CopyTo(KeyValuePair<TKey, TValue>[] array, int index) => ((ICollection<KeyValuePair<TKey, TValue>>)mDictionary).CopyTo(array, index);
        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item) =>
            ((ICollection<KeyValuePair<TKey, TValue>>)this).Contains(item) && Remove(item.Key);

        private void OnChanged(NotifyCollectionChangedEventArgs args, bool countChanged)
        {
            CollectionChanged?.Invoke(this, args);
            var propertyChanged = PropertyChanged;
            if (propertyChanged == null) return;
            if (countChanged) propertyChanged(this, new PropertyChangedEventArgs(nameof(Count)));
            propertyChanged(this, new PropertyChangedEventArgs("Item[]"));
        }
    }
}
