/*
 * Wraps one schedule business-hours row as a pair of week offsets, and orders instances by start
 * time so they can serve as sorted keys. Each instance subscribes to its row's table when built.
 * It re-raises in-place edits to rows of the same schedule as ItemChanged.
 */
using System;
using System.Data;
using System.Text;

namespace jaltaRen.CCS.Data.BusinessObjects
{
    public class BusinessHour : IComparable
    {
        #region Properties
        public TimeSpan StartTime
        {
            // Reads the row live, so later edits to the row show through without building a new
            // object.
            get { return m_businessHoursRow.StartOffset; }
        }

        public TimeSpan EndTime
        {
            get { return m_businessHoursRow.EndOffSet; }
        }
        #endregion
        #region Private Members
        private readonly ConfigurationData.tblScheduleBusinessHoursRow m_businessHoursRow;
        #endregion
        #region Operators
        public bool Equals(BusinessHour hour)
        {
            return (StartTime == hour.StartTime && EndTime == hour.EndTime);
        }

        /// <summary>
        /// Shifts the start offset only. For example, a start of 1.09:00 plus 02:00 gives 1.11:00;
        /// EndTime is not used.
        /// </summary>
        public static TimeSpan operator +(BusinessHour businessHour, TimeSpan time)
        {
            return businessHour.StartTime + time;
        }

        public override string ToString()
        {
            StringBuilder schedule = new StringBuilder();
            schedule.Append(StartTime.ToString());
            schedule.Append(" - ");
            schedule.Append(EndTime.ToString());
            return schedule.ToString();
        }
        #endregion
        #region Constructor
        public BusinessHour(ConfigurationData.tblScheduleBusinessHoursRow businessHoursRow)
        {
            if (businessHoursRow == null)
                throw new ArgumentNullException("BusinessHours", "The tblScheduleBusinessHoursRow cannot be null");

            m_businessHoursRow = businessHoursRow;
            // The handler stays attached to the whole table, so every BusinessHour built on it
            // hears every row change in that table.
            m_businessHoursRow.Table.RowChanged += BusinessHoursRowChanged;
        }
        #endregion
        #region Events
        public event EventHandler ItemChanged;
        protected void OnItemChanged(DataRowChangeEventArgs e)
        {
            if (ItemChanged != null)
                ItemChanged(this, e);
        }
        #endregion
        #region Events Handler
        private void BusinessHoursRowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Change)
            {
                ConfigurationData.tblScheduleBusinessHoursRow businessHoursRow = e.Row as ConfigurationData.tblScheduleBusinessHoursRow;
                // Any changed row with the same ScheduleID triggers this instance, not only its
                // own row. Once the wrapped row is deleted or detached, the instance stops
                // raising.
                if (m_businessHoursRow.RowState != DataRowState.Deleted && m_businessHoursRow.RowState != DataRowState.Detached
                    && m_businessHoursRow.ScheduleID == businessHoursRow.ScheduleID)
                {
                    OnItemChanged(e);
                }
            }
        }
        #endregion
        #region IComparable Members

        /// <summary>
        /// Ordering uses StartTime alone, so two hours with the same start compare equal. Used as
        /// SortedList keys, the second one counts as a duplicate even if its end differs.
        /// </summary>
        public int CompareTo(object toCompare)
        {
            BusinessHour businessHour = toCompare as BusinessHour;
            return StartTime.CompareTo(businessHour.StartTime);
        }

        #endregion
    }
}
