using System;

namespace jaltaRen.Framework.Common.Collections
{
	/// <summary>
	/// A priority queue of unlimited size. All items passed in must be comparable to each other.
	/// </summary>
	/// <typeparam name="T">Any generic type that is comparable to itself.</typeparam>
	public class PriorityQueue<T>
	{
		/// <summary>
		/// Wraps an item with its priority and an insertion id. Ordering uses priority and id,
		/// while equality and hashing use the item alone.
		/// </summary>
		protected class PriorityQueueItem : IComparable
		{
			private uint id;
			private int priority;
			private T item;

			public PriorityQueueItem(int priority, uint id, T item)
			{
				this.id = id;
				this.priority = priority;
				this.item = item;
			}

			public uint Id
			{
				get { return id; }
			}

			public int Priority
			{
				get { return priority; }
			}

			public T Item
			{
				get { return item; }
			}

			public int CompareTo(object obj)
			{
				if (!(obj is PriorityQueueItem))
				{
					throw new ArgumentException("Cannot compare items of different type", "obj");
				}

				PriorityQueueItem other = obj as PriorityQueueItem;

				int cmp = this.Priority.CompareTo(other.Priority);

				if (cmp != 0)
				{
					return cmp;
				}

				// For equal priorities the reversed order makes the smaller, earlier id compare
				// greater. Example: ids 3 and 7 at priority 5, item 3 CompareTo item 7 gives
				// 7.CompareTo(3) = 1.
				return other.Id.CompareTo(this.Id);
			}

			public override bool Equals(object obj)
			{
				if (ReferenceEquals(null, obj))
				{
					return false;
				}

				if (ReferenceEquals(this, obj))
				{
					return true;
				}

				// Exact type match, so an instance of a derived type never counts as equal.
				if (obj.GetType() != typeof(PriorityQueueItem))
				{
					return false;
				}

				return Equals((PriorityQueueItem)obj);
			}

			public bool Equals(PriorityQueueItem obj)
			{
				if (ReferenceEquals(null, obj))
				{
					return false;
				}

				if (ReferenceEquals(this, obj))
				{
					return true;
				}

				// Priority and id are ignored, which lets a holder from CreateDefaultHolder match
				// a queued entry for the same item.
				return object.Equals(obj.item, this.item);
			}

			public override int GetHashCode()
			{
				return item.GetHashCode();
			}
		}
		/// <summary>
		/// The increment wraps to 0 after uint.MaxValue in unchecked arithmetic; from then on a
		/// newer item outranks older ones of the same priority.
		/// </summary>
		private uint nextID = new uint();

		/// <summary>
		/// Access the number of items in this queue.
		/// </summary>
		public int Count
		{
			get { return heap.Count; }
		}

		/// <summary>
		/// Remove the head from this queue and returns it.
		/// </summary>
		public T Dequeue()
		{
			T retItem;

            lock (locker)
            {
                if (Count == 0)
                {
                    throw new QueueEmptyException("Cannot dequeue from empty queue");
                }

                PriorityQueueItem item = heap.Pop();

                retItem = item.Item;
            }

			return retItem;
		}

		/// <summary>
		/// Attempt to remove the head from this queue, without throwing an exception if the queue is empty.
		/// </summary>
		/// <param name="succeeded">Success or failure to remove an item from the front of the queue.</param>
		public T TryDequeue(out bool succeeded)
		{
            lock (locker)
            {
                if (Count == 0)
                {
                    succeeded = false;
                    return default(T);
                }

                succeeded = true;
                // Dequeue takes the same lock again, which a Monitor allows on one thread. Holding
                // it across the Count check keeps another thread from emptying the queue in
                // between.
                return Dequeue();
            }
		}

		/// <summary>
		/// Access the item at the head of this queue without removing it.
		/// </summary>
		public T Peek()
		{
			PriorityQueueItem item;
			T retItem;

            lock (locker)
            {
                if (Count == 0)
                {
                    throw new QueueEmptyException("Cannot peek at empty queue");
                }

                item = heap.Peek();
                retItem = item.Item;
            }

			return retItem;
		}

		/// <summary>
		/// Attempt to access the item at the head of this queue without throwing an exception if the queue is empty or removing the item.
		/// </summary>
		/// <param name="succeeded">Success or failure to remove an item from the front of the queue.</param>
		public T TryPeek(out bool succeeded)
		{
            lock (locker)
            {
                if (Count == 0)
                {
                    succeeded = false;
                    return default(T);
                }

                succeeded = true;
                return Peek();
            }
		}

		/// <summary>
		/// Add an item to the queue in priority order.
		/// </summary>
		/// <param name="item">The item to add to the queue.</param>
		/// <param name="priority">The priority with which to add the item to the queue. High priority (larger numbers) go to the front of the queue.</param>
		public void Enqueue(T item, int priority)
		{
            lock (locker)
            {
                // NextId locks locker again, so ids are handed out one at a time under the same
                // lock as the insert.
                heap.Insert(new PriorityQueueItem(priority, NextId, item));
            }
		}

		/// <summary>
		/// Remove a specific item from this queue.
		/// </summary>
		/// <param name="item">The item to remove from this queue.</param>
		public bool Remove(T item)
		{
			// Building the holder touches no shared state, so it happens outside the lock.
			PriorityQueueItem itemHolder = CreateDefaultHolder(item);

            lock (locker)
            {
                return heap.Remove(itemHolder);
            }
		}

		/// <summary>
		/// Check if this queue contains the specified item.
		/// </summary>
		/// <param name="item">The item to check if it's present in the queue.</param>
		public bool Contains(T item)
		{
			PriorityQueueItem itemHolder = CreateDefaultHolder(item);

            lock (locker)
            {
			    return heap.Contains(itemHolder);
            }
		}

		uint NextId
		{
			get
			{
                lock (locker)
                {
                    return nextID++;
                }
			}
		}

		// Creates a placeholder object with the default priority.
		static PriorityQueueItem CreateDefaultHolder(T item)
		{
			// Priority 0 and id 0 take no part in Equals or GetHashCode, so they never affect a
			// match.
			return new PriorityQueueItem(0, 0, item);
		}
		public void Clear()
		{
			lock (locker)
			{
				heap.Clear();
			}
		}

		Heap<PriorityQueueItem> heap = new Heap<PriorityQueueItem>();
        object locker = new object();
	}
}
