/*
 * Keeps a one-to-one mapping between two key types in two dictionaries, one for each direction, so
 * a value can be looked up from either side. Add and the two remove methods change both
 * dictionaries together so they stay inverse to each other. Enumerating the lookup yields the
 * forward pairs.
 */
using System.Collections;
using System.Collections.Generic;

namespace jaltaRen.Framework.Common.Collections
{
	public class BidirectionalLookup<T1, T2> : IEnumerable<KeyValuePair<T1, T2>>
	{
		public void Add(T1 aForwardKey, T2 aReverseKey)
		{
			mForwardLooup.Add(aForwardKey, aReverseKey);
			// If the reverse key already exists, the forward entry just added is removed and the
			// exception is rethrown, so neither side keeps a partial pair.
			try
			{
				mReverseLooup.Add(aReverseKey, aForwardKey);
			}
			catch
			{
				mForwardLooup.Remove(aForwardKey);
				throw;
			}
		}

		public IEnumerable<KeyValuePair<T1, T2>> AsForwardEnumerable()
		{
			return mForwardLooup;
		}

		public IEnumerable<KeyValuePair<T2, T1>> AsReverseEnumerable()
		{
			return mReverseLooup;
		}

		public T2 ForwardLookup(T1 aForwardKey)
		{
			return mForwardLooup[aForwardKey];
		}

		public T1 ReverseLookup(T2 aReverseKey)
		{
			return mReverseLooup[aReverseKey];
		}

		public IEnumerator<KeyValuePair<T1, T2>> GetEnumerator()
		{
			return AsForwardEnumerable().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return AsForwardEnumerable().GetEnumerator();
		}

		public void RemoveByForward(T1 aForwardKey)
		{
			// The indexer throws KeyNotFoundException when the key is absent, before either
			// dictionary is changed.
			var reverseKey = mForwardLooup[aForwardKey];
			mForwardLooup.Remove(aForwardKey);
			mReverseLooup.Remove(reverseKey);
		}

		public void RemoveByReverse(T2 aReverseKey)
		{
			var forwardKey = mReverseLooup[aReverseKey];
			mForwardLooup.Remove(forwardKey);
			mReverseLooup.Remove(aReverseKey);
		}

		public bool ContainsForward(T1 aForwardKey)
		{
			return mForwardLooup.ContainsKey(aForwardKey);
		}

		public bool ContainsReverse(T2 aReverseKey)
		{
			return mReverseLooup.ContainsKey(aReverseKey);
		}

		private readonly IDictionary<T1, T2> mForwardLooup = new Dictionary<T1, T2>();
		private readonly IDictionary<T2, T1> mReverseLooup = new Dictionary<T2, T1>();
	}
}
