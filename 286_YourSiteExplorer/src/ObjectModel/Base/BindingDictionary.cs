/*
 * Keeps a bound list of items alongside a dictionary keyed by each item's Guid ID, so an item can
 * be found by ID without scanning. Insert, remove and clear update the table before passing to the
 * base list, which keeps the two in step.
 */
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Interfaces;
using System;
using System.Collections.Generic;

namespace YourSiteExplorer.ObjectModel.Base
{
    public class BindingDictionary<T> : ExtendedBindingList<T> where T : class, IUniqueID
    {
        /// <summary>
        /// Maps each ID to the first item added with it, while later items with the same ID stay
        /// only in the list.
        /// </summary>
        protected Dictionary<Guid, T> m_lookupTable;

        public BindingDictionary()
        {
            m_lookupTable = new Dictionary<Guid, T>();
        }

        public BindingDictionary(IList<T> list) : base(list)
        {
            m_lookupTable = new Dictionary<Guid, T>();
            foreach (T item in list)
            {
                if (!m_lookupTable.ContainsKey(item.ID))
                {
                    m_lookupTable.Add(item.ID, item);
                }
            }
        }

        protected override void InsertItem(int index, T item)
        {
            if (!m_lookupTable.ContainsKey(item.ID))
            {
                m_lookupTable.Add(item.ID, item);
            }

            base.InsertItem(index, item);
        }

        protected override void ClearItems()
        {
            m_lookupTable.Clear();

            base.ClearItems();
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            T indexed;
            // The reference check stops removing a duplicate from dropping the entry for a
            // different item with the same ID.
            if (m_lookupTable.TryGetValue(item.ID, out indexed) && ReferenceEquals(indexed, item))
            {
                m_lookupTable.Remove(item.ID);
            }

            base.RemoveItem(index);
        }

        public void Add(T item)
        {
            if (!m_lookupTable.ContainsKey(item.ID))
            {
                m_lookupTable.Add(item.ID, item);
            }

            base.Add(item);
        }

        /// <summary>
        /// Yields one item per distinct ID, so it can be shorter than the list.
        /// </summary>
        public IEnumerable<T> Values
        {
            get { return m_lookupTable.Values; }
        }

        /// <summary>
        /// Returns null when no item has this ID.
        /// </summary>
        public T FindByID(Guid id)
        {
            T result = null;
            m_lookupTable.TryGetValue(id, out result);
            return result;
        }
    }
}
