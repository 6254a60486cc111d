/*
 * Keeps a bindable list of time events together with a dictionary that maps each TimeEventID to
 * its position, so an item's index can be found without scanning. It listens to two DataTables. A
 * change, or a rollback of a modified row, in the primary table raises ItemChanged at the matching
 * index. Adds, changes, deletes and rollbacks in the embedded table go to the parent shift's
 * embedded list, and that list's next ListChanged is relayed as ItemChanged for the parent. Add,
 * Insert, Remove, RemoveAt, the indexer setter and Clear each update the list and the dictionary
 * together, shifting stored indexes when positions move.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using jaltaRen.CCS.Common;
using System.Data;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.CCS.Data.BusinessObjects
{
    /// <summary>
    /// The constraint to PrimaryTimeEvent is what lets the list read TimeEventID and
    /// EmbeddedTimeEvents from its items.
    /// </summary>
    public class PrimaryTimeEventList<T> : IBindingList, IList, ICollection, IEnumerable, IComponent, IDisposable where T : PrimaryTimeEvent
    {
        /// <summary>
        /// Column names used to read ids straight out of DataRows from either table.
        /// </summary>
        private const string TIMEEVENTIDCOLUMN = "TimeEventID";
        private const string PARENTSHIFTIDCOLUMN = "ParentShiftID";

        private ISite m_site;
        private List<T> m_timeEventList = new List<T>();
        /// <summary>
        /// Maps TimeEventID to the item's index in m_timeEventList; it must move with every
        /// positional change, e.g. after RemoveAt(1) on [A,B,C], C's entry drops from 2 to 1.
        /// </summary>
        private Dictionary<Guid, Int32> m_indexedTimeEventList = new Dictionary<Guid, int>();

        /// <summary>
        /// Tables whose row events drive notifications; the list items themselves arrive only
        /// through Add, Insert or the indexer.
        /// </summary>
        private DataTable m_listDataSource;
        private DataTable m_embeddedListDataSource;

        /// <summary>
        /// dataTable is subscribed to at once, so it must not be null; embeddedDataTable is
        /// optional and only wired up when given.
        /// </summary>
        public PrimaryTimeEventList(DataTable dataTable, DataTable embeddedDataTable)
        {
            m_listDataSource = dataTable;

            m_listDataSource.RowChanging += new DataRowChangeEventHandler(m_listDataSource_RowChanging);
            m_listDataSource.RowChanged += new DataRowChangeEventHandler(m_listDataSource_RowChanged);

            if(embeddedDataTable != null)
            {
                m_embeddedListDataSource = embeddedDataTable;
                m_embeddedListDataSource.RowChanging += new DataRowChangeEventHandler(m_embeddedListDataSource_RowChanging);
                m_embeddedListDataSource.RowChanged += new DataRowChangeEventHandler(m_embeddedListDataSource_RowChanged);
                // Deletions go to the same handler, which switches to the Original row version for
                // deleted rows.
                m_embeddedListDataSource.RowDeleted += new DataRowChangeEventHandler(m_embeddedListDataSource_RowChanged);
            }
        }

        /// <summary>
        /// The check runs in RowChanging, before the rollback restores the row, while its state
        /// still reads Modified; rolling back an added row is ignored.
        /// </summary>
        private void m_listDataSource_RowChanging(object sender, DataRowChangeEventArgs e)
        {
            // we'll handle a single rollback to notify the bound grid to refresh
            if(e.Action == DataRowAction.Rollback && e.Row.RowState == DataRowState.Modified)
            {
                DataRow primaryTimeEventRow = e.Row;
                processPrimaryRow(primaryTimeEventRow);
            }
        }

        /// <summary>
        /// Only Change is handled here; adds and deletes in the primary table do not alter the
        /// list.
        /// </summary>
        private void m_listDataSource_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // wire up only the changes to the proper events
            if(e.Action == DataRowAction.Change)
            {
                DataRow primaryTimeEventRow = e.Row;
                processPrimaryRow(primaryTimeEventRow);
            }
        }

        private void processPrimaryRow(DataRow primaryTimeEventRow)
        {
            // The row's TimeEventID must already be in the list, or the dictionary lookup throws
            // KeyNotFoundException.
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, m_indexedTimeEventList[(Guid)primaryTimeEventRow[TIMEEVENTIDCOLUMN]]));
        }

        private void m_embeddedListDataSource_RowChanging(object sender, DataRowChangeEventArgs e)
        {
            // we'll handle a single rollback to notify the bound grid to refresh
            if(e.Action == DataRowAction.Rollback && e.Row.RowState == DataRowState.Modified)
            {
                processEmbeddedTimeEventRow(e.Row);
            }
        }

        private void m_embeddedListDataSource_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if(e.Action == DataRowAction.Change ||
                e.Action == DataRowAction.Add ||
                e.Action == DataRowAction.Delete)
            {
                processEmbeddedTimeEventRow(e.Row);
            }
        }

        /// <summary>
        /// Deleted rows can only be read through DataRowVersion.Original, so ids come from there;
        /// for a detached row neither branch runs and both ids keep their initial value.
        /// </summary>
        private void processEmbeddedTimeEventRow(DataRow embeddedTimeEventRow)
        {
            Guid parentShiftID = Guid.Empty;
            Guid embeddedTimeEventID = Guid.Empty;

            if(embeddedTimeEventRow.RowState == DataRowState.Deleted)
            {
                parentShiftID = (Guid)embeddedTimeEventRow[PARENTSHIFTIDCOLUMN, DataRowVersion.Original];
                embeddedTimeEventID = (Guid)embeddedTimeEventRow[TIMEEVENTIDCOLUMN, DataRowVersion.Original];
            }
            else if(embeddedTimeEventRow.RowState != DataRowState.Detached)
            {
                parentShiftID = (Guid)embeddedTimeEventRow[PARENTSHIFTIDCOLUMN];
                embeddedTimeEventID = (Guid)embeddedTimeEventRow[TIMEEVENTIDCOLUMN];
            }

            // Rows whose parent shift is not in this list are ignored.
            if(m_indexedTimeEventList.ContainsKey(parentShiftID))
            {
                T parentShiftTimeEvent = (T)m_timeEventList[m_indexedTimeEventList[parentShiftID]];

                if(parentShiftTimeEvent.EmbeddedTimeEvents != null)
                {
                    // Subscribing before ProcessEmbeddedChanged lets any ListChanged it raises
                    // reach EmbeddedTimeEvents_ListChanged, which removes this handler again, so
                    // each subscription serves one notification.
                    parentShiftTimeEvent.EmbeddedTimeEvents.ListChanged += new ListChangedEventHandler(EmbeddedTimeEvents_ListChanged);
                    parentShiftTimeEvent.EmbeddedTimeEvents.ProcessEmbeddedChanged(embeddedTimeEventID);
                }
            }
        }

        private void EmbeddedTimeEvents_ListChanged(object sender, ListChangedEventArgs e)
        {
            // e.NewIndex is read as a position in the embedded list; the embedded item's parent
            // shift is what gets reported.
            EmbeddedTimeEvent eventItem = (sender as EmbeddedTimeEventList)[e.NewIndex];

            T shiftTimeEvent = eventItem.ParentShiftTimeEvent as T;
           
            // IndexOf throws KeyNotFoundException if the parent shift is not in this list.
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, IndexOf(shiftTimeEvent)));

            eventItem.ParentShiftTimeEvent.EmbeddedTimeEvents.ListChanged -= new ListChangedEventHandler(EmbeddedTimeEvents_ListChanged);
        }

        /// <summary>
        /// Returns null for an unknown id, whereas IndexOf throws.
        /// </summary>
        public T FindByTimeEventID(Guid timeEventID)
        {
            T findResult = null;

            if(m_indexedTimeEventList.ContainsKey(timeEventID))
            {
                findResult = m_timeEventList[m_indexedTimeEventList[timeEventID]];
            }

            return findResult;
        }

        #region IBindingList Members

        public bool AllowEdit
        {
            get { return true; }
        }

        /// <summary>
        /// New items cannot be created through binding; AddNew below throws.
        /// </summary>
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
        /// Does nothing when there are no subscribers.
        /// </summary>
        protected void OnListChanged(ListChangedEventArgs e)
        {
            if(ListChanged != null)
            {
                ListChanged(this, e);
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

        /// <summary>
        /// These members throw, in line with SupportsSearching and SupportsSorting returning false.
        /// </summary>
        void IBindingList.AddIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        object IBindingList.AddNew()
        {
            throw new NotSupportedException();
        }

        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            throw new NotSupportedException();
        }

        int IBindingList.Find(PropertyDescriptor property, object key)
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
        /// Always appends, but a duplicate TimeEventID is not indexed, so the dictionary keeps
        /// pointing at the first copy; ItemAdded fires only after both updates.
        /// </summary>
        public int Add(T value)
        {
            m_timeEventList.Add(value);
            int index = (m_timeEventList.Count-1);

            if(!m_indexedTimeEventList.ContainsKey(value.TimeEventID))
            {
                m_indexedTimeEventList.Add(value.TimeEventID, index);
            }
            
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));

            return index;
        }

        int IList.Add(object value)
        {
            return Add((T)value);
        }

        /// <summary>
        /// The dictionary is cleared first and one Reset with index -1 is raised, instead of a
        /// delete notice per item.
        /// </summary>
        public void Clear()
        {
            m_indexedTimeEventList.Clear();

            for(int i=m_timeEventList.Count-1; i>=0; i--)
            {
                m_timeEventList.RemoveAt(i);
            }

            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// Matches by TimeEventID, so a different object with the same id counts as contained.
        /// </summary>
        public bool Contains(T value)
        {
            return m_indexedTimeEventList.ContainsKey(value.TimeEventID);
        }

        bool IList.Contains(object value)
        {
            return Contains((T)value);
        }

        /// <summary>
        /// An unknown id throws KeyNotFoundException rather than returning -1; call Contains first
        /// when unsure.
        /// </summary>
        public int IndexOf(T value)
        {
            return m_indexedTimeEventList[value.TimeEventID];
        }

        int IList.IndexOf(object value)
        {
            return IndexOf((T)value);
        }

        /// <summary>
        /// Example: with [A,B,C] at 0,1,2, Insert(1,X) moves B to 2 and C to 3, then maps X to 1.
        /// Keys are copied to an array first because a Dictionary cannot be changed while its Keys
        /// are enumerated; an id already present makes the final Add throw ArgumentException.
        /// </summary>
        public void Insert(int index, T value)
        {
            m_timeEventList.Insert(index, value);

            Guid[] keyList = new Guid[m_indexedTimeEventList.Keys.Count];
            m_indexedTimeEventList.Keys.CopyTo(keyList, 0);

            foreach(Guid key in keyList)
            {
                if(m_indexedTimeEventList[key] >= index)
                {
                    m_indexedTimeEventList[key] += 1;                    
                }
            }

            m_indexedTimeEventList.Add(value.TimeEventID, index);

            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
        }

        void IList.Insert(int index, object value)
        {
            Insert(index, (T)value);
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Remove(T value)
        {
            // The index is captured first, and ItemDeleted fires while the item is still in place,
            // so handlers can still read it at that index.
            int tmpIndex = IndexOf(value);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, tmpIndex));

            m_timeEventList.Remove(value);
            m_indexedTimeEventList.Remove(value.TimeEventID);

            Guid[] keyList = new Guid[m_indexedTimeEventList.Keys.Count];

            m_indexedTimeEventList.Keys.CopyTo(keyList, 0);

            // Every entry at or past the removed index moves down one, e.g. removing index 1 from
            // [A,B,C] takes C from 2 to 1.
            foreach(Guid timeEventID in keyList)
            {
                if(m_indexedTimeEventList[timeEventID] >= tmpIndex)
                {
                    m_indexedTimeEventList[timeEventID] -= 1;                    
                }
            }
        }

        void IList.Remove(object value)
        {
            Remove((T)value);
        }

        public void RemoveAt(int index)
        {
            // As in Remove, the notification goes out before the item is taken out of the list and
            // the dictionary.
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));

            T removedItem = m_timeEventList[index];
            m_timeEventList.RemoveAt(index);
            m_indexedTimeEventList.Remove(removedItem.TimeEventID);

            Guid[] keyList = new Guid[m_indexedTimeEventList.Keys.Count];

            m_indexedTimeEventList.Keys.CopyTo(keyList, 0);

            foreach(Guid timeEventKey in keyList)
            {
                if(m_indexedTimeEventList[timeEventKey] >= index)
                {
                    m_indexedTimeEventList[timeEventKey] -= 1;                    
                }
            }
        }

        public T this[int index]
        {
            get
            {
                return m_timeEventList[index];
            }
            // Drops the old item's id, stores the new one at the same index and raises
            // ItemChanged; null is allowed on either side, and an id already mapped elsewhere
            // makes Add throw ArgumentException.
            set
            {
                if(m_timeEventList[index] != null)
                {
                    m_indexedTimeEventList.Remove(m_timeEventList[index].TimeEventID);
                }

                m_timeEventList[index] = value;

                if(m_timeEventList[index] != null)
                {
                    m_indexedTimeEventList.Add(m_timeEventList[index].TimeEventID, index);
                }

                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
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
                this[index] = (T)value;
            }
        }
        #endregion

        #region ICollection Members

        /// <summary>
        /// Writes Count items starting at array[index]; the array needs that much room past index.
        /// </summary>
        public void CopyTo(T[] array, int index)
        {
            for(int i=0; i<m_timeEventList.Count; i++)
            {
                array[i+index] = m_timeEventList[i];
            }
        }

        void ICollection.CopyTo(Array array, int index)
        {
            // The non-generic array must really be a T[], or the cast throws InvalidCastException.
            CopyTo((T[])array, index);
        }

        public int Count
        {
            get { return (m_timeEventList.Count); }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        /// <summary>
        /// No synchronisation object is offered; IsSynchronized reports false.
        /// </summary>
        object ICollection.SyncRoot
        {
            get { throw new NotSupportedException(); }
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            // Enumerates the inner List<T>, so changing the list while enumerating throws
            // InvalidOperationException.
            return ((IEnumerable)m_timeEventList).GetEnumerator();
        }

        #endregion

        #region IComponent Members

        public event EventHandler Disposed;

        public ISite Site
        {
            get { return m_site; }
            set { m_site = value; }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Detaches the DataTable handlers and raises Disposed.
        /// </summary>
        public void Dispose()
        {
            // Delegates compare by target and method, so these new instances remove the handlers
            // added in the constructor.
            m_listDataSource.RowChanging -= new DataRowChangeEventHandler(m_listDataSource_RowChanging);
            m_listDataSource.RowChanged -= new DataRowChangeEventHandler(m_listDataSource_RowChanged);

            if(m_embeddedListDataSource != null)
            {
                m_embeddedListDataSource.RowChanging -= new DataRowChangeEventHandler(m_embeddedListDataSource_RowChanging);
                m_embeddedListDataSource.RowChanged -= new DataRowChangeEventHandler(m_embeddedListDataSource_RowChanged);
                m_embeddedListDataSource.RowDeleted -= new DataRowChangeEventHandler(m_embeddedListDataSource_RowChanged);
            }

            if(Disposed != null)
            {
                Disposed(this, EventArgs.Empty);
            }
        }

        #endregion

    }
}
