/*
 * Holds AlarmItems for data binding and splits them between the visible inner list and a hidden
 * list according to a set of FilterItems. Every change to the contents or the filters (Add,
 * Insert, Remove, the indexer setter, AddFilterItem and RemoveFilterItem) calls refilterList. That
 * method moves items between the two lists, sorts the visible list with AlarmItem.CompareTo and
 * raises a Reset ListChanged. Each item's ItemChanged event is routed through one shared handler,
 * which raises an ItemChanged ListChanged at the item's visible index. Sorting, searching, indexes
 * and AddNew throw NotImplementedException.
 */
using System;
using System.ComponentModel;
using System.Collections;

namespace jaltaRen.Alarms.Client
{
    /// <summary>
    /// Names an item property and the values it may take. An item passes the filter when it matches
    /// any one of the values, and it must pass every filter to stay visible. refilterList
    /// recognises only DeviceID, PerformanceVariable and Scope; any other name, or an empty Values
    /// array, matches no item.
    /// </summary>
    public struct FilterItem
    {
        #region Constructors

        /// <summary>
        /// A single value is wrapped in a one-element array.
        /// </summary>
        public FilterItem(string property, object value)
            : this(property, new object[] { value })
        { }

        public FilterItem(string property, object[] values)
        {
            m_property = property;
            m_values = values;
        }

        #endregion

        #region Properties

        public string Property
        {
            get { return m_property; }
            set { m_property = value; }
        }

        public object[] Values
        {
            get { return m_values; }
            set { m_values = value; }
        }

        private string m_property;
        private object[] m_values;

        #endregion

    }

    public class AlarmItemCollection : CollectionBase, IBindingList
    {
        #region Filters

        /// <summary>
        /// Items hidden by the current filters. Together with InnerList it holds every item added
        /// and not removed.
        /// </summary>
        private ArrayList m_filteredOutItems;
        /// <summary>
        /// Active FilterItems, kept free of duplicates under the struct's equality by
        /// AddFilterItem.
        /// </summary>
        private ArrayList m_filters;

        /// <summary>
        /// Returns a copy, so changing the returned array does not change the active filters.
        /// </summary>
        public FilterItem[] FilterItems
        {
            get
            {
                FilterItem[] filterItems = new FilterItem[m_filters.Count];
                m_filters.CopyTo(filterItems);
                return filterItems;
            }
        }

        /// <summary>
        /// The items currently hidden by filters.
        /// </summary>
        public ArrayList FilteredOutItems { get { return this.m_filteredOutItems; } }

        /// <summary>
        /// The handler delegate is created once so that the same instance can be added to and later
        /// removed from each item's ItemChanged event.
        /// </summary>
        public AlarmItemCollection()
            : base()
        {
            m_filteredOutItems = new ArrayList();
            m_filters = new ArrayList();

            m_ItemChanged = new EventHandler(itemChanged);
        }

        #endregion

        #region IBindingList Members

        #region Not Implemented

        public void AddIndex(PropertyDescriptor property)
        {
            throw new NotImplementedException("This method is not implemented");
        }

        public bool AllowNew
        {
            get { return true; }
        }

        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            throw new NotImplementedException("This method is not implemented");
        }

        public PropertyDescriptor SortProperty
        {
            get { throw new NotImplementedException("This method is not implemented"); }
        }

        public int Find(PropertyDescriptor property, object key)
        {
            throw new NotImplementedException("This method is not implemented");
        }

        public bool SupportsSorting
        {
            get { return false; }
        }

        public bool IsSorted
        {
            get { return false; }
        }

        public bool AllowRemove
        {
            get { return true; }
        }

        public bool SupportsSearching
        {
            get { return false; }
        }

        public ListSortDirection SortDirection
        {
            get { throw new NotImplementedException("This method is not implemented"); }
        }
        #endregion

        public event ListChangedEventHandler ListChanged;

        public bool SupportsChangeNotification
        {
            get { return true; }
        }

        public void RemoveSort()
        {
            throw new NotImplementedException("This method is not implemented");
        }

        public object AddNew()
        {
            throw new NotImplementedException("This method is not implemented");
        }

        public bool AllowEdit
        {
            get { return true; }
        }

        public void RemoveIndex(PropertyDescriptor property)
        {
            throw new NotImplementedException("This method is not implemented");
        }

        #endregion

