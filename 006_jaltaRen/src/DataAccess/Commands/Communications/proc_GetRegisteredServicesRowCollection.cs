using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Collections;

namespace jaltaRen.DataAccess.Commands.Communications
{
	/// <summary>
	/// The strongly-typed collection of proc_GetRegisteredServicesRow objects.
	///
	/// Generation Date:  1/30/2012 4:22:50 PM
	/// </summary>
	[Serializable]
	public class proc_GetRegisteredServicesRowCollection : Iproc_GetRegisteredServicesRowList, Iproc_GetRegisteredServicesRowCollection, IList, ICollection, IEnumerable, ICloneable
	{
// ReSharper disable InconsistentNaming
	
		/// <summary>
		/// Initializes a new instance of the <see cref="proc_GetRegisteredServicesRowCollection"/> class that is empty,
		/// has the default initial capacity, and uses the default equality comparer for the element type.
		/// </summary>
		public proc_GetRegisteredServicesRowCollection() 
		{
			// A fresh collection starts with room for sixteen rows, so the first sixteen adds
			// never reallocate.
			_array = new proc_GetRegisteredServicesRow[_defaultCapacity];
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="proc_GetRegisteredServicesRowCollection"/> class for use by
		/// wrapper types, without allocating an internal array.
		/// </summary>
		private proc_GetRegisteredServicesRowCollection(Tag tag)
		{}


		/// <summary>
		/// Initializes a new instance of the <see cref="proc_GetRegisteredServicesRowCollection"/> class that is empty, has the specified
		/// initial capacity, and uses the default equality comparer for the element type.
		/// </summary>
		public proc_GetRegisteredServicesRowCollection(Int32 capacity) 
		{
			// Zero is accepted here and gives an empty array, which EnsureCapacity later grows
			// straight to the default of sixteen.
			if (capacity < 0)
				throw new ArgumentOutOfRangeException("capacity", capacity, "Argument cannot be negative.");
	
			_array = new proc_GetRegisteredServicesRow[capacity];
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="proc_GetRegisteredServicesRowCollection"/> class that contains elements copied from the
		/// specified collection and has sufficient capacity to accommodate the number of elements copied.
		/// </summary>
		public proc_GetRegisteredServicesRowCollection(proc_GetRegisteredServicesRowCollection collection) 
		{
			if (collection == null)
				throw new ArgumentNullException("collection");
	
			// The new array is sized exactly to the source count, so AddRange below never has to
			// grow it; an empty source gives a zero-length array.
			_array = new proc_GetRegisteredServicesRow[collection.Count];
			AddRange(collection);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="proc_GetRegisteredServicesRowCollection"/> class that contains elements copied from the
		/// specified array and has sufficient capacity to accommodate the number of elements copied.
		/// </summary>
		public proc_GetRegisteredServicesRowCollection(proc_GetRegisteredServicesRow[] array) 
		{
			if (array == null)
				throw new ArgumentNullException("array");
	
			// Sized exactly to the source array so the copy fits without growing; the rows are
			// shared with the caller's array, not duplicated.
			_array = new proc_GetRegisteredServicesRow[array.Length];
			AddRange(array);
		}


		/// <summary>
		/// Allows derived types to directly access underlying items array.
		/// </summary>
		virtual protected proc_GetRegisteredServicesRow[] InnerArray
		{
			get
			{
				return _array;
			}
		}
	

		/// <summary>
		/// Gets or sets the number of elements the collection can contain.
		/// </summary>
		virtual public Int32 Capacity 
		{
			get 
			{ 
				return _array.Length; 
			}

			set 
			{
				// Setting the current length is a no-op, which keeps the existing array and avoids
				// a needless copy.
				if (value == _array.Length)
					return;

				// Shrinking below the number of stored rows would drop data, so it is rejected
				// rather than truncated.
				if (value < _count)
					throw new ArgumentOutOfRangeException("Capacity", value, "Value cannot be less than Count.");
	
				// A request for zero capacity does not produce an empty array; it resets to a
				// fresh array of the default size. Only an empty collection can reach this, since
				// the check above blocks it otherwise.
				if (value == 0) 
				{
					_array = new proc_GetRegisteredServicesRow[_defaultCapacity];
					return;
				}

				// Only the first _count slots are copied, so any slots past the end stay null in
				// the new array.
				var newarr = new proc_GetRegisteredServicesRow[value];
				Array.Copy(_array, newarr, _count);
				_array = newarr;
			}
		}
	

		/// <summary>
		/// Gets the number of elements contained in the collection.
		/// </summary>
		virtual public Int32 Count 
		{
			get 
			{ 
				return _count; 
			} 
		}
	

		/// <summary>
		/// Gets a value indicating whether the collection has a fixed size.
		/// </summary>
		virtual public Boolean IsFixedSize 
		{
			get 
			{ 
				return false; 
			} 
		}
	

		/// <summary>
		/// Gets a value indicating whether the collection is read-only.
		/// </summary>
		virtual public Boolean IsReadOnly 
		{ 
			get 
			{ 
				return false; 
			} 
		}
	

		/// <summary>
		/// Gets a value indicating whether access to the collection is synchronized (thread-safe).
		/// </summary>
		virtual public Boolean IsSynchronized 
		{
			get 
			{ 
				return false; 
			} 
		}


		/// <summary>
		/// Gets a value indicating whether the collection contains only unique elements.
		/// </summary>
		virtual public Boolean IsUnique
		{
			get 
			{ 
				return false; 
			}
		}
	

		/// <summary>
		/// Gets or sets the element at the specified index.
		/// </summary>
		virtual public proc_GetRegisteredServicesRow this[Int32 index] 
		{
			get 
			{
				ValidateIndex(index);
				return _array[index];
			}

			set 
			{
				ValidateIndex(index);
				// Writing through the indexer bumps the version, so any open enumerator fails on
				// its next step even though the row count is unchanged.
				_version++;
				_array[index] = value;
			}
		}

		/// <summary>
		/// Gets or sets the element at the specified index.
		/// </summary>
		Object IList.this[Int32 index] 
		{ 
			get 
			{ 
				return this[index]; 
			}

			set 
			{ 
				this[index] = (proc_GetRegisteredServicesRow)value;
			}
		}
	

		/// <summary>
		/// Gets an object that can be used to synchronize access to the collection.
		/// </summary>
		virtual public Object SyncRoot 
		{ 
			get 
			{ 
				return this; 
			} 
		}

		/// <summary>
		/// Adds an element with the provided key and value to the <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		virtual public Int32 Add(proc_GetRegisteredServicesRow value)
		{
			// Growth happens only when the array is exactly full. The returned value is the index
			// the row landed at, taken before the count is incremented.
			if (_count == _array.Length)
				EnsureCapacity(_count + 1);
																	
			_version++;
			_array[_count] = value;
			return _count++;
		}

		/// <summary>
		/// Adds an element with the provided key and value to the <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		Int32 IList.Add(Object value) 
		{ 
			return this.Add((proc_GetRegisteredServicesRow)value);
		}

		/// <summary>
		/// Copies the elements of the specified collection to the end of the <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		virtual public void AddRange(proc_GetRegisteredServicesRowCollection collection)
		{
			if (collection == null)
				throw new ArgumentNullException("collection");
	
			// An empty source leaves the version unchanged, so enumerators stay valid.
			if (collection.Count == 0)
				return;
	
			// A single EnsureCapacity call covers the whole batch. For example, 10 rows plus 20 in
			// a 16-slot array doubles to 32, which is enough, so only one reallocation happens.
			if (_count + collection.Count > _array.Length)
				EnsureCapacity(_count + collection.Count);
	
			_version++;
			// This reads the source's InnerArray, so wrapper collections supply the array of the
			// list they wrap.
			Array.Copy(collection.InnerArray, 0, _array, _count, collection.Count);
			_count += collection.Count;
		}	

		/// <summary>
		/// Copies the elements of the specified <b>proc_GetRegisteredServicesRow</b> array to the end of the collection.
		/// </summary>
		virtual public void AddRange(proc_GetRegisteredServicesRow[] array)
		{
			if (array == null)
				throw new ArgumentNullException("array");
	
			// An empty array leaves the version unchanged, so enumerators stay valid.
			if (array.Length == 0)
				return;
	
			if (_count + array.Length > _array.Length)
				EnsureCapacity(_count + array.Length);
	
			_version++;
			Array.Copy(array, 0, _array, _count, array.Length);
			_count += array.Length;
		}	


		/// <summary>
		/// Searches the entire sorted <see cref="proc_GetRegisteredServicesRowCollection"/> for an element using the default comparer and
		/// returns the zero-based index of the element.
		/// </summary>
		virtual public Int32 BinarySearch(proc_GetRegisteredServicesRow value) 
		{
			// The search covers only the first _count slots, so the null tail past Count never
			// takes part. The result is only meaningful if the rows are sorted by the same default
			// comparison; a miss returns a negative number.
			return Array.BinarySearch(_array, 0, _count, value);
		}

		/// <summary>
		/// Removes all elements from the <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		virtual public void Clear() 
		{
			if (_count == 0)
				return;

			_version++;
			// Used slots are nulled so the collection stops holding references to removed rows;
			// the array's capacity is kept.
			Array.Clear(_array, 0, _count);
			_count = 0;
		}

		/// <summary>
		/// Creates a shallow copy of the <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		virtual public Object Clone() 
		{
			// The clone is sized to the current count, not the source capacity. It copies row
			// references only, so both collections share the same row objects.
			var newcoll = new proc_GetRegisteredServicesRowCollection(_count);
			Array.Copy(_array, 0, newcoll._array, 0, _count);
			newcoll._count = _count;
			// The version is carried over only as a starting value; after this the two counters
			// change independently.
			newcoll._version = _version;
		
			return newcoll;
		}

		/// <summary>
		/// Determines whether a given element is in the <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		public Boolean Contains(proc_GetRegisteredServicesRow value)
		{
			return (IndexOf(value) >= 0);
		}
		
		/// <summary>
		/// Determines whether a given element is in the <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		Boolean IList.Contains(Object value)
		{
			return Contains((proc_GetRegisteredServicesRow)value);
		}

		/// <summary>
		/// Copies all the elements of the current <see cref="proc_GetRegisteredServicesRowCollection"/> to the specified <b>proc_GetRegisteredServicesRow</b> array.
		/// </summary>
		virtual public void CopyTo(proc_GetRegisteredServicesRow[] array) 
		{
			// Validation runs before any copy, so a too-small target throws without being partly
			// filled.
			CheckTargetArray(array, 0);
			Array.Copy(_array, array, _count);
		}
	
		/// <summary>
		/// Copies the current <see cref="proc_GetRegisteredServicesRowCollection"/> elements to the specified <b>proc_GetRegisteredServicesRow</b> array,
		/// beginning at the specified destination index.
		/// </summary>
		virtual public void CopyTo(proc_GetRegisteredServicesRow[] array, Int32 arrayIndex)
		{
			CheckTargetArray(array, arrayIndex);
			Array.Copy(_array, 0, array, arrayIndex, _count);
		}

		/// <summary>
		/// Copies all the elements of the current <see cref="proc_GetRegisteredServicesRowCollection"/> to the specified <see cref="array"/>.
		/// </summary>
		void ICollection.CopyTo(Array array, Int32 arrayIndex) 
		{
			// The checks run against the untyped array first; a target of another element type
			// then fails at the cast to the row array.
			CheckTargetArray(array, arrayIndex);
			CopyTo((proc_GetRegisteredServicesRow[])array, arrayIndex);
		}

		/// <summary>
		/// Returns an enumerator that can iterate through the <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		virtual public Iproc_GetRegisteredServicesRowEnumerator GetEnumerator()
		{
			// The enumerator records the version at creation; any change to the collection
			// afterwards makes it throw.
			return new Enumerator(this);
		}

		/// <summary>
		/// Returns an enumerator that can iterate through the <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return (IEnumerator)GetEnumerator();
		}

		/// <summary>
		/// Searches for the specified <b>proc_GetRegisteredServicesRow</b> and returns the zero-based index of the first occurrence within the entire <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		virtual public Int32 IndexOf(proc_GetRegisteredServicesRow value)
		{
			// Matching uses the rows' own Equals over the first _count slots only. A null value
			// can therefore match a stored null row but never the empty tail.
			return Array.IndexOf(_array, value, 0, _count);
		}
	
		/// <summary>
		/// Searches for the specified value and returns the zero-based index of the first occurrence within the entire <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		Int32 IList.IndexOf(Object value)
		{
			return IndexOf((proc_GetRegisteredServicesRow)value);
		}

		/// <summary>
		/// Inserts an element into the <see cref="proc_GetRegisteredServicesRowCollection"/> at the specified index.
		/// </summary>
		virtual public void Insert(Int32 index, proc_GetRegisteredServicesRow value) 
		{
			if (index < 0)
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
			
			// An index equal to Count is allowed and appends at the end.
			if (index > _count)
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot exceed Count.");
			
			if (_count == _array.Length)
				EnsureCapacity(_count + 1);

			_version++;
			// Rows from index onward are shifted one slot right, but only when inserting before
			// the end.
			if (index < _count) 
			{
				Array.Copy(_array, index, _array, index + 1, _count - index);
			}
			
			_array[index] = value;
			_count++;
		}

		/// <summary>
		/// Inserts an element into the <see cref="proc_GetRegisteredServicesRowCollection"/> at the specified index.
		/// </summary>
		void IList.Insert(Int32 index, Object value) 
		{
			Insert(index, (proc_GetRegisteredServicesRow)value);
		}

		/// <summary>
		/// Returns a read-only <see cref="proc_GetRegisteredServicesRowCollection"/> wrapper for the specified collection.
		/// </summary>
		public static proc_GetRegisteredServicesRowCollection ReadOnly(proc_GetRegisteredServicesRowCollection collection)
		{
			if (collection == null)
				throw new ArgumentNullException("collection");
	
			return new ReadOnlyList(collection);
		}

		/// <summary>
		/// Removes the first occurrence of a specific <see cref="proc_GetRegisteredServicesRow"/> from the <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		virtual public void Remove(proc_GetRegisteredServicesRow value)
		{
			// Only the first matching row is removed; later duplicates stay.
			var index = IndexOf(value);
			
			// Remove will not throw exception if the object wasn't in the collection.
			if (index >= 0)
				RemoveAt(index);
		}
	
		/// <summary>
		/// Removes the first occurrence of a specific <see cref="proc_GetRegisteredServicesRow"/> from the <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		void IList.Remove(Object value)
		{
			Remove((proc_GetRegisteredServicesRow)value);
		}
	
		/// <summary>
		/// Removes the element at the specified index of the <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		virtual public void RemoveAt(Int32 index) 
		{
			ValidateIndex(index);
	
			_version++;
			var num = index;
			// The count is decremented before the shift, so _count - index is exactly the number
			// of rows after the removed one. For example, with count 5 and index 1, the new count
			// is 4 and three rows move left.
			_count = _count - 1;
			if (num < _count) 
				Array.Copy(_array, index + 1, _array, index, _count - index);			

			// The vacated last slot is nulled so it no longer holds a reference to the row.
			_array[_count] = null;												
		}

		/// <summary>
		/// Removes a range of elements from the <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		virtual public void RemoveRange(Int32 index, Int32 count)
		{
			if (index < 0)
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
	
			if (count < 0)
				throw new ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");
	
			// This rejects ranges running past the end. For example, index 3 with count 4 on a
			// five-row list fails, while index 3 with count 2 is accepted.
			if (index + count > _count)
				throw new ArgumentException("Arguments denote invalid range of elements.");

			if (count == 0)
				return;

			_version++;
			// After the count drops, the rows after the gap move left and the freed tail of length
			// count is nulled.
			_count -= count;
			if (index < _count)
				Array.Copy(_array, index + count, _array, index, _count - index);

			Array.Clear(_array, _count, count);
		}

		/// <summary>
		/// Reverses the order of the elements in the <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		virtual public void Reverse() 
		{
			// Zero or one row has nothing to reverse, and the version is left unchanged so
			// enumerators stay valid.
			if (_count <= 1)
				return;
			
			_version++;
			Array.Reverse(_array, 0, _count);
		}

		/// <summary>
		/// Reverses the order of the elements in the specified range.
		/// </summary>
		virtual public void Reverse(Int32 index, Int32 count)
		{
			if (index < 0)
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
	
			if (count < 0)
				throw new ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");
	
			if (index + count > _count)
				throw new ArgumentException("Arguments denote invalid range of elements.");

			// An empty or single-row range is a no-op and does not invalidate enumerators.
			if (count <= 1 || _count <= 1)
				return;

			_version++;
			Array.Reverse(_array, index, count);
		}

		/// <summary>
		/// Sorts the elements in the entire <see cref="proc_GetRegisteredServicesRowCollection"/> using the default comparer.
		/// </summary>
		virtual public void Sort()
		{
			if (_count <= 1)
				return;
			
			_version++;
			// The default comparison requires every row to be comparable. Sorting is limited to
			// the first _count slots so the null tail never takes part.
			Array.Sort(_array, 0, _count);
		}
	
		/// <summary>
		/// Sorts the elements in the entire <see cref="proc_GetRegisteredServicesRowCollection"/> using the specified <b>Comparer</b>.
		/// </summary>
		virtual public void Sort(IComparer comparer) 
		{
			if (_count <= 1)
				return;
			
			_version++;
			Array.Sort(_array, 0, _count, comparer);
		}

		/// <summary>
		/// Sorts the elements in a range of elements in <see cref="proc_GetRegisteredServicesRowCollection"/> using the specified comparer.
		/// </summary>
		virtual public void Sort(Int32 index, Int32 count, IComparer comparer) 
		{
			if (index < 0)
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
	
			if (count < 0)
				throw new ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");
	
			if (index + count > _count)
				throw new ArgumentException("Arguments denote invalid range of elements.");

			// An empty or single-row range is a no-op and does not invalidate enumerators.
			if (count <= 1 || _count <= 1)
				return;

			_version++;
			Array.Sort(_array, index, count, comparer);
		}

		/// <summary>
		/// Returns a synchronized (thread-safe) wrapper for the <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		public static proc_GetRegisteredServicesRowCollection Synchronized(proc_GetRegisteredServicesRowCollection collection)
		{
			if (collection == null)
				throw new ArgumentNullException("collection");
	
			return new SyncList(collection);
		}

		/// <summary>
		/// Copies the elements of the <see cref="proc_GetRegisteredServicesRowCollection"/> to a new <b>proc_GetRegisteredServicesRow</b> array.
		/// </summary>
		virtual public proc_GetRegisteredServicesRow[] ToArray() 
		{
			var resarr = new proc_GetRegisteredServicesRow[_count];
			Array.Copy(_array, resarr, _count);
			return resarr;
		}

		/// <summary>
		/// Sets the capacity to the actual number of elements.
		/// </summary>
		virtual public void TrimToSize()
		{
			// Trimming an empty collection goes through the Capacity setter's zero case, which
			// restores sixteen slots rather than zero.
			Capacity = _count;
		}
	
		/// <summary>
		/// Returns a wrapper that disallows duplicate elements to be added to the <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		public static proc_GetRegisteredServicesRowCollection Unique(proc_GetRegisteredServicesRowCollection collection)
		{
			if (collection == null)
				throw new ArgumentNullException("collection");

			// Each row is compared with the first occurrence of an equal row; an earlier match
			// means a duplicate. Index 0 needs no check, so the loop stops at 1.
			for (var i = (collection.Count - 1); i > 0; i--)
			{
				if (collection.IndexOf(collection[i]) < i)
					throw new ArgumentException("Argument cannot contain duplicate elements.", "collection");
			}

			// The wrapper shares storage with the given collection, so changes made directly to
			// that collection bypass the uniqueness checks.
			return new UniqueList(collection);
		}

		/// <summary>
		/// Checks whether the specified index is within the current collection;
		/// otherwise, an exception is thrown.
		/// </summary>
		void CheckEnumIndex(Int32 index)
		{
			// The enumerator is invalid before the first MoveNext and after MoveNext has returned
			// false.
			if (!(index >= 0 && index < _count))
				throw new InvalidOperationException("Enumerator is not on a collection element.");
		}
	
		/// <summary>
		/// Checks whether the enumerator is still valid for the current collection.
		/// </summary>
		void CheckEnumVersion(Int32 version)
		{
			if (version != _version)
				throw new InvalidOperationException("Enumerator invalidated by modification to collection.");
		}	
	
		/// <summary>
		/// Checks whether the <see cref="array"/> can be filled starting from the <see cref="arrayIndex"/>
		/// and containing the number of elements in the current collection.
		/// </summary>
		void CheckTargetArray(Array array, Int32 arrayIndex)
		{
			if (array == null)
				throw new ArgumentNullException("array");
	
			if (array.Rank > 1)
				throw new ArgumentException("Argument cannot be multidimensional.", "array");
	
			if (arrayIndex < 0)
				throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");

			// An arrayIndex equal to the array length is rejected even when the collection is
			// empty.
			if (arrayIndex >= array.Length)
				throw new ArgumentException("Argument must be less than array length.", "arrayIndex");

			// The target must have room for every row from arrayIndex on. For example, three rows
			// need at least index 2 in a five-slot array.
			if (_count > array.Length - arrayIndex)
				throw new ArgumentException("Argument section must be large enough for collection.", "array");
		}
	
		/// <summary>
		/// Ensures the specified capacity relative to the current array.
		/// </summary>
		void EnsureCapacity(Int32 minimum) 
		{
			// Capacity doubles, or starts at sixteen from a zero-length array, and is raised to
			// the minimum if doubling falls short. For example, a capacity of 16 needing 40
			// becomes 40, not 32.
			var newc = (_array.Length == 0) ? _defaultCapacity : (_array.Length * 2);
			if (newc < minimum)
				newc = minimum;
	
			Capacity = newc;
		}

		/// <summary>
		/// Checks whether the specified index is a valid element index;
		/// otherwise, an exception is thrown.
		/// </summary>
		void ValidateIndex(Int32 index)
		{
			if (index < 0)
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");

			if (index >= _count)
				throw new ArgumentOutOfRangeException("index", index, "Argument must be less than Count.");
		}

		/// <summary>
		/// Provides a strongly typed enumerator of Members for the <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		[Serializable]
			private sealed class Enumerator : Iproc_GetRegisteredServicesRowEnumerator, IEnumerator
		{
			readonly proc_GetRegisteredServicesRowCollection _collection;
			readonly Int32 _version;
			Int32 _index;

			/// <summary>
			/// Initializes a new instance of the <see cref="Enumerator"/> class.
			/// </summary>
			internal Enumerator(proc_GetRegisteredServicesRowCollection collection)
			{
				_collection = collection;
				// The version is captured once, so this enumerator throws after any later change
				// to the collection.
				_version = collection._version;
				_index = -1;
			}

			/// <summary>
			/// Gets the element at the current position of the enumerator.
			/// </summary>
			public proc_GetRegisteredServicesRow Current
			{
				get
				{
					// The index check runs before the version check, so reading past the end
					// reports a position error first.
					_collection.CheckEnumIndex(_index);
					_collection.CheckEnumVersion(_version);
					return _collection[_index];
				}
			}
	
			/// <summary>
			/// Gets the element at the current position of the enumerator.
			/// </summary>
			object IEnumerator.Current
			{
				get { return this.Current; }
			}
	
			/// <summary>
			/// Advances the enumerator to the next element of the collection.
			/// </summary>
			public Boolean MoveNext()
			{
				_collection.CheckEnumVersion(_version);

				// The version is checked before the index advances, and the count is read on every
				// call rather than cached.
				return (++_index < _collection.Count);
			}
	
			/// <summary>
			/// Sets the enumerator to its initial position, which is before the first element in the collection.
			/// </summary>
			public void Reset()
			{
				_collection.CheckEnumVersion(_version);
	
				_index = -1;
			}
		}
	
		/// <summary>
		/// Defines size of the internal array.
		/// </summary>
// ReSharper disable once InconsistentNaming
		const Int32 _defaultCapacity = 16;

		/// <summary>
		/// The array holding the elements of the collection.
		/// </summary>
		proc_GetRegisteredServicesRow[] _array;

		/// <summary>
		/// The number of elements in the collection.
		/// </summary>
		Int32 _count;

		/// <summary>
		/// The modification counter used to invalidate enumerators.
		/// </summary>
		[NonSerialized]
		Int32 _version;

		/// <summary>
		/// Represents a read-only <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		[Serializable]
		sealed class ReadOnlyList : proc_GetRegisteredServicesRowCollection
		{
			proc_GetRegisteredServicesRowCollection _collection;

			/// <summary>
			/// Initializes a new instance of the <see cref="ReadOnlyList"/> class.
			/// </summary>
			internal ReadOnlyList(proc_GetRegisteredServicesRowCollection collection) : base(Tag.Default)
			{
				// The wrapper shares the caller's collection, not a copy, so changes made through
				// the original are visible through it.
				_collection = collection;
			}
	
			/// <summary>
			/// Gets the array containing the elements of the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			protected override proc_GetRegisteredServicesRow[] InnerArray
			{
				get
				{
					return _collection.InnerArray;
				}
			}
	
			/// <summary>
			/// Gets a value indicating whether the collection is read-only.
			/// </summary>
			public override Boolean IsReadOnly 
			{
				get 
				{ 
					return true;  
				}
			}


			/// <summary>
			/// Gets or sets the number of elements the collection can contain.
			/// </summary>
			public override Int32 Capacity
			{
				get 
				{ 
					return _collection.Capacity; 
				}

				set
				{ 
					throw new NotSupportedException("Read-only collections cannot be modified."); 
				}
			}

			/// <summary>
			/// Gets the number of elements contained in the collection.
			/// </summary>
			public override Int32 Count 
			{
				get 
				{ 
					return _collection.Count; 
				} 
			}
	
	
			/// <summary>
			/// Gets a value indicating whether the collection has a fixed size.
			/// </summary>
			public override Boolean IsFixedSize 
			{
				get 
				{ 
					return true; 
				} 
			}


			/// <summary>
			/// Gets a value indicating whether access to the collection is synchronized (thread-safe).
			/// </summary>
			public override Boolean IsSynchronized 
			{
				get 
				{ 
					return _collection.IsSynchronized; 
				} 
			}


			/// <summary>
			/// Gets a value indicating whether the collection contains only unique elements.
			/// </summary>
			public override Boolean IsUnique
			{
				get 
				{ 
					return _collection.IsUnique; 
				} 
			}


			/// <summary>
			/// Gets or sets the element at the specified index.
			/// </summary>
			public override proc_GetRegisteredServicesRow this[Int32 index] 
			{
				get 
				{
					return _collection[index];
				}

				set 
				{ 
					throw new NotSupportedException("Read-only collections cannot be modified.");
				}
			}
	

			/// <summary>
			/// Gets an object that can be used to synchronize access to the collection.
			/// </summary>
			public override Object SyncRoot 
			{ 
				get 
				{ 
					return _collection.SyncRoot; 
				} 
			}


			/// <summary>
			/// Adds an element with the provided key and value to the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override Int32 Add(proc_GetRegisteredServicesRow value)
			{
				throw new NotSupportedException("Read-only collections cannot be modified."); 
			}

			/// <summary>
			/// Copies the elements of the specified collection to the end of the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void AddRange(proc_GetRegisteredServicesRowCollection collection)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			/// <summary>
			/// Copies the elements of the specified <b>proc_GetRegisteredServicesRow</b> array to the end of the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void AddRange(proc_GetRegisteredServicesRow[] array)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			/// <summary>
			/// Searches the entire sorted <see cref="proc_GetRegisteredServicesRowCollection"/> for an element using the default comparer.
			/// </summary>
			public override Int32 BinarySearch(proc_GetRegisteredServicesRow value) 
			{
				return _collection.BinarySearch(value);
			}

			/// <summary>
			/// Removes all elements from the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void Clear() 
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			/// <summary>
			/// Creates a shallow copy of the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override Object Clone() 
			{
				// Cloning copies the wrapped rows into a new list and wraps that copy read-only
				// again.
				return new ReadOnlyList((proc_GetRegisteredServicesRowCollection)_collection.Clone());
			}

			/// <summary>
			/// Copies all the elements of the current <see cref="proc_GetRegisteredServicesRowCollection"/> to the specified <b>proc_GetRegisteredServicesRow</b> array.
			/// </summary>
			public override void CopyTo(proc_GetRegisteredServicesRow[] array) 
			{
				_collection.CopyTo(array);
			}
	
			/// <summary>
			/// Copies the current <see cref="proc_GetRegisteredServicesRowCollection"/> elements to the specified <b>proc_GetRegisteredServicesRow</b> array,
			/// beginning at the specified destination index.
			/// </summary>
			public override void CopyTo(proc_GetRegisteredServicesRow[] array, Int32 arrayIndex)
			{
				_collection.CopyTo(array, arrayIndex);
			}


			/// <summary>
			/// Returns an enumerator that can iterate through the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override Iproc_GetRegisteredServicesRowEnumerator GetEnumerator()
			{
				// Enumeration is handed to the wrapped collection, so the enumerator is tied to
				// the inner list's version.
				return _collection.GetEnumerator();
			}

			/// <summary>
			/// Searches for the specified <b>proc_GetRegisteredServicesRow</b> and returns the zero-based index of the first occurrence within the entire <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override Int32 IndexOf(proc_GetRegisteredServicesRow value)
			{
				return _collection.IndexOf(value);
			}
	

			/// <summary>
			/// Inserts an element into the <see cref="proc_GetRegisteredServicesRowCollection"/> at the specified index.
			/// </summary>
			public override void Insert(Int32 index, proc_GetRegisteredServicesRow value) 
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			/// <summary>
			/// Removes the first occurrence of a specific <see cref="proc_GetRegisteredServicesRow"/> from the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void Remove(proc_GetRegisteredServicesRow value)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}
	
			/// <summary>
			/// Removes the element at the specified index of the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void RemoveAt(Int32 index) 
			{
				throw new NotSupportedException("Read-only collections cannot be modified."); 
			}

			/// <summary>
			/// Removes a range of elements from the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void RemoveRange(Int32 index, Int32 count)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			/// <summary>
			/// Reverses the order of the elements in the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void Reverse() 
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			/// <summary>
			/// Reverses the order of the elements in the specified range.
			/// </summary>
			public override void Reverse(Int32 index, Int32 count)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			/// <summary>
			/// Sorts the elements in the entire <see cref="proc_GetRegisteredServicesRowCollection"/> using the default comparer.
			/// </summary>
			public override void Sort()
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}
	
			/// <summary>
			/// Sorts the elements in the entire <see cref="proc_GetRegisteredServicesRowCollection"/> using the specified <b>Comparer</b>.
			/// </summary>
			public override void Sort(IComparer comparer) 
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			/// <summary>
			/// Sorts the elements in a range of elements in <see cref="proc_GetRegisteredServicesRowCollection"/> using the specified comparer.
			/// </summary>
			public override void Sort(Int32 index, Int32 count, IComparer comparer) 
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			/// <summary>
			/// Copies the elements of the <see cref="proc_GetRegisteredServicesRowCollection"/> to a new <b>proc_GetRegisteredServicesRow</b> array.
			/// </summary>
			public override proc_GetRegisteredServicesRow[] ToArray() 
			{
				return _collection.ToArray();
			}
	
			/// <summary>
			/// Sets the capacity to the actual number of elements.
			/// </summary>
			public override void TrimToSize()
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}
		}
	
