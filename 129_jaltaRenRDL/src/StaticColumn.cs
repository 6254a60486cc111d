/*
 * Holds the report items of one static column in a list that starts empty and can be replaced.
 */
using System.Collections.Generic;

namespace jaltaRen.RDL
{
    public class StaticColumn
    {
        private List<ReportItem> m_reportItems = new List<ReportItem>();

        public List<ReportItem> ReportItems
        {
            get { return m_reportItems; }
            set { m_reportItems = value; }
        }
    }
}
