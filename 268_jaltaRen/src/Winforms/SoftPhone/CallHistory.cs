// Written from its one caller, frmCallHistory (the typed data set stands nowhere else in the tree):
// the data set of the softphone's call history, one table "CallHistory" with the columns that the
// form's grid binds (CallID, DN, Type, Time, Name, Number, Duration, ACDPath, Reason).
using System;
using System.Data;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// Call history of the softphone: one row a call, added by frmCallHistory.AddCallHistoryRecord.
    /// </summary>
    public class CallHistory : DataSet
    {
        private CallHistoryDataTable tableCallHistory;

        public CallHistory()
        {
            this.DataSetName = "CallHistory";
            this.tableCallHistory = new CallHistoryDataTable();
            this.Tables.Add(this.tableCallHistory);
        }

        /// <summary>
        /// The "CallHistory" table (named with a leading underscore, as the data set has the same name).
        /// </summary>
        public CallHistoryDataTable _CallHistory
        {
            get { return this.tableCallHistory; }
        }

        public class CallHistoryDataTable : DataTable
        {
            public CallHistoryDataTable() : base("CallHistory")
            {
                this.Columns.Add("CallID", typeof(int));
                this.Columns.Add("DN", typeof(string));
                // 0, 1 or 2: the index of the call type's term in frmCallHistory's list.
                this.Columns.Add("Type", typeof(byte));
                this.Columns.Add("Time", typeof(DateTime));
                this.Columns.Add("Name", typeof(string));
                this.Columns.Add("Number", typeof(string));
                // Seconds.
                this.Columns.Add("Duration", typeof(int));
                this.Columns.Add("ACDPath", typeof(string));
                this.Columns.Add("Reason", typeof(string));
            }

            public DataRow AddCallHistoryRow(int CallID, string DN, byte Type, DateTime Time, string Name, string Number, int Duration, string ACDPath, string Reason)
            {
                DataRow row = this.NewRow();
                row.ItemArray = new object[] { CallID, DN, Type, Time, Name, Number, Duration, ACDPath, Reason };
                this.Rows.Add(row);
                return row;
            }
        }
    }
}
