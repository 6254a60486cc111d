using jaltaRen.RTStream;
using System;
using System.Collections;

namespace jaltaRen.RTServer
{    // Simple queue implementation. The queue is implemented as a dynamic sized array. The
     // default constructor for Queue creates an array with a capacity of 32 and
     // whenever more space is needed the capacity is doubled.
     //
     // The user may explicitly specify the initial capacity to be used; the 
     // default views of ToArray, etc, do not prevent the user from using trimToSize.
     //
    [Serializable()]
    public class RTServerMessageQueue : ISrvrMsgCollection, ICollection, IEnumerable, ICloneable
    {
        private const int _defaultCapacity = 32;
        private const int _minimumGrow = 4;

        private SrvrMsg[] _array;
        private int _growFactor;
        private int _head;
        private int _tail;
        private int _count;
        [NonSerialized()]
        private int _version;

        /// <summary>
        /// Leaves every field at its default; the wrapper forwards every virtual member, so the
        /// base fields are not read.
        /// </summary>
        private RTServerMessageQueue(Tag tag)
        {
            // Used by the synchronized wrapper; leaves _array uninitialized.
        }

        // Creates a queue with room for capacity objects with the default growFactor.
        public RTServerMessageQueue() : this(_defaultCapacity, (float)2.0)
        {
        }

        // Creates a queue with room for capacity objects with the default grow factor.
        // 
        public RTServerMessageQueue(int capacity) : this(capacity, (float)2.0)
        {
        }

        // Creates a queue with room for capacity objects and the specified grow factor.
        // 
        public RTServerMessageQueue(int capacity, float growFactor)
        {
            if (capacity < 0)
                throw new ArgumentOutOfRangeException("capacity", capacity, "Argument cannot be negative.");
            // Bounds the factor so growth never shrinks the buffer and stays within a tenfold
            // step.
            if (growFactor < 1.0 || growFactor > 10.0)
                throw new ArgumentOutOfRangeException("growFactor", growFactor, "Argument cannot be less than 1.0 or greater than 10.0.");

            _array = new SrvrMsg[capacity];
            // The grow factor is stored in hundredths.
            _growFactor = (int)(growFactor * 100f);
        }

        // Fills a Queue with the elements of an ICollection.  Uses the enumerator
        // to get each of the elements.
        //
        public RTServerMessageQueue(ISrvrMsgCollection collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");

            _array = new SrvrMsg[collection.Count];
            _growFactor = 200;  // default grow factor.

            foreach (SrvrMsg item in collection)
                Enqueue(item);
        }

        // Fills a Queue with the elements of an array.
        // 
        public RTServerMessageQueue(SrvrMsg[] array)
        {
            if (array == null)
                throw new ArgumentNullException("array");

            _array = new SrvrMsg[array.Length];
            _growFactor = 200;  // default grow factor.

            foreach (var item in array)
                Enqueue(item);
        }

        // Returns the number of elements in the Queue.
        public virtual int Count
        {
            get { return _count; }
        }

        // Returns whether access to the Queue is synchronized.
        // 
        public virtual bool IsSynchronized
        {
            get { return false; }
        }

        // Returns a synchronization root for the Queue.
        // 
        public virtual object SyncRoot
        {
            get { return this; }
        }

        // Removes all Objects from the queue.
        public virtual void Clear()
        {
            if (_count == 0)
                return;

            _version++;

            // When head is below tail the items are one contiguous run. A full queue has head
            // equal to tail and takes the two-range branch.
            if (_head < _tail)
                Array.Clear(_array, _head, _count);
            else
            {
                Array.Clear(_array, _head, _array.Length - _head);
                Array.Clear(_array, 0, _tail);
            }

            _head = _tail = _count = 0;
        }

        // Clones a queue
        public virtual object Clone()
        {
            // The clone is created with capacity equal to the count, so it is exactly full: its
            // tail wraps to 0 and the first Enqueue on it triggers a grow.
            RTServerMessageQueue queue = new RTServerMessageQueue(_count);

            for (int i = 0; i < _count; i++)
                queue._array[i] = GetByIndex(i);

            queue._count = _count;
            // Copies the version too, so only changes made after cloning move the clone's counter.
            queue._version = _version;

            return queue;
        }

