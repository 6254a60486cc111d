using System;
using System.Collections;
using System.IO;
using Log = jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Acd.DeviceMgr
{
	//---------------------------------------------------------------------------------
	//
	// Class ELRARIODevice
	//
	//---------------------------------------------------------------------------------
	//
	// Description: This class is the base class for the major PF collectable objects
	//              For example ELRARIOAgent extends from ELRARIODevice.
	//
	//---------------------------------------------------------------------------------
	public abstract class ELRARIODevice : IPFCollectable
	{
		public static int m_MAX_ERROR_COUNT = 5;
		
		//-----------------------------------------------------------------------------
		// Public methods
		//-----------------------------------------------------------------------------
		
		public void IncrementError ()
		{
			NumberOfErrors++;
			
			// OnMaxError runs on every error once the count reaches the threshold, not only the
			// first time. With 5, it fires on the 5th, 6th and later errors.
			if ( NumberOfErrors >= m_MAX_ERROR_COUNT )
				OnMaxError ();
		}

		public virtual string GetKey()
		{
			return PKey.ToString();
		}

		public override string ToString()
		{
			return String.Format ("NAME: [{0}], Reporting: [{1}], Node: [{2} - {3}]", 
				Name, 
				Reporting, 
				Node != null ? Node.Name : "Global",
				Node != null ? Node.Id.ToString () : "0");
		}
		
		public virtual void RemoveAssocs () {}

		public virtual void Destroy () 
		{
			RemoveAssocs ();
			// Associations are removed before Clear because Clear sets PKey to Guid.Empty. Any
			// later GetKey call then returns the empty Guid's string, not the original key.
			Clear();
		}
				// Because we're overriding the Equal method we should also
		// override GetHashCode method.
		public override int GetHashCode()
		{
			// Two devices are equal when they have the same runtime type and the same key. The
			// hash comes only from the key, so equal devices always hash the same.
			return GetKey().GetHashCode();
		}

		public override bool Equals(Object obj)
		{
			return obj != null && (this.GetType() == obj.GetType()) && this.GetKey().Equals(((ELRARIODevice)obj).GetKey());
		}
		
		// A wrapper for Reporting and Name
		public ELRARIONode Node { get; protected set; }
		public Guid PKey { get; set;}
		public String Reporting { get; set; }
		public String Name { get; set; }
		public PFDeviceType Type { get; set; }
		public int NumberOfErrors { get; protected set; }
		public bool IsValid { get; set; }
		
		//-----------------------------------------------------------------------------
		// Protected methods & properties
		//-----------------------------------------------------------------------------
		protected abstract String GetTypeAsString();

		protected ELRARIODevice (ELRARIONode node, System.Guid PKey, String reporting, String name)
		{
			Node = node;
			this.PKey = PKey;
			Reporting = reporting;
			Name = name;
			IsValid = true;
			NumberOfErrors = 0;
		}

		protected virtual void OnMaxError ()
		{
		}
		
		protected void Clear ()
		{
			 this.Node = null;
			PKey = Guid.Empty;
			 this.Reporting = null;    
			 this.Name = null;         
			 this.Type = PFDeviceType.Unknown;     
			 this.IsValid = false;
		}

	}

	//---------------------------------------------------------------------------------
	//
	// Class ELRARIODeviceCollection 
	//
	//---------------------------------------------------------------------------------
	//
	// Description: This is an implementation of a collection class that mimics a queue/deque
	//				Objects of this collection are added only of type ELRARIODevice
	//				The collection uses a Hashtable keyed by the device key whose values
	//              are nodes that contain the objects and pointers to
	//				the previous and next nodes in the collection.
	//
	//---------------------------------------------------------------------------------
	public class ELRARIODeviceCollection : IEnumerable
	{
		//--------------------------------------
		// Inner Class 'Node'
		//--------------------------------------
		// used to store objects in the queue. Contains the objects and the pointers to the
		// next and previous objects
		protected class ELRARIODeviceNode
		{
			public ELRARIODeviceNode (ELRARIODevice device) : this (device, null, null)
			{
			}
			public ELRARIODeviceNode (ELRARIODevice device, ELRARIODeviceNode previous, ELRARIODeviceNode next)
			{
				m_element = device;
				m_previous = previous;
				m_next = next;
			}
			public ELRARIODevice 	   Element  {get {return m_element;} set {m_element = value;}}
			public ELRARIODeviceNode   Previous {get {return m_previous;} set{m_previous = value;}}
			public ELRARIODeviceNode   Next 	{get {return m_next;} set{m_next = value;}}

			private ELRARIODevice m_element;
			private ELRARIODeviceNode m_previous;
			private ELRARIODeviceNode m_next;
		}
		//--------------------------------------
		// Inner Class 'Iterator'
		//--------------------------------------
		// __Assumes that the collection is not being mutated while being
		//   iterated __
		protected class ELRARIODeviceEnumerator : IEnumerator
		{
			public ELRARIODeviceEnumerator (ELRARIODeviceCollection collection)
			{
				m_collection = collection;
				m_currentNode =  m_collection.m_head;
			}
			/// <summary>
			/// Before the first MoveNext this returns the sentinel's element, which is null.
			/// </summary>
			public Object Current {get {return m_currentNode.Element;}}
			public bool  MoveNext ()
			{
				m_currentNode = m_currentNode.Next;
				return m_currentNode != m_collection.m_head;
			}
			public void Reset ()
			{
				m_currentNode = m_collection.m_head;
			}
			protected ELRARIODeviceCollection 	m_collection;
			protected ELRARIODeviceNode 	    m_currentNode;
		}
		//--------------------------------------
		// Constructors
		//--------------------------------------
		public ELRARIODeviceCollection ()
		{
			// m_head and m_deviceMap are set in field initializers, which run before this
			// constructor body, so Clear can use them safely.
			Clear ();
		}
		// m_head.Previous == last    (m_head.Next == first)
    	//  |            ____|  (__No last-to-first wraparound__)
    	//   \          v
    	// head --> dummy ---> a ---> b ---> c --
    	//        ^                           |
    	//         \__________________________/
		//-----------------------------------------------
		// Public methods
		//-----------------------------------------------
		public void AddToPool (ELRARIODevice device)
		{
		}
		
		public void RemoveFromPool (ELRARIODevice device)
		{
		}
		
		public void AddFirst ( ELRARIODevice device )         { AddAfter (device, m_head); }
		/// <summary>
		/// On an empty list m_head.Previous is m_head itself, so adding last is the same as adding
		/// first.
		/// </summary>
		public void AddLast  ( ELRARIODevice device )         { AddAfter (device, m_head.Previous); }
		
		public void Add ( ELRARIODevice device ) { AddLast (device); }

		public void AddAfter (ELRARIODevice deviceToBeAdded, ELRARIODevice referenceDevice)
		{
			// If referenceDevice is not in the collection, the lookup gives null and the private
			// AddAfter then throws a NullReferenceException.
			AddAfter (deviceToBeAdded, (ELRARIODeviceNode)m_deviceMap [referenceDevice.GetKey()]);
		}
		
		public void AddBefore (ELRARIODevice deviceToBeAdded, ELRARIODevice referenceDevice)
		{
			AddBefore (deviceToBeAdded, (ELRARIODeviceNode)m_deviceMap [referenceDevice.GetKey()]);
		}

		public void Insert (ELRARIODevice device, int index)
		{
			ELRARIODeviceNode nd = GetAt (index); 
			// Inserting after the node at index-1 puts the new device at index. At index 0 the
			// previous node is the sentinel. Index must be less than Count, so this cannot append.
			AddAfter (device, nd.Previous);	
		}
		
		public void Remove ( String key )
		{
			ELRARIODeviceNode nd = (ELRARIODeviceNode)m_deviceMap [key];
			
			// Removing a key that is not present does nothing and leaves the count unchanged.
			if ( nd == null )
				return;
			
			// take care of neighboring nodes
			
			nd.Previous.Next = nd.Next;
			nd.Next.Previous = nd.Previous;
			
			// unlink the node itself

			nd.Previous = null;
			nd.Next = null;	
			m_deviceMap.Remove ( key );	
			m_count--;
		}
		
		public void Remove ( ELRARIODevice device )
		{
			Remove ( device.GetKey () );
		}
		
		public ELRARIODevice RemoveFirst()
		{
			// GetFirst throws on an empty collection, so RemoveFirst and RemoveLast throw there
			// too instead of returning null.
			ELRARIODevice device = GetFirst ();
			Remove (device);
			return device;
		}

		public ELRARIODevice RemoveLast()
		{
			ELRARIODevice device = GetLast ();
			Remove (device);
			return device;
		}
		
		public bool ContainsKey (String key)
		{
			return m_deviceMap.ContainsKey (key);
		}
		
		public bool Contains (ELRARIODevice device)
		{
			return m_deviceMap.ContainsKey (device.GetKey ());
		}
		
		public ELRARIODevice Get ( String key )
		{
			ELRARIODevice ret = null;
			
			try
			{
				ELRARIODeviceNode nd = (ELRARIODeviceNode)m_deviceMap [key];

				if ( nd != null )
					ret = nd.Element;
			}
			catch ( NotSupportedException ) {}
			
			return ret;
		}
		
		public ELRARIODevice Get (int index)
		{
			return GetAt(index).Element;
		}
		
		public ELRARIODevice GetFirst()
		{
			if (m_count == 0)
				throw new ELRARIOEmptyDeviceCollectionException();

			return m_head.Next.Element;
		}

		public ELRARIODevice GetLast()
		{
			if (m_count == 0)
				throw new ELRARIOEmptyDeviceCollectionException();

			return m_head.Previous.Element;
		}
		
		// uses an indexer to get/set within the collection
		public ELRARIODevice this[int index]
		{
         	get { return GetAt(index).Element; }
         	set { GetAt(index).Element = value; }
         }
		
		// Func: Print
		// Prints all the items in the queue
		public void Print (System.IO.TextWriter sw)
		{
			ELRARIODeviceNode ptr = m_head.Next;
			int count = 0;
			while (ptr != m_head) 
			{
				count++;
				sw.Write (ptr.Element.GetKey() + " ");
				ptr = ptr.Next;
			}
			// The walked length is checked against m_count so that broken links or a wrong count
			// show up as an exception.
			if (count != m_count)
				throw new ELRARIODeviceCollectionInternalErrorException ();
		}
		
		public string Print ()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder ();
			ELRARIODeviceNode ptr = m_head.Next;
			int count = 0;
			while (ptr != m_head) 
			{
				count++;
				sb.Append (ptr.Element.Name).Append (" ").Append (ptr.Element.Reporting);
				ptr = ptr.Next;
			}
			if (count != m_count)
				throw new ELRARIODeviceCollectionInternalErrorException ();
			return sb.ToString ();
		}

		//-----------------------------------------------
		// Public properties
		//-----------------------------------------------
		public int  Count {get {return m_count;}}
		
		public void Clear ()
		{
			// The sentinel links to itself, which is the empty state. Every other method depends
			// on this to avoid null neighbours.
			m_head.Previous = m_head.Next = m_head;
			m_count = 0;
			m_deviceMap.Clear ();
		}

		//-----------------------------------------------
		// Private methods & properties
		//-----------------------------------------------

		// adds an element to the Collection and links the node into doubly linked list

		private void AddAfter (ELRARIODevice device, ELRARIODeviceNode node )
		{
			if (device == null) 
				throw new ArgumentNullException ();
			if (device != null)
			{
				String key = device.GetKey ();

				ELRARIODeviceNode old = (ELRARIODeviceNode)m_deviceMap [key];
				if (old != null)
				{
					if (old == node)
						node = old.Previous;
					Remove (key);
				}

				// new node points to previous node and to the next node
				// (which is the node of the element we are pointing to)
				ELRARIODeviceNode nd = new ELRARIODeviceNode (device);
				nd.Previous = node;
				nd.Next = node.Next;

				// modify link of previous node, pointing to the new node
				nd.Previous.Next = nd;

				// modify link of next node to point to the new node
				nd.Next.Previous = nd;

				// A key that already exists had its old node unlinked above, so the list and the
				// map stay in step and the count matches the number of keys in the map.
				m_deviceMap [key] = nd;
				
				m_count++;
			}
		}
		
		// add element before a node
		private void AddBefore (ELRARIODevice device, ELRARIODeviceNode node )
		{
			if (device == null) 
				throw new ArgumentNullException ();
			if (device != null)
			{
				String key = device.GetKey ();

				ELRARIODeviceNode old = (ELRARIODeviceNode)m_deviceMap [key];
				if (old != null)
				{
					if (old == node)
						node = old.Next;
					Remove (key);
				}

				// new node points to previous node and to the next node
				// (which is the node of the element we are pointing to)
				ELRARIODeviceNode nd = new ELRARIODeviceNode (device);
				nd.Previous = node.Previous;
				nd.Next = node;

				// modify link of previous node, pointing to the new node
				nd.Previous.Next = nd;

				// modify link of next node to point to the new node
				nd.Next.Previous = nd;

				m_count++;
				m_deviceMap [key] = nd;
			}
		}

		private ELRARIODeviceNode GetAt (int index) 
		{
			if ( index < 0 || index >= m_count)
				throw new IndexOutOfRangeException ();
			
			ELRARIODeviceNode ptr = m_head;
			// Walks from whichever end is closer. For Count 5 and index 3, it goes back two
			// Previous steps from the sentinel, to the 4th element.
			if (index < m_count / 2) 
			{
				for (int i = 0; i<=index; i++) 
					ptr = ptr.Next;
			} 
			else 
			{
				for (int i = index + 1; i <= m_count; i++)
					ptr = ptr.Previous;
			}
			return ptr;
		}

		//-----------------------------------------------
		// Build-in methods
		//-----------------------------------------------
		// First element stored in m_head.Next
		// Last element stored in m_head.Previous
    	// m_head.Previous == last    (m_head.Next == first)
    	//  |            ____|  (__No last-to-first wraparound__)
    	//   \          v
    	// head --> dummy ---> a ---> b ---> c --
    	//        ^                           |
    	//         \__________________________/
		public System.Collections.IEnumerator GetEnumerator ()
		{
			return new ELRARIODeviceEnumerator (this); 
		}
		
		//-----------------------------------------------
		// Private fields
		//-----------------------------------------------
		private int m_count;
		private ELRARIODeviceNode m_head = new ELRARIODeviceNode (null);
		
		private System.Collections.Hashtable m_deviceMap = new System.Collections.Hashtable ();

	}
}
