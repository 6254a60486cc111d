/*
 * Exposes shift change requests from the shift bulletin board table to Windows Forms data binding.
 * ShiftChangeRequest wraps one tblShiftBulletinBoardRow and reads its request and bid fields,
 * falling back to original values or defaults once the row is deleted. It raises ItemChanged when
 * its own row changes in the table. ShiftChangeRequestList keeps requests in an ordered list plus
 * a dictionary keyed by TimeEventID, and subscribes to each item's ItemChanged. It turns
 * additions, removals and item changes into IBindingList ListChanged events, which can be
 * suspended in bulk. SpanHolder is a sorted set of start/end date spans with containment checks.
 */
using jaltaRen.CCS.Data.BusinessObjects;
using System;
using System.Collections;
using System.Collections.Generic;
using jaltaRen.CCS.Common;
using System.Data;
using System.ComponentModel;

namespace jaltaRen.CCS.Data
{
    /// <summary>
    /// Example for understanding: (Business Side Of Things)
    /// Its a list of timeevents where each one of them was not a conflict when it was bid.
    /// So if the owner submitted a request of  0'1
    /// And we had 0'1 'Schedule' in the database, when they made a bid it would be locked and
    /// a shiftbidding row would be created with that schedule.
    /// Now lets say someone submits a bid for 3'5 'Interval'.  When this happens, they have been
    /// shown to accept this request, knowing that they will have to swap around thier 0'1 to cover
    /// This 3'2 not being covered.
    /// We know have a shiftchangerequest that has a collection of 2 requests
    /// One for the shift 'Schedule' and one for '3'2'Interval'.
    /// We must udate these two requests, and then approve the bid to be a success.
    /// For this reason and its lack of overwrite abilty it was show within this shared class.
    /// </summary>
    public class ShiftChangeRequestList<T> : IBindingList, IList, ICollection, IComponent where T : ShiftChangeRequest
    {
        /// <summary>
        /// Holds the order used for indexes and ListChanged positions.
        /// </summary>
        private List<T> m_shiftChangeRequestList = new List<T>();
        /// <summary>
        /// Same items keyed by TimeEventID; every mutator updates both collections so
        /// FindByTimeEventID and Contains stay in step with the list. A TimeEventID can appear only
        /// once, because Dictionary.Add throws ArgumentException on a duplicate.
        /// </summary>
        private Dictionary<Guid, T> m_indexedshiftChangeRequestList = new Dictionary<Guid, T>();

        /// <summary>
        /// Constant-time lookup by TimeEventID; returns null when absent rather than throwing.
        /// </summary>
        public T FindByTimeEventID(Guid timeEventID)
        {
            T val = null;

            if(m_indexedshiftChangeRequestList.ContainsKey(timeEventID))
            {
                val = m_indexedshiftChangeRequestList[timeEventID];
            }

            return val;
        }


        #region IBindingList Members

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
		/// <summary>
		/// Raises ListChanged only when no suspension is active; events raised while suspended are
		/// dropped, not queued.
		/// </summary>
		protected void OnListChanged(ListChangedEventArgs e)
		{
			if(m_suspendListChangedEventCount == 0)
				if(ListChanged != null)
					ListChanged(this, e);
		}

		/// <summary>
		/// Nesting depth of SuspendListChangedEvent calls; each suspend is meant to be matched by a
		/// resume.
		/// </summary>
		private int m_suspendListChangedEventCount = 0;
		internal void SuspendListChangedEvent()
		{
			m_suspendListChangedEventCount++;
		}

