/*
 * Holds an in-memory list of EmbeddedTimeEvent objects and exposes it to data binding through
 * IBindingList. Every add, insert, remove and clear raises ListChanged with the affected position.
 * Sorting, searching, indexes, AddNew and replacing an item by index all throw
 * NotSupportedException, so binders can only read the list and react to its notifications. The
 * list starts empty whatever DataTable is passed in; items arrive only through Add and Insert.
 * ProcessEmbeddedChanged lets an owner announce that one contained event was recalculated without
 * changing which events the list holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using ContactCenterManagement = jaltaRen.Framework.ContactCenterManagement;

namespace jaltaRen.CCS.Data.BusinessObjects
{
    public class EmbeddedTimeEventList : IBindingList, IComponent
    {
        /// <summary>
        /// Backing store for every list operation; indexes reported in ListChanged events are
        /// positions in this list.
        /// </summary>
        List<EmbeddedTimeEvent> m_filteredEmbeddedTimeEventList;

        private DataTable m_listDataSource;

        #region ISite Members
        /// <summary>
        /// Holds whatever container site is assigned through Site; nothing in this class reads it.
        /// </summary>
        private ISite m_site;
        #endregion

        #region .ctor()
        /// <summary>
        /// Starts with an empty list; neither parameter adds items, so callers must Add each event
        /// after construction.
        /// </summary>
        public EmbeddedTimeEventList(Guid parentShiftID, DataTable dataTable)
        {
            m_filteredEmbeddedTimeEventList = new List<EmbeddedTimeEvent>();

            m_listDataSource = dataTable;
        }
        #endregion

        #region ProcessEmbeddedChanged(Guid embeddedTimeEventID)

        /// <summary>
        /// Processes any changes with a TimeEvent that can affect the calculation of the
        /// embedded TimeEvents.
        /// </summary>
        /// <param name="embeddedTimeEventID"></param>
        public void ProcessEmbeddedChanged(Guid embeddedTimeEventID)
        {
            // Linear scan by TimeEventID; only the first match is reported, and an ID not in the
            // list raises nothing. Example: if the event sits at position 2, binders receive
            // ItemChanged with NewIndex 2 and refresh only that row.
            for (int ctr = 0; ctr < m_filteredEmbeddedTimeEventList.Count; ctr ++)
            {
                if (m_filteredEmbeddedTimeEventList[ctr].TimeEventID == embeddedTimeEventID)
                {
                    OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, ctr));
                    break;
                }
            }
        }
        #endregion

        #region IBindingList Members
        #region AddIndex(PropertyDescriptor property)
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
        /// <summary>
        /// The indexer setter throws, so edits reach binders only through the items' own properties
        /// and ProcessEmbeddedChanged.
        /// </summary>
        public bool AllowEdit
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region AllowNew
        /// <summary>
        /// Matches AddNew, which throws, so binders cannot create rows.
        /// </summary>
        public bool AllowNew
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region AllowRemove
        /// <summary>
        /// Binders are told removal is not allowed, although Remove and RemoveAt remain callable
        /// from code.
        /// </summary>
        public bool AllowRemove
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region ApplySort(PropertyDescriptor property, ListSortDirection direction)
        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Find(PropertyDescriptor property, object key)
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
        /// <summary>
        /// Raises ListChanged only when there is a subscriber; every mutating method in this class
        /// routes through here.
        /// </summary>
        protected void OnListChanged(ListChangedEventArgs e)
        {
            if (ListChanged != null)
            {
                ListChanged(this, e);
            }
        }
        #endregion

        #region RemoveIndex(PropertyDescriptor property)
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

        #region SortProperty
        PropertyDescriptor IBindingList.SortProperty
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        #endregion

        #region SupportsChangeNotification
        /// <summary>
        /// True because each mutating method raises ListChanged.
        /// </summary>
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
        #region Add(EmbeddedTimeEvent embeddedTimeEvent)
        /// <summary>
        /// Appends and reports ItemAdded at the new last position, which is also the returned
        /// index; with three items already present, the new one is reported and returned as 3.
        /// </summary>
        public int Add(EmbeddedTimeEvent embeddedTimeEvent)
        {
            m_filteredEmbeddedTimeEventList.Add(embeddedTimeEvent);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, m_filteredEmbeddedTimeEventList.Count - 1));
            return m_filteredEmbeddedTimeEventList.Count - 1;
        }
        int System.Collections.IList.Add(object value)
        {
            // A value of another type becomes null through the as cast and is passed on as null.
            return Add(value as EmbeddedTimeEvent);
        }
        #endregion

        #region Clear()
        public void Clear()
        {
            m_filteredEmbeddedTimeEventList.Clear();
            // Reset with index -1 tells binders to reread the whole list rather than a single
            // position.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
        #endregion

        #region Contains(EmbeddedTimeEvent value)
        /// <summary>
        /// Uses the List search, so equality follows EmbeddedTimeEvent's Equals.
        /// </summary>
        public bool Contains(EmbeddedTimeEvent value)
        {
            return m_filteredEmbeddedTimeEventList.Contains(value);
        }
        bool System.Collections.IList.Contains(object value)
        {
            return Contains(value as EmbeddedTimeEvent);
        }
        #endregion

        #region IndexOf(EmbeddedTimeEvent value)
        public int IndexOf(EmbeddedTimeEvent value)
        {
            return m_filteredEmbeddedTimeEventList.IndexOf(value);
        }
        int System.Collections.IList.IndexOf(object value)
        {
            return IndexOf(value as EmbeddedTimeEvent);
        }
        #endregion

        #region Insert(int index, EmbeddedTimeEvent embeddedTimeEvent)
        /// <summary>
        /// The index must lie between 0 and Count, or List.Insert throws before any event is
        /// raised; later items shift up by one, and the event reports the requested index.
        /// </summary>
        public void Insert(int index, EmbeddedTimeEvent embeddedTimeEvent)
        {
            m_filteredEmbeddedTimeEventList.Insert(index, embeddedTimeEvent);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
        }
        void System.Collections.IList.Insert(int index, object value)
        {
            Insert(index, value as EmbeddedTimeEvent);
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
                return false;
            }
        }
        #endregion

        #region Remove(EmbeddedTimeEvent embeddedTimeEvent)
        /// <summary>
        /// Removes the specified embedded time event from the list.
        /// </summary>
        /// <param name="embeddedTimeEvent"></param>
        public void Remove(EmbeddedTimeEvent embeddedTimeEvent)
        {
            // Looks up the position first because the ItemDeleted event must carry it; an item
            // that is not in the list leaves the list untouched and raises nothing.
            int removeIndex = m_filteredEmbeddedTimeEventList.IndexOf(embeddedTimeEvent);

            if (removeIndex > -1)
            {
                // The event is raised while the item is still in the list, so handlers can still
                // read it at removeIndex.
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, removeIndex));
                m_filteredEmbeddedTimeEventList.Remove(embeddedTimeEvent);
            }
        }
        void System.Collections.IList.Remove(object value)
        {
            Remove(value as EmbeddedTimeEvent);
        }
        #endregion

        #region RemoveAt(int index)
        public void RemoveAt(int index)
        {
            // Raised before removal, as in Remove; an out-of-range index still raises the event,
            // after which List.RemoveAt throws ArgumentOutOfRangeException.
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
            m_filteredEmbeddedTimeEventList.RemoveAt(index);
        }
        #endregion

        #region this[int index]
        public EmbeddedTimeEvent this[int index]
        {
            get
            {
                return m_filteredEmbeddedTimeEventList[index];
            }
            set
            {
                // Items cannot be replaced by position; the IList indexer setter forwards here and
                // throws too.
                throw new NotSupportedException();
            }
        }
        object System.Collections.IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                this[index] = value as EmbeddedTimeEvent;
            }
        }
        #endregion
        #endregion

        #region ICollection Members
        #region CopyTo(EmbeddedTimeEvent[] array, int index)
        public void CopyTo(EmbeddedTimeEvent[] array, int index)
        {
            m_filteredEmbeddedTimeEventList.CopyTo(array, index);
        }
        void System.Collections.ICollection.CopyTo(Array array, int index)
        {
            // The cast needs an EmbeddedTimeEvent[]-compatible array; any other Array type throws
            // InvalidCastException.
            CopyTo((EmbeddedTimeEvent[]) array, index);
        }
        #endregion

        #region Count
        public int Count
        {
            get
            {
                return m_filteredEmbeddedTimeEventList.Count;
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
        /// <summary>
        /// No synchronization object is offered, so callers that need locking must supply their
        /// own.
        /// </summary>
        object System.Collections.ICollection.SyncRoot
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
        public System.Collections.IEnumerator GetEnumerator()
        {
            // Returns the underlying List enumerator, which throws if the list is modified during
            // enumeration.
            return m_filteredEmbeddedTimeEventList.GetEnumerator();
        }
        #endregion
        #endregion

        #region IComponent Members
        #region Disposed
        public event EventHandler Disposed;
        #endregion

        #region Site
        public ISite Site
        {
            get
            {
                return m_site;
            }
            set
            {
                m_site = value;
            }
        }
        #endregion
        #endregion

        #region IDisposable Members
        #region Dispose()
        /// <summary>
        /// Only raises Disposed; the list contents and ListChanged subscribers are left as they
        /// are.
        /// </summary>
        public void Dispose()
        {
            if (Disposed != null)
            {
                Disposed(this, EventArgs.Empty);
            }
        }
        #endregion
        #endregion
    }
}