		/// <summary>
		/// Represents a thread-safe <see cref="proc_GetRegisteredServicesRowCollection"/>.
		/// </summary>
		[Serializable]
		sealed class SyncList : proc_GetRegisteredServicesRowCollection
		{
			proc_GetRegisteredServicesRowCollection _collection;
			Object _root;

			/// <summary>
			/// Initializes a new instance of the <see cref="SyncList"/> class.
			/// </summary>
			internal SyncList(proc_GetRegisteredServicesRowCollection collection) : base(Tag.Default)
			{
				// The lock is the wrapped collection's SyncRoot, so callers that lock on either
				// the wrapper or the original share one lock.
				_root = collection.SyncRoot;
				_collection = collection;
			}

			/// <summary>
			/// Gets the array containing the elements of the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			protected override proc_GetRegisteredServicesRow[] InnerArray
			{
				get
				{
					lock (_root)
						return _collection.InnerArray;
				}
			}

			/// <summary>
			/// Gets or sets the number of elements the collection can contain.
			/// </summary>
			public override Int32 Capacity 
			{
				get 
				{
					lock (_root) 
						return _collection.Capacity; 
				}

				set 
				{
					lock (_root) 
						_collection.Capacity = value; 
				}
			}

			/// <summary>
			/// Gets the number of elements contained in the collection.
			/// </summary>
			public override Int32 Count 
			{
				get 
				{
					lock (_root) 
						return _collection.Count; 
				} 
			}
	
