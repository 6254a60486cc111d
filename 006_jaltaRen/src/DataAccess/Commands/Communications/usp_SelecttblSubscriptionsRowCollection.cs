using System;

namespace jaltaRen.DataAccess.Commands.Communications
{
	/// <summary>
	/// Represents a collection of usp_SelecttblSubscriptionsRow objects.
	/// </summary>
	[Serializable]
	public class usp_SelecttblSubscriptionsRowCollection : Iusp_SelecttblSubscriptionsRowList, Iusp_SelecttblSubscriptionsRowCollection, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable, ICloneable
	{
		/// <summary>
		/// Starting size for a new collection, and the size restored when Capacity is set to zero.
		/// </summary>
		private const int _defaultCapacity = 16;

		/// <summary>
		/// Only slots 0 to _count-1 hold elements; every slot from _count up is kept null, so Clear
		/// and the removal methods null out the slots they vacate.
		/// </summary>
		private usp_SelecttblSubscriptionsRow[] _array;
		private int _count;
		/// <summary>
		/// Bumped by every change so enumerators can detect edits. Not serialized, so a
		/// deserialized collection restarts at zero and no enumerator survives that trip.
		/// </summary>
		[NonSerialized]
		private int _version;
		
		/// <summary>
		/// Used only by the wrapper classes. It leaves _array null because every wrapper overrides
		/// each member that would touch it and forwards to the wrapped collection.
		/// </summary>
		private usp_SelecttblSubscriptionsRowCollection(Tag tag) {
		
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public usp_SelecttblSubscriptionsRowCollection() {
			_array = new usp_SelecttblSubscriptionsRow[_defaultCapacity];
		}
		/// <summary>
		/// Constructor which initializes the collection to a given initial capacity.
		/// </summary>
		/// <param name="capacity"></param>
		public usp_SelecttblSubscriptionsRowCollection(int capacity) {
			if (capacity < 0) {
				throw new ArgumentOutOfRangeException("capacity", capacity, "Argument cannot be negative.");
			}
			// A capacity of zero is allowed; the first Add then grows the array to
			// _defaultCapacity through EnsureCapacity.
			_array = new usp_SelecttblSubscriptionsRow[capacity];
		}
		/// <summary>
		/// Constructor which copies the members of the given collection.
		/// </summary>
		/// <param name="collection"></param>
		public usp_SelecttblSubscriptionsRowCollection(usp_SelecttblSubscriptionsRowCollection collection) {
			if (collection == null) {
				throw new ArgumentNullException("collection");
			}
			// Sized exactly to the source, so AddRange copies without growing. A source with Count
			// 0 gives a zero-length array.
			_array = new usp_SelecttblSubscriptionsRow[collection.Count];
			AddRange(collection);
		}
		/// <summary>
		/// Constructor which copies the members of the given array.
		/// </summary>
		/// <param name="array"></param>
		public usp_SelecttblSubscriptionsRowCollection(usp_SelecttblSubscriptionsRow[] array) {
			if (array == null) {
				throw new ArgumentNullException("array");
			}
			_array = new usp_SelecttblSubscriptionsRow[array.Length];
			AddRange(array);
		}
		/// <summary>
		/// Gets the inner <see cref="Array">Array</see> instance.
		/// </summary>
		protected virtual usp_SelecttblSubscriptionsRow[] InnerArray {
			get { return _array; }
		}
		/// <summary>
		/// Gets or sets the number of elements the collection can contain.
		/// </summary>
		public virtual int Capacity {
			get { return _array.Length; }
			set {
				if (value == _array.Length) {
					return;
				}
				// The copy below keeps _count elements, so shrinking below Count would drop
				// elements.
				if (value < _count) {
					throw new ArgumentOutOfRangeException("Capacity", value, "Value cannot be less than Count.");
				}
				// Setting the capacity to zero on an empty list resets it to the default size
				// rather than leaving a zero-length array; TrimToSize on an empty list ends up
				// here too.
				if (value == 0) {
					_array = new usp_SelecttblSubscriptionsRow[_defaultCapacity];
					return;
				}
				usp_SelecttblSubscriptionsRow[] temp = new usp_SelecttblSubscriptionsRow[value];
				// Only live elements are copied; the new tail stays null, which keeps the rule
				// that slots past _count are null.
				Array.Copy(_array, temp, _count);
				_array = temp;
			}
		}
		/// <summary>
		/// Gets the number of elements actually contained in the collection.
		/// </summary>
		public virtual int Count {
			get { return _count; }
		}
		/// <summary>
		/// Gets a value indicating whether the collection has a fixed size.
		/// </summary>
		public virtual bool IsFixedSize {
			get { return false; }
		}
		/// <summary>
		/// Gets a value indicating whether the collection is read-only.
		/// </summary>
		public virtual bool IsReadOnly {
			get { return false; }
		}
		/// <summary>
		/// Gets a value indicating whether the collection is synchronized.
		/// </summary>
		public virtual bool IsSynchronized {
			get { return false; }
		}
		/// <summary>
		/// Gets a value indicating whether the collection only contains unique items.
		/// </summary>
		public virtual bool IsUnique {
			get { return false; }
		}
		/// <summary>
		/// Gets or sets the item at the given index.
		/// </summary>
		public virtual usp_SelecttblSubscriptionsRow this[int index] {
			get {
				// Checked against _count, not the array length, so the unused spare slots can
				// never be read or written.
				ValidateIndex(index);
				return _array[index];
			}
			set {
				ValidateIndex(index); // throws
				// Even replacing an item in place invalidates open enumerators.
				++_version;
				_array[index] = value;
			}
		}
		/// <summary>
		/// Gets or sets the item at the given index.
		/// </summary>
		object System.Collections.IList.this[int index] {
			get { return this[index]; }
			set { this[index] = (usp_SelecttblSubscriptionsRow)value; }
		}
		/// <summary>
		/// Gets an object that can be used to synchronize access to the collection.
		/// </summary>
		public virtual object SyncRoot {
			get { return this; }
		}
		/// <summary>
		/// Adds an item to the list.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public virtual int Add(usp_SelecttblSubscriptionsRow value) {
			if (_count == _array.Length) {
				EnsureCapacity(_count + 1);
			}
			++_version;
			_array[_count] = value;
			// Returns the index the item was stored at, then increments the count, as IList.Add
			// requires.
			return _count++;
		}
		/// <summary>
		/// Adds an item to the list.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		int System.Collections.IList.Add(object value) {
			return Add((usp_SelecttblSubscriptionsRow)value);
		}
		/// <summary>
		/// Adds the elements of the given collection to the end of this list. If
		/// required, the capacity of the list is increased to twice the previous
		/// capacity or the new size, whichever is larger.
		/// </summary>
		/// <param name="collection"></param>
		public virtual void AddRange(usp_SelecttblSubscriptionsRowCollection collection) {
			if (collection == null) {
				throw new ArgumentNullException("collection");
			}
			if (collection.Count == 0) {
				return;
			}
			// Grows to double the old capacity or the exact new size, whichever is larger. For
			// example, 10 items in 16 slots plus 20 more gives max(32, 30) = 32.
			if (_count + collection.Count > _array.Length) {
				EnsureCapacity(_count + collection.Count);
			}
			++_version;
			// Copies from the source's InnerArray so that wrappers forward to their wrapped
			// storage. Only collection.Count slots are read.
			Array.Copy(collection.InnerArray, 0, _array, _count, collection.Count);
			_count += collection.Count;
		}
		/// <summary>
		/// Adds the elements of the given array to the end of this list. If
		/// required, the capacity of the list is increased to twice the previous
		/// capacity or the new size, whichever is larger.
		/// </summary>
		/// <param name="array"></param>
		public virtual void AddRange(usp_SelecttblSubscriptionsRow[] array) {
			if (array == null) {
				throw new ArgumentNullException("array");
			}
			if (array.Length == 0) {
				return;
			}
			if (_count + array.Length > _array.Length) {
				EnsureCapacity(_count + array.Length);
			}
			++_version;
			Array.Copy(array, 0, _array, _count, array.Length);
			_count += array.Length;
		}
		/// <summary>
		/// Uses a binary search to locate a specific element in the list.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public virtual int BinarySearch(usp_SelecttblSubscriptionsRow value) {
			// Searches only the live range. The result is only meaningful if the elements are
			// already sorted by the same comparison; otherwise Array.BinarySearch needs the
			// elements to implement IComparable.
			return Array.BinarySearch(_array, 0, _count, value);
		}
		/// <summary>
		/// Clears the contents of the list.
		/// </summary>
		public virtual void Clear() {
			if (_count == 0) {
				return;
			}
			++_version;
			// Nulls the used slots so removed rows can be garbage collected. Capacity is kept.
			Array.Clear(_array, 0, _count);
			_count = 0;
		}
		/// <summary>
		/// Clones the list (does not clone the elements).
		/// </summary>
		/// <returns></returns>
		public virtual object Clone() {
			// This is a shallow copy: both lists refer to the same row objects. The version is
			// copied as well.
			usp_SelecttblSubscriptionsRowCollection temp = new usp_SelecttblSubscriptionsRowCollection(_count);
			Array.Copy(_array, 0, temp._array, 0, _count);
			temp._count = _count;
			temp._version = _version;
			return temp;
		}
		/// <summary>
		/// Determines whether a given item is in the list.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool Contains(usp_SelecttblSubscriptionsRow value) {
			return (IndexOf(value) >= 0);
		}
		/// <summary>
		/// Determines whether a given item is in the list.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		bool System.Collections.IList.Contains(object value) {
			return Contains((usp_SelecttblSubscriptionsRow)value);
		}
		/// <summary>
		/// Copies all the elements of the list to the given array.
		/// </summary>
		/// <param name="array"></param>
		public virtual void CopyTo(usp_SelecttblSubscriptionsRow[] array) {
			CheckTargetArray(array, 0);
			// Copies only the live elements, never the spare capacity.
			Array.Copy(_array, array, _count); // use _count for specificity
		}
		/// <summary>
		/// Copies all the elements of the list to the given array.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="arrayIndex"></param>
		public virtual void CopyTo(usp_SelecttblSubscriptionsRow[] array, int arrayIndex) {
			CheckTargetArray(array, arrayIndex);
			Array.Copy(_array, 0, array, arrayIndex, _count);
		}
		/// <summary>
		/// Copies all the elements of the list to the given array.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="arrayIndex"></param>
		void System.Collections.ICollection.CopyTo(Array array, int arrayIndex) {
			// The target is validated as a general Array first. The cast that follows still throws
			// InvalidCastException if the array is not of the row type.
			CheckTargetArray(array, arrayIndex);
			CopyTo((usp_SelecttblSubscriptionsRow[])array, arrayIndex);
		}
		/// <summary>
		/// Gets an enumerator for the list.
		/// </summary>
		/// <returns></returns>
		public virtual Iusp_SelecttblSubscriptionsRowEnumerator GetEnumerator() {
			return new Enumerator(this);
		}
		/// <summary>
		/// Gets an enumerator for the list.
		/// </summary>
		/// <returns></returns>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return (System.Collections.IEnumerator)GetEnumerator();
		}
		/// <summary>
		/// Gets the index of the given element in the list.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public virtual int IndexOf(usp_SelecttblSubscriptionsRow value) {
			// Uses Equals, which for this row type is reference equality unless it is overridden
			// elsewhere, so two rows with the same field values count as different items.
			return Array.IndexOf(_array, value, 0, _count);
		}
		/// <summary>
		/// Gets the index of the given element in the list.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		int System.Collections.IList.IndexOf(object value) {
			return IndexOf((usp_SelecttblSubscriptionsRow)value);
		}
		/// <summary>
		/// Inserts an element into the list at the specified index.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		public virtual void Insert(int index, usp_SelecttblSubscriptionsRow value) {
			if (index < 0) {
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
			} else if (index > _count) {
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot exceed Count.");
			}
			if (_count == _array.Length) {
				EnsureCapacity(_count + 1);
			}
			++_version;
			if (index < _count) {
				// Shifts the tail right by one slot to open a gap. Array.Copy handles the
				// overlapping source and target ranges correctly.
				Array.Copy(_array, index, _array, index + 1, _count - index);
			}
			_array[index] = value;
			_count++;
		}
		/// <summary>
		/// Inserts an element into the list at the specified index.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		void System.Collections.IList.Insert(int index, object value) {
			Insert(index, (usp_SelecttblSubscriptionsRow)value); // Value assigned in inner call.
		}
		/// <summary>
		/// Allows the collection to be treated as read-only and returns a
		/// read-only wrapper.
		/// </summary>
		/// <param name="collection"></param>
		/// <returns></returns>
		public static usp_SelecttblSubscriptionsRowCollection ReadOnly(usp_SelecttblSubscriptionsRowCollection collection) {
			if (collection == null) {
				throw new ArgumentNullException("collection");
			}
			return new ReadOnlyList(collection);
		}
		/// <summary>
		/// Removes an element from the list.
		/// </summary>
		/// <param name="value"></param>
		public virtual void Remove(usp_SelecttblSubscriptionsRow value) {
			int index = IndexOf(value);
			if (index >= 0) {
				RemoveAt(index);
			}
		}
		/// <summary>
		/// Removes an element from the list.
		/// </summary>
		/// <param name="value"></param>
		void System.Collections.IList.Remove(object value) {
			Remove((usp_SelecttblSubscriptionsRow)value);
		}
		/// <summary>
		/// Removes an element from the list at the specified index.
		/// </summary>
		/// <param name="index"></param>
		public virtual void RemoveAt(int index) {
			ValidateIndex(index); // throws
			++_version;
			// The count is decremented first, so _count then indexes the old last slot. That slot
			// is nulled after the shift; when the last element is removed, no shift is needed.
			if(index < --_count) {
				Array.Copy(_array, index + 1, _array, index, _count - index);
			}
			_array[_count] = null;
		}
		/// <summary>
		/// Removes a range of elements from the list at the specified index.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="count"></param>
		public virtual void RemoveRange(int index, int count) {
			if (index < 0) {
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
			} else if (count < 0) {
				throw new ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");
			} else if (index + count > _count) {
				throw new ArgumentException("Arguments denote invalid range of elements.");
			}
			if (count == 0) {
				return;
			}
			++_version;
			// After the count drops, elements from index+count onward shift down. Then the `count`
			// freed slots at the end are nulled.
			_count -= count;
			if (index < _count) {
				Array.Copy(_array, index + count, _array, index, _count - index);
			}
			Array.Clear(_array, _count, count);
		}
		/// <summary>
		/// Reverses the order of all the elements in the list.
		/// </summary>
		public virtual void Reverse() {
			// Zero or one element: there is nothing to reorder, and the version is left unchanged
			// so enumerators stay valid.
			if (_count <= 1) {
				return;
			}
			++_version;
			Array.Reverse(_array, 0, _count);
		}
		/// <summary>
		/// Reverses the order of the elements in the specified range.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="count"></param>
		public virtual void Reverse(int index, int count) {
			if (index < 0) {
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
			} else if (count < 0) {
				throw new ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");
			} else if (index + count > _count) {
				throw new ArgumentException("Arguments denote invalid range of elements.");
			}
			if (count <= 1 || _count <= 1) {
				return;
			}
			++_version;
			Array.Reverse(_array, index, count);
		}
		/// <summary>
		/// Sorts the elements in the list.
		/// </summary>
		public virtual void Sort() {
			if (_count <= 1) {
				return;
			}
			++_version;
			// Without a comparer, each element must implement IComparable, otherwise Array.Sort
			// throws.
			Array.Sort(_array, 0, _count);
		}
		/// <summary>
		/// Sorts the elements in the list using a given comparer.
		/// </summary>
		/// <param name="comparer"></param>
		public virtual void Sort(System.Collections.IComparer comparer) {
			if (_count <= 1) {
				return;
			}
			++_version;
			Array.Sort(_array, 0, _count, comparer);
		}
		/// <summary>
		/// Sorts the elements in the given range using the specified comparer.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="count"></param>
		/// <param name="comparer"></param>
		public virtual void Sort(int index, int count, System.Collections.IComparer comparer) {
			if (index < 0) {
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
			} else if (count < 0) {
				throw new ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");
			} else if (index + count > _count) {
				throw new ArgumentException("Arguments denote invalid range of elements.");
			}
			if (count <= 1 || _count <= 1) {
				return;
			}
			++_version;
			Array.Sort(_array, index, count, comparer);
		}
		/// <summary>
		/// Provides a synchronized wrapper around the collection.
		/// </summary>
		/// <param name="collection"></param>
		/// <returns></returns>
		public static usp_SelecttblSubscriptionsRowCollection Synchronized(usp_SelecttblSubscriptionsRowCollection collection) {
			if (collection == null) {
				throw new ArgumentNullException("collection");
			}
			return new SyncList(collection);
		}
		/// <summary>
		/// Returns a new array containing all the items in this list. The
		/// dimensions of the array will match the size of the collection.
		/// </summary>
		/// <returns></returns>
		public virtual usp_SelecttblSubscriptionsRow[] ToArray() {
			usp_SelecttblSubscriptionsRow[] arr = new usp_SelecttblSubscriptionsRow[_count];
			Array.Copy(_array, arr, _count);
			return arr;
		}
		/// <summary>
		/// Sets the <see cref="Capacity">Capacity</see> to the number of elements
		/// in this list instance.
		/// </summary>
		public virtual void TrimToSize() {
			Capacity = _count;
		}
		/// <summary>
		/// Creates a wrapper that treats the collection as being unique.
		/// </summary>
		/// <param name="collection"></param>
		/// <returns></returns>
		public static usp_SelecttblSubscriptionsRowCollection Unique(usp_SelecttblSubscriptionsRowCollection collection) {
			if (collection == null) {
				throw new ArgumentNullException("collection");
			}
			// Must not contain duplicates.  Must iterate in order.
			// Each iteration compares the current item against all items preceding it in the collection.
			// The current item is skipped since it is always equal to itself.
			for (int idx1 = collection.Count - 1; idx1 > 0; --idx1) {
				// If the first match of the item lies before idx1, the collection contains duplicate items.
				if (collection.IndexOf(collection[idx1]) < idx1) {
					throw new ArgumentException("Argument cannot contain duplicate elements.", "collection");
				}
			}
			// The wrapper shares the original's storage. Changes made directly through the
			// original are not checked for duplicates.
			return new UniqueList(collection);
		}
		/// <summary>
		/// Checks the index that is being accessed by an enumerator to confirm the
		/// value of Current is valid.
		/// </summary>
		/// <param name="index"></param>
		private void CheckEnumIndex(int index) {
			// The enumerator uses the value -1 to indicate it has not been initialized. Any other
			// value that is still negative, shouldn't be trusted.
			if (index < 0 || index >= _count) {
				throw new System.InvalidOperationException("Enumerator is not on a collection element.");
			}
		}
		/// <summary>
		/// Checks the version to detect changes to the collection that might invalidate
		/// the enumerator.
		/// </summary>
		/// <param name="version"></param>
		private void CheckEnumVersion(int version) {
			// Any Add, Remove, Sort and so on since the enumerator was created throws on the
			// enumerator's next use.
			if (_version != version) {
				throw new System.InvalidOperationException("Enumerator invalidated by modification to collection.");
			}
		}
		/// <summary>
		/// Checks the conditions that apply to all arrays passed in to CopyTo methods.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="arrayIndex"></param>
		private void CheckTargetArray(Array array, int arrayIndex) {
			if (array == null) {
				throw new ArgumentNullException("array");
			} else if (array.Rank > 1) {
				throw new ArgumentException("Argument cannot be multidimensional.", "array");
			} else if (arrayIndex < 0) {
				throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
			} else if (arrayIndex >= array.Length) {
				throw new ArgumentException("Argument must be less than array length.", "arrayIndex");
			} else if (_count > array.Length - arrayIndex) {
				throw new ArgumentException("Argument section must be large enough for collection.", "array");
			}
		}
		/// <summary>
		/// Ensures that the capacity of this list is at least the given minimum
		/// value. If the currect capacity of the list is less than the given
		/// value, then the capacity is increased to twice the current capacity or
		/// to the given value, whichever is larger.
		/// </summary>
		/// <param name="minimum"></param>
		private void EnsureCapacity(int minimum) {
			// Doubling keeps a run of Adds to amortized O(1). An empty backing array jumps
			// straight to the default size.
			int temp = (_array.Length == 0 ? _defaultCapacity : _array.Length * 2);
			if (temp < minimum) {
				temp = minimum;
			}
			Capacity = temp; // Capacity property does proper validation, allocation, and copying.
		}
		/// <summary>
		/// Validates that the index is within the bounds of the argument range.
		/// </summary>
		/// <param name="index"></param>
		private void ValidateIndex(int index) {
			if (index < 0) {
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
			} else if (index >= _count) {
				throw new ArgumentOutOfRangeException("index", index, "Argument must be less than Count.");
			}
		}

		private enum Tag {
			Default
		}

		/// <summary>
		/// Supports type-safe iteration over a <see cref="usp_SelecttblSubscriptionsRowCollection">usp_SelecttblSubscriptionsRowCollection</see>.
		/// </summary>
		[Serializable]
		private sealed class Enumerator : Iusp_SelecttblSubscriptionsRowEnumerator, System.Collections.IEnumerator {
			/// <summary>
			/// The enumerator holds a reference to the live collection, not a snapshot, so it sees
			/// any change and throws through the version check.
			/// </summary>
			private readonly usp_SelecttblSubscriptionsRowCollection _collection;
			private readonly int _version;
			private int _index;

			internal Enumerator(usp_SelecttblSubscriptionsRowCollection collection) {
				_collection = collection;
				_version = collection._version;
				_index = -1;
			}

			public usp_SelecttblSubscriptionsRow Current {
				get {
					_collection.CheckEnumIndex(_index);
					_collection.CheckEnumVersion(_version);
					return _collection[_index];
				}
			}

			object System.Collections.IEnumerator.Current {
				get {
					return Current;
				}
			}

			public bool MoveNext() {
				_collection.CheckEnumVersion(_version);
				// The index keeps advancing past Count, so Current throws after the end until
				// Reset is called.
				return ++_index < _collection.Count;
			}

			public void Reset() {
				_collection.CheckEnumVersion(_version);
				_index = -1;
			}
		}

		/// <summary>
		/// Wraps another collection to force read-only access.
		/// </summary>
		[Serializable]
		private sealed class ReadOnlyList : usp_SelecttblSubscriptionsRowCollection {
			/// <summary>
			/// Only a reference is held, so changes made to the underlying collection show through
			/// this wrapper.
			/// </summary>
			private usp_SelecttblSubscriptionsRowCollection _collection;

			internal ReadOnlyList(usp_SelecttblSubscriptionsRowCollection collection) : base(Tag.Default) {
				_collection = collection;
			}

			protected override usp_SelecttblSubscriptionsRow[] InnerArray {
				get { return _collection.InnerArray; }
			}

			public override int Capacity {
				get { return _collection.Capacity; }
				set { throw new System.NotSupportedException("Read-only collections cannot be modified."); }
			}
			public override int Count {
				get { return _collection.Count; }
			}
			public override bool IsFixedSize {
				get { return true; }
			}
			public override bool IsReadOnly {
				get { return true; }
			}
			public override bool IsSynchronized {
				get { return _collection.IsSynchronized; }
			}
			public override bool IsUnique {
				get { return _collection.IsUnique; }
			}
			public override usp_SelecttblSubscriptionsRow this[int index] {
				get { return _collection[index]; }
				set {throw new System.NotSupportedException("Read-only collections cannot be modified."); }
			}
			public override object SyncRoot {
				get { return _collection.SyncRoot; }
			}
			public override int Add(usp_SelecttblSubscriptionsRow value) {
				throw new System.NotSupportedException("Read-only collections cannot be modified.");
			}
			public override void AddRange(usp_SelecttblSubscriptionsRowCollection collection) {
				throw new System.NotSupportedException("Read-only collections cannot be modified.");
			}
			public override void AddRange(usp_SelecttblSubscriptionsRow[] array) {
				throw new System.NotSupportedException("Read-only collections cannot be modified.");
			}
			public override int BinarySearch(usp_SelecttblSubscriptionsRow value) {
				return _collection.BinarySearch(value);
			}
			public override void Clear() {
				throw new System.NotSupportedException("Read-only collections cannot be modified.");
			}
			public override object Clone() {
				// Clones the underlying data and rewraps it, so the clone is read-only too.
				return new ReadOnlyList((usp_SelecttblSubscriptionsRowCollection)_collection.Clone());
			}
			public override void CopyTo(usp_SelecttblSubscriptionsRow[] array) {
				_collection.CopyTo(array);
			}
			public override void CopyTo(usp_SelecttblSubscriptionsRow[] array, int arrayIndex) {
				_collection.CopyTo(array, arrayIndex);
			}
			public override Iusp_SelecttblSubscriptionsRowEnumerator GetEnumerator() {
				// Returns the inner collection's enumerator, so it follows the inner version
				// counter.
				return _collection.GetEnumerator();
			}
			public override int IndexOf(usp_SelecttblSubscriptionsRow value) {
				return _collection.IndexOf(value);
			}
			public override void Insert(int index, usp_SelecttblSubscriptionsRow value) {
				throw new System.NotSupportedException("Read-only collections cannot be modified.");
			}
			public override void Remove(usp_SelecttblSubscriptionsRow value) {
				throw new System.NotSupportedException("Read-only collections cannot be modified.");
			}
			public override void RemoveAt(int index) {
				throw new System.NotSupportedException("Read-only collections cannot be modified.");
			}
			public override void RemoveRange(int index, int count) {
				throw new System.NotSupportedException("Read-only collections cannot be modified.");
			}
			public override void Reverse() {
				throw new System.NotSupportedException("Read-only collections cannot be modified.");
			}
			public override void Reverse(int index, int count) {
				throw new System.NotSupportedException("Read-only collections cannot be modified.");
			}
			public override void Sort() {
				throw new System.NotSupportedException("Read-only collections cannot be modified.");
			}
			public override void Sort(System.Collections.IComparer comparer) {
				throw new System.NotSupportedException("Read-only collections cannot be modified.");
			}
			public override void Sort(int index, int count, System.Collections.IComparer comparer) {
				throw new System.NotSupportedException("Read-only collections cannot be modified.");
			}
			public override usp_SelecttblSubscriptionsRow[] ToArray() {
				return _collection.ToArray();
			}
			public override void TrimToSize() {
				throw new System.NotSupportedException("Read-only collections cannot be modified.");
			}
		}

		/// <summary>
		/// Wraps another collection to force synchronized access.
		/// </summary>
		[Serializable]
		private sealed class SyncList : usp_SelecttblSubscriptionsRowCollection {
			private usp_SelecttblSubscriptionsRowCollection _collection;
			private object _root;

			internal SyncList(usp_SelecttblSubscriptionsRowCollection collection) : base(Tag.Default) {
				// Locks on the wrapped collection's SyncRoot, so this wrapper and any other
				// wrapper over the same list serialize against each other.
				_root = collection.SyncRoot;
				_collection = collection;
			}

			protected override usp_SelecttblSubscriptionsRow[] InnerArray {
				get { lock(_root) { return _collection.InnerArray; } }
			}

			public override int Capacity {
				get { lock(_root) { return _collection.Capacity; } }
				set { lock(_root) { _collection.Capacity = value; } }
			}
			public override int Count {
				get { lock(_root) { return _collection.Count; } }
			}
			public override bool IsFixedSize {
				// These flags are not locked because they do not change after construction.
				get { return _collection.IsFixedSize; }
			}
			public override bool IsReadOnly {
				get { return _collection.IsReadOnly; }
			}
			public override bool IsSynchronized {
				get { return true; }
			}
			public override bool IsUnique {
				get { return _collection.IsUnique; }
			}
			public override usp_SelecttblSubscriptionsRow this[int index] {
				get { lock(_root) { return _collection[index]; } }
				set { lock(_root) { _collection[index] = value; } }
			}
			public override object SyncRoot {
				get { return _root; }
			}
			public override int Add(usp_SelecttblSubscriptionsRow value) {
				lock(_root) { return _collection.Add(value); }
			}
			public override void AddRange(usp_SelecttblSubscriptionsRowCollection collection) {
				lock(_root) { _collection.AddRange(collection); }
			}
			public override void AddRange(usp_SelecttblSubscriptionsRow[] array) {
				lock(_root) { _collection.AddRange(array); }
			}
			public override int BinarySearch(usp_SelecttblSubscriptionsRow value) {
				lock(_root) { return _collection.BinarySearch(value); }
			}
			public override void Clear() {
				lock(_root) { _collection.Clear(); }
			}
			public override object Clone() {
				lock(_root) { return new SyncList((usp_SelecttblSubscriptionsRowCollection)_collection.Clone()); }
			}
			public override void CopyTo(usp_SelecttblSubscriptionsRow[] array) {
				lock(_root) { _collection.CopyTo(array); }
			}
			public override void CopyTo(usp_SelecttblSubscriptionsRow[] array, int arrayIndex) {
				lock(_root) { _collection.CopyTo(array, arrayIndex); }
			}
			public override Iusp_SelecttblSubscriptionsRowEnumerator GetEnumerator() {
				// The lock covers only creating the enumerator. Iterating it afterward is
				// unlocked, so callers must lock SyncRoot themselves for the whole loop.
				lock(_root) { return _collection.GetEnumerator(); }
			}
			public override int IndexOf(usp_SelecttblSubscriptionsRow value) {
				lock(_root) { return _collection.IndexOf(value); }
			}
			public override void Insert(int index, usp_SelecttblSubscriptionsRow value) {
				lock(_root) { _collection.Insert(index, value); }
			}
			public override void Remove(usp_SelecttblSubscriptionsRow value) {
				lock(_root) { _collection.Remove(value); }
			}
			public override void RemoveAt(int index) {
				lock(_root) { _collection.RemoveAt(index); }
			}
			public override void RemoveRange(int index, int count) {
				lock(_root) { _collection.RemoveRange(index, count); }
			}
			public override void Reverse() {
				lock(_root) { _collection.Reverse(); }
			}
			public override void Reverse(int index, int count) {
				lock(_root) { _collection.Reverse(index, count); }
			}
			public override void Sort() {
				lock(_root) { _collection.Sort(); }
			}
			public override void Sort(System.Collections.IComparer comparer) {
				lock(_root) { _collection.Sort(comparer); }
			}
			public override void Sort(int index, int count, System.Collections.IComparer comparer) {
				lock(_root) { _collection.Sort(index, count, comparer); }
			}
			public override usp_SelecttblSubscriptionsRow[] ToArray() {
				lock(_root) { return _collection.ToArray(); }
			}
			public override void TrimToSize() {
				lock(_root) { _collection.TrimToSize(); }
			}
		}

		/// <summary>
		/// Wraps another collection to reject duplicate values.
		/// </summary>
		[Serializable]
		private sealed class UniqueList : usp_SelecttblSubscriptionsRowCollection {
			private usp_SelecttblSubscriptionsRowCollection _collection;

			internal UniqueList(usp_SelecttblSubscriptionsRowCollection collection) : base(Tag.Default) {
				_collection = collection;
			}

			protected override usp_SelecttblSubscriptionsRow[] InnerArray {
				get { return _collection.InnerArray; }
			}

			public override int Capacity {
				get { return _collection.Capacity; }
				set { _collection.Capacity = value; }
			}
			public override int Count {
				get { return _collection.Count; }
			}
			public override bool IsFixedSize {
				get { return _collection.IsFixedSize; }
			}
			public override bool IsReadOnly {
				get { return _collection.IsReadOnly; }
			}
			public override bool IsSynchronized {
				get { return _collection.IsSynchronized; }
			}
			public override bool IsUnique {
				get { return true; }
			}
			public override usp_SelecttblSubscriptionsRow this[int index] {
				get { return _collection[index]; }
				set {
					// The replaced slot's own index is excluded, so writing back the same row, or
					// an equal one, at the same position is allowed.
					CheckUnique(index, value);
					_collection[index] = value;
				}
			}
			public override object SyncRoot {
				get { return _collection.SyncRoot; }
			}
			public override int Add(usp_SelecttblSubscriptionsRow value) {
				CheckUnique(value);
				return _collection.Add(value);
			}
			public override void AddRange(usp_SelecttblSubscriptionsRowCollection collection) {
				// Every item is checked before anything is added, so a duplicate leaves the list
				// unchanged. Duplicates within the incoming batch itself are not detected.
				foreach(usp_SelecttblSubscriptionsRow item in collection) { CheckUnique(item); }
				_collection.AddRange(collection);
			}
			public override void AddRange(usp_SelecttblSubscriptionsRow[] array) {
				foreach(usp_SelecttblSubscriptionsRow item in array) { CheckUnique(item); }
				_collection.AddRange(array);
			}
			public override int BinarySearch(usp_SelecttblSubscriptionsRow value) {
				return _collection.BinarySearch(value);
			}
			public override void Clear() {
				_collection.Clear();
			}
			public override object Clone() {
				return new UniqueList((usp_SelecttblSubscriptionsRowCollection)_collection.Clone());
			}
			public override void CopyTo(usp_SelecttblSubscriptionsRow[] array) {
				_collection.CopyTo(array);
			}
			public override void CopyTo(usp_SelecttblSubscriptionsRow[] array, int arrayIndex) {
				_collection.CopyTo(array, arrayIndex);
			}
			public override Iusp_SelecttblSubscriptionsRowEnumerator GetEnumerator() {
				return _collection.GetEnumerator();
			}
			public override int IndexOf(usp_SelecttblSubscriptionsRow value) {
				return _collection.IndexOf(value);
			}
			public override void Insert(int index, usp_SelecttblSubscriptionsRow value) {
				CheckUnique(value);
				_collection.Insert(index, value);
			}
			public override void Remove(usp_SelecttblSubscriptionsRow value) {
				_collection.Remove(value);
			}
			public override void RemoveAt(int index) {
				_collection.RemoveAt(index);
			}
			public override void RemoveRange(int index, int count) {
				_collection.RemoveRange(index, count);
			}
			public override void Reverse() {
				_collection.Reverse();
			}
			public override void Reverse(int index, int count) {
				_collection.Reverse(index, count);
			}
			public override void Sort() {
				_collection.Sort();
			}
			public override void Sort(System.Collections.IComparer comparer) {
				_collection.Sort(comparer);
			}
			public override void Sort(int index, int count, System.Collections.IComparer comparer) {
				_collection.Sort(index, count, comparer);
			}
			public override usp_SelecttblSubscriptionsRow[] ToArray() {
				return _collection.ToArray();
			}
			public override void TrimToSize() {
				_collection.TrimToSize();
			}

			private void CheckUnique(usp_SelecttblSubscriptionsRow value) {
				// Goes through the overridden IndexOf, which searches the wrapped collection.
				if (IndexOf(value) >= 0) {
					throw new System.NotSupportedException("Unique collections cannot contain duplicate elements.");
				}
			}
			private void CheckUnique(int index, usp_SelecttblSubscriptionsRow value) {
				int i = IndexOf(value);
				if (i >= 0 && i != index) {
					throw new System.NotSupportedException("Unique collections cannot contain duplicate elements.");
				}
			}
		}
	}
}
