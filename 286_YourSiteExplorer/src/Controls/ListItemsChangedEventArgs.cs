using System.Collections.Generic;
using System.Data;
using Syncfusion.Windows.Forms.Grid;
using System.ComponentModel;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// The ListItemsChanged eventargs are used as a way to pass information from the multigrid chooser
    /// to those who seek to capture the changes that the user wishes to affect in the multigrid chooser.
    /// </summary>
    public class ListItemsChangedEventArgs : CancelEventArgs
    {
        private List<DataRow> m_rows;
        private GridDataBoundGrid m_sourceGrid;
        private GridDataBoundGrid m_targetGrid;

        /// <summary>
        /// These event args are used to carry information about changes to the multigrid chooser.
        /// This event args propertys allow you to manipulate the items that will be added and removed from the list
        /// when the user has decided to make a change
        /// </summary>
        public List<DataRow> Items
        {
            // The list handed to the constructor is kept by reference, so a handler that adds or
            // removes rows here changes the set that is moved.
            get { return m_rows; }
            set { m_rows = value; }
        }

        /// <summary>
        /// The grid control that MIGHT receive these rows.
        /// This control's behavior will be disabled until after the save event has passed.
        /// </summary>
        public GridDataBoundGrid TargetList
        {
            // Null when the parameterless constructor is used, so handlers must allow for a
            // missing grid.
            get { return m_targetGrid; }
            set { m_targetGrid = value; }
        }

        /// <summary>
        /// The grid control that MIGHT lose these rows.
        /// This control's behavior will be disabled until after the save event has passed.
        /// </summary>
        public GridDataBoundGrid SourceList
        {
            get { return m_sourceGrid; }
            set { m_sourceGrid = value; }
        }

        /// <summary>
        /// create an instance of the event args object
        /// </summary>
        public ListItemsChangedEventArgs()
            : this(new List<DataRow>(), null, null)
        {
        }

        /// <summary>
        /// create an instance of the event args object
        /// </summary>
        /// <param name="items">The items that will get set in the collection</param>
        /// <param name="source">The source grid</param>
        /// <param name="target">The target grid</param>
        public ListItemsChangedEventArgs(List<DataRow> items, GridDataBoundGrid source, GridDataBoundGrid target)
        {
            // Stored as given with no null check; passing a null list leaves Items null.
            this.m_rows = items;
            this.m_sourceGrid = source;
            this.m_targetGrid = target;
        }
    }
}