        // Determines whether an element is in the Queue.
        // 
        public virtual bool Contains(SrvrMsg value)
        {
            // A null value is matched by reference, since Equals cannot be called on null.
            if (value == null)
            {
                for (int i = 0; i < _count; i++)
                    if (GetByIndex(i) == null)
                        return true;

                return false;
            }

            for (int i = 0; i < _count; i++)
                if (value.Equals(GetByIndex(i)))
                    return true;

            return false;
        }

        // Copies the Queue to an existing one-dimensional Array, starting at
        // the specified array index.
        public virtual void CopyTo(SrvrMsg[] array)
        {
            CheckTargetArray(array, 0);

            for (int i = 0; i < _count; i++)
                array[i] = GetByIndex(i);
        }

        public virtual void CopyTo(SrvrMsg[] array, int arrayIndex)
        {
            CheckTargetArray(array, arrayIndex);

            for (int i = 0; i < _count; i++)
                array[arrayIndex + i] = GetByIndex(i);
        }

        // Copies the Queue to an existing one-dimensional Array, starting at
        // the specified array index.
        void ICollection.CopyTo(Array array, int arrayIndex)
        {
            CheckTargetArray(array, arrayIndex);

            // The cast throws when the array passed in is not a SrvrMsg array.
            CopyTo((SrvrMsg[])array, arrayIndex);
        }

        // Removes the object at the head of the queue and returns it. If the queue
        // is empty, this method throws an InvalidOperationException.
        public virtual SrvrMsg Dequeue()
        {
            if (_count == 0)
                throw new InvalidOperationException("Collection is empty.");

            _version++;

            SrvrMsg removed = _array[_head];
            // Clears the vacated slot so the queue holds no reference to a message it has already
            // handed out.
            _array[_head] = null;
            // The head wraps to slot 0 after the last slot, so the live items may straddle the end
            // of the array.
            _head = (_head + 1) % _array.Length;
            _count--;
            return removed;
        }

        // Adds obj to the tail of the queue.
        // 
        public virtual void Enqueue(SrvrMsg value)
        {
            if (_count == _array.Length)
            {
                // Computed in long so a large capacity times the grow factor cannot overflow int.
                // With length 32 and factor 200 this gives 64.
                int newcapacity = (int)((long)_array.Length * (long)_growFactor / 100);
                // Keeps growth from stalling: a factor of 1.0, or a capacity of 0 or 1, would
                // otherwise give no new room. Capacity 0 becomes 4.
                if (newcapacity < _array.Length + _minimumGrow)
                    newcapacity = _array.Length + _minimumGrow;

                SetCapacity(newcapacity);
            }

            _version++;
            _array[_tail] = value;
            _tail = (_tail + 1) % _array.Length;
            _count++;
        }

        // Returns an IEnumerator for this queue.
        public virtual ISrvrMsgEnumerator GetEnumerator()
        {
            return new RTServerMessageQueue.Enumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return (IEnumerator)GetEnumerator();
        }

        // Returns the object at the head of the queue. The object remains in the
        // queue. If the queue is empty, this method throws an 
        // InvalidOperationException.
        public virtual SrvrMsg Peek()
        {
            if (_count == 0)
                throw new InvalidOperationException("Collection is empty.");

            return _array[_head];
        }

        // Returns a synchronized Queue.  Returns a synchronized wrapper
        // class around the queue - the caller must not use references to the
        // original queue.
        // 
        public static RTServerMessageQueue Synchronized(RTServerMessageQueue collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");

            return new RTServerMessageQueue.SyncQueue(collection);
        }

        // Iterates over the objects in the queue, returning an array of the
        // objects in the Queue, or an empty array if the queue is empty.
        // The order of elements in the array is first in to last in, the same order
        // produced by successive calls to Dequeue.
        public virtual SrvrMsg[] ToArray()
        {
            SrvrMsg[] arr = new SrvrMsg[_count];

            for (int i = 0; i < _count; i++)
                arr[i] = GetByIndex(i);

            return arr;
        }

        // Shrinks the buffer to the number of objects in the queue.
        public virtual void TrimToSize()
        {
            // Trimming to a count of 0 leaves a zero-length array; the next Enqueue then grows it
            // by the minimum of 4.
            SetCapacity(_count);
        }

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
            // This check runs even for an empty queue, so copying into a zero-length array throws.
            if (arrayIndex >= array.Length)
                throw new ArgumentException("Argument must be less than array length.", "arrayIndex");
            // Rejects a target section too short to hold every item before any element is written.
            if (_count > array.Length - arrayIndex)
                throw new ArgumentException("Argument section must be large enough for collection.", "array");
        }

