namespace SqlFunctions
{
	using System;
	using System.Collections;

	/// <summary>
	/// Hashtable which already knows what types to expect. Try to use this in new code instead of Hashtable.
	/// </summary>
	/// <typeparam name="TKey">Key type</typeparam>
	/// <typeparam name="TValue">Value type</typeparam>
	internal class EntryMap<TKey, TValue>: Hashtable
	{
		/// <summary>
		/// Get value
		/// </summary>
		/// <param name="key">Key</param>
		/// <returns>Value</returns>
		public TValue GetValue ( TKey key )
		{
			// A missing key reads back as null; for a value type TValue the unboxing cast then
			// throws instead of returning a default.
			return (TValue)this[key];
		}

		/// <summary>
		/// Set value
		/// </summary>
		/// <param name="key">Key</param>
		/// <param name="value">New value</param>
		/// <returns>Old value</returns>
		public TValue Replace ( TKey key, TValue value )
		{
			// A missing key and a key stored with a null value both read back as null here, so
			// either case yields default(TValue) rather than failing the cast.
			object previous = this[key];
			this[key] = value;
			return ((previous != null) ? (TValue)previous : default(TValue));
		}

		/// <summary>
		/// Remove value
		/// </summary>
		/// <param name="key">Key</param>
		/// <returns>Value which was removed</returns>
		public TValue RemoveValue ( TKey key )
		{
			// The value is read before removal so it can be returned; a missing key gives null,
			// which throws for a value-type TValue and is otherwise returned as null.
			TValue value = (TValue)this[key];
			this.Remove(key);
			return value;
		}

		/// <summary>
		/// Returns the number of elements stored.
		/// </summary>
		/// <returns>Count</returns>
		public int GetCount ()
		{
			return this.Count;
		}

		/// <summary>
		/// Get a collection of the keys currently stored in the hashtable. This method is typesafe.
		/// </summary>
		/// <returns>Generic collection of keys</returns>
		public ArrayListEnumerator GetKeys ()
		{
			// The keys are copied into a new ArrayList, so later changes to the table do not
			// disturb an enumeration already handed out.
			return new ArrayListEnumerator(new ArrayList(this.Keys));
		}

		/// <summary>
		/// Get a list of all keys
		/// </summary>
		public System.Collections.Generic.ICollection<TKey> ToKeyList()
		{
			System.Collections.Generic.List<TKey> keys = new System.Collections.Generic.List<TKey>();

			// Every key must be a TKey, because the base Hashtable accepts any object and a
			// foreign key makes this cast throw.
			foreach ( object key in this.Keys )
			{
				keys.Add((TKey)key);
			}

			return keys;
		}
	}

	/// <summary>
	/// Hashtable with helper accessors
	/// </summary>
	internal class NameTable : Hashtable
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public NameTable ()
		{
		}

		/// <summary>
		/// Constructor, based on existing hashtable
		/// </summary>
		/// <param name="other">Other hashtable</param>
		public NameTable ( Hashtable other ) : base(other)
		{
		}

		/// <summary>
		/// Get value
		/// </summary>
		/// <param name="key">Key</param>
		/// <returns>Value</returns>
		public object GetValue ( object key )
		{
			return this[key];
		}

		/// <summary>
		/// Set value
		/// </summary>
		/// <param name="key">Key</param>
		/// <param name="value">New Value</param>
		/// <returns>Old value</returns>
		public object SetValue ( object key, object value )
		{
			// Hashtable's indexer adds the key when it is absent and overwrites it when present,
			// so the returned old value is null for a new key.
			object previous = this[key];
			this[key] = value;
			return previous;
		}

		/// <summary>
		/// Remove value
		/// </summary>
		/// <param name="key">Key</param>
		/// <returns>Value which was removed</returns>
		public object RemoveValue ( object key )
		{
			object value = this[key];
			this.Remove(key);
			return value;
		}

		/// <summary>
		/// Returns the number of elements stored.
		/// </summary>
		/// <returns>Count</returns>
		public int GetCount ()
		{
			return this.Count;
		}

		/// <summary>
		/// Get a collection of the keys currently stored in the hashtable. This method is typesafe.
		/// </summary>
		/// <returns>Generic collection of keys</returns>
		public ArrayListEnumerator GetKeys ()
		{
			return new ArrayListEnumerator(new ArrayList(this.Keys));
		}

