/*
 * Builds an empty DataTable named ConflictTimeEvents with five typed columns and exposes those
 * columns through static properties.
 */
using System;
using System.Data;


namespace jaltaRen.CCS.Data
{
    public static class RecurrenceConflicts
    {
        public static DataColumn TimeEventID { get; private set; }
        public static DataColumn EventType { get; private set; }
        public static DataColumn ScheduleID { get; private set; }
        public static DataColumn StartDateTime { get; private set; }
        public static DataColumn EndDateTime { get; private set; }

        /// <summary>
        /// Creates new DataColumn objects on every call, because a column can belong to only one
        /// table. The static properties are overwritten each time, so they refer to the columns of
        /// the most recently built table.
        /// </summary>
        public static DataTable GetConflictTimeEventTable()
        {
            TimeEventID = new DataColumn("TimeEventID", typeof(Guid));
            EventType = new DataColumn("EventType", typeof(byte));
            ScheduleID = new DataColumn("ScheduleID", typeof(Guid));
            StartDateTime = new DataColumn("StartDateTime", typeof(DateTime));
            EndDateTime = new DataColumn("EndDateTime", typeof(DateTime));

            return new DataTable("ConflictTimeEvents")
            {//initialize the columns too!
                Columns =
                {
                    TimeEventID,
                    EventType,
                    ScheduleID,
                    StartDateTime,
                    EndDateTime
                }

            };
        }
    }
}
