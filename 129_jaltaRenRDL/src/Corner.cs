/*
 * Wraps one list of report items; it starts empty, and the setter can replace it, including with
 * null.
 */
using System.Collections.Generic;

namespace jaltaRen.RDL
{
    public class Corner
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
    }
}