			/// <summary>
			/// Gets a value indicating whether the collection has a fixed size.
			/// </summary>
			public override Boolean IsFixedSize 
			{
				get 
				{ 
					// This is read without the lock because the wrapped list's value never
					// changes.
					return _collection.IsFixedSize; 
				} 
			}
	

			/// <summary>
			/// Gets a value indicating whether the collection is read-only.
			/// </summary>
			public override Boolean IsReadOnly 
			{ 
				get 
				{ 
					return _collection.IsReadOnly; 
				} 
			}
	
			/// <summary>
			/// Gets a value indicating whether access to the collection is synchronized (thread-safe).
			/// </summary>
			public override Boolean IsSynchronized 
			{
				get 
				{ 
					return true; 
				}
			}

			/// <summary>
			/// Gets a value indicating whether the collection contains only unique elements.
			/// </summary>
			public override Boolean IsUnique
			{
				get 
				{ 
					return _collection.IsUnique; 
				} 
			}
	

			/// <summary>
			/// Gets or sets the element at the specified index.
			/// </summary>
			public override proc_GetRegisteredServicesRow this[Int32 index] 
			{
				get 
				{
					lock (_root) 
						return _collection[index];
				}

				set 
				{
					lock (_root) 
						_collection[index] = value; 
				}
			}
	

