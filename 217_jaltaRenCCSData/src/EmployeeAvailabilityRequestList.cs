/*
 * Binding list of employee availability requests that keeps two stores in step: a List that gives
 * position and order, and a Dictionary keyed by EmployeeID for lookup and duplicate detection.
 * Every add, insert, replace and remove updates both stores and subscribes or unsubscribes the
 * list's handler on the item's ItemChanged event, so an edit inside an item surfaces as an
 * ItemChanged list event at its current index. ListChanged notifications can be held back by
 * nested Suspend/Resume calls and replaced by a single Reset. Sorting, searching and AddNew are
 * not supported.
 */
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

namespace jaltaRen.CCS.Data
{
	public class EmployeeAvailabilityRequestList<T> : IBindingList, IComponent where T : EmployeeAvailabilityRequest
	{
		List<T> m_employeeAvailabilityRequest = new List<T>();
		/// <summary>
		/// Holds at most one request per EmployeeID, which is what lets Add and Insert reject
		/// duplicates.
		/// </summary>
		Dictionary<System.Guid, T> m_indexedEmployeeAvailabilityRequestList = new Dictionary<System.Guid, T>();

    public T FindByEmployeeID(System.Guid employeeID)
    {
      // An unknown EmployeeID yields default(T), which is null for this class-constrained T.
      T employeeAvailabilityRequest = default(T);

      if (this.m_indexedEmployeeAvailabilityRequestList.ContainsKey(employeeID))
      {
        employeeAvailabilityRequest = this.m_indexedEmployeeAvailabilityRequestList[employeeID];
      }

      return employeeAvailabilityRequest;
    }

    #region --- Read/Write Properties and Methods ---

    #region IBindingList

    public bool AllowEdit
		{
			get { return true; }
		}
		public bool AllowNew
		{
			get { return false; }
		}
		public bool AllowRemove
		{
			get { return true; }
		}

		public event ListChangedEventHandler ListChanged;
		protected void OnListChanged(ListChangedEventArgs e)
		{
      // While any suspension is open, events are dropped rather than queued; a Reset on resume is
      // the way to bring bound controls back in sync.
      if (this.m_suspendListChangedEventCount == 0 && this.ListChanged != null)
      {
        this.ListChanged(this, e);
      }
		}

    /// <summary>
    /// Nesting depth of SuspendListChangedEvent calls; events flow again only when it returns to
    /// zero.
    /// </summary>
    int m_suspendListChangedEventCount = 0;
    internal void SuspendListChangedEvent()
    {
      this.m_suspendListChangedEventCount++;
    }
    internal void ResumeListChangedEvent(bool fireReset)
    {
      // Extra Resume calls are clamped at zero. For example, after Suspend twice, Resume(true)
      // leaves the count at 1 and raises nothing; the second Resume(true) brings it to 0 and
      // raises one Reset.
      this.m_suspendListChangedEventCount--;

      if (this.m_suspendListChangedEventCount < 0)
      {
        this.m_suspendListChangedEventCount = 0;
      }

      if (this.m_suspendListChangedEventCount == 0 ? fireReset : false)
      {
        this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
      }
    }
	
		public bool SupportsChangeNotification
		{
			get { return true; }
		}
		public bool SupportsSearching
		{
			get { return false; }
		}
		public bool SupportsSorting
		{
			get { return false; }
		}

		void IBindingList.AddIndex(PropertyDescriptor property)
		{
			throw new System.NotSupportedException();
		}
		object IBindingList.AddNew()
		{
			throw new System.NotSupportedException();
		}
		void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
		{
			throw new System.NotSupportedException();
		}
		int IBindingList.Find(PropertyDescriptor property, object key)
		{
			throw new System.NotSupportedException();
		}
		bool IBindingList.IsSorted
		{
			get { throw new System.NotSupportedException(); }
		}
		void IBindingList.RemoveIndex(PropertyDescriptor property)
		{
			throw new System.NotSupportedException();
		}
		void IBindingList.RemoveSort()
		{
			throw new System.NotSupportedException();
		}
		ListSortDirection IBindingList.SortDirection
		{
			get { throw new System.NotSupportedException(); }
		}
		PropertyDescriptor IBindingList.SortProperty
		{
			get { throw new System.NotSupportedException(); }
		}

