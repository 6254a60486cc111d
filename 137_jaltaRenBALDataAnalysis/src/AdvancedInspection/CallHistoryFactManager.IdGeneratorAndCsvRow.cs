/*
 * Supplies the id generator used for fact row keys and the base class for table rows.
 * DailyIncrementingIdGenerator keeps one counter per calendar date, so ids start at zero for a new
 * date and resume where they stopped if an earlier date comes back. CSVRow provides the tab column
 * delimiter, a validity gate that CSVTableGenerator.WriteRow checks, and helpers that turn empty
 * GUIDs and zero values into empty fields.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.AdvancedInspection.RowTypes;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Sql;

namespace jaltaRen.BAL.DataAnalysis.AdvancedInspection
{
    internal class DailyIncrementingIdGenerator
    {
        private object locker = new object();
        private ulong counter = 0;

        /// <summary>
        /// Stores each date's counter while another date is current.
        /// </summary>
        private Dictionary<DateTime, ulong> dateCounters = new Dictionary<DateTime, ulong>();

        private DateTime currentDate = DateTime.MinValue;

        public DateTime CurrentDate
        {
            get { return currentDate; }
            set { ResetDate(value); }
        }

        public void ResetDate(DateTime newDate)
        {
            lock (locker)
            {
                var truncDate = newDate.Date;
                if (currentDate != truncDate)
                {
                    // Remember the counter for the current date...
                    dateCounters[currentDate] = counter;

                    currentDate = truncDate;

                    // A new date starts at zero, and a date seen before resumes its saved counter.
                    // The first switch also saves a counter under DateTime.MinValue.
                    if (!dateCounters.ContainsKey(truncDate))
                    {
                        dateCounters[truncDate] = 0;
                    }
                    counter = dateCounters[truncDate];
                }
            }
        }

        public ulong GetNextId(DateTime date)
        {
            ResetDate(date);
            ulong id;
            lock (locker)
            {
                // Packs the date above the counter. Because + binds tighter than <<, this is
                // ((Year << 4) + Month) << 5, plus Day. For year 1, month 1, day 1: 16 + 1 = 17,
                // shifted by 5 gives 544, plus 1 gives 545. After the 32-bit shift the ids are 545
                // × 2^32 plus 0, 1, 2 and so on.
                long timePortion = ((currentDate.Year << 4) + currentDate.Month << 5) + currentDate.Day;

                timePortion <<= 32;

                id = counter;
                counter = counter + 1;
                id = (ulong)timePortion + id;
            }
            return id;
        }
    }

    public class CSVRow
    {
        protected const string ColumnDelimiter = "\t";
        public const string RowDelimiter = "\r\n";

        public virtual string ToCSVString()
        {
            return "";
        }

        protected string GetGuidString(Guid guid)
        {
            // An empty GUID becomes an empty field.
            if (guid == Guid.Empty) return "";

            return guid.ToString();
        }

        protected static bool IsDeviceNullOrInvalid(Device device)
        {
            return device == null || !device.IsValid;
        }

        public virtual bool IsValid
        {
            // The default accepts every row; a subclass can return false so WriteRow skips it.
            get { return true; }
        }


        protected string GetNullableValue(ulong value)
        {
            // For an unsigned value this matches only zero, which is written as an empty field.
            if (value <= 0) return "";

            return value.ToString();
        }
    }
}