			/// <summary>
			/// Gets an object that can be used to synchronize access to the collection.
			/// </summary>
			public override Object SyncRoot 
			{ 
				get 
				{
					return _root; 
				} 
			}


			/// <summary>
			/// Adds an element with the provided key and value to the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override Int32 Add(proc_GetRegisteredServicesRow value)
			{
				lock (_root) 
					return _collection.Add(value);
			}

			/// <summary>
			/// Copies the elements of the specified collection to the end of the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void AddRange(proc_GetRegisteredServicesRowCollection collection)
			{
				lock (_root) 
					_collection.AddRange(collection);
			}

			/// <summary>
			/// Copies the elements of the specified <b>proc_GetRegisteredServicesRow</b> array to the end of the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void AddRange(proc_GetRegisteredServicesRow[] array)
			{
				lock (_root) 
					_collection.AddRange(array);
			}


			/// <summary>
			/// Searches the entire sorted <see cref="proc_GetRegisteredServicesRowCollection"/> for an element using the default comparer.
			/// </summary>
			public override Int32 BinarySearch(proc_GetRegisteredServicesRow value) 
			{
				lock (_root)
					return _collection.BinarySearch(value);
			}

			/// <summary>
			/// Removes all elements from the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void Clear() 
			{
				lock (_root) 
					_collection.Clear();
			}