        private SrvrMsg GetByIndex(int index)
        {
            // Maps a logical position counted from the head to a physical slot. With length 8,
            // head 6 and index 3, this reads slot 1.
            return _array[(_head + index) % _array.Length];
        }

        private void SetCapacity(int capacity)
        {
            SrvrMsg[] newarray = new SrvrMsg[capacity];

            // Copies in queue order, which unwraps the ring so the oldest item lands at slot 0.
            for (int i = 0; i < _count; i++)
                newarray[i] = GetByIndex(i);

            _version++;

            _array = newarray;

            // After the copy the items are contiguous from 0, so head is 0 and tail is the count,
            // or 0 when the array is exactly full.
            _head = 0;
            _tail = (_count == capacity) ? 0 : _count;
        }

        [Serializable()]
        private sealed class Enumerator : ISrvrMsgEnumerator, IEnumerator
        {
            private readonly RTServerMessageQueue _collection;
            private readonly int _version;

            private int _index;

            public SrvrMsg Current
            {
                get
                {
                    // The index is checked before the version, so an out-of-range read reports a
                    // position error even after a modification.
                    _collection.CheckEnumIndex(_index);
                    _collection.CheckEnumVersion(_version);

                    return _collection.GetByIndex(_index);
                }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            internal Enumerator(RTServerMessageQueue collection)
            {
                _collection = collection;
                _version = collection._version;
                _index = -1;
            }

            public bool MoveNext()
            {
                // Any Enqueue, Dequeue, Clear or resize after the enumerator was created makes it
                // throw here.
                _collection.CheckEnumVersion(_version);

                // The index keeps advancing past the count on repeated calls, so Current keeps
                // throwing until Reset.
                return ++_index < _collection.Count;
            }

            public void Reset()
            {
                _collection.CheckEnumVersion(_version);

                _index = -1;
            }
        }

        [Serializable()]
        private sealed class SyncQueue : RTServerMessageQueue
        {
            private RTServerMessageQueue _collection;
            private object _root;

            /// <summary>
            /// Locks on the inner queue's SyncRoot, so code locking that same object is serialized
            /// with the wrapper's calls.
            /// </summary>
            internal SyncQueue(RTServerMessageQueue collection) : base(Tag.Default)
            {
                _root = collection.SyncRoot;
                _collection = collection;
            }

            public override int Count
            {
                get
                {
                    lock (_root)
                    {
                        return _collection.Count;
                    }
                }
            }

            public override bool IsSynchronized
            {
                get { return true; }
            }

            public override object SyncRoot
            {
                get { return _root; }
            }

            public override void Clear()
            {
                lock (_root)
                {
                    _collection.Clear();
                }
            }

            public override object Clone()
            {
                lock (_root)
                {
                    // The clone gets a wrapper of its own, which locks on the new inner queue
                    // rather than on this one.
                    return new RTServerMessageQueue.SyncQueue((RTServerMessageQueue)_collection.Clone());
                }
            }

            public override bool Contains(SrvrMsg value)
            {
                lock (_root)
                {
                    return _collection.Contains(value);
                }
            }

            public override void CopyTo(SrvrMsg[] array)
            {
                lock (_root)
                {
                    _collection.CopyTo(array);
                }
            }

            public override void CopyTo(SrvrMsg[] array, int arrayIndex)
            {
                lock (_root)
                {
                    _collection.CopyTo(array, arrayIndex);
                }
            }

            public override SrvrMsg Dequeue()
            {
                lock (_root)
                {
                    return _collection.Dequeue();
                }
            }

            public override void Enqueue(SrvrMsg value)
            {
                lock (_root)
                {
                    _collection.Enqueue(value);
                }
            }

            /// <summary>
            /// Only creation of the enumerator is locked; iterating afterwards is not, and
            /// concurrent changes make it throw.
            /// </summary>
            public override ISrvrMsgEnumerator GetEnumerator()
            {
                lock (_root)
                {
                    return _collection.GetEnumerator();
                }
            }

            public override SrvrMsg Peek()
            {
                lock (_root)
                {
                    return _collection.Peek();
                }
            }

            public override SrvrMsg[] ToArray()
            {
                lock (_root)
                {
                    return _collection.ToArray();
                }
            }

            public override void TrimToSize()
            {
                lock (_root)
                {
                    _collection.TrimToSize();
                }
            }
        }

        private enum Tag
        {
            Default = 0,
        }
    }
}
