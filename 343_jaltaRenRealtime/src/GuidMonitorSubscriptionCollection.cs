/*
 * Declares typed interfaces for MonitorSubscription values keyed by Guid, seen either as a
 * dictionary or as a positional list of entries, with their shared collection and enumerator
 * contracts.
 */
using System;

#pragma warning disable 1591
namespace jaltaRen.Realtime
{
	public interface IGuidMonitorSubscriptionCollection : System.Collections.ICollection
	{
		int Count { get; }

		bool IsSynchronized { get; }

		object SyncRoot { get; }

		void CopyTo(GuidMonitorSubscriptionEntry[] array, int arrayIndex);

		IGuidMonitorSubscriptionEnumerator GetEnumerator();
	}

	/// <summary>
	/// Current, Entry, Key and Value re-declare the IEnumerator and IDictionaryEnumerator members
	/// with typed results, so implementers also supply the object-typed ones explicitly.
	/// </summary>
	public interface IGuidMonitorSubscriptionEnumerator : System.Collections.IDictionaryEnumerator
	{
		GuidMonitorSubscriptionEntry Current { get; }

		GuidMonitorSubscriptionEntry Entry { get; }

		Guid Key { get; } 

		MonitorSubscription Value { get; }

		bool MoveNext();

		void Reset();
	}


	/// <summary>
	/// Keys and Values return the Guid and MonitorSubscription collection interfaces rather than a
	/// plain ICollection.
	/// </summary>
	public interface IGuidMonitorSubscriptionDictionary : IGuidMonitorSubscriptionCollection, System.Collections.IDictionary
	{
		bool IsFixedSize { get; }

		bool IsReadOnly { get; }

		MonitorSubscription this[Guid key] { get; set; }

		IGuidCollection Keys { get; }

		IMonitorSubscriptionCollection Values { get; }

		void Add(Guid key, MonitorSubscription value);

		void Clear();

		bool Contains(Guid key);

		void Remove(Guid key);
	}

	/// <summary>
	/// Addresses the same kind of entries by position instead of by key.
	/// </summary>
	public interface IGuidMonitorSubscriptionList : IGuidMonitorSubscriptionCollection
	{
		bool IsFixedSize { get; }

		bool IsReadOnly { get; }

		GuidMonitorSubscriptionEntry this[int index] { get; set; }

		int Add(GuidMonitorSubscriptionEntry entry);

		void Clear();

		bool Contains(GuidMonitorSubscriptionEntry entry);

		int IndexOf(GuidMonitorSubscriptionEntry entry);

		void Insert(int index, GuidMonitorSubscriptionEntry entry);

		void Remove(GuidMonitorSubscriptionEntry entry);

		void RemoveAt(int index);
	}


}
