/*
 * Keeps per-key subscription bookkeeping for realtime monitors and a Guid-keyed dictionary to
 * store it. MonitorSubscription counts subscribers with atomic increments, and its time-in-state
 * subclass adds a locked start time and state value. SubscriptionContainer wraps a single
 * Hashtable, offering typed indexer, Add, Remove and lookup methods next to the untyped
 * IDictionary ones. It also has lazily created key and value views, typed enumerators, shallow
 * cloning, and read-only or synchronized wrappers that share the underlying hash. AuditorEventArgs
 * carries either a time or a percentage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common;

namespace jaltaRen.Realtime
{
	/// <summary>
	/// Provides the basic functions/features required for any state to subscribe and unsubscribe
	/// </summary>
	public class MonitorSubscription : IMonitorSubscription
	{
		Guid m_pKey;
		/// <summary>
		/// Live subscriber count, changed only through Interlocked so concurrent adds and removes
		/// are not lost. Nothing here keeps it from going below zero, so each RemoveSubscriber must
		/// follow a matching AddSubscriber.
		/// </summary>
		int m_nbSubscribers;
		public MonitorSubscription(Guid pKey)
		{
			m_pKey = pKey;
			m_nbSubscribers = 0;
		}

		/// <summary>
		/// Number of subscribers are maintained by the state monitor server.  It informs the client about
		/// any state changes which then updates the <see cref="MonitorSubscription.m_nbSubscribers"/> parameter.
		/// If the number of subscribers reaches to zero, then the client sends the monitor remove request
		/// to the server monitor.  The reverse way is also possible.  When the client number of subscribers
		/// reaches from zero to one, client sends the monitor add request to the server to add the monitor
		/// if not added already.
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public int GetNumberOfSubscribers()
		{
			// A point-in-time value; other threads may add or remove subscribers right after it is
			// read.
			return m_nbSubscribers;
		}
		/// <summary>
		/// Shared with StateProvider and RTClient to add/remove subscription
		/// </summary>
		public void AddSubscriber()
		{
			// Atomic, so two threads adding at the same moment both count: starting from 0 the
			// result is 2, not 1.
			Interlocked.Increment(ref m_nbSubscribers);
		}
		/// <summary>
		/// Shared with StateProvider and RTClient to add/remove subscription
		/// </summary>
		public void RemoveSubscriber()
		{
			Interlocked.Decrement(ref m_nbSubscribers);
		}
	}

	/// <summary>
	/// Provides the basic functions/features required for remote cached states
	/// </summary>
	public class TimeInStateMonitorSubscription : MonitorSubscription
	{
		/// <summary>
		/// Start time and state are set by separate locked calls, so between those calls a reader
		/// can see a new start time paired with the previous state.
		/// </summary>
		DateTime m_eventStartedAt;
		int m_eventState;
		public TimeInStateMonitorSubscription(Guid pKey) 
			: base(pKey)
		{
		}
		/// <summary>
		/// Time in state
		/// </summary>
		/// <param name="dt"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void SetEventStartTime(DateTime dt)
		{
			// The Synchronized attribute locks this instance, so a concurrent reader never sees a
			// DateTime that is only partly written.
			m_eventStartedAt = dt;
		}
		/// <summary>
		/// Time in state
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public DateTime GetEventStartTime()
		{
			return m_eventStartedAt;
		}

		/// <summary>
		/// Time in state
		/// </summary>
		/// <param name="eventState"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void SetEventState(int eventState)
		{
			m_eventState = eventState;
		}
		/// <summary>
		/// Time in state
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public int GetEventState()
		{
			return m_eventState;
		}
	}
	#region Container classes and interfaces
	/// <summary>
	/// Typed key and value pair, used by the container's enumerator and CopyTo in place of the
	/// untyped DictionaryEntry.
	/// </summary>
	[Serializable]
	public struct GuidMonitorSubscriptionEntry
	{
		private Guid _key;
		private MonitorSubscription _value;

		public GuidMonitorSubscriptionEntry(Guid key, MonitorSubscription value)
		{
			this._key = key;
			this._value = value;
		}

		public Guid Key
		{
			get { return _key; }
			set { _key = value; }
		}

		public MonitorSubscription Value
		{
			get { return _value; }
			set { _value = value; }
		}

		/// <summary>
		/// A null Key leaves the default Guid and a null Value leaves null. A non-null key that is
		/// not a Guid, or a value that is not a MonitorSubscription, throws InvalidCastException.
		/// </summary>
		public static implicit operator GuidMonitorSubscriptionEntry(DictionaryEntry entry)
		{
			GuidMonitorSubscriptionEntry pair = new GuidMonitorSubscriptionEntry();
			if (entry.Key != null)
			{
				pair.Key = (Guid)entry.Key;
			}
			if (entry.Value != null)
			{
				pair.Value = (MonitorSubscription)entry.Value;
			}
			return pair;
		}

		/// <summary>
		/// Boxes the Guid key into an object so the pair can go back into non-generic collections.
		/// </summary>
		public static implicit operator DictionaryEntry(GuidMonitorSubscriptionEntry pair)
		{
			return new DictionaryEntry(pair.Key, pair.Value);
		}
	}

	[Serializable]
	public class SubscriptionContainer : IGuidMonitorSubscriptionDictionary, ICloneable
	{
		private enum Tag
		{
			Default
		}

		/// <summary>
		/// The only storage; every wrapper, view and enumerator of this container reads this one
		/// Hashtable.
		/// </summary>
		private Hashtable _innerHash;
		/// <summary>
		/// Created on first use of Keys or Values and then reused. Both are live views over the
		/// container, not snapshots, so their Count follows later adds and removes.
		/// </summary>
		private KeyList _keyList;
		private ValueList _valueList;

		private sealed class Enumerator : IGuidMonitorSubscriptionEnumerator, IDictionaryEnumerator, IEnumerator
		{
			private readonly IDictionaryEnumerator _innerEnumerator;

			internal Enumerator(SubscriptionContainer dictionary)
			{
				// Walks the inner hash directly, so changing the container during enumeration
				// makes the Hashtable enumerator throw on the next MoveNext.
				_innerEnumerator = dictionary._innerHash.GetEnumerator();
			}

			/// <summary>
			/// Builds a fresh typed pair from the current key and value on each read. The untyped
			/// IEnumerator.Current below returns the hash's own DictionaryEntry instead.
			/// </summary>
			public GuidMonitorSubscriptionEntry Current
			{
				get { return new GuidMonitorSubscriptionEntry(Key, Value); }
			}

			object IEnumerator.Current
			{
				get { return _innerEnumerator.Current; }
			}

			public GuidMonitorSubscriptionEntry Entry
			{
				get { return new GuidMonitorSubscriptionEntry(Key, Value); }
			}

			DictionaryEntry IDictionaryEnumerator.Entry
			{
				get { return _innerEnumerator.Entry; }
			}

			public Guid Key
			{
				get { return (Guid)_innerEnumerator.Key; }
			}

			object IDictionaryEnumerator.Key
			{
				get { return _innerEnumerator.Key; }
			}

			public MonitorSubscription Value
			{
				get { return (MonitorSubscription)_innerEnumerator.Value; }
			}

			object IDictionaryEnumerator.Value
			{
				get { return _innerEnumerator.Value; }
			}

			public bool MoveNext()
			{
				return _innerEnumerator.MoveNext();
			}

			public void Reset()
			{
				_innerEnumerator.Reset();
			}
		}

		[Serializable]
		private sealed class KeyList : IGuidCollection
		{
			private SubscriptionContainer _dictionary;

			internal KeyList(SubscriptionContainer dictionary)
			{
				_dictionary = dictionary;
			}

			public int Count
			{
				get { return _dictionary.Count; }
			}

			public bool IsSynchronized
			{
				get { return _dictionary.IsSynchronized; }
			}

			public object SyncRoot
			{
				get { return _dictionary.SyncRoot; }
			}

			/// <summary>
			/// Writes keys in the hash's enumeration order, starting at arrayIndex. With 3 keys and
			/// arrayIndex 2, slots 2, 3 and 4 are filled.
			/// </summary>
			public void CopyTo(Guid[] array, int arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);

				foreach (GuidMonitorSubscriptionEntry entry in _dictionary)
				{
					array[arrayIndex++] = entry.Key;
				}
			}

			void ICollection.CopyTo(Array array, int arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);

				// Throws InvalidCastException if the array passed through ICollection is not a
				// Guid array.
				CopyTo((Guid[])array, arrayIndex);
			}

			public IGuidEnumerator GetEnumerator()
			{
				return new KeyEnumerator(_dictionary);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
		}

		[Serializable]
		private sealed class KeyEnumerator : IGuidEnumerator
		{
			private readonly IEnumerator _innerEnumerator;

			internal KeyEnumerator(SubscriptionContainer dictionary)
			{
				_innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
			}

			public Guid Current
			{
				get { return (Guid)_innerEnumerator.Current; }
			}

			object IEnumerator.Current
			{
				get { return _innerEnumerator.Current; }
			}

			public bool MoveNext()
			{
				return _innerEnumerator.MoveNext();
			}

			public void Reset()
			{
				_innerEnumerator.Reset();
			}
		}

		[Serializable]
		private sealed class ValueList : IMonitorSubscriptionCollection
		{
			private SubscriptionContainer _dictionary;

			internal ValueList(SubscriptionContainer dictionary)
			{
				_dictionary = dictionary;
			}

			public int Count
			{
				get { return _dictionary.Count; }
			}

			public bool IsSynchronized
			{
				get { return _dictionary.IsSynchronized; }
			}

			public object SyncRoot
			{
				get { return _dictionary.SyncRoot; }
			}

			public void CopyTo(MonitorSubscription[] array, int arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);

				foreach (GuidMonitorSubscriptionEntry entry in _dictionary)
				{
					array[arrayIndex++] = entry.Value;
				}
			}

			void ICollection.CopyTo(Array array, int arrayIndex)
			{
				_dictionary.CheckTargetArray(array, arrayIndex);

				// Throws InvalidCastException if the array passed through ICollection is not a
				// MonitorSubscription array.
				CopyTo((MonitorSubscription[])array, arrayIndex);
			}
			public IMonitorSubscriptionEnumerator GetEnumerator()
			{
				return new ValueEnumerator(_dictionary);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
		}

		[Serializable]
		private sealed class ValueEnumerator : IMonitorSubscriptionEnumerator
		{
			private readonly IEnumerator _innerEnumerator;

			internal ValueEnumerator(SubscriptionContainer dictionary)
			{
				_innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
			}

			public MonitorSubscription Current
			{
				get { return (MonitorSubscription)_innerEnumerator.Current; }
			}

			object IEnumerator.Current
			{
				get { return _innerEnumerator.Current; }
			}

			public bool MoveNext()
			{
				return _innerEnumerator.MoveNext();
			}

			public void Reset()
			{
				_innerEnumerator.Reset();
			}
		}

		/// <summary>
		/// Leaves _innerHash null so that Clone and Synchronized can assign their own Hashtable
		/// without first allocating an unused one.
		/// </summary>
		private SubscriptionContainer(Tag tag)
		{
		}

		public SubscriptionContainer()
		{
			_innerHash = new Hashtable();
		}

		/// <summary>
		/// The provider and comparer decide key hashing and equality in place of the Guid's own
		/// methods.
		/// </summary>
		public SubscriptionContainer(IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(provider, comparer);
		}

		public SubscriptionContainer(int capacity)
		{
			_innerHash = new Hashtable(capacity);
		}

		public SubscriptionContainer(int capacity, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(capacity, provider, comparer);
		}

		public SubscriptionContainer(int capacity, float loadFactor)
		{
			// Hashtable accepts load factors only from 0.1 to 1.0 and throws
			// ArgumentOutOfRangeException otherwise.
			_innerHash = new Hashtable(capacity, loadFactor);
		}

		public SubscriptionContainer(int capacity, float loadFactor, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(capacity, loadFactor, provider, comparer);
		}

		public SubscriptionContainer(SubscriptionContainer dictionary)
		{
			if (dictionary == null)
			{
				throw new ArgumentNullException("dictionary");
			}

			// Copies the entries into a new Hashtable, so later adds or removes on either
			// container do not affect the other. The MonitorSubscription objects themselves are
			// shared.
			_innerHash = new Hashtable(dictionary._innerHash);
		}

		public SubscriptionContainer(IDictionary dictionary)
		{
			// A null dictionary is rejected by the Hashtable constructor. Entries are not
			// type-checked here, so non-Guid keys only fail later, on typed reads.
			_innerHash = new Hashtable(dictionary);
		}

		public SubscriptionContainer(IDictionary dictionary, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(dictionary, provider, comparer);
		}

		public SubscriptionContainer(IDictionary dictionary, float loadFactor)
		{
			_innerHash = new Hashtable(dictionary, loadFactor);
		}

		public SubscriptionContainer(IDictionary dictionary, float loadFactor, IHashCodeProvider provider, IComparer comparer)
		{
			_innerHash = new Hashtable(dictionary, loadFactor, provider, comparer);
		}

		public int Count
		{
			get { return _innerHash.Count; }
		}

		public virtual bool IsFixedSize
		{
			get { return _innerHash.IsFixedSize; }
		}

		public virtual bool IsReadOnly
		{
			get { return _innerHash.IsReadOnly; }
		}

		public bool IsSynchronized
		{
			get { return _innerHash.IsSynchronized; }
		}

		/// <summary>
		/// Reading a missing key returns null rather than throwing. Setting adds the key or
		/// replaces its value, unlike Add, which rejects duplicates.
		/// </summary>
		public virtual MonitorSubscription this[Guid key]
		{
			get { return (MonitorSubscription)_innerHash[key]; }
			set { _innerHash[key] = value; }
		}

		object IDictionary.this[object key]
		{
			// A key that is not a Guid, or a value that is not a MonitorSubscription, throws on
			// the cast before the hash is touched.
			get { return this[(Guid)key]; }
			set { this[(Guid)key] = (MonitorSubscription)value; }
		}

		public IGuidCollection Keys
		{
			get
			{
				if (_keyList == null)
				{
					_keyList = new KeyList(this);
				}
				return _keyList;
			}
		}

		ICollection IDictionary.Keys
		{
			get { return (ICollection)Keys; }
		}

		public object SyncRoot
		{
			get { return _innerHash.SyncRoot; }
		}

		public IMonitorSubscriptionCollection Values
		{
			get
			{
				if (_valueList == null)
				{
					_valueList = new ValueList(this);
				}
				return _valueList;
			}
		}

		ICollection IDictionary.Values
		{
			get { return Values; }
		}

		/// <summary>
		/// Throws ArgumentException when the key is already present.
		/// </summary>
		public virtual void Add(Guid key, MonitorSubscription value)
		{
			_innerHash.Add(key, value);
		}

		void IDictionary.Add(object key, object value)
		{
			Add((Guid)key, (MonitorSubscription)value);
		}

		public virtual void Clear()
		{
			_innerHash.Clear();
		}

		public virtual object Clone()
		{
			// Shallow copy: the clone gets its own Hashtable holding the same MonitorSubscription
			// objects, so a subscriber count changed through one container is seen through the
			// other.
			SubscriptionContainer clone = new SubscriptionContainer(Tag.Default);
			clone._innerHash = (Hashtable)_innerHash.Clone();
			return clone;
		}

		public bool Contains(Guid key)
		{
			return _innerHash.Contains(key);
		}

		bool IDictionary.Contains(object key)
		{
			return Contains((Guid)key);
		}

		public bool ContainsKey(Guid key)
		{
			return _innerHash.ContainsKey(key);
		}

		/// <summary>
		/// Hashtable scans every entry with Equals, so the cost grows with the number of
		/// subscriptions.
		/// </summary>
		public bool ContainsValue(MonitorSubscription value)
		{
			return _innerHash.ContainsValue(value);
		}

		public void CopyTo(GuidMonitorSubscriptionEntry[] array, int arrayIndex)
		{
			CheckTargetArray(array, arrayIndex);

			// Holds SyncRoot while copying, so writers on a synchronized wrapper, which lock the
			// same root, cannot change the hash mid-copy.
			if (IsSynchronized)
			{
				lock (SyncRoot)
				{
					PerformCopyTo(array, arrayIndex);
				}
			}
			else
			{
				PerformCopyTo(array, arrayIndex);
			}
		}

		void ICollection.CopyTo(Array array, int arrayIndex)
		{
			CheckTargetArray(array, arrayIndex);

			CopyTo((GuidMonitorSubscriptionEntry[])array, arrayIndex);
		}

		public IGuidMonitorSubscriptionEnumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		IDictionaryEnumerator IDictionary.GetEnumerator()
		{
			return GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public virtual void Remove(Guid key)
		{
			// Removing a key that is not present does nothing.
			_innerHash.Remove(key);
		}

		void IDictionary.Remove(object key)
		{
			Remove((Guid)key);
		}

		public static SubscriptionContainer ReadOnly(SubscriptionContainer dictionary)
		{
			if (dictionary == null)
			{
				throw new ArgumentNullException("dictionary");
			}

			// ReadOnlyDictionary has only the implicit constructor, so it starts with its own
			// empty Hashtable, which is then replaced by the source's. The result is a view, not a
			// copy: changes made through the original container show through it.
			SubscriptionContainer readOnlyDictionary = new ReadOnlyDictionary();
			readOnlyDictionary._innerHash = dictionary._innerHash;
			// Key and value views that already exist still refer to the source container. If none
			// exist yet, the read-only container creates its own on first access.
			readOnlyDictionary._keyList = dictionary._keyList;
			readOnlyDictionary._valueList = dictionary._valueList;
			return readOnlyDictionary;
		}

		public static SubscriptionContainer Synchronized(SubscriptionContainer dictionary)
		{
			if (dictionary == null)
			{
				throw new ArgumentNullException("dictionary");
			}

			SubscriptionContainer syncedDictionary = new SubscriptionContainer(Tag.Default);
			// Hashtable.Synchronized wraps the same storage, so the result shares entries with the
			// source and serializes writes on the hash's SyncRoot.
			syncedDictionary._innerHash = Hashtable.Synchronized(dictionary._innerHash);

			// A read-only view reports IsReadOnly as true while its Hashtable stays writable.
			// Wrapping it again keeps the synchronized result read-only too.
			if (dictionary.IsReadOnly && !dictionary._innerHash.IsReadOnly)
			{
				syncedDictionary = ReadOnly(syncedDictionary);
			}

			return syncedDictionary;
		}

		/// <summary>
		/// Checks run in order and the first failure throws: null, more than one dimension,
		/// negative index, index past the end, then too little room. With Count 3, a 5-slot array
		/// and arrayIndex 3, only 2 slots remain, so the last check throws. A zero-length array
		/// always fails, even for an empty container.
		/// </summary>
		private void CheckTargetArray(Array array, int arrayIndex)
		{
			if (array == null)
			{
				throw new ArgumentNullException("array");
			}
			if (array.Rank > 1)
			{
				throw new ArgumentException("Argument cannot be multidimensional.", "array");
			}
			if (arrayIndex < 0)
			{
				throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
			}
			if (arrayIndex >= array.Length)
			{
				throw new ArgumentException("Argument must be less than array length.", "arrayIndex");
			}
			if (_innerHash.Count > (array.Length - arrayIndex))
			{
				throw new ArgumentException("Argument section must be large enough for collection.", "array");
			}
		}

		private void PerformCopyTo(GuidMonitorSubscriptionEntry[] array, int index)
		{
			foreach (DictionaryEntry entry in _innerHash)
			{
				array[index++] = new GuidMonitorSubscriptionEntry((Guid)entry.Key, (MonitorSubscription)entry.Value);
			}
		}

		/// <summary>
		/// Overrides every typed mutator to throw NotSupportedException. The explicit IDictionary
		/// members call these virtual members, so untyped writes are refused too.
		/// </summary>
		[Serializable]
		private sealed class ReadOnlyDictionary : SubscriptionContainer
		{
			public override bool IsFixedSize
			{
				get { return true; }
			}

			public override bool IsReadOnly
			{
				get { return true; }
			}

			public override MonitorSubscription this[Guid key]
			{
				get { return base[key]; }
				set { throw new NotSupportedException("Read-only dictionaries cannot be modified."); }
			}

			public override void Add(Guid key, MonitorSubscription value)
			{
				throw new NotSupportedException("Read-only dictionaries cannot be modified.");
			}

			public override void Clear()
			{
				throw new NotSupportedException("Read-only dictionaries cannot be modified.");
			}

			public override object Clone()
			{
				// base.Clone builds a plain, writable SubscriptionContainer with a copied hash,
				// which is then wrapped so the clone stays read-only.
				return ReadOnly((SubscriptionContainer)base.Clone());
			}

			public override void Remove(Guid key)
			{
				throw new NotSupportedException("Read-only dictionaries cannot be modified.");
			}
		}
	}
	#endregion

	/// <summary>
	/// Each constructor sets only one field. The other keeps its default, DateTime.MinValue or 0.
	/// </summary>
	public class AuditorEventArgs : EventArgs
	{
		private DateTime m_dtAuditor;
		private int m_percentage;
		public AuditorEventArgs (DateTime auditorTime)
		{
			m_dtAuditor = auditorTime;
		}
		public AuditorEventArgs(int percentage)
		{
			m_percentage = percentage;
		}
		public DateTime AuditorTime
		{
			get { return m_dtAuditor; }
		}
		public int Percentage
		{
			get { return m_percentage; }
		}
	}
}
