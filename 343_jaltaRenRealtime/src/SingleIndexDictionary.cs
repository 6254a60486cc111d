using System;
using System.Collections;
using System.Collections.Specialized;

namespace jaltaRen.Realtime
{
	/// <summary>
	/// This class provides a mechanism to access values stored by the class
	/// not only through their key, but also another index.
	/// <remarks>This code assumes that indexes provided are unique</remarks>
	/// </summary>
	public class SingleIndexDictionary : IDictionary
	{
		/// <summary>
		/// Maps key to value.
		/// </summary>
		protected HybridDictionary m_dictionary;
		/// <summary>
		/// Maps the secondary index to the key; two indexes that point to the same key are not
		/// detected.
		/// </summary>
		protected HybridDictionary m_index;

		public SingleIndexDictionary()
		{
			m_dictionary = new HybridDictionary();
			m_index = new HybridDictionary();
		}

		public bool IsReadOnly
		{
			get	{ return m_dictionary.IsReadOnly; }
		}

		public IDictionaryEnumerator GetEnumerator()
		{
			return m_dictionary.GetEnumerator();
		}

		public object this[object key]
		{
			get { return m_dictionary[key]; }
            
            // Prevent use of replacing a value via index's this method	
            set { throw new NotSupportedException("User setValue(key, indexValue, value) instead"); }
		}

		public void Remove(object key)
		{
			if (key != null)
			{
				lock (this)
				{
					// Finds the index by a linear scan over index-to-key pairs, so removal by key
					// costs O(n).
					IEnumerator enumerator = m_index.GetEnumerator();
					object theKey = null;
					while(enumerator.MoveNext())
					{
						DictionaryEntry entry = (DictionaryEntry)enumerator.Current;
						if (key.Equals(entry.Value)) 
						{
							theKey = entry.Key;
							break;
						}
					}
				
					// Only the first index that maps to this key is removed.
					if (theKey != null)  m_index.Remove(theKey);
					m_dictionary.Remove(key);
				}
			}
		}

		public bool Contains(object key)
		{
			return m_dictionary.Contains(key);
		}

		public void Clear()
		{
			lock (this)
			{
				m_index.Clear();
				m_dictionary.Clear();
			}
		}

		public ICollection Values
		{
			get { return m_dictionary.Values; }
		}

		public void Add(object key, object value)
		{
            // prevent use of this method when index is not supplied
            throw new NotSupportedException("Use Add(key, index, value) method instead");
		}

		public ICollection Keys
		{
			get { return m_dictionary.Keys; }
		}

		public bool IsFixedSize
		{
			get { return m_dictionary.IsFixedSize; }
		}

		public bool IsSynchronized
		{
			get { return m_dictionary.IsSynchronized; }
		}

		public int Count
		{
			get
			{
				int val = 0;
				lock (this) 
				{
					val = m_dictionary.Count;
				}
				return val;
			}
		}

		public void CopyTo(Array array, int index)
		{
			m_dictionary.CopyTo(array, index);
		}

		public object SyncRoot
		{
			get { return m_dictionary.SyncRoot; }
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_dictionary.GetEnumerator();
		}

		/// <summary>
		/// Allows to retrieve a value based on the index supplied by the user.
		/// <remarks>This code assumes that indexes provided are unique</remarks>
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public object GetByIndex(object index)
		{
			object val = null;
			// An unknown index returns null, the same result as a stored null value.
			if (m_index.Contains(index)) 
			{
				object key = m_index[index];
				val = m_dictionary[key];
			}
			return val;
		}

		/// <summary>
		/// Allows to store values pased on both the key and a custom index supplied by the user.
		/// The intention is to access the value using both the original key or the custom index.
		/// <remarks>This code assumes that indexes provided are unique</remarks>
		/// </summary>
		/// <param name="key">Original key</param>
		/// <param name="indexKey">Custom index</param>
		/// <param name="theValue">Value</param>
		public void Add(object key, object indexKey, object theValue)
		{
			lock (this) 
			{
				// The index is added first; if the key already exists, that second Add throws and
				// the index just added is removed again.
				m_index.Add(indexKey, key);
				try
				{
					m_dictionary.Add(key, theValue);
				}
				catch
				{
					m_index.Remove(indexKey);
					throw;
				}
			}
		}

		public void RemoveByIndex(object index)
		{
			lock (this) 
			{
				object key = null;
				if (m_index.Contains(index)) 
				{
					key = m_index[index];
					// Removes from both maps under the lock so they stay consistent.
					m_dictionary.Remove(key);
					m_index.Remove(index);
				}
			}
		}

		public bool ContainsByIndex(object index)
		{
			return m_index.Contains(index);
		}

		public void SetValue(object key, object index, object value) 
		{
			// Check to see if the index provided passed all the way through
			lock (this) 
			{
				// A missing index gives null and throws below, so SetValue can never add an entry.
				object theKey = m_index[index];
				if (theKey != null && theKey.Equals(key)) 
				{
					m_dictionary[key] = value;
				}
				else 
				{
					throw new Exception("index has changed, remove and add the element");
				}
			}
		}
	}
}
