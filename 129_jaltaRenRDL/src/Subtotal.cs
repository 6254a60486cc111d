/*
 * Holds the style and report items of a subtotal. The item list starts empty, while Style stays
 * null until set.
 */
using System.Collections.Generic;

namespace jaltaRen.RDL
{
    public class Subtotal
    {
        private List<ReportItem> m_reportItems = new List<ReportItem>();
        private Style m_style;
        public Style Style
        {
            get { return m_style; }
            set { m_style = value; }
        }

        public List<ReportItem> ReportItems
        {
            get { return m_reportItems; }
            set { m_reportItems = value; }
        }
    }
}
