using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.Commands.Reporting
{
    /// <summary>
    /// A record proc_DeleteReportsOldThanNDays returns. The procedure reports its count through its return
    /// value and names no result columns, so a row keeps the record's values in column order.
    /// </summary>
    [Serializable]
    public class Cmd_proc_DeleteReportsOldThanNDaysRow
    {
        public Cmd_proc_DeleteReportsOldThanNDaysRow(SqlDataReader reader)
        {
            Values = new object[reader.FieldCount];
            reader.GetValues(Values);
        }

        public object[] Values { get; private set; }
    }

    /// <summary>The rows the command returns, in the order the reader gave them.</summary>
    public class Cmd_proc_DeleteReportsOldThanNDaysRowCollection : List<Cmd_proc_DeleteReportsOldThanNDaysRow>
    {
    }
}
