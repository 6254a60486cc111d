/*
 * Maintains a live view of SchedulingData.Instance.PrimaryTimeEventList, limited to a date range,
 * for data binding. An event belongs to the view when it overlaps the range, meaning its start is
 * before EndDateTime and its end is after StartDateTime. Setup subscribes to the source list's
 * ListChanged and runs the first filter. After that, source adds, changes and deletions are
 * mirrored one item at a time, while a source Reset or a new range triggers a full re-filter. A
 * List keeps binding order and a SortedDictionary keyed by TimeEventID answers membership; every
 * change updates both. Dispose drops the subscription, and the view rejects all edits made through
 * IList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using jaltaRen.CCS.Data.Properties;

namespace jaltaRen.CCS.Data.BusinessObjects
{
    public class FilteredPrimaryTimeEventList : IBindingList, IComponent
    {
        /// <summary>
        /// Ordered contents seen by binders; indexes in ListChanged refer to this list, not to the
        /// source.
        /// </summary>
        private List<PrimaryTimeEvent> m_filteredPrimaryTimeEventList;
        /// <summary>
        /// The same items keyed by TimeEventID for fast lookup; every add and remove below updates
        /// it together with the list so the two always hold the same events.
        /// </summary>
        private SortedDictionary<Guid, PrimaryTimeEvent> m_indexedFilteredPrimaryTimeEventList;
        private DateTime m_startDateTime;
        private DateTime m_endDateTime;

        #region IComponent Members
        public event EventHandler Disposed;

        public ISite Site { get; set; }
        #endregion

        #region .ctor()
        public FilteredPrimaryTimeEventList()
        {
            m_indexedFilteredPrimaryTimeEventList = new SortedDictionary<Guid, PrimaryTimeEvent>();
            m_filteredPrimaryTimeEventList = new List<PrimaryTimeEvent>();
            // MinValue and MaxValue leave the range unbounded until a caller narrows it, so the
            // first filter admits almost every source event.
            m_startDateTime = DateTime.MinValue;
            m_endDateTime = DateTime.MaxValue;
        }
        #endregion
        #region BeginFilter
        /// <summary>
        /// List that are re-filtering must not report changes since all indexes will
        /// become invalid immediately following.
        /// </summary>
        public event EventHandler BeginFilter;
        /// <summary>
        /// Raised by performFilter before it sends any ListChanged for a re-filter, and only when
        /// the re-filter actually changes membership.
        /// </summary>
        protected void OnBeginFilter()
        {
            if (BeginFilter != null)
            {
                BeginFilter(this, EventArgs.Empty);
            }
        }
        #endregion

        #region EndFilter()
        /// <summary>
        /// Lists should now regenerate themselves.
        /// </summary>
        public event EventHandler EndFilter;
        /// <summary>
        /// Raised after the last ListChanged of a re-filter; it is paired one-to-one with
        /// BeginFilter.
        /// </summary>
        protected void OnEndFilter()
        {
            if (EndFilter != null)
            {
                EndFilter(this, EventArgs.Empty);
            }
        }
        #endregion


        #region Setup()

        /// <summary>
        /// Performs a filtered refresh based on the dates specificed in StartDateTime and
        /// EndDateTime.
        /// </summary>
        public void Setup()
        {
            // Subscribing before filtering ensures later source changes reach the handler below;
            // until Setup runs, the view only changes when the range is set.
            SchedulingData.Instance.PrimaryTimeEventList.ListChanged += new ListChangedEventHandler(m_sourcePrimaryTimeEventList_ListChanged);
            performFilter();
        }
        #endregion

        #region FindByTimeEventID(Guid timeEventID)
        public PrimaryTimeEvent FindByTimeEventID(Guid timeEventID)
        {
            PrimaryTimeEvent filteredEvent = null;

            // Returns null for an ID that is not currently in the view, including source events
            // that fall outside the range.
            if (m_indexedFilteredPrimaryTimeEventList.ContainsKey(timeEventID))
            {
                filteredEvent = m_indexedFilteredPrimaryTimeEventList[timeEventID];
            }

            return filteredEvent;
        }
        #endregion

        #region StartDateTime
        /// <summary>
        /// Gets and sets the start date/time by which to filter.  If this value is changed
        /// a re-filter will place against the data.  It is recommended that this value and
        /// EndDateTime are set together to prevent multiple re-filtering operations.
        /// </summary>
        public DateTime StartDateTime
        {
            get
            {
                return m_startDateTime;
            }
            set
            {
                // Re-filters only on an actual change, so assigning the current value does
                // nothing.
                if (m_startDateTime != value)
                {
                    m_startDateTime = value;
                    performFilter();
                }
            }
        }
        #endregion

        #region EndDateTime
        /// <summary>
        /// Gets and sets the end date/time by which to filter.  If this value is changed
        /// a re-filter will place against the data.  It is recommended that this value and
        /// StartDateTime are set together to prevent multiple re-filtering operations.
        /// </summary>
        public DateTime EndDateTime
        {
            get
            {
                return m_endDateTime;
            }
            set
            {
                // As with StartDateTime, an unchanged value skips the re-filter.
                if (m_endDateTime != value)
                {
                    m_endDateTime = value;
                    performFilter();
                }
            }
        }
        #endregion

        #region SetFilterRange(DateTime startDateTime, DateTime endDateTime)
        /// <summary>
        /// A convenience method to allow setting the filter range at one and re-filtering the data
        /// only a single time.  Setting the two properties separately would re-filter the data twice.
        /// </summary>
        /// <param name="startDateTime">The starting date/time for the range</param>
        /// <param name="endDateTime">The ending date/time date/time</param>
        public void SetFilterRange(DateTime startDateTime, DateTime endDateTime)
        {
            // A re-filter runs if either bound differs; both fields are set first so that the
            // single filter sees the final range.
            if (startDateTime != m_startDateTime || endDateTime != m_endDateTime)
            {
                m_startDateTime = startDateTime;
                m_endDateTime = endDateTime;
                performFilter();
            }
        }
        #endregion

        #region performFilter()
        /// <summary>
        /// Performs a filter of the data based on the current settings.  If the filter
        /// result is equal to or above the Settings.Default.ScrollResetThreshold then
        /// the filter will merely complete and then report a single Reset.  Below the
        /// threshold, item by item will be evaluated to determine whether they need to
        /// be removed or added.
        /// </summary>
        private void performFilter()
        {
            // Maps source position to event for every in-range event not yet in the view.
            Dictionary<int, PrimaryTimeEvent> addIndexItems = new Dictionary<int, PrimaryTimeEvent>();
            // Starts as the whole current view; each in-range event found in the source is struck
            // off, so whatever remains must be removed.
            Dictionary<Guid, PrimaryTimeEvent> undiscoveredItems = new Dictionary<Guid, PrimaryTimeEvent>();
            for (int ctr = 0; ctr < m_filteredPrimaryTimeEventList.Count; ctr++)
            {
                undiscoveredItems.Add(m_filteredPrimaryTimeEventList[ctr].TimeEventID, m_filteredPrimaryTimeEventList[ctr]);
            }


            for (int ctr = 0; ctr < SchedulingData.Instance.PrimaryTimeEventList.Count; ctr++)
            {
                PrimaryTimeEvent primaryTimeEvent = SchedulingData.Instance.PrimaryTimeEventList[ctr];

                // An event that only touches the range at a boundary is excluded: with a range of
                // 08:00 to 12:00, an event from 12:00 to 13:00 fails because its start equals the
                // end.
                if (primaryTimeEvent.StartDateTime >= m_endDateTime || primaryTimeEvent.EndDateTime <= m_startDateTime)
                {
                    // Do not add.  We don't need logic to remove because if it was added
                    // it'll get removed in the logic after this.
                }
                else
                {  // fits!
                    if (!m_indexedFilteredPrimaryTimeEventList.ContainsKey(primaryTimeEvent.TimeEventID))
                    {
                        // The source position only serves as a unique key here; the item is later
                        // appended at the end of the view.
                        addIndexItems.Add(ctr, primaryTimeEvent);
                    }
                    else
                    {
                        // Still in range and already shown, so the event must not be removed.
                        undiscoveredItems.Remove(primaryTimeEvent.TimeEventID);
                    }
                }
            }

            // With no additions and no removals, the method returns without raising BeginFilter,
            // EndFilter or ListChanged.
            if (addIndexItems.Count + undiscoveredItems.Count <= 0)
            {
                return;
            }

            OnBeginFilter();
            // Small change sets are reported item by item; at or above
            // Settings.Default.ScrollResetThreshold the view is rebuilt and a single Reset is
            // sent. Example: the view holds A and B and the in-range source events are B and C. B
            // is struck off, leaving A to remove and C to add, for a total of 2. With a threshold
            // above 2, binders get ItemDeleted for A and then ItemAdded for C.
            if (addIndexItems.Count + undiscoveredItems.Count < Settings.Default.ScrollResetThreshold)
            {
                // The keys are copied to an array because a Dictionary cannot be read by position.
                Guid[] undiscoveredIds = new Guid[undiscoveredItems.Keys.Count];
                undiscoveredItems.Keys.CopyTo(undiscoveredIds, 0);

                for (int ctr = 0; ctr < undiscoveredItems.Count; ctr++)
                {
                    PrimaryTimeEvent primaryTimeEvent = undiscoveredItems[undiscoveredIds[ctr]];

                    // Each index is looked up fresh because every earlier removal shifts later
                    // positions down.
                    int removalIndex = m_filteredPrimaryTimeEventList.IndexOf(primaryTimeEvent);

                    // Raised before RemoveAt so that the reported index still points at the
                    // departing item.
                    OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, removalIndex));
                    m_filteredPrimaryTimeEventList.RemoveAt(removalIndex);
                    m_indexedFilteredPrimaryTimeEventList.Remove(primaryTimeEvent.TimeEventID);
                }

                int[] additionIndexes = new int[addIndexItems.Keys.Count];
                addIndexItems.Keys.CopyTo(additionIndexes, 0);

                for (int ctr = 0; ctr < addIndexItems.Count; ctr++)
                {
                    PrimaryTimeEvent primaryTimeEvent = addIndexItems[additionIndexes[ctr]];
                    // New items go to the end of the view regardless of their source position, so
                    // after itemised updates the view's order can differ from the source order.
                    m_filteredPrimaryTimeEventList.Add(primaryTimeEvent);
                    m_indexedFilteredPrimaryTimeEventList.Add(primaryTimeEvent.TimeEventID, primaryTimeEvent);

                    OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, m_filteredPrimaryTimeEventList.Count - 1));
                }
            }
            else
            {
                // Both stores are cleared and refilled with the same overlap test, in source
                // order, without any per-item events.
                m_filteredPrimaryTimeEventList.Clear();
                m_indexedFilteredPrimaryTimeEventList.Clear();

                for (int ctr = 0; ctr < SchedulingData.Instance.PrimaryTimeEventList.Count; ctr++)
                {
                    PrimaryTimeEvent primaryTimeEvent = SchedulingData.Instance.PrimaryTimeEventList[ctr];

                    if (primaryTimeEvent.StartDateTime >= m_endDateTime || primaryTimeEvent.EndDateTime <= m_startDateTime)
                    {
                        // Do not add.
                    }
                    else
                    {  // fits!
                        m_filteredPrimaryTimeEventList.Add(primaryTimeEvent);
                        m_indexedFilteredPrimaryTimeEventList.Add(primaryTimeEvent.TimeEventID, primaryTimeEvent);
                    }
                }
                // Index -1 with Reset tells binders to reread everything.
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
            OnEndFilter();
        }
        #endregion

        #region m_sourceTimeEventList_ListChanged(object sender, ListChangedEventArgs e)
        /// <summary>
        /// Mirrors one source change into the view. ItemAdded and ItemChanged read the event at
        /// e.NewIndex in the source and apply the overlap test, so an edit can move an event into
        /// or out of the view. Change types not tested below, such as ItemMoved, are ignored.
        /// </summary>
        private void m_sourcePrimaryTimeEventList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                PrimaryTimeEvent primaryTimeEvent =
                    SchedulingData.Instance.PrimaryTimeEventList[e.NewIndex];

                // The same overlap test as in performFilter, written the positive way round.
                if (
                    primaryTimeEvent.StartDateTime < m_endDateTime
                    &&
                    primaryTimeEvent.EndDateTime > m_startDateTime
                    )
                { // belongs in our list.
                    m_filteredPrimaryTimeEventList.Add(primaryTimeEvent);
                    m_indexedFilteredPrimaryTimeEventList.Add(primaryTimeEvent.TimeEventID, primaryTimeEvent);
                    OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, m_filteredPrimaryTimeEventList.Count - 1));
                }
            }

            else if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                PrimaryTimeEvent primaryTimeEvent =
                    SchedulingData.Instance.PrimaryTimeEventList[e.NewIndex];

                // A tracked event stays if it still overlaps, reported as ItemChanged at its view
                // position, or leaves if an edit moved it out of range.
                if (m_indexedFilteredPrimaryTimeEventList.ContainsKey(primaryTimeEvent.TimeEventID))
                {  // we are watching it
                    if (
                         primaryTimeEvent.StartDateTime < m_endDateTime
                        &&
                        primaryTimeEvent.EndDateTime > m_startDateTime
                        )
                    { // belongs in our list.
                        // The view position is looked up because it generally differs from the
                        // source index e.NewIndex.
                        int changeIndex = m_filteredPrimaryTimeEventList.IndexOf(primaryTimeEvent);
                        OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, changeIndex));
                    }
                    else
                    {
                        int removeIndex = m_filteredPrimaryTimeEventList.IndexOf(primaryTimeEvent);
                        // ItemDeleted is raised before the removal so that the index is still
                        // valid for handlers.
                        OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, removeIndex));
                        m_filteredPrimaryTimeEventList.RemoveAt(removeIndex);
                        m_indexedFilteredPrimaryTimeEventList.Remove(primaryTimeEvent.TimeEventID);
                    }
                }
                else
                {  // we aren't watching it, should we be?
                    // An untracked event edited into range is appended in the same way as a newly
                    // added source item.
                    if (
                        primaryTimeEvent.StartDateTime < m_endDateTime
                        &&
                        primaryTimeEvent.EndDateTime > m_startDateTime
                        )
                    { // belongs in our list.
                        m_filteredPrimaryTimeEventList.Add(primaryTimeEvent);
                        m_indexedFilteredPrimaryTimeEventList.Add(primaryTimeEvent.TimeEventID, primaryTimeEvent);
                        OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, m_filteredPrimaryTimeEventList.Count - 1));
                    }
                }
            }

            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // Reads the event at e.NewIndex in the source and, if the view tracks its ID,
                // removes it from both stores.
                PrimaryTimeEvent primaryTimeEvent =
                    SchedulingData.Instance.PrimaryTimeEventList[e.NewIndex];

                if (m_indexedFilteredPrimaryTimeEventList.ContainsKey(primaryTimeEvent.TimeEventID))
                {
                    int removeIndex = m_filteredPrimaryTimeEventList.IndexOf(primaryTimeEvent);
                    OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, removeIndex));
                    m_filteredPrimaryTimeEventList.RemoveAt(removeIndex);
                    m_indexedFilteredPrimaryTimeEventList.Remove(primaryTimeEvent.TimeEventID);
                }
            }

            else if (e.ListChangedType == ListChangedType.Reset)
            { // rebuild this event we are a filter....we cannot pass the word along, the indexes are all wrong
                // Source indexes are unusable after a Reset, so the whole view is recomputed; that
                // may itself send a Reset or itemised events.
                performFilter();
            }
        }

        #endregion

        #region IBindingList Members
        #region AddIndex()
        void IBindingList.AddIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region AddNew()
        object IBindingList.AddNew()
        {
            throw new NotSupportedException();
        }
        #endregion

        #region AllowEdit
        public bool AllowEdit
        {
            get
            {
                // Editing follows the source list, since the view hands out the source's own event
                // objects.
                return SchedulingData.Instance.PrimaryTimeEventList.AllowEdit;
            }
        }
        #endregion

        #region AllowNew
        public bool AllowNew
        {
            get
            {
                // Membership is controlled only by the range and the source; the IList Add,
                // Insert, Remove, RemoveAt and Clear all throw.
                return false;
            }
        }
        #endregion

        #region AllowRemove
        public bool AllowRemove
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region ApplySort()
        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Find()
        int IBindingList.Find(PropertyDescriptor property, object key)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region IsSorted
        public bool IsSorted
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region ListChanged
        public event ListChangedEventHandler ListChanged;
        protected void OnListChanged(ListChangedEventArgs e)
        {
            if (ListChanged != null)
            {
                ListChanged(this, e);
            }
        }
        #endregion

        #region RemoveIndex
        void IBindingList.RemoveIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region RemoveSort()
        void IBindingList.RemoveSort()
        {
            throw new NotSupportedException();
        }
        #endregion

        #region SortDirection
        ListSortDirection IBindingList.SortDirection
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        #endregion

        #region SortProperty()
        PropertyDescriptor IBindingList.SortProperty
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        #endregion

        #region SupportsChangeNotification
        public bool SupportsChangeNotification
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region SupportsSearching
        public bool SupportsSearching
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region SupportsSorting
        public bool SupportsSorting
        {
            get
            {
                return false;
            }
        }
        #endregion
        #endregion

        #region IList Members
        #region Add()
        int IList.Add(object value)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Clear()
        void IList.Clear()
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Contains()
        /// <summary>
        /// Checks membership through the ID dictionary rather than scanning the list. A null
        /// argument, including any non-PrimaryTimeEvent cast through IList, throws
        /// NullReferenceException when TimeEventID is read.
        /// </summary>
        public bool Contains(PrimaryTimeEvent value)
        {
            return m_indexedFilteredPrimaryTimeEventList.ContainsKey(value.TimeEventID);
        }
        bool IList.Contains(object value)
        {
            return Contains(value as PrimaryTimeEvent);
        }
        #endregion

        #region IndexOf()
        /// <summary>
        /// Searches in view order and returns -1 when the event is absent.
        /// </summary>
        public int IndexOf(PrimaryTimeEvent value)
        {
            return m_filteredPrimaryTimeEventList.IndexOf(value);
        }
        int IList.IndexOf(object value)
        {
            return IndexOf(value as PrimaryTimeEvent);
        }
        #endregion

        #region Insert()
        void IList.Insert(int index, object value)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region IsFixedSize
        public bool IsFixedSize
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region IsReadOnly
        public bool IsReadOnly
        {
            get
            {
                // The view is read-only exactly when the source list is.
                return ((IList)SchedulingData.Instance.PrimaryTimeEventList).IsReadOnly;
            }
        }
        #endregion

        #region Remove()
        void IList.Remove(object value)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region RemoveAt()
        void IList.RemoveAt(int index)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Indexer
        public PrimaryTimeEvent this[int index]
        {
            get
            {
                // Out-of-range indexes, including negative ones, return null rather than throwing.
                return (index < 0 || index >= m_filteredPrimaryTimeEventList.Count) ?
                    null : m_filteredPrimaryTimeEventList[index];
            }
            set
            {
                // Items cannot be replaced; the IList setter forwards here and also throws.
                throw new NotSupportedException();
            }
        }
        object IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                this[index] = value as PrimaryTimeEvent;
            }
        }
        #endregion
        #endregion

        #region ICollection Members
        #region CopyTo()
        public void CopyTo(PrimaryTimeEvent[] array, int index)
        {
            m_filteredPrimaryTimeEventList.CopyTo(array, index);
        }
        void ICollection.CopyTo(Array array, int index)
        {
            // Needs a PrimaryTimeEvent[]-compatible array; other arrays throw
            // InvalidCastException.
            CopyTo((PrimaryTimeEvent[])array, index);
        }
        #endregion

        #region Count
        public int Count
        {
            get
            {
                return m_filteredPrimaryTimeEventList.Count;
            }
        }
        #endregion

        #region IsSynchronized
        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region SyncRoot
        object ICollection.SyncRoot
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        #endregion
        #endregion

        #region IEnumerable Members
        #region GetEnumerator()
        public IEnumerator GetEnumerator()
        {
            // Enumerates the live view; any source change that alters the view during enumeration
            // makes the enumerator throw.
            return m_filteredPrimaryTimeEventList.GetEnumerator();
        }
        #endregion
        #endregion

        #region IDisposable Members
        #region Dispose()
        public void Dispose()
        {
            // A new delegate for the same method and target compares equal, so this removes the
            // subscription made in Setup. Without it, the shared source list would keep this view
            // alive and updating.
            SchedulingData.Instance.PrimaryTimeEventList.ListChanged -= new ListChangedEventHandler(m_sourcePrimaryTimeEventList_ListChanged);
            if (Disposed != null)
            {
                Disposed(this, EventArgs.Empty);
            }
        }
        #endregion
        #endregion
    }
}