        #region IList Members

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// The getter only reaches visible items and yields null for an entry that is not an
        /// AlarmItem.
        /// </summary>
        public AlarmItem this[int index]
        {
            get { return InnerList[index] as AlarmItem; }
            // Replaces the item and moves the ItemChanged subscription from the old item to the new one.
            set
            {
                ((AlarmItem)InnerList[index]).ItemChanged -= m_ItemChanged;
                value.ItemChanged += m_ItemChanged;
                InnerList[index] = value;
                // After the refilter, the new item may be hidden or moved by the sort, so index
                // need not refer to it any more.
                refilterList();
            }
        }

        /// <summary>
        /// The requested index holds only until refilterList sorts the visible list.
        /// </summary>
        public void Insert(int index, AlarmItem value)
        {
            value.ItemChanged += m_ItemChanged;
            InnerList.Insert(index, value);
            refilterList();
        }

        public void Remove(AlarmItem value)
        {
            value.ItemChanged -= m_ItemChanged;
            // Removes from both the visible list and m_filteredOutItems.
            InnerList.Remove(value);
            m_filteredOutItems.Remove(value);
            refilterList();
        }

        /// <summary>
        /// Searches only the visible list, so a hidden item gives false here and -1 from IndexOf.
        /// </summary>
        public bool Contains(AlarmItem value)
        {
            return InnerList.Contains(value);
        }

        public int IndexOf(AlarmItem value)
        {
            return InnerList.IndexOf(value);
        }

        /// <summary>
        /// Returns the index at which the item was appended; the sort that follows may move it.
        /// </summary>
        public int Add(AlarmItem value)
        {
            value.ItemChanged += m_ItemChanged;
            int i = InnerList.Add(value);
            refilterList();
            return i;
        }
        #endregion

        #region ICollection Members

        public bool IsFixedSize
        {
            get { return InnerList.IsFixedSize; }
        }

        public bool IsSynchronized
        {
            get { return InnerList.IsSynchronized; }
        }

        public void CopyTo(AlarmItem[] array, int index)
        {
            InnerList.CopyTo(array, index);
        }

        public object SyncRoot
        {
            get { return InnerList.SyncRoot; }
        }
        #endregion

        #region Filter Handling
        public void AddFilterItem(FilterItem filterItem)
        {
            // Contains uses the struct's default field-wise equality, in which Values is compared
            // by array reference. A filter built with a new array holding the same values
            // therefore counts as a different filter.
            if (this.m_filters.Contains(filterItem) == true)
            {
                return;
            }
            this.m_filters.Add(filterItem);
            refilterList();
        }

        /// <summary>
        /// Removal needs a FilterItem equal under the same rule, for example one taken from
        /// FilterItems; otherwise the call does nothing.
        /// </summary>
        public void RemoveFilterItem(FilterItem filterItem)
        {
            if (this.m_filters.Contains(filterItem) == false)
            {
                return;
            }
            this.m_filters.Remove(filterItem);
            refilterList();
        }

