/*
 * Dictionary wrapper over reference-type keys and values: exposes the inner Dictionary and its key
 * and value views, with single and bulk Add, bulk Set, Remove by key, value, lists or a
 * dictionary, a parameterless Remove, and key and value lookups.
 */
using System.Collections.Generic;

namespace jaltaRen.IQInterfaces
{
    public interface ISyncHash<K,T> where K : class
                                    where T : class
    {
        Dictionary<K, T> Hash { get; }
        Dictionary<K,T>.ValueCollection Values { get; }
        Dictionary<K,T>.KeyCollection Keys { get; }

        bool Add(K key, T obj);
        void Add(Dictionary<K,T> objectList);
        void Set(Dictionary<K,T> objectList);
        bool Remove(K key);                
        bool Remove(T obj);
        void Remove(List<T> objectList);
        void Remove(List<K> keyList);
        void Remove(Dictionary<K,T> objectList);
        void Remove();
        bool ContainsKey(K key);
        bool ContainsValue(T value);

    }
}