		/// <summary>
		/// Decrements the suspension depth, clamped at zero so an unmatched resume leaves it at 0.
		/// A Reset is raised only when the depth reaches zero and fireReset is true. Example: after
		/// two suspends, Resume(true) leaves depth 1 and raises nothing; the second Resume(true)
		/// reaches 0 and raises one Reset so bound controls rebuild.
		/// </summary>
		internal void ResumeListChangedEvent(bool fireReset)
		{
			m_suspendListChangedEventCount--;
			if(m_suspendListChangedEventCount < 0)
				m_suspendListChangedEventCount = 0;

			if(m_suspendListChangedEventCount == 0 & fireReset)
				OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		/// <summary>
		/// True because Add, Insert, Remove, RemoveAt, Clear, the indexer setter and item changes
		/// all raise ListChanged.
		/// </summary>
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

		/// <summary>
		/// The searching, sorting and index members throw NotSupportedException, matching
		/// SupportsSearching and SupportsSorting returning false.
		/// </summary>
		void IBindingList.AddIndex(PropertyDescriptor property)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// AddNew is unsupported, so AllowNew reports false and a bound grid does not offer a
		/// new row.
		/// </summary>
		object IBindingList.AddNew()
		{
			throw new NotSupportedException();
		}

		void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
		{
			throw new NotSupportedException();
		}

		int IBindingList.Find(PropertyDescriptor property, Object key)
		{
			throw new NotSupportedException();
		}

		bool IBindingList.IsSorted
		{
			get { throw new NotSupportedException(); }
		}

		void IBindingList.RemoveIndex(PropertyDescriptor property)
		{
			throw new NotSupportedException();
		}

		void IBindingList.RemoveSort()
		{
			throw new NotSupportedException();
		}

		ListSortDirection IBindingList.SortDirection
		{
			get { throw new NotSupportedException(); }
		}

		PropertyDescriptor IBindingList.SortProperty
		{
			get { throw new NotSupportedException(); }
		}

        #endregion

        #region IList Members

        /// <summary>
        /// Appends to the list, indexes by TimeEventID, raises ItemAdded with the new last index,
        /// then subscribes to the item's ItemChanged. Example: adding to a list of 3 items returns
        /// 3.
        /// </summary>
        public int Add(T value)
		{
            m_shiftChangeRequestList.Add(value);
            m_indexedshiftChangeRequestList.Add(value.TimeEventID, value);

            int newIndex = (m_shiftChangeRequestList.Count - 1);

			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, newIndex));

            value.ItemChanged += new EventHandler(itemChanged);

			return newIndex;
		}

		/// <summary>
		/// The non-generic entry points cast to T; a value of another type throws
		/// InvalidCastException.
		/// </summary>
		int IList.Add(Object value)
		{
			return Add((T)value);
		}

		/// <summary>
		/// Empties the dictionary, then walks the list from the end, detaching itemChanged from
		/// each item before removing it, so removed requests no longer raise list events. One Reset
		/// follows instead of per-item deletions.
		/// </summary>
		public void Clear()
		{
            m_indexedshiftChangeRequestList.Clear();

            for(int i = m_shiftChangeRequestList.Count - 1; i >= 0; i--)
            {
                ((ShiftChangeRequest)m_shiftChangeRequestList[i]).ItemChanged -= new EventHandler(itemChanged);
                m_shiftChangeRequestList.RemoveAt(i);
            }

			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		/// <summary>
		/// Membership is by TimeEventID, not by reference. A different object with the same
		/// TimeEventID counts as contained, while IndexOf searches the list by equality and may
		/// still return -1 for it.
		/// </summary>
		public bool Contains(T value)
		{
            return m_indexedshiftChangeRequestList.ContainsKey(value.TimeEventID);
		}

		bool IList.Contains(Object value)
		{
			return this.Contains((T)value);
		}

		public int IndexOf(T value)
		{
            return m_shiftChangeRequestList.IndexOf(value);
		}

		int IList.IndexOf(Object value)
		{
			return this.IndexOf((T)value);
		}

		/// <summary>
		/// Like Add but at a given position; later items shift up one place, and ItemAdded reports
		/// index.
		/// </summary>
		public void Insert(int index, T value)
		{
            m_shiftChangeRequestList.Insert(index, value);
            m_indexedshiftChangeRequestList.Add(value.TimeEventID, value);
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));