		#endregion

		#region IList/IList<EmployeeAvailabilityRequest>
		/// <summary>
		/// Throws ArgumentException from the index when the EmployeeID is already present, before
		/// the item is appended to the positional list.
		/// </summary>
		public int Add(T value)
		{
			this.m_indexedEmployeeAvailabilityRequestList.Add(((EmployeeAvailabilityRequest)(object)value).EmployeeID, value);
			this.m_employeeAvailabilityRequest.Add(value);

			int employeeAvailabilityRequestIndex = m_employeeAvailabilityRequest.Count - 1;
      this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, employeeAvailabilityRequestIndex));
			((EmployeeAvailabilityRequest)(object)value).ItemChanged += new System.EventHandler(this.itemChanged);

			return employeeAvailabilityRequestIndex;
		}
		int IList.Add(object value)
		{	return Add((T)value);	}
		public void Clear()
		{
			this.m_indexedEmployeeAvailabilityRequestList.Clear();
			// Walks backwards so each RemoveAt takes the last element and no unvisited item
			// shifts, unsubscribing every item on the way.
			for (int counter = m_employeeAvailabilityRequest.Count - 1; counter >= 0; counter--)
			{
				((EmployeeAvailabilityRequest)(object)this.m_employeeAvailabilityRequest[counter]).ItemChanged -= new System.EventHandler(this.itemChanged);
				this.m_employeeAvailabilityRequest.RemoveAt(counter);
			}
      // Raises a single Reset instead of one ItemDeleted per item.
      this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}
		public bool Contains(T value)
		{
			// Matches by EmployeeID, not by reference, so a different object with the same ID
			// counts as contained even though IndexOf, which uses List equality, may return -1 for
			// it.
			return this.m_indexedEmployeeAvailabilityRequestList.ContainsKey(((EmployeeAvailabilityRequest)(object)value).EmployeeID);
		}
		bool IList.Contains(object value)
		{	return Contains((T)value);	}
		public int IndexOf(T value)
		{
			return this.m_employeeAvailabilityRequest.IndexOf(value);
		}
		int IList.IndexOf(object value)
		{	return IndexOf((T)value);	}
		/// <summary>
		/// Like Add, a duplicate EmployeeID throws from the index and the positional insert is
		/// undone.
		/// </summary>
		public void Insert(int index, T value)
		{
			this.m_employeeAvailabilityRequest.Insert(index, value);
			try
			{
				this.m_indexedEmployeeAvailabilityRequestList.Add(((EmployeeAvailabilityRequest)(object)value).EmployeeID, value);
			}
			catch
			{
				this.m_employeeAvailabilityRequest.RemoveAt(index);
				throw;
			}
			this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
			((EmployeeAvailabilityRequest)(object)value).ItemChanged += new System.EventHandler(this.itemChanged);
		}
		void IList.Insert(int index, object value)
		{	Insert(index, (T)value);	}
		public bool IsFixedSize
		{
			get { return false; }
		}
		public bool IsReadOnly
		{
			get { return false; }
		}
		/// <summary>
		/// ItemDeleted is raised after the item is removed, carrying the index it held; an item
		/// not in the list is ignored, so the index entry of another request is kept.
		/// </summary>
		public void Remove(T value)
		{
			int index = IndexOf(value);
			if (index < 0)
				return;
			this.m_employeeAvailabilityRequest.RemoveAt(index);
			this.m_indexedEmployeeAvailabilityRequestList.Remove(((EmployeeAvailabilityRequest)(object)value).EmployeeID);
			this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));

			((EmployeeAvailabilityRequest)(object)value).ItemChanged -= new System.EventHandler(this.itemChanged);
		}
		void IList.Remove(object value)
		{	Remove((T)value);	}
		public void RemoveAt(int index)
		{
			// Reads the item before removing it, because its EmployeeID is needed to drop the
			// index entry; an out-of-range index throws here, before either store changes.
			EmployeeAvailabilityRequest employeeAvailabilityRequest = (EmployeeAvailabilityRequest)(object)this.m_employeeAvailabilityRequest[index];
			this.m_employeeAvailabilityRequest.RemoveAt(index);
			this.m_indexedEmployeeAvailabilityRequestList.Remove(employeeAvailabilityRequest.EmployeeID);
			this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));

			employeeAvailabilityRequest.ItemChanged -= new System.EventHandler(this.itemChanged);
		}
		public T this[int index]
		{
			get 
			{ return this.m_employeeAvailabilityRequest[index]; }
			// The index dictionary is updated here, replacing the old item's EmployeeID entry with
			// one for the new item.
			set
			{
				T oldValue = this.m_employeeAvailabilityRequest[index];
				if (oldValue != null)
				{ this.m_indexedEmployeeAvailabilityRequestList.Remove(((EmployeeAvailabilityRequest)(object)oldValue).EmployeeID); }
				if (value != null)
				{
					try
					{
						this.m_indexedEmployeeAvailabilityRequestList.Add(((EmployeeAvailabilityRequest)(object)value).EmployeeID, value);
					}
					catch
					{
						// If the new ID clashes with another item, the old entry is put back and
						// the positional list is left untouched. For example, with old ID A and
						// new ID B already present, A is removed, Add(B) throws, and A is
						// restored.
						if (oldValue != null)
						{ this.m_indexedEmployeeAvailabilityRequestList[((EmployeeAvailabilityRequest)(object)oldValue).EmployeeID] = oldValue; }
						throw;
					}
				}
				// Unsubscribes from the outgoing item before overwriting the slot, so it stops
				// raising events into this list.
				if ((EmployeeAvailabilityRequest)(object)this.m_employeeAvailabilityRequest[index] != null)
				{((EmployeeAvailabilityRequest)(object)this.m_employeeAvailabilityRequest[index]).ItemChanged -= new System.EventHandler(this.itemChanged);	}
				this.m_employeeAvailabilityRequest[index] = value;
				if ((EmployeeAvailabilityRequest)(object)this.m_employeeAvailabilityRequest[index] != null)
				{((EmployeeAvailabilityRequest)(object)this.m_employeeAvailabilityRequest[index]).ItemChanged += new System.EventHandler(this.itemChanged);	}
				this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
			}
		}
		object IList.this[int index]
		{
			get { return this[index]; }
			set { this[index] = (T)value; }
		}
		public void CopyTo(T[] array, int index)
		{
			for (int arrayIndex = 0; arrayIndex < this.m_employeeAvailabilityRequest.Count; arrayIndex++)
			{
				// Copies into array starting at position index; an array too short for index plus
				// Count throws partway through.
				array[arrayIndex + index] = this.m_employeeAvailabilityRequest[arrayIndex];
			}
		}
		void ICollection.CopyTo(System.Array array, int index)
		{	((ICollection)this.m_employeeAvailabilityRequest).CopyTo(array, index); }
		public int Count
		{
			get { return this.m_employeeAvailabilityRequest.Count; }
		}
		bool ICollection.IsSynchronized
		{
			get { return false; }
		}
		object ICollection.SyncRoot
		{
			get { throw new System.NotImplementedException(); }
		}

		public IEnumerator GetEnumerator()
		{	return (IEnumerator)this.m_employeeAvailabilityRequest.GetEnumerator();}

    #endregion
	
		#endregion

		#region --- Event Handlers ---
    private void itemChanged(object sender, System.EventArgs e)
    {
			// Finds the sender's current position by list equality, so the event reports where the
			// item sits now; a sender not in the list gives index -1.
			int index = IndexOf((T)sender);
      this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
    }
		#endregion

		#region IComponent Members

		private System.ComponentModel.ISite m_site;
		public event System.EventHandler Disposed;

		public System.ComponentModel.ISite Site
		{
			get
			{
				return this.m_site;
			}
			set
			{
				this.m_site = value;
			}
		}

		public void Dispose()
		{
			// Only raises Disposed; items stay in the list and remain subscribed.
			if (this.Disposed != null)
			{
				this.Disposed(this, System.EventArgs.Empty);
			}
		}

		#endregion

	}
}
