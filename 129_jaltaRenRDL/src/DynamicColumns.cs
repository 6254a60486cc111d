/*
 * Groups a column area's report items with the Grouping that drives them. Both members are created
 * eagerly, so neither is null unless a setter later assigns null.
 */
using System.Collections.Generic;

namespace jaltaRen.RDL
{
    public class DynamicColumns
    {
        private List<ReportItem> m_reportItems = new List<ReportItem>();
        public List<ReportItem> ReportItems
        {
            get
            {
                return m_reportItems;
            }
            set
            {
                m_reportItems = value;
            }
        }

        private Grouping m_grouping = new Grouping();
        public Grouping Grouping
        {
            get
            {
                return m_grouping;
            }
            set
            {
                m_grouping = value;
            }
        }
    }
}