            value.ItemChanged += new EventHandler(itemChanged);
		}

		void IList.Insert(int index, Object value)
		{
			this.Insert(index, (T)value);
		}

		public bool IsFixedSize
		{
			get
            {
                return false;
            }
		}

		public bool IsReadOnly
		{
			get
            {
                return false;
            }
		}

		public void Remove(T value)
		{
			int index = this.IndexOf(value);
			// ItemDeleted is raised after removal, with the index the item had; an absent value
			// is ignored.
			if(index < 0)
				return;
			m_shiftChangeRequestList.RemoveAt(index);
            m_indexedshiftChangeRequestList.Remove(value.TimeEventID);

            value.ItemChanged -= new EventHandler(itemChanged);
			this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
		}

		void IList.Remove(Object value)
		{
			this.Remove((T)value);
		}

		/// <summary>
		/// Unlike Remove, an index outside the list throws from the List indexer before anything
		/// changes.
		/// </summary>
		public void RemoveAt(int index)
		{
            T value = m_shiftChangeRequestList[index];
            m_shiftChangeRequestList.RemoveAt(index);
            m_indexedshiftChangeRequestList.Remove(((T)value).TimeEventID);

            value.ItemChanged -= new EventHandler(itemChanged);
			this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
		}

		public T this[int index]
		{
			get
			{
                return m_shiftChangeRequestList[index];
			}
			set
            {
                // The indexer setter rewires item events and moves the dictionary entry to the
                // new item.
                if(m_shiftChangeRequestList[index] != null)
                {
                    m_shiftChangeRequestList[index].ItemChanged -= new EventHandler(itemChanged);
                    m_indexedshiftChangeRequestList.Remove(m_shiftChangeRequestList[index].TimeEventID);
                }

                m_shiftChangeRequestList[index] = value;

                if(m_shiftChangeRequestList[index] != null)
                {
                    m_shiftChangeRequestList[index].ItemChanged += new EventHandler(itemChanged);
                    m_indexedshiftChangeRequestList[value.TimeEventID] = value;
                }

				OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
            }
		}
		Object IList.this[int index]
		{
			get
			{
				return this[index];
			}
			set
			{
				this[index] = (T)value;
			}
		}

		#endregion

		#region ICollection Members

		/// <summary>
		/// Copies items into array starting at index; the array needs room for Count elements from
		/// that position.
		/// </summary>
		public void CopyTo(T[] array, int index)
		{
			for(int i = 0; i < m_shiftChangeRequestList.Count; i++)
			{
				array[i + index] = m_shiftChangeRequestList[i];
			}
		}

		/// <summary>
		/// Delegates to the inner list's non-generic CopyTo.
		/// </summary>
		void ICollection.CopyTo(Array array, int index)
		{
			((ICollection)m_shiftChangeRequestList).CopyTo(array, index);
		}

		public int Count
		{
			get { return m_shiftChangeRequestList.Count; }
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
        }



        object ICollection.SyncRoot
		{
			get { throw new NotImplementedException(); }
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Enumerates the inner list directly; the List enumerator throws if the list is modified
		/// during enumeration.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return m_shiftChangeRequestList.GetEnumerator();
		}
		#endregion
		#region IComponent Members

		public event EventHandler Disposed;

		private ISite m_site = null;
		public ISite Site
		{
			get { return m_site ; }
			set { m_site = value;}
		}

		/// <summary>
		/// Only raises Disposed; the items and their ItemChanged subscriptions stay in place.
		/// </summary>
		public void Dispose()
		{
			if(Disposed != null)
				Disposed(this , EventArgs.Empty) ;
			return;
		}

		#endregion

        /// <summary>
        /// Translates an item's ItemChanged into a ListChanged ItemChanged at that item's current
        /// position, found by a linear IndexOf.
        /// </summary>
        private void itemChanged(Object sender, EventArgs e)
        {
            int index = IndexOf((T)sender);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
        }
	}

    /// <summary>
    /// Properties read the wrapped row on each access rather than caching values, so they follow
    /// edits made to the DataSet.
    /// </summary>
    public class ShiftChangeRequest
    {
        #region Member Level Variables

        /// <summary>
        /// Source row; it is kept even after deletion so its Original values can still be read.
        /// </summary>
        TimeEventData.tblShiftBulletinBoardRow m_shiftBulletinBoardRow;
        /// <summary>
        /// Time events shown for this request: the primary shift first, then the bid shift if one
        /// was found.
        /// </summary>
        BindingList<ShiftTimeEvent> m_shiftTimeEventList;

        #endregion

        #region Constructors

        /// <summary>
        /// only use this constructor if you already have a master timeevent and a bidtimeevent
        /// </summary>
        /// <param name="shiftBulletinBoardRow"></param>
        public ShiftChangeRequest(TimeEventData.tblShiftBulletinBoardRow shiftBulletinBoardRow)
        {
            if(shiftBulletinBoardRow == null)
            {
                throw new ArgumentNullException("primaryTimeEvent", "The PrimaryTimeEventRow cannot be null");
            }

            m_shiftBulletinBoardRow = shiftBulletinBoardRow;
            // The handler is attached to the whole table, so every row change reaches this request
            // and is filtered in shiftBulletinBoardRowChanged.
            m_shiftBulletinBoardRow.Table.RowChanged += new DataRowChangeEventHandler(shiftBulletinBoardRowChanged);

            m_shiftTimeEventList = new BindingList<ShiftTimeEvent>();
            // Both events are looked up in the PrimaryTimeEventList by IDs read from the row. The
            // primary result is added whatever the lookup returns, and the bid event only when it
            // is found as a ShiftTimeEvent.
            ShiftTimeEvent primaryTimeEvent = SchedulingData.Instance.PrimaryTimeEventList.FindByTimeEventID(TimeEventID) as ShiftTimeEvent;
            m_shiftTimeEventList.Add(primaryTimeEvent);
            ShiftTimeEvent bidTimeEvent = SchedulingData.Instance.PrimaryTimeEventList.FindByTimeEventID(BidTimeEventID) as ShiftTimeEvent;
            if(bidTimeEvent != null)
                m_shiftTimeEventList.Add(bidTimeEvent);
        }

        #endregion

        #region TimeEventHandlers

        /// <summary>
        /// ResetBindings raises a Reset on the time event list so bound controls refresh all rows.
        /// </summary>
        private void shiftTimeEvent_ItemChanged(object sender, EventArgs e)
        {
            m_shiftTimeEventList.ResetBindings();
        }

        #endregion

        #region Properties

        /// <summary>
        /// A deleted DataRow throws when its current version is read, so deleted rows are read
        /// through the Original version. This keeps the ID usable for lookup and removal after
        /// deletion, and the other properties follow the same pattern.
        /// </summary>
        public Guid TimeEventID
        {
            get
            {
                if (m_shiftBulletinBoardRow.RowState == DataRowState.Deleted)
                    return (Guid)m_shiftBulletinBoardRow["TimeEventID", DataRowVersion.Original];
                else
                    return m_shiftBulletinBoardRow.TimeEventID;
            }
        }

        /// <summary>
        /// Bid fields fall back to Guid.Empty, DateTime.MinValue or empty text both when the column
        /// is null and once the row is deleted.
        /// </summary>
        public Guid BidTimeEventID
        {
            get
            {
                if(m_shiftBulletinBoardRow.RowState == DataRowState.Deleted)
                    return Guid.Empty;
                else
                    return m_shiftBulletinBoardRow.IsbTimeEventIDNull() ? Guid.Empty : m_shiftBulletinBoardRow.bTimeEventID;
            }
        }

        /// <summary>
        /// Formatted as 'LastName, FirstName', taken from Original values after deletion.
        /// </summary>
        public string EmployeeName
        {
            get
            {
                if (m_shiftBulletinBoardRow.RowState == DataRowState.Deleted)
                    return (string)m_shiftBulletinBoardRow["LastName", DataRowVersion.Original] + ", " + (string)m_shiftBulletinBoardRow["FirstName", DataRowVersion.Original];
                else
                    return m_shiftBulletinBoardRow.LastName + ", " + m_shiftBulletinBoardRow.FirstName;
            }
        }

        public string BidEmployeeName
        {
            get
            {
                if (m_shiftBulletinBoardRow.RowState == DataRowState.Deleted)
                    return (string)m_shiftBulletinBoardRow["bLastName", DataRowVersion.Original] + ", " + (string)m_shiftBulletinBoardRow["bFirstName", DataRowVersion.Original];
                else
                    return m_shiftBulletinBoardRow.bLastName + ", " + m_shiftBulletinBoardRow.bFirstName;
            }
        }

        public DateTime StartDateTime
        {
            get
            {
                if (m_shiftBulletinBoardRow.RowState == DataRowState.Deleted)
                    return (DateTime)m_shiftBulletinBoardRow["StartDateTime", DataRowVersion.Original];
                else
                    return m_shiftBulletinBoardRow.StartDateTime;
            }
        }

        public DateTime EndDateTime
        {
            get
            {
                if (m_shiftBulletinBoardRow.RowState == DataRowState.Deleted)
                    return (DateTime)m_shiftBulletinBoardRow["EndDateTime", DataRowVersion.Original];
                else
                    return m_shiftBulletinBoardRow.EndDateTime;
            }
        }

        public DateTime BidStartDateTime
        {
            get
            {
                if(m_shiftBulletinBoardRow.RowState == DataRowState.Deleted)
                    return DateTime.MinValue;
                else
                    return m_shiftBulletinBoardRow.IsbStartDateTimeNull() ? DateTime.MinValue : m_shiftBulletinBoardRow.bStartDateTime;
            }
        }

        public DateTime BidEndDateTime
        {
            get
            {
                if(m_shiftBulletinBoardRow.RowState == DataRowState.Deleted)
                    return DateTime.MinValue;
                else
                    return m_shiftBulletinBoardRow.IsbEndDateTimeNull() ? DateTime.MinValue : m_shiftBulletinBoardRow.bEndDateTime;
            }
        }

        /// <summary>
        /// Gets the notes entered by the employee.
        /// </summary>
        /// <remarks>
        /// These notes do not parallel the notes of the actual master shift as they were
        /// entered at time request was saved.
        /// </remarks>
        public string EmployeeNotes
        {
            get
            {
                if(m_shiftBulletinBoardRow.RowState == DataRowState.Deleted)
                    return string.Empty;
                else
                    return m_shiftBulletinBoardRow.IsEmployeeNotesNull() ? string.Empty : m_shiftBulletinBoardRow.EmployeeNotes;
            }
        }

        /// <summary>
        /// Gets the notes entered by the bidder's of this request.
        /// </summary>
        /// <remarks>
        /// These notes do not parallel the notes of the actual bid shift as they were
        /// entered at time request was saved.
        /// </remarks>
        public string BidNotes
        {
            get
            {
                if(m_shiftBulletinBoardRow.RowState == DataRowState.Deleted)
                    return string.Empty;
                else
                    return m_shiftBulletinBoardRow.IsBidNotesNull() ? string.Empty : m_shiftBulletinBoardRow.BidNotes;
            }
        }

        /// <summary>
        /// The getter returns empty text for a null or deleted value. The setter writes only when
        /// the column is null or the text differs, so assigning the current text leaves the row
        /// unchanged.
        /// </summary>
        public string SupervisorNotes
        {
            get
            {
                if(m_shiftBulletinBoardRow.RowState == DataRowState.Deleted)
                    return string.Empty;
                else
                    return m_shiftBulletinBoardRow.IsSupervisorNotesNull() ? string.Empty : m_shiftBulletinBoardRow.SupervisorNotes;
            }
            set
            {
                if(m_shiftBulletinBoardRow.IsSupervisorNotesNull() || m_shiftBulletinBoardRow.SupervisorNotes != value)
                    m_shiftBulletinBoardRow.SupervisorNotes = value;
            }
        }

        /// <summary>
        /// Stored as a byte column and cast to RequestState; a deleted row reports Rejected, and
        /// the setter writes only when the byte differs.
        /// </summary>
        public RequestState RequestState
        {
            get
            {
                if(m_shiftBulletinBoardRow.RowState == DataRowState.Deleted)
                    return RequestState.Rejected;
                else
                    return (RequestState)m_shiftBulletinBoardRow.RequestState;
            }
            set
            {
                if(m_shiftBulletinBoardRow.RequestState != (byte)value)
                    m_shiftBulletinBoardRow.RequestState = (byte)value;
            }
        }

        public Guid EmployeeID
        {
            get
            {
                if (m_shiftBulletinBoardRow.RowState == DataRowState.Deleted)
                    return (Guid)m_shiftBulletinBoardRow["EmployeeID", DataRowVersion.Original];
                else
                    return m_shiftBulletinBoardRow.EmployeeID;
            }
        }

        public Guid BidEmployeeID
        {
            get
            {
                // Like the other bid fields, a null bEmployeeID is returned as Guid.Empty.
                if (m_shiftBulletinBoardRow.RowState == DataRowState.Deleted)
                    return m_shiftBulletinBoardRow.IsNull(m_shiftBulletinBoardRow.Table.Columns["bEmployeeID"], DataRowVersion.Original) ? Guid.Empty : (Guid)m_shiftBulletinBoardRow["bEmployeeID", DataRowVersion.Original];
                else
                    return m_shiftBulletinBoardRow.IsbEmployeeIDNull() ? Guid.Empty : m_shiftBulletinBoardRow.bEmployeeID;
            }
        }

        /// <summary>
        /// A null value or a deleted row gives DateTime.MinValue.
        /// </summary>
        public DateTime SubmissionDateTime
        {
            get
            {
                if(m_shiftBulletinBoardRow.RowState == DataRowState.Deleted)
                    return DateTime.MinValue;
                else
                    return m_shiftBulletinBoardRow.IsSubmissionDateTimeNull() ? DateTime.MinValue : m_shiftBulletinBoardRow.SubmissionDateTime;
            }
        }

        /// <summary>
        /// After deletion, each read returns a new empty list that is not connected to later
        /// changes; otherwise the same list instance is returned every time.
        /// </summary>
        public BindingList<ShiftTimeEvent> ShiftTimeEvents
        {
            get
            {
                if(m_shiftBulletinBoardRow.RowState == DataRowState.Deleted)
                    return new BindingList<ShiftTimeEvent>();
                else
                    return m_shiftTimeEventList;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when this request's own row changes; ShiftChangeRequestList listens to it to
        /// raise a ListChanged ItemChanged.
        /// </summary>
        public event EventHandler ItemChanged;
        protected void OnItemChanged(DataRowChangeEventArgs e)
        {
            if(ItemChanged != null)
                ItemChanged(this, e);
        }

        /// <summary>
        /// Receives RowChanged for every row in the table, not only this request's row.
        /// </summary>
        private void shiftBulletinBoardRowChanged(Object sender, DataRowChangeEventArgs e)
        {
            // Once the row is detached this request unsubscribes from the table and ignores the
            // event being handled.
            if(m_shiftBulletinBoardRow.RowState == DataRowState.Detached)
            {
                m_shiftBulletinBoardRow.Table.RowChanged -= new DataRowChangeEventHandler(shiftBulletinBoardRowChanged);
                return;
            }
            
            // Only Change actions are forwarded; other actions are ignored, and rows of other
            // requests are filtered out by comparing TimeEventID.
            if(e.Action == DataRowAction.Change)
            {
                //when this is bound directly to the underlying data source we always have the master side as the object calling this event so update the list
                TimeEventData.tblShiftBulletinBoardRow eventLogRow = e.Row as TimeEventData.tblShiftBulletinBoardRow;
                if(this.TimeEventID == eventLogRow.TimeEventID)
                    this.OnItemChanged(e);
            }
        }


		#endregion
	}

	/// <summary>
	/// Sorted collection of spans keyed by start with the end as value. SortedList keeps keys
	/// ascending, and adding a second span with an existing start throws ArgumentException.
	/// </summary>
	public class SpanHolder : SortedList<DateTime,DateTime>
	{
		/// <summary>
		/// Earliest start; throws ArgumentOutOfRangeException when empty.
		/// </summary>
		public DateTime Beginning()
		{
			return this.Keys[0];
		}

		/// <summary>
		/// End of the span with the latest start, which need not be the largest end value; also
		/// throws when empty.
		/// </summary>
		public DateTime End()
		{
			return this.Values[this.Count-1];
		}

		/// <summary>
		/// A single instant counts as contained when it lies within one span, endpoints included.
		/// </summary>
		public bool  Contains(DateTime date)
		{
			return this.Contains(date,date);
		}
		/// <summary>
		/// True only if one single span covers the whole range inclusively; touching spans are not
		/// merged. Example: with 08:00–12:00 and 12:00–16:00, Contains(10:00, 14:00) is false while
		/// Contains(12:00) is true.
		/// </summary>
		public bool Contains(DateTime from,DateTime to)
		{
			foreach(KeyValuePair<DateTime , DateTime> kvp in this)
			{
				if(from >= kvp.Key && to <= kvp.Value ) 
					return true ;
			}
			return false ;
		}
	}
}
