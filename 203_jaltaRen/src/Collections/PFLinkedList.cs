using System;
using System.Collections;
using System.Collections.Generic;

namespace jaltaRen.Collections
{
	/// <summary>
	/// A doubly-linked list whose items are looked up by their keys.
	/// </summary>
	public class PFLinkedList<T> : IEnumerable where T : ILookupable
	{
		private int m_Count;
		private Boolean m_UseObjectPooling;

		/// <summary>
		/// Sentinel node holding default(T). Its Next is the first item and its Previous the last;
		/// an empty list is the sentinel pointing to itself. It is never stored in m_ItemMap and
		/// never counted.
		/// </summary>
		private PFLinkedListNode<T> m_Head = new PFLinkedListNode<T>(default(T));
		private Dictionary<string, PFLinkedListNode<T>> m_ItemMap = new Dictionary<string, PFLinkedListNode<T>>();
		/// <summary>
		/// Nodes kept per key when pooling is on. Entries are never removed, not even by Clear, so
		/// a key added once gets the same node back on every later add.
		/// </summary>
		private Dictionary<string, PFLinkedListNode<T>> m_ItemPool = new Dictionary<string, PFLinkedListNode<T>>();

		/// <summary>
		/// A standard constructor for initialising this new data type.
		/// </summary>
		/// <param name="useObjectPooling">Object pooling keeps the nodes created for each key so they can be reused when an item with the same key is added again.</param>
		public PFLinkedList(Boolean useObjectPooling = false)
		{
			m_UseObjectPooling = useObjectPooling;

			// Links the sentinel to itself. Without this its Next and Previous stay null and the
			// first add fails.
			Clear();
		}

		/// <summary>
		/// Add some item to the beginning of the linked list.
		/// </summary>
		/// <param name="item">The item to be added to the linked list.</param>
		public void AddFirst(T item)
		{
			AddAfter(item, m_Head);
		}

		/// <summary>
		/// Add some item to the end of the linked list.
		/// </summary>
		/// <param name="item">The item to be added to the linked list.</param>
		public void AddLast(T item)
		{
			// On an empty list m_Head.Previous is the sentinel itself, so appending also covers
			// the first add.
			AddAfter(item, m_Head.Previous);
		}

		/// <summary>
		/// Add some item to the end of the linked list.
		/// </summary>
		/// <param name="item">The item to be added to the linked list.</param>
		public void Add(T item)
		{
			AddLast(item);
		}

		/// <summary>
		/// Add some item after an existing object.
		/// </summary>
		public void AddAfter(T item, T refItem)
		{
			// The reference item must already be in the list, or the indexer throws
			// KeyNotFoundException.
			AddAfter(item, m_ItemMap[refItem.GetKey()]);
		}

		/// <summary>
		/// Add some item before an existing object.
		/// </summary>
		public void AddBefore(T item, T refItem)
		{
			AddBefore(item, m_ItemMap[refItem.GetKey()]);
		}

		/// <summary>
		/// Remove an item using its key.
		/// </summary>
		/// <param name="key">The key of some item.</param>
		public void Remove(string key)
		{
			PFLinkedListNode<T> itemto_Remove = null;

			m_ItemMap.TryGetValue(key, out itemto_Remove);

			// An unknown key is ignored, so removing the same key a second time does nothing.
			if (itemto_Remove == null)
			{
				return;
			}

			itemto_Remove.Previous.Next = itemto_Remove.Next;
			itemto_Remove.Next.Previous = itemto_Remove.Previous;

			// With its links cleared, an enumerator standing on this node loses its place, so
			// items must not be removed during enumeration.
			itemto_Remove.Previous = null;
			itemto_Remove.Next = null;

			m_ItemMap.Remove(key);

			m_Count--;
		}

		/// <summary>
		/// Remove some item from the linked list.
		/// </summary>
		/// <param name="item">The item to be removed from the linked list.</param>
		public void Remove(T item)
		{
			Remove(item.GetKey());
		}

		/// <summary>
		/// Remove the first item.
		/// </summary>
		/// <returns></returns>
		public T RemoveFirst()
		{
			// Throws InvalidOperationException on an empty list before anything is removed.
			T returnedItem = GetFirst();

			Remove(returnedItem);

			return returnedItem;
		}

		/// <summary>
		/// Remove the last item.
		/// </summary>
		/// <returns></returns>
		public T RemoveLast()
		{
			T returnedItem = GetLast();

			Remove(returnedItem);

			return returnedItem;
		}

		/// <summary>
		/// Compares a key against the linked list to determine if the items being accessed exist.
		/// </summary>
		/// <param name="key">The key of some item.</param>
		/// <returns></returns>
		public Boolean ContainsKey(string key)
		{
			return (m_ItemMap.ContainsKey(key));
		}

		/// <summary>
		/// Check if an item is part of the linked list.
		/// </summary>
		/// <param name="item">The item to be checked.</param>
		/// <returns></returns>
		public Boolean Contains(T item)
		{
			return (m_ItemMap.ContainsKey(item.GetKey()));
		}

		/// <summary>
		/// Obtain an item by passing its key.
		/// </summary>
		/// <param name="key">The associated key for some in an object.</param>
		/// <returns></returns>
		public T Get(string key)
		{
			T returnedItem = default(T);

			try
			{
				// A missing key throws here and is caught below, so Get returns default(T) instead
				// of throwing.
				PFLinkedListNode<T> node = m_ItemMap[key];

				if (node != null)
				{
					returnedItem = node.Item;
				}
			}
			catch (KeyNotFoundException)
			{
			}

			return returnedItem;
		}

