/*
 * Holds EmployeeAvailabilityPeriod objects in an in-memory list and exposes them through
 * IBindingList, so bound controls can show, edit and remove them. Each change made through the
 * list (Add, Insert, Remove, RemoveAt, the indexer setter or Clear) is applied to the inner list
 * first and then reported through ListChanged with the affected index. Creating items, sorting and
 * searching are refused: the flags report false and those IBindingList members throw
 * NotSupportedException. The IComponent members only store a site and raise Disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace jaltaRen.CCS.Data
{
    public class EmployeeAvailabilityPeriodList : IBindingList, IList, ICollection, IEnumerable, IComponent, IDisposable
    {
        /// <summary>
        /// Backing store, created empty in the constructor and never replaced, so the list starts
        /// with zero items.
        /// </summary>
        private List<EmployeeAvailabilityPeriod> m_employeeAvailabilityRequestPeriod;

        public EmployeeAvailabilityPeriodList()
        {
            m_employeeAvailabilityRequestPeriod = new List<EmployeeAvailabilityPeriod>();
        }
        public bool AllowEdit
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// False, to match IBindingList.AddNew, which throws.
        /// </summary>
        public bool AllowNew
        {
            get
            {
                return false;
            }
        }

        public bool AllowRemove
        {
            get
            {
                return true;
            }
        }

        public event ListChangedEventHandler ListChanged;

        /// <summary>
        /// Returns quietly when there are no subscribers; handlers run synchronously, before the
        /// mutating method returns.
        /// </summary>
        protected void OnListChanged(ListChangedEventArgs e)
        {
            if (ListChanged != null)
            {
                ListChanged(this, e);
            }
        }

        public bool SupportsChangeNotification
        {
            get
            {
                return true;
            }
        }

        public bool SupportsSearching
        {
            get
            {
                return false;
            }
        }

        public bool SupportsSorting
        {
            get
            {
                return false;
            }
        }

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
            get { return false; }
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
            get { return ListSortDirection.Ascending; }
        }

        PropertyDescriptor IBindingList.SortProperty
        {
            get { return null; }
        }

        public int Add(EmployeeAvailabilityPeriod value)
        {
            m_employeeAvailabilityRequestPeriod.Add(value);
            // The new item is appended, so its index is Count - 1: adding to a two-item list
            // returns 2 and raises ItemAdded with index 2.
            int index = m_employeeAvailabilityRequestPeriod.Count - 1;
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
            return index;
        }

        int IList.Add(object value)
        {
            // A value of another type becomes null through the as cast and is added as null.
            return (Add(value as EmployeeAvailabilityPeriod));
        }

        public void Clear()
        {
            m_employeeAvailabilityRequestPeriod.Clear();
            // Reset with index -1 tells listeners to reread the whole list rather than one
            // position.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        public bool Contains(EmployeeAvailabilityPeriod value)
        {
            return m_employeeAvailabilityRequestPeriod.Contains(value);
        }

        bool IList.Contains(object value)
        {
            return Contains(value as EmployeeAvailabilityPeriod);
        }

        public int IndexOf(EmployeeAvailabilityPeriod value)
        {
            return m_employeeAvailabilityRequestPeriod.IndexOf(value);
        }

        int IList.IndexOf(object value)
        {
            return IndexOf(value as EmployeeAvailabilityPeriod);
        }

        public void Insert(int index, EmployeeAvailabilityPeriod value)
        {
            m_employeeAvailabilityRequestPeriod.Insert(index, value);
            // Items at and after index shift up by one, but only the inserted position is
            // reported.
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
        }

        void IList.Insert(int index, object value)
        {
            Insert(index, value as EmployeeAvailabilityPeriod);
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

        public void Remove(EmployeeAvailabilityPeriod value)
        {
            int index = IndexOf(value);
            // The event is raised after removal, as in RemoveAt; an absent item raises no event.
            if (index >= 0)
            {
                RemoveAt(index);
            }
        }

        void IList.Remove(object value)
        {
            Remove(value as EmployeeAvailabilityPeriod);
        }

        public void RemoveAt(int index)
        {
            // The item is already gone when handlers run.
            m_employeeAvailabilityRequestPeriod.RemoveAt(index);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
        }

        public EmployeeAvailabilityPeriod this[int index]
        {
            get
            {
                return m_employeeAvailabilityRequestPeriod[index];
            }
            set
            {
                m_employeeAvailabilityRequestPeriod[index] = value;
                // Replacing an item is reported as ItemChanged at the same index, not as a delete
                // followed by an add.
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
                this[index] = value as EmployeeAvailabilityPeriod;
            }
        }

        public void CopyTo(EmployeeAvailabilityPeriod[] array, int index)
        {
            m_employeeAvailabilityRequestPeriod.CopyTo(array, index);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            // The array must really be an EmployeeAvailabilityPeriod[]; any other array type makes
            // the cast throw InvalidCastException.
            this.CopyTo((EmployeeAvailabilityPeriod[])array, index);
        }

        public int Count
        {
            get
            {
                return m_employeeAvailabilityRequestPeriod.Count;
            }
        }

        bool ICollection.IsSynchronized
        {
            get
            {
                return false;
            }
        }

        object ICollection.SyncRoot
        {
            get
            {
                // Lends the inner list's SyncRoot; IsSynchronized is false, so callers sharing the
                // list across threads must lock on it themselves.
                return ((ICollection)m_employeeAvailabilityRequestPeriod).SyncRoot;
            }
        }

        public IEnumerator GetEnumerator()
        {
            // Returns the inner list's enumerator, so changing the list while enumerating makes
            // the next MoveNext throw.
            return m_employeeAvailabilityRequestPeriod.GetEnumerator();
        }

        public event EventHandler Disposed;

        private ISite m_site;
        /// <summary>
        /// The site is only stored and returned; nothing in this class reads it.
        /// </summary>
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

        public void Dispose()
        {
            // Releases and clears nothing; it only notifies Disposed subscribers, and each call
            // notifies them again.
            if (Disposed != null)
            {
                Disposed(this, EventArgs.Empty);
            }
        }
    }
}
