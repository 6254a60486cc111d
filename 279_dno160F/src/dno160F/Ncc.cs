/*
 * Returns enumeration values for one table. O calls E on the input, takes the table name from the
 * parsed statement, and writes one result for each column that has other:values extra info,
 * containing the values, the table name and the column name. A table whose other:iscustomtable is
 * true throws instead. GR appends rows to C.
 */
using System.Resources;
using System.Xml.Serialization;
using EvdeFen.Sql;
using EvdeFen.Xients;

namespace dno160F
{
    internal class Ncc : NcU, t, Ae
    {
        public void O(NNv input)
        {
            this.E(input);
            string tableName = this.F.GetStatement().GetTableName();
            // When hy.ua flags the statement's table name, nothing is written.
            if (!hy.ua(tableName))
            {
                TableInfo table = gh.d((IDataConnection)input.me("connection"), null, null, tableName, true, true);
                // Custom tables are rejected before any columns are read; the message says
                // enumeration information exists only for native tables.
                if (hy.r(table.GetExtraInfo("other:iscustomtable"), false))
                {
                    throw Nvo.v("EnumerationValues", "Enumeration values can only be retrieved from native tables in NetSuite. Enumeration information is not available for custom tables.", new object[] { });
                }
                ColumnInfo[] columns = gh.j(input, tableName);
                foreach (ColumnInfo column in columns)
                {
                    if (!hy.ua(column.GetExtraInfo("other:values")))
                    {
                        this.R.eL("other:values", column.GetExtraInfo("other:values"));
                        this.R.eL("tablename", column.GetTableName());
                        this.R.eL("columnname", column.GetColumnName());
                        this.R.mc();
                    }
                }
            }
        }

        public string i()
        {
            NgF info = new NgF();
            info.VH("<rsb:info                     desc='Retrieves enumeration values from a given table.'>");
            info.VH("<input name='tablename'       desc='The name of the table to retrieve enumeration value information from.' />");
            info.VH("<input name='*'               desc='Inputs may vary for various operations.' />");
            info.VH("<output name='*'              desc='Outputs may be returned with many values.' />");
            info.VH("</rsb:info>");
            string result = info.ToString();
            return result;
        }

        public void GR(NhS item)
        {
            this.C.Add(item);
        }
    }
}
