/*
 * Builds a two-column table of schedule IDs and display names for the schedules currently loaded,
 * filled once when it is constructed. It reads the loaded-schedule rows from the shared
 * SchedulingData instance and looks up each one in the configuration schedule table to get its
 * name. Enumerating the object yields the table's DataRow objects, so callers can use foreach over
 * it directly.
 */
using System;
using System.Collections;
using System.Data;

using jaltaRen.CCS.Data;

namespace jaltaRen.CCS.Client.Data
{
    public class LoadedScheduleType : DataTable, IEnumerable
    {
        private readonly DataColumn m_scheduleID;
        private readonly DataColumn m_displayName;

        /// <summary>
        /// Hands out the Rows enumerator, so each item in a foreach is a DataRow holding the ID and
        /// display name.
        /// </summary>
        public virtual IEnumerator GetEnumerator()
        {
            return Rows.GetEnumerator();
        }

        public DataColumn IDColumn { get { return m_scheduleID; } }
        public DataColumn DisplayColumn { get { return m_displayName; } }

        public LoadedScheduleType()
            : base()
        {
            m_scheduleID = new DataColumn( "ScheduleID", typeof( Guid ) );
            m_displayName = new DataColumn( "DisplayName", typeof( string ) );

            Columns.Add( m_scheduleID );
            Columns.Add( m_displayName );

            // Add the loaded schedules to the table
            foreach( TimeEventData.tblLoadedScheduleRow loadedSchedule in SchedulingData.Instance.TimeEventData.tblLoadedSchedule )
            {
                // Every loaded schedule ID is expected to have a configuration row; if the lookup
                // finds none, reading schedule on the next line throws.
                ConfigurationData.tblScheduleRow schedule = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID( 
                                                                loadedSchedule.ScheduleID );
                Rows.Add( new object[] { schedule.ScheduleID, schedule.DisplayName } );
            }
        }
    }
}
