using System;
using Xceed.Grid;

namespace jaltaRen.WinForms.Monitors.Reusable
{
    /// <summary>
    /// This structure contains information that needs to be stored for each column when the Xceed Grid view needs its state to be saved as part of the monitor state
    /// This whole structure can be serialized so that the Monitor state can save the information when the user quits the application
    /// The next time the user starts the app and opens the monitor, this information can be used by the grid monitors to load the state of the grid.
    /// </summary>
    [Serializable]
    public struct ColumnStateInfo
    {
        /// <summary>
        /// the width of the column
        /// </summary>
        private int m_columWidth;

        /// <summary>
        /// is the column visible
        /// </summary>
        private bool m_isVisible;

        /// <summary>
        /// where is the column positioned visually
        /// </summary>
        private int m_visibleIndex;

        /// <summary>
        /// is the column sticky - remains in view when all other columns are hidden from view whn horizontal scroll bar is used.
        /// </summary>
        private bool m_isSticky;

        /// <summary>
        /// What kind of sorting is applied to this column? if any?
        /// </summary>
        private SortDirection m_sortDirection;

        /// <summary>
        /// c'tor for this structure, this can be used to set the values after construction.
        /// </summary>
        /// <param name="columnWidth">width of the column</param>
        /// <param name="isVisible">is the column visible</param>
        /// <param name="visibleIndex">position of the column</param>
        /// <param name="isSticky">is it sticky?</param>
        /// <param name="sortDirection">sorting applied?</param>
        public ColumnStateInfo(int columnWidth, bool isVisible, int visibleIndex, bool isSticky,
            SortDirection sortDirection)
        {
            // A struct constructor must assign every field before it returns.
            m_columWidth = columnWidth;
            m_isVisible = isVisible;
            m_visibleIndex = visibleIndex;
            m_isSticky = isSticky;
            m_sortDirection = sortDirection;
        }

        /// <summary>
        /// column width
        /// </summary>
        public int ColumnWidth
        {
            get { return m_columWidth; }
            set { m_columWidth = value; }
        }

        /// <summary>
        /// is the column visible?
        /// </summary>
        public bool IsVisible
        {
            get { return m_isVisible; }
            set { m_isVisible = value; }
        }

        /// <summary>
        /// What is the current visual index of this column?
        /// </summary>
        public int ColumnIndex
        {
            // This holds the visual position, which may differ from the column's position in the
            // column collection.
            get { return m_visibleIndex; }
            set { m_visibleIndex = value; }
        }

        /// <summary>
        /// is the column sticky in horizontal view? (not useful unless the virtualization is enabled)
        /// </summary>
        public bool IsSticky
        {
            get { return m_isSticky; }
            set { m_isSticky = value; }
        }

        /// <summary>
        /// what kind of sorting is applied to this column?
        /// </summary>
        public SortDirection ColumnSort
        {
            get { return m_sortDirection; }
            set { m_sortDirection = value; }
        }
    }
}
