/*
 * Holds business hours as weekly offsets from Sunday midnight, in a SortedList ordered by start
 * time, and derives the gaps between them for a concrete date range. The constructors fill the
 * list from the shared ConfigurationData table, either for one schedule or for every loaded
 * schedule. Add first writes a new row to that table, then keys it. CalculateOutsideHours walks
 * the sorted hours with an enumerator that IncrementBusinessHours wraps around, adding a week each
 * time the list runs out, so ranges that span weeks are covered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.CCS.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.CCS.Data.BusinessObjects
{
    public class BusinessHours
    {
        #region Fields
        private const int c_daysOfWeek = 7;
        /// <summary>
        /// Key and value are the same object. Keys compare through BusinessHour.CompareTo, so the
        /// ContainsKey checks skip an hour whose start time is already present.
        /// </summary>
        private readonly SortedList<BusinessHour, BusinessHour> m_businessHours = new SortedList<BusinessHour, BusinessHour>();
        #endregion
        #region Constructors
        public BusinessHours(Guid scheduleId)
        {
            foreach (ConfigurationData.tblScheduleBusinessHoursRow dayRow in (SchedulingData.Instance.ConfigurationData.tblScheduleBusinessHours.Select("ScheduleID = '" + scheduleId + "'") as ConfigurationData.tblScheduleBusinessHoursRow[]))
            {
                BusinessHour newBusinessHour = new BusinessHour(dayRow);
                if (!m_businessHours.ContainsKey(newBusinessHour))
                    m_businessHours.Add(newBusinessHour, newBusinessHour);
            }
        }

        public BusinessHours()
        {
            foreach (ConfigurationData.tblScheduleBusinessHoursRow dayRow in SchedulingData.Instance.ConfigurationData.tblScheduleBusinessHours.Rows)
            {
                try
                {
                    // Rows with no Original version, such as added but not yet accepted rows, fall
                    // to the else branch and are only logged. The schedule comes from the Original
                    // version, so a ScheduleID edited since the last AcceptChanges still resolves
                    // to the schedule the row was loaded under.
                    if (dayRow.HasVersion(DataRowVersion.Original) && dayRow.RowState != DataRowState.Deleted)
                    {
                        object originalScheduleID = dayRow["ScheduleID", DataRowVersion.Original];
                        if (originalScheduleID == null)
                            continue;
                        Guid scheduleID = (Guid)originalScheduleID;
                        // Keeps only rows whose schedule is present in tblLoadedSchedule.
                        if (SchedulingData.Instance.TimeEventData.tblLoadedSchedule.FindByScheduleID(scheduleID) != null)
                        {
                            BusinessHour newBusinessHour = new BusinessHour(dayRow);
                            if (!m_businessHours.ContainsKey(newBusinessHour))
                                m_businessHours.Add(newBusinessHour, newBusinessHour);
                        }
                    }
                    else
                    {
                        // For a deleted row, reading ScheduleID here raises
                        // DeletedRowInaccessibleException, which the second catch logs as a
                        // warning.
                        Logger.Log(Level.Error, "Original data row version not found. ScheduleID = {0}", dayRow.ScheduleID.ToString());
                    }
                }
                catch (VersionNotFoundException e)
                {
                    Logger.Log(Level.Warn, "Original data row version not found. ", e);
                }
                catch (DeletedRowInaccessibleException e)
                {
                    Logger.Log(Level.Warn, "Deleted data row information was accessed.", e);
                }
            }
        }
        #endregion

        #region Methods Public
        public void Add(ConfigurationData.tblScheduleRow scheduleRow, TimeSpan startTime, TimeSpan endTime)
        {
            ConfigurationData.tblScheduleBusinessHoursRow businessHoursRow = SchedulingData.Instance.ConfigurationData.tblScheduleBusinessHours.AddtblScheduleBusinessHoursRow(scheduleRow, startTime, endTime);
            // Commits every pending change in the whole ConfigurationData, not only the new row.
            // Afterwards the row has an Original version, which the parameterless constructor
            // requires.
            SchedulingData.Instance.ConfigurationData.AcceptChanges();
            BusinessHour newBusinessHour = new BusinessHour(businessHoursRow);
            if (!m_businessHours.ContainsKey(newBusinessHour))
                m_businessHours.Add(newBusinessHour, newBusinessHour);
        }
        /// <summary>
        /// Ranges come out in ascending start order, with offsets measured from Sunday 00:00.
        /// </summary>
        public List<TimeRange> GetWeeklyHours()
        {
            List<TimeRange> collection = new List<TimeRange>();
            foreach (KeyValuePair<BusinessHour, BusinessHour> kvp in m_businessHours)
            {
                collection.Add(new TimeRange(kvp.Key.StartTime, kvp.Key.EndTime));
            }
            return collection;
        }
        #endregion
        #region Methods Public
        public void CalculateOutsideHours(DateTime startTime, DateTime endTime, out List<TimeRange> outsideHours)
        {
            outsideHours = new List<TimeRange>();
            // DayOfWeek counts Sunday as 0, so the start becomes an offset within the week on the
            // same scale as the business-hour offsets. Seconds are kept and milliseconds dropped.
            // The end adds the real duration, so it can pass seven days.
            TimeSpan outsideStartTime = new TimeSpan((int)startTime.DayOfWeek, startTime.Hour, startTime.Minute, startTime.Second),
                     outsideEndTime = outsideStartTime + (endTime - startTime);
            TimeRange timeRange = new TimeRange(outsideStartTime, outsideEndTime);

            TimeSpan currentStartTime = outsideStartTime;
            TimeSpan weekMultiplier = new TimeSpan(0);

            IEnumerator businessHourIterator = m_businessHours.Values.GetEnumerator();
            // With no business hours the loop is skipped, and the whole requested range is
            // reported as outside.
            if (m_businessHours.Count > 0)
            {
                // Example: Monday 08:00 to 20:00 with one hour of 1.09:00–1.17:00 gives the range
                // 1.08:00–1.20:00. The first pass records the gap 1.08:00–1.09:00 and moves the
                // remaining start to 1.17:00. The next pass wraps to the copy at 8.09:00–8.17:00,
                // which lies past the range; currentStartTime becomes 8.17:00 and the loop ends.
                // The leftover 1.17:00–1.20:00 is then added after the loop.
                while (currentStartTime < outsideEndTime)
                {
                    IncrementBusinessHours(ref businessHourIterator, ref weekMultiplier);
                    BusinessHour businessHour = businessHourIterator.Current as BusinessHour;
                    TimeRange localTimeRange = new TimeRange(businessHour.StartTime, businessHour.EndTime);
                    localTimeRange += weekMultiplier;
                    //Only need to process if the range of work hours begins and ends before or within the time span of interest
                    if (localTimeRange.EndTime >= currentStartTime)
                    {
                        if (localTimeRange.Intersects(timeRange))
                        {
                            if (currentStartTime < localTimeRange.StartTime)
                                outsideHours.Add(new TimeRange(currentStartTime, localTimeRange.StartTime));
                            // timeRange now holds what is left of the requested range after this
                            // business hour. Whatever remains when the loop ends is the trailing
                            // outside stretch.
                            timeRange.StartTime = localTimeRange.EndTime;
                        }
                        currentStartTime = localTimeRange.EndTime;
                    }
                }
            }
            if (!timeRange.IsEmpty())
                outsideHours.Add(timeRange);
        }
        #endregion

        #region Methods Private
        /// <summary>
        /// Steps to the next hour in start order. At the end of the list it rewinds to the first
        /// hour and adds seven days, so the very first call lands on the earliest hour with no
        /// offset.
        /// </summary>
        private void IncrementBusinessHours(ref IEnumerator businessHourIterator, ref TimeSpan weekMultiplier)
        {
            if (!businessHourIterator.MoveNext())
            {
                weekMultiplier += new TimeSpan(c_daysOfWeek, 0, 0, 0);
                businessHourIterator.Reset();
                businessHourIterator.MoveNext();
            }
        }
        #endregion

        /// <summary>
        /// Two sets are equal when they hold the same number of hours and each pair, taken in start
        /// order, matches on both start and end.
        /// </summary>
        public bool Equals(BusinessHours other)
        {
            if (other == null)
                return false;

            // Particular optimization for reference equality
            if (ReferenceEquals(this, other))
                return true;

            if (m_businessHours.Count != other.m_businessHours.Count)
                return false;

            if (m_businessHours.Count == 0 && other.m_businessHours.Count == 0)
                return true;

            IEnumerator<KeyValuePair<BusinessHour, BusinessHour>> otherEnumerator = other.m_businessHours.GetEnumerator();
            foreach (KeyValuePair<BusinessHour, BusinessHour> kvp in m_businessHours)
            {
                otherEnumerator.MoveNext();
                if (kvp.Key.Equals(otherEnumerator.Current.Key) == false)
                    return false;
            }
            return true;
        }
    }
}
