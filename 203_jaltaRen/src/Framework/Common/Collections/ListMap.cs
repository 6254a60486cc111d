/*
 * Multimap from each key to a list of values, with the list created on first access.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace jaltaRen.Framework.Common.Collections
{
	public class ListMap<T1, T2>
	{
		public List<T2> this[T1 aKey]
		{
			get
			{
				return GetListFor(aKey);
			}
		}

		public ICollection<T1> Keys
		{
			get { return mMap.Keys; }
		}

		public bool ContainsKey(T1 key)
		{
			return mMap.ContainsKey(key);
		}

		public void Add(T1 aKey, T2 aValue)
		{
			GetListFor(aKey).Add(aValue);
		}

		public void AddRange(T1 aKey, IEnumerable<T2> aValue)
		{
			GetListFor(aKey).AddRange(aValue);
		}

		public void Remove(T1 aKey, T2 aItem)
		{
			GetListFor(aKey).Remove(aItem);
		}

		public void RemoveRange(T1 aKey, IEnumerable<T2> aItems)
		{
			GetListFor(aKey).RemoveAll(aItem => aItems.Any(aContainedItem => aContainedItem.Equals(aItem)));
		}

		public void RemoveAll(T1 aKey)
		{
			GetListFor(aKey).Clear();
		}

		public int TotalItems()
		{
			// Sums the list lengths across keys; empty lists count as zero.
			return Keys.Aggregate(0, (aCount, aKey) => aCount + GetListFor(aKey).Count);
		}

		public void Clear()
		{
			mMap.Clear();
		}

		/// <summary>
		/// Every accessor, including the indexer, Remove and RemoveAll, goes through here. Even
		/// reading a missing key adds an empty list and makes ContainsKey true, and RemoveAll
		/// empties the list but keeps the key.
		/// </summary>
		private List<T2> GetListFor(T1 aKey)
		{
			List<T2> aList;

			if (!mMap.TryGetValue(aKey, out aList))
			{
				aList = new List<T2>();
				mMap.Add(aKey, aList);
			}

			return aList;
		}

		private readonly IDictionary<T1, List<T2>> mMap =
			new Dictionary<T1, List<T2>>();
	}
}
