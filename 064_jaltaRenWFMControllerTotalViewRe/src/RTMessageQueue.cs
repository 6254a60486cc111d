using System;
using System.Collections;
using System.Security.Permissions;

namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
	/// <summary>
	/// Circular array queue of MsgHeader: items live from _head for _count slots, wrapping at the
	/// array end.
	/// </summary>
	[SerializableAttribute()]
	public class RTMessageQueue : IClientMsgCollection, System.Collections.ICollection, System.Collections.IEnumerable, System.ICloneable
	{
		[NonSerializedAttribute()]
		private int _version;

		int _head;
		int _tail;
		int _count;
		/// <summary>
		/// Stored as a percentage, so a factor of 2.0 is kept as 200.
		/// </summary>
		int _growFactor;

		MsgHeader[] _array;

		const int _defaultCapacity = 32;
		const int _minimumGrow = 4;

		private enum Tag
		{
			Default
		}

		/// <summary>
		/// Lets SyncQueue derive without allocating its own storage; such an instance has a null
		/// array and must forward every call.
		/// </summary>
		private RTMessageQueue(Tag tag)
		{
		}

		/// <summary>
		/// Initializes a new instance of the Queue class that is empty,
		/// has the default initial capacity, and uses the default growth factor
		/// </summary>
		public RTMessageQueue() : this(_defaultCapacity, 2.0f) {}

		/// <summary>
		/// Initializes a new instance of the Queue class that is empty,
		/// has the specified initial capacity and uses the default growth factor.
		/// </summary>
		/// <param name="capacity"></param>
		public RTMessageQueue(int capacity) : this (capacity, 2.0f) {}

		/// <summary>
		/// Initializes a new instance of the Queue class that is empty,
		/// has the specified initial capacity and the specified growth factor.
		/// </summary>
		/// <param name="capacity"></param>
		/// <param name="growFactor">growFactor is a multipler used to compute the new capacity when growing the Queue.</param>
		public RTMessageQueue(int capacity, float growFactor) 
		{
			// Capacity zero is allowed; the first Enqueue then grows to the minimum step.
			if (capacity < 0)
				throw new ArgumentOutOfRangeException("capacity", capacity, "Argument cannot be negative." );

			if (growFactor < 1.0f || growFactor > 10.0f)
				throw new ArgumentOutOfRangeException("growFactor", growFactor, "Argument cannot be less than 1.0 or greater than 10.0.");

			this._array = new MsgHeader[capacity];
			// Example: 1.5f becomes 150, so a full 32-slot queue grows to 48.
			this._growFactor = (int)(growFactor * 100);
		}

		/// <summary>
		/// Initializes a new instance of the Queue class that contains
		/// elements copied from the specified collection and that has the
		/// same initial capacity as the number of elements copied.
		/// </summary>
		/// <param name="collection"></param>
		public RTMessageQueue(IClientMsgCollection collection) 
		{
			if (collection == null)
				throw new ArgumentNullException("collection");

			this._array = new MsgHeader[collection.Count];
			this._growFactor = 200;

			foreach (MsgHeader item in collection)
				Enqueue(item);
		}

		/// <summary>
		/// Initializes a new instance of the Queue class that contains
		/// elements copied from the specified array.
		/// </summary>
		/// <param name="array"></param>
		public RTMessageQueue(MsgHeader [] array)
		{
			if (array == null)
				throw new ArgumentNullException("array");

			this._array = new MsgHeader[array.Length];
			this._growFactor = 200;

			foreach (MsgHeader item in array)
				Enqueue(item);
		}

		/// <summary>
		/// Gets the number of elements contained in the Queue.
		/// </summary>
		public virtual int Count
		{
			get { return _count; }
		}

		/// <summary>
		/// Gets a value indicating whether access to the Queue is synchronized
		/// (thread safe).
		/// </summary>
		public virtual bool IsSynchronized
		{
			get { return false; }
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to
		/// the <see cref="Queue"/>.
		/// </summary>
		public virtual object SyncRoot
		{
			get { return this; }
		}

		/// <summary>
		/// Removes all objects from the Queue.
		/// </summary>
		public virtual void Clear()
		{
			// Empty queue returns without touching the version, so live enumerators stay valid.
			if (this._count == 0)
				return;

			_version++;

			// Clear to the end of the array. If the head of the queue preceeds the tail,
			// we need to clear everything from the head to the end of the array. If the
			// head follows the tail, we need to clear everything from the head to the tail.
			if (this._head < this._tail)
				Array.Clear(this._array, this._head, this._count);
			else
			{
				Array.Clear(this._array, this._head, this._array.Length - this._head);
				Array.Clear(this._array, 0, this._tail);
			}

			this._head = this._tail = this._count = 0;
		}

		/// <summary>
		/// Creates a shallow copy of the Queue.
		/// </summary>
		public virtual object Clone()
		{
			// The copy is packed from index zero and exactly full, so its head and tail are both 0.
			RTMessageQueue q = new RTMessageQueue(_count);

			for (int i=0; i<_count; i++)
				q._array[i] = this.GetByIndex(i);

			q._count = _count;
			q._version = _version;

			return q;
		}

		/// <summary>
		/// Determines whether an element is in the Queue.
		/// </summary>
		/// <param name="value"></param>
		public virtual bool Contains(MsgHeader value)
		{
			if (value == null)
			{
				// A null search matches a stored null entry by reference.
				for (int i=0; i<_count; i++)
					if (this.GetByIndex(i) == null)
						return true;

				return false;
			}

			for (int i=0; i<_count; i++)
				if (value.Equals(this.GetByIndex(i)))
					return true;

			return false;
		}

		/// <summary>
		/// Copies the Queue elements to a new array of type MsgHeader.
		/// </summary>
		public virtual void CopyTo(MsgHeader [] array)
		{
			this.CheckTargetArray(array, 0);

			for (int i=0; i<_count; i++) 
				array[i] = this.GetByIndex(i);
		}

		/// <summary>
		/// Copies the Queue elements to a new array of type MsgHeader starting at the
		/// specified array index.
		/// </summary>
		public virtual void CopyTo(MsgHeader [] array, int arrayIndex)
		{
			this.CheckTargetArray(array, arrayIndex);

			for (int i=0; i<_count; i++) 
				array[arrayIndex + i] = this.GetByIndex(i);
		}

		/// <summary>
		/// Copies the Queue elements to a new array.
		/// </summary>
		void System.Collections.ICollection.CopyTo(Array array, int arrayIndex)
		{
			this.CheckTargetArray(array, arrayIndex);
			// The cast throws if the target array is not a MsgHeader array.
			this.CopyTo((MsgHeader[])array, arrayIndex);
		}

		/// <summary>
		/// Removes and returns the object at the beginning of the Queue.
		/// </summary>
		/// <returns></returns>
		public virtual MsgHeader Dequeue()
		{
			if (this._count == 0)
				throw new InvalidOperationException("Collection is empty.");

			_version++;

			MsgHeader result = _array[_head];

			// Clearing the slot drops the queue's reference so the dequeued message can be
			// collected.
			_array[_head] = null;
			_head = (_head + 1) % _array.Length;
			this._count--;

			return result;
		}

		/// <summary>
		/// Adds an object to the end of the Queue.
		/// </summary>
		/// <param name="value"></param>
		public virtual void Enqueue(MsgHeader value)
		{
			if (_count == _array.Length)
			{
				// Long arithmetic avoids overflow before dividing; example: 32 slots at 200 gives
				// 64.
				int newcapacity = (int)((long)_array.Length * (long)_growFactor / 100);

				// Guarantees growth of at least four slots, covering capacity zero or small
				// factors.
				if (newcapacity < (_array.Length + _minimumGrow))
					newcapacity = _array.Length + _minimumGrow;

				this.SetCapacity(newcapacity);
			}

			_version++;

			_array[_tail] = value;
			_tail = (_tail + 1) % _array.Length;
			this._count++;
		}

		/// <summary>
		/// Returns an enumerator that iterates through the Queue.
		/// </summary>
		/// <returns></returns>
		public virtual IClientMsgEnumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		IEnumerator IEnumerable.GetEnumerator() { return (IEnumerator)this.GetEnumerator(); }

		/// <summary>
		/// Returns the object at the beginning of the Queue without removing it.
		/// </summary>
		/// <returns></returns>
		public virtual MsgHeader Peek()
		{
			if (this._count == 0)
				throw new InvalidOperationException("Collection is empty.");

			return _array[_head];
		}

		/// <summary>
		/// Returns a synchronized (thread safe) wrapper for the Queue.
		/// </summary>
		public static RTMessageQueue Synchronized(RTMessageQueue collection)
		{
			if (collection == null)
				throw new ArgumentNullException("collection");

			// Only the returned wrapper locks; the original queue stays unsynchronized if used
			// directly.
			return new SyncQueue(collection);
		}

		/// <summary>
		/// Copies the Queue to a new array.
		/// </summary>
		/// <returns></returns>
		public virtual MsgHeader [] ToArray()
		{
			MsgHeader [] msgs = new MsgHeader[_count];

			for (int i=0; i<_count; i++)
				msgs[i] = this.GetByIndex(i);

			return msgs;
		}

		/// <summary>
		/// Sets the capacity to the actual number of elements in the Queue.
		/// </summary>
		public virtual void TrimToSize()
		{
			// Trimming an empty queue leaves a zero-length array, which Enqueue then grows to
			// four.
			this.SetCapacity(_count);
		}
#region Private Methods

		private void CheckEnumIndex(int index)
		{
			if (index < 0 || index >= _count)
				throw new InvalidOperationException("Enumerator is not on a collection element.");
		}

		private void CheckEnumVersion(int version)
		{
			if (version != _version)
				throw new InvalidOperationException("Enumerator invalidated by modification to collection.");
		}

		private void CheckTargetArray(Array array, int arrayIndex)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (array.Rank > 1)
				throw new ArgumentException("Argument cannot be multidimensional.", "array");
			if (arrayIndex < 0)
				throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
			if (arrayIndex >= array.Length)
				throw new ArgumentException("Argument must be less than array length.", "arrayIndex");
			if (_count > (array.Length - arrayIndex))
				throw new ArgumentException("Argument section must be large enough for collection.", "array");
		}

		private MsgHeader GetByIndex(int index)
		{
			// Logical index from the head, wrapped by array length; example: head 30, length 32,
			// index 3 maps to slot 1.
			return _array[(_head + index) % _array.Length];
		}

		private void SetCapacity(int capacity)
		{
			MsgHeader [] newarray = new MsgHeader[capacity];

			for (int i=0; i<_count; i++)
				newarray[i] = this.GetByIndex(i);

			_version++;
			_array = newarray;
			_head = 0;
			// After a resize the items are packed from zero, so tail equals count unless the array
			// is exactly full, where it wraps to zero.
			_tail = (_count == capacity) ? 0 : _count;
		}
		#endregion

#region Sub Classes
		[Serializable()]
		private sealed class Enumerator : IClientMsgEnumerator, IEnumerator
		{
			private readonly RTMessageQueue _collection;
			private int _index;
			private readonly int _version;

			internal Enumerator(RTMessageQueue collection)
			{
				_collection = collection;
				_version = collection._version;
				_index = -1;
			}

			public MsgHeader Current
			{
				get 
				{
					this._collection.CheckEnumIndex(this._index);
					this._collection.CheckEnumVersion(this._version);
					return this._collection.GetByIndex(this._index);
				}
			}

			object IEnumerator.Current { get { return this.Current; } }

			public bool MoveNext()
			{
				this._collection.CheckEnumVersion(this._version);

				// Pre-increment moves off the -1 start so the first MoveNext lands on index zero.
				return ++this._index < this._collection.Count;
			}

			public void Reset()
			{
				this._collection.CheckEnumVersion(this._version);
				this._index = -1;
			}
		}

		[SerializableAttribute()]
		private sealed class SyncQueue : RTMessageQueue 
		{
			private RTMessageQueue _collection;
			private object _root;

			internal SyncQueue(RTMessageQueue collection) : base(Tag.Default)
			{
				this._root = collection.SyncRoot;
				this._collection = collection;
			}

			public override int Count
			{
				get
				{
					lock (this._root)
						return this._collection.Count;
				}
			}

			public override bool IsSynchronized
			{
				get { return true; }
			}

			public override object SyncRoot
			{
				get { return this._root; }
			}

			public override void Clear()
			{
				lock (this._root)
					this._collection.Clear();
			}

			public override object Clone() 
			{
				lock (this._root)
					return new SyncQueue((RTMessageQueue)this._collection.Clone());
			}

			public override bool Contains(MsgHeader value)
			{
				lock (this._root)
					return this._collection.Contains(value);
			}

			public override void CopyTo(MsgHeader [] array)
			{
				lock (this._root)
					this._collection.CopyTo(array);
			}

			public override void CopyTo(MsgHeader [] array, int arrayIndex)
			{
				lock (this._root)
					this._collection.CopyTo(array, arrayIndex);
			}

			public override MsgHeader Dequeue()
			{
				lock (this._root)
					return this._collection.Dequeue();
			}

			public override void Enqueue(MsgHeader value)
			{
				lock (this._root)
					this._collection.Enqueue(value);
			}

			public override IClientMsgEnumerator GetEnumerator() 
			{
				// The lock covers only creating the enumerator; iterating it afterwards is not
				// locked.
				lock (this._root)
					return this._collection.GetEnumerator();
			}

			public override MsgHeader Peek()
			{
				lock (this._root)
					return this._collection.Peek();
			}

			public override MsgHeader[] ToArray()
			{
				lock (this._root)
					return this._collection.ToArray();
			}

			public override void TrimToSize()
			{
				lock (this._root)
					this._collection.TrimToSize();
			}
		}
		#endregion
	}
}