			/// <summary>
			/// Creates a shallow copy of the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override Object Clone() 
			{
				lock (_root) 
					return new SyncList((proc_GetRegisteredServicesRowCollection)_collection.Clone());
			}

			/// <summary>
			/// Copies all the elements of the current <see cref="proc_GetRegisteredServicesRowCollection"/> to the specified <b>proc_GetRegisteredServicesRow</b> array.
			/// </summary>
			public override void CopyTo(proc_GetRegisteredServicesRow[] array) 
			{
				lock(_root)
					_collection.CopyTo(array);
			}
	
			/// <summary>
			/// Copies the current <see cref="proc_GetRegisteredServicesRowCollection"/> elements to the specified <b>proc_GetRegisteredServicesRow</b> array,
			/// beginning at the specified destination index.
			/// </summary>
			public override void CopyTo(proc_GetRegisteredServicesRow[] array, Int32 arrayIndex)
			{
				lock (_root) 
					_collection.CopyTo(array, arrayIndex);
			}


			/// <summary>
			/// Returns an enumerator that can iterate through the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override Iproc_GetRegisteredServicesRowEnumerator GetEnumerator()
			{
				// Only creating the enumerator is locked; walking it later is not, so callers must
				// hold SyncRoot themselves while iterating.
				lock (_root) 
					return _collection.GetEnumerator();
			}

