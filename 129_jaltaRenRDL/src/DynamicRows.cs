/*
 * Holds the row side of a layout: sorting, subtotal and grouping settings plus a list of report
 * items. The constructor and the list initializer make all four members non-null. Only the setters
 * can later replace one with null, so callers reading a fresh instance need no null checks.
 */
using System.Collections.Generic;

namespace jaltaRen.RDL
{
    public class DynamicRows
    {
        private Subtotal m_subtotal;
        private Sorting m_sort;
        private Grouping m_grouping;

        public Sorting Sort
        {
            get { return m_sort; }
            set { m_sort = value; }
        }

        public Subtotal Subtotal
        {
            get { return m_subtotal; }
            set { m_subtotal = value; }
        }

        public Grouping Grouping
        {
            get { return m_grouping; }
            set { m_grouping = value; }
        }

        private List<ReportItem> m_reportItems = new List<ReportItem>();
        public List<ReportItem> ReportItems
        {
            get { return m_reportItems; }
            set { m_reportItems = value; }
        }
        
        /// <summary>
        /// Builds the three settings objects here instead of in field initializers; the result is
        /// the same: each starts as a fresh, separate instance.
        /// </summary>
        public DynamicRows()
        {
            m_sort = new Sorting();
            m_subtotal = new Subtotal();
            m_grouping = new Grouping();
        }
    }
}
