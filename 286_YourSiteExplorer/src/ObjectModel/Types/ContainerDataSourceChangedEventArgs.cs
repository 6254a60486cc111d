/*
 * Describes one data-source change: the changed item or list, the kind of change, an optional
 * property name and, when the change came from a binding list, that list's original ListChanged
 * arguments. Every member can be set after construction, so handlers receive these values as given
 * and may alter them.
 */
using System;
using System.ComponentModel;

namespace YourSiteExplorer.ObjectModel.Types
{
    public class ContainerDataSourceChangedEventArgs : EventArgs
    {
        #region Private Members
        private object m_item;
        private ItemChangeType m_changeType;
        private string m_propertyChangedName;
        #endregion

        #region Properties

        public string ChangedPropertyName
        {
            get { return m_propertyChangedName; }
            set { m_propertyChangedName = value; }
        }

        public object Item
        {
            get { return m_item; }
            set { m_item = value; }
        }

        public ItemChangeType ChangeType
        {
            get { return m_changeType; }
            set { m_changeType = value; }
        }

        /// <summary>
        /// Null unless it is set; Category sets it when forwarding ListChanged but not when it
        /// reports a save.
        /// </summary>
        public ListChangedEventArgs ListChangedArgs { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves the changed-property name null.
        /// </summary>
        public ContainerDataSourceChangedEventArgs(object item, ItemChangeType changeType)
            : this(item, changeType, null)
        {
        }

        public ContainerDataSourceChangedEventArgs(object item, ItemChangeType changeType, string propertyChangedName)
        {
            m_item = item;
            m_changeType = changeType;
            m_propertyChangedName = propertyChangedName;
        }

        #endregion
    }
}