			/// <summary>
			/// Searches for the specified <b>proc_GetRegisteredServicesRow</b> and returns the zero-based index of 
			/// the first occurrence within the entire <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override Int32 IndexOf(proc_GetRegisteredServicesRow value)
			{
				lock (_root)
					return _collection.IndexOf(value);
			}
	

			/// <summary>
			/// Inserts an element into the <see cref="proc_GetRegisteredServicesRowCollection"/> at the specified index.
			/// </summary>
			public override void Insert(Int32 index, proc_GetRegisteredServicesRow value) 
			{
				lock (_root) 
					_collection.Insert(index, value);
			}

			/// <summary>
			/// Removes the first occurrence of a specific <see cref="proc_GetRegisteredServicesRow"/> from 
			/// the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void Remove(proc_GetRegisteredServicesRow value)
			{
				lock (_root) 
					_collection.Remove(value);
			}
	
			/// <summary>
			/// Removes the element at the specified index of the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void RemoveAt(Int32 index) 
			{
				lock (_root) 
					_collection.RemoveAt(index); 
			}

			/// <summary>
			/// Removes a range of elements from the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void RemoveRange(Int32 index, Int32 count)
			{
				lock (_root) 
					_collection.RemoveRange(index, count);
			}

			/// <summary>
			/// Reverses the order of the elements in the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void Reverse() 
			{
				lock (_root) 
					_collection.Reverse();
			}

