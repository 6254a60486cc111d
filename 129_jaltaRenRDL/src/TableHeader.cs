/*
 * Holds a table's header cells and header height. The item list starts empty and the height starts
 * as an empty string; Table also returns this list as its total cells.
 */
using System.Collections.Generic;

namespace jaltaRen.RDL
{
    public class TableHeader
    {
        private List<ReportItem> m_reportItem = new List<ReportItem>();
        private string m_height = string.Empty;

        public List<ReportItem> ReportItems
        {
            get { return m_reportItem; }
            set { m_reportItem = value; }
        }

        public string Height
        {
            get { return m_height; }
            set { m_height = value; }
        }
    }
}
