/*
 * Holds one table row as a height and a list of report items. The list starts empty, while the
 * height stays null until set.
 */
using System.Collections.Generic;

namespace jaltaRen.RDL
{
    public class TableRow
    {
        private string m_height;
        public string Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        private List<ReportItem> m_reportItems = new List<ReportItem>();

        public List<ReportItem> ReportItems
        {
            get { return m_reportItems; }
            set { m_reportItems = value; }
        }
    }

}