        /// <summary>
        /// Runs two passes: hidden items that now pass every filter are brought back, then visible
        /// items that fail any filter are hidden. With no filters, every hidden item returns and
        /// none is hidden. Both loops run backwards so that removing the current entry does not
        /// shift the ones still to be visited.
        /// </summary>
        protected void refilterList()
        {
            #region finding the filtered out items to add
            // Restored items are appended to InnerList and are tested again in the second pass,
            // which they pass.
            for (int i = this.m_filteredOutItems.Count - 1; i >= 0; --i)
            {
                AlarmItem reg = this.m_filteredOutItems[i] as AlarmItem;
                bool addReg = true;
                foreach (FilterItem fi in this.m_filters)
                {
                    bool itemValidated = false;
                    foreach (object value in fi.Values)
                    {
                        // Guid.Equals(object) is true only for a boxed Guid of the same value, so
                        // DeviceID filter values must be Guids.
                        if (fi.Property.Equals("DeviceID")==true)
                        {
                            if (reg.DeviceID.Equals(value) == false)
                            {
                                continue;
                            }
                            itemValidated = true;
                            break;
                        }
                        else if (fi.Property.Equals("PerformanceVariable"))
                        {
                            // Items that are not PerformanceVariableAlarmItems never satisfy a
                            // PerformanceVariable filter.
                            if (reg is PerformanceVariableAlarmItem == false)
                            {
                                continue;
                            }

                            PerformanceVariableAlarmItem pfAlarmItem = reg as PerformanceVariableAlarmItem;
                            if (pfAlarmItem.PerformanceVariableName.Equals(value) == false)
                            {
                                continue;
                            }
                            itemValidated = true;
                            break;
                        }
                        else if (fi.Property.Equals("Scope")==true)
                        {
                            // The cast throws InvalidCastException unless the value is a boxed
                            // AlarmItemScope.
                            if(reg.Scope==(AlarmItemScope)value)
                            {
                                itemValidated = true;
                                break;
                            }
                        }
                    }
                    // One failed filter is enough to keep the item hidden; the other filters are
                    // not checked.
                    if (itemValidated == false)
                    {
                        addReg = false;
                        break;
                    }
                }
                if (addReg == true)
                {
                    this.m_filteredOutItems.Remove(reg);
                    this.InnerList.Add(reg);
                }
            }
            #endregion
            #region remove from original list
            // Applies the same per-filter test as the first pass, this time hiding each visible
            // item that fails any filter.
            for (int i = (this.InnerList.Count - 1); i >= 0; --i)
            {
                AlarmItem reg = this.InnerList[i] as AlarmItem;
                bool removeReg = false;
                foreach (FilterItem fi in this.m_filters)
                {
                    bool itemValidated = false;
                    foreach (object value in fi.Values)
                    {
                        if (fi.Property.Equals("DeviceID") == true)
                        {
                            if (reg.DeviceID.Equals(value) == false)
                            {
                                continue;
                            }
                            itemValidated = true;
                            break;
                        }
                        else if (fi.Property.Equals("PerformanceVariable"))
                        {
                            if (reg is PerformanceVariableAlarmItem == false)
                            {
                                continue;
                            }

                            PerformanceVariableAlarmItem pfAlarmItem = reg as PerformanceVariableAlarmItem;
                            if (pfAlarmItem.PerformanceVariableName.Equals(value) == false)
                            {
                                continue;
                            }
                            itemValidated = true;
                            break;
                        }
                        else if (fi.Property.Equals("Scope")==true)
                        {
                            if(reg.Scope==(AlarmItemScope)value)
                            {
                                itemValidated = true;
                                break;
                            }
                        }
                    }
                    if (itemValidated == false)
                    {
                        removeReg = true;
                        break;
                    }
                }
                if (removeReg == true)
                {
                    this.InnerList.Remove(reg);
                    this.m_filteredOutItems.Add(reg);
                    removeReg = false;
                }
            }
            #endregion

            // Orders the visible items through their CompareTo implementations.
            InnerList.Sort();

            if (this.ListChanged != null)
            {
                // Reset tells bound views to reload everything, since items may have been added,
                // hidden or reordered.
                this.ListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, -1,-1));
            }
        }

        #endregion

        /// <summary>
        /// Shared by every item in the collection; see the constructor.
        /// </summary>
        private EventHandler m_ItemChanged;

        /// <summary>
        /// For an item that is currently hidden, IndexOf gives -1 and that index is passed on in
        /// the event.
        /// </summary>
        private void itemChanged(object sender, EventArgs e)
        {
            int index = this.InnerList.IndexOf(sender);
            if (this.ListChanged != null)
            {
                this.ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemChanged, index, index));
            }
        }

        public virtual void LoadFrom(AlarmItemCollection originalCollection)
        {
            // The source lists are copied before this collection's lists are cleared, so loading a
            // collection into itself keeps its contents.
            ArrayList arrFilteredOut = new ArrayList(originalCollection.m_filteredOutItems);
            ArrayList arrItems = new ArrayList(originalCollection.InnerList);
            ArrayList arrFilters = new ArrayList(originalCollection.m_filters);

            this.InnerList.Clear();
            this.m_filteredOutItems.Clear();
            this.m_filters.Clear();

            // The item objects are shared with the source, not cloned. No refilter, ItemChanged
            // subscription or ListChanged event follows.
            this.m_filteredOutItems.AddRange(arrFilteredOut);
            this.InnerList.AddRange(arrItems);
            this.m_filters.AddRange(arrFilters);
        }

        /// <summary>
        /// Replaces this collection's subscribers with the other collection's current delegate
        /// list. Delegates are immutable, so later subscriptions on either collection do not affect
        /// the other.
        /// </summary>
        public virtual void CopyListChangedHandlers(AlarmItemCollection collection)
        {
            ListChanged = null;
            this.ListChanged = collection.ListChanged;
        }
    }
}
