using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTo.Extensions {
    public static class DictionaryExtensions {

        // apply an action to all items that match a certin condition; the action takes in the
        // current value as an argument and returns the new value. return value is the number of rows
        // affected.
        public static int ApplyIf<K, V>(this IDictionary<K, V> dict, Func<KeyValuePair<K, V>, bool> condition, Func<V, V> action) {
            // Keys are copied to a list first because writing to the dictionary while enumerating
            // it would invalidate the enumerator.
            var keys = dict.Where(condition).Select(item => item.Key).ToList();
            keys.ForEach(key => dict[key] = action(dict[key]));
            return keys.Count;
        }

        // remove all records that fit a certain condition, returns the number of rows deleted.
        public static int RemoveIf<K,V>(this IDictionary<K,V> dict, Func<KeyValuePair<K, V>, bool> condition) {
            // Matching keys are collected before any removal so the enumeration stays valid.
            var keys = dict.Where(condition).Select(item => item.Key).ToList();
            keys.ForEach(key => dict.Remove(key));
            return keys.Count();
        }

        // apply an action to every item
        public static void Apply<K, V>(this IDictionary<K, V> dict, Func<V, V> action) {
            // Snapshot of keys so values can be replaced without breaking the enumeration; action
            // sees each value exactly once.
            var keys = dict.Select(item => item.Key).ToList();
            keys.ForEach(key => dict[key] = action(dict[key]));
        }

        // get a hashcode based off each item.
        public static int GetFullHashCode<K,V>(this IDictionary<K,V> dict) {
            // An empty dictionary hashes to 0. XOR ignores order, but equal pairs cancel out, so
            // the hash is a hint and never proves equality.
            int hash = 0;
            foreach (var item in dict)
                hash ^= item.GetHashCode();
            return hash;
        }
    }
}