			/// <summary>
			/// Reverses the order of the elements in the specified range.
			/// </summary>
			public override void Reverse(Int32 index, Int32 count)
			{
				lock (_root) 
					_collection.Reverse(index, count);
			}

			/// <summary>
			/// Sorts the elements in the entire <see cref="proc_GetRegisteredServicesRowCollection"/> using the default comparer.
			/// </summary>
			public override void Sort()
			{
				lock (_root)
					_collection.Sort();
			}
	
			/// <summary>
			/// Sorts the elements in the entire <see cref="proc_GetRegisteredServicesRowCollection"/> using the specified <b>Comparer</b>.
			/// </summary>
			public override void Sort(IComparer comparer) 
			{
				lock (_root) 
					_collection.Sort(comparer);
			}

			/// <summary>
			/// Sorts the elements in a range of elements in <see cref="proc_GetRegisteredServicesRowCollection"/> using the specified comparer.
			/// </summary>
			public override void Sort(Int32 index, Int32 count, IComparer comparer) 
			{
				lock (_root) 
					_collection.Sort(index, count, comparer);
			}

			/// <summary>
			/// Copies the elements of the <see cref="proc_GetRegisteredServicesRowCollection"/> to a new <b>proc_GetRegisteredServicesRow</b> array.
			/// </summary>
			public override proc_GetRegisteredServicesRow[] ToArray() 
			{
				lock (_root) 
					return _collection.ToArray();
			}
	
			/// <summary>
			/// Sets the capacity to the actual number of elements.
			/// </summary>
			public override void TrimToSize()
			{
				lock (_root) 
					_collection.TrimToSize();
			}
		}
	
		/// <summary>
		/// Represents a collection that cannot contain duplicate elements.
		/// </summary>
		[Serializable]
		sealed class UniqueList : proc_GetRegisteredServicesRowCollection
		{
			proc_GetRegisteredServicesRowCollection _collection;

			/// <summary>
			/// Initializes a new instance of the <see cref="UniqueList"/> class.
			/// </summary>
			internal UniqueList(proc_GetRegisteredServicesRowCollection collection) : base(Tag.Default)
			{
				_collection = collection;
			}
	
			/// <summary>
			/// Gets the array containing the elements of the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			protected override proc_GetRegisteredServicesRow[] InnerArray
			{
				get
				{
					return _collection.InnerArray;
				}
			}

			/// <summary>
			/// Gets or sets the number of elements the collection can contain.
			/// </summary>
			public override Int32 Capacity 
			{
				get 
				{ 
					return _collection.Capacity; 
				}

				set 
				{ 
					_collection.Capacity = value; 
				}
			}

			/// <summary>
			/// Gets the number of elements contained in the collection.
			/// </summary>
			public override Int32 Count 
			{
				get 
				{ 
					return _collection.Count; 
				} 
			}


			/// <summary>
			/// Gets a value indicating whether the collection has a fixed size.
			/// </summary>
			public override Boolean IsFixedSize 
			{
				get 
				{ 
					return _collection.IsFixedSize; 
				} 
			}


			/// <summary>
			/// Gets a value indicating whether the collection is read-only.
			/// </summary>
			public override Boolean IsReadOnly 
			{ 
				get 
				{ 
					return _collection.IsReadOnly; 
				} 
			}


			/// <summary>
			/// Gets a value indicating whether access to the collection is synchronized (thread-safe).
			/// </summary>
			public override Boolean IsSynchronized 
			{
				get 
				{ 
					return _collection.IsSynchronized; 
				} 
			}


			/// <summary>
			/// Gets a value indicating whether the collection contains only unique elements.
			/// </summary>
			public override Boolean IsUnique
			{
				get 
				{ 
					return true; 
				} 
			}


			/// <summary>
			/// Gets or sets the element at the specified index.
			/// </summary>
			public override proc_GetRegisteredServicesRow this[Int32 index] 
			{
				get 
				{
					return _collection[index];
				}

				set 
				{
					// Writing a row back into its own slot is allowed; only an equal row at
					// another index is rejected.
					CheckUnique(index, value);
					_collection[index] = value;
				}
			}
	

			/// <summary>
			/// Gets an object that can be used to synchronize access to the collection.
			/// </summary>
			public override Object SyncRoot 
			{ 
				get 
				{ 
					return _collection.SyncRoot; 
				} 
			}


