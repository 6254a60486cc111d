using System;
using System.Data;

namespace jaltaRen.BAL.DataAnalysis.DataExport
{
    /// <summary>
    /// One bulk-copy batch of ConversationEventTrace rows, its columns in the table's order
    /// (VoiceDeviceStatStream.UpdateEventTrace adds the values by position).
    /// </summary>
    public class ConversationEventTraceDataTable : DataTable
    {
        public ConversationEventTraceDataTable() : base("ConversationEventTrace")
        {
            Columns.Add("UniqueEventPkey", typeof(long));
            Columns.Add("EventTime", typeof(DateTime));
            Columns.Add("ConversationId", typeof(string));
            Columns.Add("EventType", typeof(int));
            Columns.Add("EventCause", typeof(int));
            Columns.Add("FKMedia", typeof(Guid));
            Columns.Add("FKDevice", typeof(string));
            Columns.Add("FKSecondaryDevice", typeof(string));
            Columns.Add("SegmentId", typeof(long));
        }
    }
}
