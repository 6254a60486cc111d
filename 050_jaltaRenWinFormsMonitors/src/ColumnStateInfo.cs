/*
 * A serializable value type recording one grid column's width, visibility, position, stickiness
 * and sort direction, using the grid library's SortDirection. Because it is a struct, changing a
 * property on a copy taken from an array or collection does not change the stored element.
 */
using System;
using Xceed.Grid;

namespace jaltaRen.WinForms.Monitors
{
    [Serializable()]
    public struct ColumnStateInfo
    {
        private int m_columWidth;
        private bool m_isVisible;
        private int m_visibleIndex;
        private bool m_isSticky;
        private SortDirection m_sortDirection;
        
        /// <summary>
        /// Sets all five fields at once. No range checks are made on width or index.
        /// </summary>
        public ColumnStateInfo(int columnWidth, bool isVisible, int visibleIndex, bool isSticky, SortDirection sortDirection)
        {
            m_columWidth = columnWidth;
            m_isVisible = isVisible;
            m_visibleIndex = visibleIndex;
            m_isSticky = isSticky;
            m_sortDirection = sortDirection;
        }

        public int ColumnWidth
        {
            get
            {
                return m_columWidth;
            }
            set
            {
                m_columWidth = value;
            }
        }

        public bool IsVisible
        {
            get
            {
                return m_isVisible;
            }
            set
            {
                m_isVisible = value;
            }
        }

        /// <summary>
        /// Reads and writes the field named for the visible index. The property name and the field
        /// name differ, but both refer to the same value.
        /// </summary>
        public int ColumnIndex
        {
            get
            {
                return m_visibleIndex;
            }
            set
            {
                m_visibleIndex = value;
            }
        }

        public bool IsSticky
        {
            get
            {
                return m_isSticky;
            }
            set
            {
                m_isSticky = value;
            }
        }

        /// <summary>
        /// Holds the grid library's SortDirection value for this column.
        /// </summary>
        public SortDirection ColumnSort
        {
            get
            {
                return m_sortDirection;
            }
            set
            {
                m_sortDirection = value;
            }
        }
    }
}
