/*
 * Holds a table's detail rows in a list that starts empty; Table reads only the first row.
 */
using System.Collections.Generic;

namespace jaltaRen.RDL
{
    public class TableDetail
    {
        private List<TableRow> m_reportRows = new List<TableRow>();
        public List<TableRow> TableRows
        {
            get { return m_reportRows; }
            set { m_reportRows = value; }
        }
    }
}