			/// <summary>
			/// Adds an element with the provided key and value to the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override Int32 Add(proc_GetRegisteredServicesRow value)
			{
				CheckUnique(value);
				return _collection.Add(value);
			}

			/// <summary>
			/// Copies the elements of the specified collection to the end of the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void AddRange(proc_GetRegisteredServicesRowCollection collection)
			{
				// Every incoming row is checked against the current rows before any is added, so a
				// clash adds nothing. Duplicates within the incoming batch itself are not checked
				// against each other.
				foreach (var item in collection)
					CheckUnique(item);

				_collection.AddRange(collection);
			}

			/// <summary>
			/// Copies the elements of the specified <b>proc_GetRegisteredServicesRow</b> array to the end of the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void AddRange(proc_GetRegisteredServicesRow[] array)
			{
				foreach (var item in array)
					CheckUnique(item);
	
				_collection.AddRange(array);
			}


			/// <summary>
			/// Searches the entire sorted <see cref="proc_GetRegisteredServicesRowCollection"/> for an element using the default comparer.
			/// </summary>
			public override Int32 BinarySearch(proc_GetRegisteredServicesRow value) 
			{
				return _collection.BinarySearch(value);
			}

			/// <summary>
			/// Removes all elements from the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void Clear() 
			{
				_collection.Clear();
			}

			/// <summary>
			/// Creates a shallow copy of the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override Object Clone() 
			{
				return new UniqueList((proc_GetRegisteredServicesRowCollection)_collection.Clone());
			}

			/// <summary>
			/// Copies all the elements of the current <see cref="proc_GetRegisteredServicesRowCollection"/> to the specified <b>proc_GetRegisteredServicesRow</b> array.
			/// </summary>
			public override void CopyTo(proc_GetRegisteredServicesRow[] array) 
			{
				_collection.CopyTo(array);
			}
	
			/// <summary>
			/// Copies the current <see cref="proc_GetRegisteredServicesRowCollection"/> elements to the specified <b>proc_GetRegisteredServicesRow</b> array,
			/// beginning at the specified destination index.
			/// </summary>
			public override void CopyTo(proc_GetRegisteredServicesRow[] array, Int32 arrayIndex)
			{
				_collection.CopyTo(array, arrayIndex);
			}


			/// <summary>
			/// Returns an enumerator that can iterate through the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override Iproc_GetRegisteredServicesRowEnumerator GetEnumerator()
			{
				return _collection.GetEnumerator();
			}

			/// <summary>
			/// Searches for the specified <b>proc_GetRegisteredServicesRow</b> and returns the zero-based index of 
			/// the first occurrence within the entire <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override Int32 IndexOf(proc_GetRegisteredServicesRow value)
			{
				return _collection.IndexOf(value);
			}
	

			/// <summary>
			/// Inserts an element into the <see cref="proc_GetRegisteredServicesRowCollection"/> at the specified index.
			/// </summary>
			public override void Insert(Int32 index, proc_GetRegisteredServicesRow value) 
			{
				CheckUnique(value);
				_collection.Insert(index, value);
			}

			/// <summary>
			/// Removes the first occurrence of a specific <see cref="proc_GetRegisteredServicesRow"/> from 
			/// the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void Remove(proc_GetRegisteredServicesRow value)
			{
				_collection.Remove(value);
			}
	
			/// <summary>
			/// Removes the element at the specified index of the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void RemoveAt(Int32 index) 
			{
				_collection.RemoveAt(index); 
			}

			/// <summary>
			/// Removes a range of elements from the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void RemoveRange(Int32 index, Int32 count)
			{
				_collection.RemoveRange(index, count);
			}

			/// <summary>
			/// Reverses the order of the elements in the <see cref="proc_GetRegisteredServicesRowCollection"/>.
			/// </summary>
			public override void Reverse() 
			{
				_collection.Reverse();
			}

			/// <summary>
			/// Reverses the order of the elements in the specified range.
			/// </summary>
			public override void Reverse(Int32 index, Int32 count)
			{
				_collection.Reverse(index, count);
			}


			/// <summary>
			/// Sorts the elements in the entire <see cref="proc_GetRegisteredServicesRowCollection"/> using the default comparer.
			/// </summary>
			public override void Sort()
			{
				_collection.Sort();
			}
	
			/// <summary>
			/// Sorts the elements in the entire <see cref="proc_GetRegisteredServicesRowCollection"/> using the specified <b>Comparer</b>.
			/// </summary>
			public override void Sort(IComparer comparer) 
			{
				_collection.Sort(comparer);
			}

			/// <summary>
			/// Sorts the elements in a range of elements in <see cref="proc_GetRegisteredServicesRowCollection"/> using the specified comparer.
			/// </summary>
			public override void Sort(Int32 index, Int32 count, IComparer comparer) 
			{
				_collection.Sort(index, count, comparer);
			}

			/// <summary>
			/// Copies the elements of the <see cref="proc_GetRegisteredServicesRowCollection"/> to a new <b>proc_GetRegisteredServicesRow</b> array.
			/// </summary>
			public override proc_GetRegisteredServicesRow[] ToArray() 
			{
				return _collection.ToArray();
			}
	
			/// <summary>
			/// Sets the capacity to the actual number of elements.
			/// </summary>
			public override void TrimToSize()
			{
				_collection.TrimToSize();
			}


			/// <summary>
			/// Checks whether the value is unique.
			/// </summary>
			void CheckUnique(proc_GetRegisteredServicesRow value)
			{
				// This uses IndexOf, which matches by the rows' own Equals, the same test the
				// Unique factory applies.
				if (IndexOf(value) >= 0)
					throw new NotSupportedException("Unique collections cannot contain duplicate elements.");
			}


			/// <summary>
			/// Checks whether the value is unique.
			/// </summary>
			void CheckUnique(Int32 index, proc_GetRegisteredServicesRow value)
			{
				var found = IndexOf(value);
				if (found >= 0 && found != index)
					throw new NotSupportedException("Unique collections cannot contain duplicate elements.");
			}
		}
	
		/// <summary>
		/// A private marker that lets the wrapper classes use the base constructor that allocates
		/// no array of its own.
		/// </summary>
		[Serializable]
		private enum Tag
		{
			Default 
		}
	}
// ReSharper restore InconsistentNaming
}
