using System;
using System.Collections.Generic;

namespace jaltaRen.CallControl.Toolkit
{
	/// <summary>
	/// Add, Get, Remove and ListIf take the lock. The indexer, Count, Clear, ContainsKey and the
	/// exposed Dictionary do not, so callers must not mix them with locked use from other threads.
	/// </summary>
	public class TSDictionary<K, V>
	{
		#region Fields

		Dictionary<K, V> dictionary = new Dictionary<K, V>();
		private object sync = new object();

		#endregion

		#region Properties

		/// <summary>
		/// The inner dictionary is returned itself, so changes made through it bypass the lock.
		/// </summary>
		public Dictionary<K, V> Dictionary
		{
			get
			{
				return this.dictionary;
			}
		}

		public V this[K key]
		{
			get
			{
				// A missing key throws KeyNotFoundException; Get(K) returns default(V) instead.
				return this.dictionary[key];
			}
			set
			{
				this.dictionary[key] = value;
			}
		}

		public int Count
		{
			get
			{
				return this.dictionary.Count;
			}
		}

		#endregion

		#region Methods - public

		/// <summary>
		/// Adds a key and value to the dictionary if the key is not already present.
		/// </summary>
		/// <param name="key">The key to be added.</param>
		/// <param name="value">The value to be added.</param>
		public void Add(K key, V value)
		{
			lock (sync)
			{
				// A duplicate key is ignored, and the first value is kept.
				if (!this.dictionary.ContainsKey(key))
				{
					this.dictionary.Add(key, value);
				}
			}
		}

		/// <summary>
		/// Gets the specified value by its key or default of value type.
		/// </summary>
		/// <param name="key">The key for the value.</param>
		/// <returns>The value req. by the specified key.</returns>
		public V Get(K key)
		{
			V value = default(V);
			lock (sync)
			{
				if (this.dictionary.ContainsKey(key))
				{
					value = (V)this.dictionary[key];
				}
			}

			return value;
		}

		/// <summary>
		/// Gets all the keys for related value.
		/// </summary>
		/// <param name="value">The value for which keys are required.</param>
		/// <returns>A list of keys as sepcified by corresponding values.</returns>
		public List<K> Get(V value)
		{
			List<K> keys = new List<K>();

			lock (sync)
			{
				foreach (K key in this.dictionary.Keys)
				{
					if (this.dictionary[key].Equals(value))
					{
						keys.Add(key);
					}
				}
			}
			// Returns an empty list when no entry matches.
			return keys;
		}

		/// <summary>
		/// Removes the specified key only if it is present in the dictionary.
		/// </summary>
		/// <param name="key">The key to remove.</param>
		public void Remove(K key)
		{
			lock (sync)
			{
				this.dictionary.Remove(key);
			}
		}

		public void Clear()
		{
			this.dictionary.Clear();
		}

		public bool ContainsKey(K key)
		{
			return this.dictionary.ContainsKey(key);
		}

		public List<V> List()
		{
			// The lambda parameter name has no meaning here; every value is included.
			return ListIf(node => true);
		}

		public List<V> ListIf(Predicate<V> predicate)
		{
			List<V> list = new List<V>();

			// The returned list is a snapshot, so later changes to the dictionary do not affect
			// it.
			lock (sync)
			{
				foreach (V value in dictionary.Values)
				{
					if (predicate(value))
					{
						list.Add(value);
					}
				}
			}

			return list;
		}

		#endregion
	}
}
