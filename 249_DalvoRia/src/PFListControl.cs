/*
 * Renders each row of a DataTable as an LI line followed by the value of one column, and writes
 * only those lines. A null DataSource renders nothing. A DataTextField that is not a column of the
 * table throws ArgumentException at render time, so both properties must be set before rendering.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace DalvoRia
{
    public class PFListControl : System.Web.UI.HtmlControls.HtmlControl
    {
        private DataTable _Data;
        private string _DataTextField;

        public PFListControl() : base()
        {

        }
        public DataTable DataSource
        {
            get
            {
                return _Data;
            }
            set
            {
                _Data = value;
            }
        }

        public string DataTextField
        {
            get
            {
                return _DataTextField;
            }
            set
            {
                _DataTextField = value;
            }
        }


        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            if (_Data == null)
                return;
            if (!_Data.Columns.Contains(_DataTextField))
            {
                throw new ArgumentException(_DataTextField + " is not part of table " + _Data.TableName + ".");
            }
            for (int x = 0, loopTo = _Data.Rows.Count - 1; x <= loopTo; x++)
            {
                writer.WriteLine("<LI>");
                writer.WriteLine(_Data.Rows[x][_DataTextField]);
            }
        }
    }
}
