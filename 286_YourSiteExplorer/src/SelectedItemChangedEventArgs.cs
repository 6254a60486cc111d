/*
 * Carries a list of selected objects to event handlers, or null when none was given.
 */
using System;
using System.Collections.Generic;

namespace YourSiteExplorer
{
    /// <summary>
    /// Passes the selected items through events
    /// </summary>
    public class SelectedItemChangedEventArgs : EventArgs
    {
        private List<Object> m_selectedItems;

        public List<Object> SelectedItems
        {
            get { return m_selectedItems; }
            set { m_selectedItems = value; }
        }

        public SelectedItemChangedEventArgs()
        {
            m_selectedItems = null;
        }
        public SelectedItemChangedEventArgs(List<Object> items)
        {
            // A null argument leaves the field at its default null, which gives the same result as
            // the parameterless constructor.
            if (items != null) m_selectedItems = items;
        }
    }
}