		/// <summary>
		/// Get the first item in the linked list.
		/// </summary>
		/// <returns>The first item in the linked list, if any.</returns>
		public T GetFirst()
		{
			if (m_Count == 0)
			{
				throw new InvalidOperationException();
			}

			return m_Head.Next.Item;
		}

		/// <summary>
		/// Get the last item in the linked list.
		/// </summary>
		/// <returns>The last item in the linked list, if any.</returns>
		public T GetLast()
		{
			if (m_Count == 0)
			{
				throw new InvalidOperationException();
			}

			return m_Head.Previous.Item;
		}

		/// <summary>
		/// The number of elements in the data structure.
		/// </summary>
		public int Count
		{
			get
			{
				return m_Count;
			}
		}

		/// <summary>
		/// Clear the entire linked list.
		/// </summary>
		public void Clear()
		{
			// Only the links, count and map are reset; pooled nodes in m_ItemPool remain.
			m_Head.Previous = m_Head.Next = m_Head;

			m_Count = 0;

			m_ItemMap.Clear();
		}

		/// <summary>
		/// Perform the operation of inserting a new item after a reference node.
		/// </summary>
		/// <param name="item">The item of generic data type to insert.</param>
		/// <param name="node">The reference node from whence the new item is inserted at position of node.Next.</param>
		private void AddAfter(T item, PFLinkedListNode<T> node)
		{
			// The duplicate check comes before GetCreateNode, so a rejected add leaves the links,
			// pool and count untouched.
			if (m_ItemMap.ContainsKey(item.GetKey()))
			{
				throw new ArgumentException("An item with the same key has already been added");
			}

			PFLinkedListNode<T> itemFirst = GetCreateNode(item);

			itemFirst.Previous = node;
			// node.Next must be read before the next step overwrites it. Example: inserting C
			// after A in A<->B sets C.Previous=A and C.Next=B, then A.Next=C and B.Previous=C.
			itemFirst.Next = node.Next;

			itemFirst.Previous.Next = itemFirst;
			itemFirst.Next.Previous = itemFirst;

			m_ItemMap[item.GetKey()] = itemFirst;

			m_Count++;
		}

		/// <summary>
		/// Perform the operation of inserting a new item before a reference node.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="refNode"></param>
		private void AddBefore(T item, PFLinkedListNode<T> refNode)
		{
			if (m_ItemMap.ContainsKey(item.GetKey()))
			{
				throw new ArgumentException("An item with the same key has already been added");
			}

			PFLinkedListNode<T> newNode = GetCreateNode(item);

			// Both links of the new node are taken from refNode first, then the two neighbours are
			// pointed at it.
			newNode.Previous = refNode.Previous;
			newNode.Next = refNode;

			newNode.Previous.Next = newNode;
			newNode.Next.Previous = newNode;

			m_ItemMap[item.GetKey()] = newNode;

			m_Count++;
		}

		/// <summary>
		/// Create a new node.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		private PFLinkedListNode<T> GetCreateNode(T item)
		{
			if (item == null)
			{
				throw new ArgumentNullException();
			}

			string key = item.GetKey();

			PFLinkedListNode<T> newNode = null;

			if (m_UseObjectPooling)
			{
				// A key seen before gets its earlier node back; that node's Item is replaced
				// with the item passed in.
				m_ItemPool.TryGetValue(key, out newNode);

				if (newNode == null)
				{
					newNode = new PFLinkedListNode<T>(item);

					m_ItemPool[key] = newNode;
				}

				newNode.Item = item;
			}
			else
			{
				newNode = new PFLinkedListNode<T>(item);
			}

			return newNode;
		}

		/// <summary>
		/// A node of the linked list.
		/// </summary>
		/// <typeparam name="U"></typeparam>
		internal class PFLinkedListNode<U> where U : ILookupable
		{
			private U m_Item;
			private PFLinkedListNode<U> m_Previous;
			private PFLinkedListNode<U> m_Next;

			public PFLinkedListNode(U item) : this(item, null, null) 
			{
			}

			public PFLinkedListNode(U item, PFLinkedListNode<U> previous, PFLinkedListNode<U> next)
			{
				m_Item = item;
				m_Previous = previous;
				m_Next = next;
			}

			public U Item
			{
				get
				{
					return m_Item;
				}
				set
				{
					m_Item = value;
				}
			}

			public PFLinkedListNode<U> Previous
			{
				get
				{
					return m_Previous;
				}
				set
				{
					m_Previous = value;
				}
			}

			public PFLinkedListNode<U> Next
			{
				get
				{
					return m_Next;
				}
				set
				{
					m_Next = value;
				}
			}
		}

		/// <summary>
		/// A native enumerator.
		/// </summary>
		internal class PFLinkedListEnumerator : IEnumerator
		{
			protected PFLinkedList<T> m_List;
			protected PFLinkedListNode<T> m_CurrentNode;

			public PFLinkedListEnumerator(PFLinkedList<T> list)
			{
				m_List = list;
				// Starts on the sentinel, so MoveNext must come before Current; Current on the
				// sentinel gives default(T).
				m_CurrentNode = m_List.m_Head;
			}

			public T Current
			{
				get
				{
					return m_CurrentNode.Item;
				}
			}

			object IEnumerator.Current
			{
				get
				{
					return m_CurrentNode.Item;
				}
			}

			public bool MoveNext()
			{
				m_CurrentNode = m_CurrentNode.Next;

				// After the last item the ring leads back to the sentinel, which ends the walk; on
				// an empty list the first call returns false.
				return (m_CurrentNode != m_List.m_Head);
			}

			public void Reset()
			{
				m_CurrentNode = m_List.m_Head;
			}

			public void Dispose()
			{
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return new PFLinkedListEnumerator(this);
		}
	}
}