		/// <summary>
		/// Clone this hashtable
		/// </summary>
		/// <returns>Clone of this hashtable</returns>
		public override object Clone ()
		{
			NameTable copy = new NameTable();

			// The copy is built entry by entry so that the result is a NameTable rather than the
			// plain Hashtable the base Clone would give.
			IDictionaryEnumerator enumerator = this.GetEnumerator();

			while ( enumerator.MoveNext() )
				copy.Add(enumerator.Key, enumerator.Value);

			return copy;
		}
	}

	/// <summary>
	/// ArrayList base class compatible with any .NET Framework platform
	/// </summary>
	internal sealed class ColumnNameSet : ArrayList
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ColumnNameSet ()
			: base()
		{
		}
	}

	/// <summary>
	/// Strongly typed ArrayList which implements IEnumerable for C#
	/// </summary>
	/// <typeparam name="T">Type of contents</typeparam>
	internal class ItemList<T> : System.Collections.Generic.IList<T>, System.Collections.IList
	{
		private System.Collections.Generic.List<T> items = new System.Collections.Generic.List<T>();

		/// <summary>
		/// Convert from a generic list
		/// </summary>
		/// <param name="list">List to wrap</param>
		public static implicit operator ItemList<T> ( System.Collections.Generic.List<T> list )
		{
		    // The new wrapper shares the caller's list instead of copying it, so changes through
		    // either one show in both.
		    var result = new ItemList<T>();
			result.SetList(list);
			return result;
		}

		/// <summary>
		/// Convert to a generic list
		/// </summary>
		/// <param name="list">List to unwrap</param>
		public static implicit operator System.Collections.Generic.List<T> ( ItemList<T> list )
		{
			// The inner list is returned itself, so changes made to the result also change this
			// wrapper.
			return list.GetList();
		}

		/// <summary>
		/// Add element
		/// </summary>
		/// <param name="item">Value</param>
		public void Add ( T item )
		{
			this.items.Add(item);
		}

		/// <summary>
		/// Get element
		/// </summary>
		/// <param name="index">Index</param>
		/// <returns>Value</returns>
		public T ItemAt ( int index )
		{
			return this[index];
		}

		/// <summary>
		/// Set element
		/// </summary>
		/// <param name="index">Index</param>
		/// <param name="value">Value</param>
		public void SetItemAt ( int index, T value )
		{
			this[index] = value;
		}

		#region IEnumerable Members

		/// <summary>
		/// Both the generic and non-generic enumeration paths hand out the same enumerator type, so
		/// foreach behaves alike either way.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.CreateEnumerator();
		}

		System.Collections.Generic.IEnumerator<T> System.Collections.Generic.IEnumerable<T>.GetEnumerator()
		{
			return this.CreateEnumerator();
		}

		/// <summary>
		/// Get an iterator for this list
		/// </summary>
		/// <returns>An enumerator for simpler usage of foreach</returns>
		public EntryEnumerator<T> CreateEnumerator ()
		{
			return new EntryEnumerator<T>(this);
		}

		#endregion

		/// <summary>
		/// Directly set the inner list
		/// </summary>
		/// <param name="list">New inner list</param>
		public void SetList(System.Collections.Generic.List<T> list)
		{
			// The list is stored by reference; passing null leaves every later call failing with a
			// null reference.
			this.items = list;
		}

		/// <summary>
		/// Directly get the inner list
		/// </summary>
		public System.Collections.Generic.List<T> GetList()
		{
			return this.items;
		}

		/// <summary>
		/// Get element
		/// </summary>
		/// <param name="index">Index</param>
		public T this[int index]
		{
			get
			{
				return this.items[index];
			}

			set
			{
				this.items[index] = value;
			}
		}

		/// <summary>
		/// Count elements
		/// </summary>
		public int GetCount()
		{
			return this.items.Count;
		}

		/// <summary>
		/// Convert to array
		/// </summary>
		/// <param name="type">Element type</param>
		public T[] ToArray ( System.Type type )
		{
			// The type argument is never used; the element type always comes from T.
			T[] result = new T[this.GetCount()];

			for (int i = 0; i < this.GetCount(); ++i)
				result[i] = this.ItemAt(i);

			return result;
		}

		/// <summary>
		/// Returns a value indicating whether the ArrayList contains the specified object.
		/// </summary>
		/// <param name="item">Value to look for</param>
		public bool Contains ( T item )
		{
			return this.items.Contains(item);
		}

		/// <summary>
		/// Removes all elements from the System.Collections.ArrayList.
		/// </summary>
		public void Clear ()
		{
			this.items.Clear();
		}

		/// <summary>
		/// Returns the zero-based index of the first occurrence of a value in the System.Collections.ArrayList or in a portion of it.
		/// </summary>
		/// <param name="item">Value to look for</param>
		public int IndexOf ( T item )
		{
			return this.items.IndexOf(item);
		}

		/// <summary>
		/// Gets the number of elements actually contained in the System.Collections.ArrayList.
		/// </summary>
		public int Count { get { return this.GetCount(); } }

		/// <summary>
		/// Removes the element at the specified index of the System.Collections.ArrayList.
		/// </summary>
		/// <param name="index">Index</param>
		public void RemoveAt ( int index )
		{
			this.items.RemoveAt(index);
		}

		/// <summary>
		/// Copies the entire System.Collections.ArrayList to a compatible one-dimensional System.Array, starting at the specified index of the target array.
		/// </summary>
		/// <param name="array">Target array</param>
		/// <param name="arrayIndex">Start index in target array</param>
		public void CopyTo ( T[] array, int arrayIndex )
		{
			this.items.CopyTo(array, arrayIndex);
		}

		#region IList Members

		bool System.Collections.IList.IsReadOnly
		{
			get
			{
				return ((System.Collections.IList)this.items).IsReadOnly;
			}
		}

		bool System.Collections.IList.IsFixedSize
		{
			get
			{
				return ((System.Collections.IList)this.items).IsFixedSize;
			}
		}

		/// <summary>
		/// The non-generic members pass straight through to the inner List, so they throw there
		/// when given a value that is not a T.
		/// </summary>
		object System.Collections.IList.this[int index]
		{
			get
			{
				return ((System.Collections.IList)this.items)[index];
			}
			set
			{
				((System.Collections.IList)this.items)[index] = value;
			}
		}

		void System.Collections.IList.Remove(object value)
		{
			((System.Collections.IList)this.items).Remove(value);
		}

		void System.Collections.IList.Insert(int index, object value)
		{
			((System.Collections.IList)this.items).Insert(index, value);
		}

		int System.Collections.IList.IndexOf(object value)
		{
			return ((System.Collections.IList)this.items).IndexOf(value);
		}

		bool System.Collections.IList.Contains(object value)
		{
			return ((System.Collections.IList)this.items).Contains(value);
		}

		int System.Collections.IList.Add(object value)
		{
			return ((System.Collections.IList)this.items).Add(value);
		}

		#endregion

		#region ICollection Members

		void System.Collections.ICollection.CopyTo(System.Array array, int index)
		{
			((System.Collections.ICollection)this.items).CopyTo(array, index);
		}

		bool System.Collections.ICollection.IsSynchronized
		{
			get
			{
				return ((System.Collections.ICollection)this.items).IsSynchronized;
			}
		}

		object System.Collections.ICollection.SyncRoot
		{
			get
			{
				return ((System.Collections.ICollection)this.items).SyncRoot;
			}
		}

		#endregion

		#region IList<T> Members

		bool System.Collections.Generic.ICollection<T>.IsReadOnly
		{
			get
			{
				return ((System.Collections.Generic.ICollection<T>)this.items).IsReadOnly;
			}
		}

		/// <summary>
		/// Insert object
		/// </summary>
		/// <param name="index">Index</param>
		/// <param name="item">Value</param>
		public void Insert(int index, T item)
		{
			this.items.Insert(index, item);
		}

		#endregion

		#region ICollection<T> Members


		/// <summary>
		/// Remove element
		/// </summary>
		/// <param name="item">Value</param>
		public bool Remove(T item)
		{
			return this.items.Remove(item);
		}

		#endregion
	}

	/// <summary>
	/// Iterator for strongly typed ArrayList which implements IEnumerable for C#
	/// </summary>
	/// <typeparam name="T">Type of contents</typeparam>
	internal class EntryEnumerator<T> : System.Collections.Generic.IEnumerator<T>
	{
		/// <summary>
		/// The enumerator reads the live list through its indexer, so adding or removing items
		/// during enumeration is not detected.
		/// </summary>
		private ItemList<T> list; //Array to iterate
		private int index; //Array index
		private T current; //Current element

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="list">List to iterate</param>
		public EntryEnumerator ( ItemList<T> list )
		{
			this.list = list;
			// Starting at -1 makes the first MoveNext land on index 0.
			this.index = -1;
			this.current = default(T);
		}

		#region IEnumerator Members

		/// <summary>
		/// Increase current position
		/// </summary>
		public bool MoveNext ()
		{
			// The index goes up even past the end, so once this returns false further calls keep
			// returning false until Reset.
			if ( ++this.index >= this.list.GetCount() )
			{
				return false;
			}
			else
			{
				this.current = this.list[this.index];
				return true;
			}
		}

		/// <summary>
		/// Reset position
		/// </summary>
		public void Reset ()
		{
			// Reset does not clear the current value; Current keeps the last item until the next
			// successful MoveNext.
			this.index = -1;
		}

		#endregion

		#region IDisposable Members

		void System.IDisposable.Dispose ()
		{
		}

		#endregion

		#region IEnumerator<T> Members

		public T Current
		{
			get { return this.current; }
		}

		#endregion

		#region IEnumerator Members

		object System.Collections.IEnumerator.Current
		{
			get { return this.Current; }
		}

		#endregion
	}

	/// <summary>
	/// Simple stack of objects, backed by a list.
	/// </summary>
	internal sealed class ObjectStack
	{
		private System.Collections.ArrayList items = new System.Collections.ArrayList(); //Objects in the stack
		/// <summary>
		/// The count mirrors items.Count and must be kept in step by every push and pop.
		/// </summary>
		private int count = 0; //Amount of objects

		/// <summary>
		/// Push object to end of stack
		/// </summary>
		/// <param name="item">Object to push</param>
		public void Push ( object item )
		{
			this.items.Add(item);
			++this.count;
		}

		/// <summary>
		/// Pop object from end of stack
		/// </summary>
		/// <returns>Object which was popped</returns>
		public object Pop ()
		{
			// Popping an empty stack reads index -1, which makes the ArrayList throw before the
			// count can change.
			object item = this.items[this.count - 1];
			this.items.RemoveAt(this.count - 1);
			--this.count;
			return item;
		}

		/// <summary>
		/// Get amount of objects in stack
		/// </summary>
		/// <returns>Amount of objects</returns>
		public int GetCount ()
		{
			return this.count;
		}

		/// <summary>
		/// Get last object without popping it from the stack
		/// </summary>
		/// <returns>Object at end of stack</returns>
		public object Peek ()
		{
			// As with Pop, peeking an empty stack throws from the ArrayList indexer.
			return this.items[this.count - 1];
		}

		/// <summary>
		/// Get object at a certain position
		/// </summary>
		/// <param name="index">Index of object</param>
		public object GetItemAt ( int index )
		{
			// Indexes count from the bottom of the stack, so index 0 is the first item pushed.
			return this.items[index];
		}

		/// <summary>
		/// Set object at a certain position
		/// </summary>
		/// <param name="item">Object to store</param>
		/// <param name="index">Index of object</param>
		public void SetItemAt ( object item, int index )
		{
			this.items[index] = item;
		}

		/// <summary>
		/// Get an object from the stack without popping it off.
		/// </summary>
		/// <param name="index">Index of object</param>
		/// <returns>Object at this location</returns>
		public object PeekAt ( int index )
		{
			return this.items[index];
		}
	}

	/// <summary>
	/// Typed stack, backed by a list.
	/// </summary>
	internal class GenericStack<T>
	{
		private System.Collections.ArrayList items;

		private int count;

		/// <summary>
		/// Push
		/// </summary>
		/// <param name="item">Object to push onto the stack</param>
		public void Push(T item)
		{
			this.items.Add(item);
			++this.count;
		}

		/// <summary>
		/// Pop
		/// </summary>
		/// <returns>Object popped off the stack</returns>
		public T Pop()
		{
			// On an empty stack the read at index -1 throws, which leaves the count unchanged.
			T item = (T)this.items[this.count - 1];
			this.items.RemoveAt(this.count - 1);
			--this.count;

			return item;
		}

		/// <summary>
		/// Size of stack
		/// </summary>
		/// <returns>Amount of elements in stack</returns>
		public int GetCount()
		{
			return this.count;
		}

		/// <summary>
		/// Top of the stack
		/// </summary>
		/// <returns>Object at top of stack</returns>
		public T Peek()
		{
			return (T)this.items[this.count - 1];
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public GenericStack()
		{
			this.items = new System.Collections.ArrayList();
			this.count = 0;
		}
	}
}
