using System;
using System.Data;
using Aspose.Recurrence;

namespace jaltaRen.Framework.ContactCenterManagement.RecurrenceServices
{
    /// <summary>
    /// Builds the recurrence that a recurrence row describes (RecurrenceData or the scheduling
    /// data's tblRecurrence row): its start, its end by date or by count, and its daily, weekly,
    /// monthly or yearly pattern, read by column name.
    /// </summary>
    public static class RecurrenceFactory
    {
        /// <summary>
        /// Hands the recurrence library the licence kept in the program's resources; the library
        /// throws when the licence is missing or not valid.
        /// </summary>
        public static void LoadLicense()
        {
            byte[] licence = jaltaRen.Framework.ContactCenterManagement.Properties.Resources.Aspose_iCalendar;
            new global::Aspose.Recurrence.License().SetLicense(new System.IO.MemoryStream(licence ?? new byte[0]));
        }

        public static RecurrenceBase CreateFrom(DataRow aRow)
        {
            DateTime start = ((DateTime)aRow["StartDate"]).Date;
            var recurrence = new PatternRecurrence(start, DayTest(aRow, start))
            {
                EndType = (EndType)Int(aRow, "EndChoice"),
                MaxOccurrences = Int(aRow, "MaxOccurrences"),
                EndDate = ((DateTime)aRow["EndDate"]).Date
            };
            return recurrence;
        }

        private static int Int(DataRow aRow, string aColumn)
        {
            return aRow.IsNull(aColumn) ? 0 : Convert.ToInt32(aRow[aColumn]);
        }

        private static Func<DateTime, bool> DayTest(DataRow aRow, DateTime aStart)
        {
            switch ((RecurrenceChoice)Int(aRow, "RecurrenceChoice"))
            {
                case RecurrenceChoice.Daily:
                    if ((DailyChoice)Int(aRow, "DailyChoice") == DailyChoice.EveryWeekday)
                        return d => IsKind(d, WeekDayType.WeekDay);
                    int everyNthDay = System.Math.Max(1, Int(aRow, "DailyEveryNthDay"));
                    return d => (d - aStart).Days % everyNthDay == 0;
                case RecurrenceChoice.Weekly:
                    int everyNthWeek = System.Math.Max(1, Int(aRow, "WeeklyEveryNthWeek"));
                    int days = Int(aRow, "DaysOfWeek");
                    DateTime firstWeek = aStart.AddDays(-(int)aStart.DayOfWeek);
                    return d => (d - firstWeek).Days / 7 % everyNthWeek == 0 && (days & (1 << (int)d.DayOfWeek)) != 0;
                case RecurrenceChoice.Monthly:
                    int everyNthMonth = System.Math.Max(1, Int(aRow, "MonthlyEveryNthMonth"));
                    Func<DateTime, bool> monthly = InMonth(aRow, (MonthlyChoice)Int(aRow, "MonthlyChoice"), "MonthlyDay",
                        "MonthlyNthOccurrence", "MonthlyDayOfWeek", "MonthlyDayOccurrence", "MonthlyWeekDayType");
                    return d => ((d.Year - aStart.Year) * 12 + d.Month - aStart.Month) % everyNthMonth == 0 && monthly(d);
                case RecurrenceChoice.Yearly:
                    int everyNthYear = System.Math.Max(1, Int(aRow, "YearlyEveryNthYear"));
                    var choice = (YearlyChoice)Int(aRow, "YearlyChoice");
                    int month = Int(aRow, choice == YearlyChoice.Day ? "YearlyDayMonth" : choice == YearlyChoice.DayOfWeek ? "YearlyDayOfWeekMonth" : "YearlyWeekDayMonth");
                    Func<DateTime, bool> yearly = InMonth(aRow, (MonthlyChoice)(int)choice, "YearlyDay",
                        "YearlyNthOccurrence", "YearlyDayOfWeek", "YearlyDayOccurrence", "YearlyWeekDayType");
                    return d => (d.Year - aStart.Year) % everyNthYear == 0 && d.Month == month && yearly(d);
                default:
                    return d => d == aStart;
            }
        }

        /// <summary>The day of a month that a monthly pattern (or the month of a yearly one) names.</summary>
        private static Func<DateTime, bool> InMonth(DataRow aRow, MonthlyChoice aChoice, string aDay, string aNth,
            string aDayOfWeek, string aDayOccurrence, string aWeekDayType)
        {
            switch (aChoice)
            {
                case MonthlyChoice.Day:
                    int day = Int(aRow, aDay);
                    return d => d.Day == System.Math.Min(day, DateTime.DaysInMonth(d.Year, d.Month));
                case MonthlyChoice.DayOfWeek:
                    int nth = Int(aRow, aNth);
                    var dayOfWeek = (DayOfWeek)Int(aRow, aDayOfWeek);
                    return d => d.DayOfWeek == dayOfWeek && IsNth(d, nth, x => x.DayOfWeek == dayOfWeek);
                case MonthlyChoice.WeekDay:
                    int occurrence = Int(aRow, aDayOccurrence) + 1;
                    var kind = (WeekDayType)Int(aRow, aWeekDayType);
                    return d => IsKind(d, kind) && IsNth(d, occurrence, x => IsKind(x, kind));
                default:
                    return d => false;
            }
        }

        private static bool IsKind(DateTime aDay, WeekDayType aKind)
        {
            bool weekend = aDay.DayOfWeek == DayOfWeek.Saturday || aDay.DayOfWeek == DayOfWeek.Sunday;
            switch (aKind)
            {
                case WeekDayType.Day: return true;
                case WeekDayType.WeekDay: return !weekend;
                case WeekDayType.WeekendDay: return weekend;
                default: return aDay.DayOfWeek == (DayOfWeek)(aKind - WeekDayType.Sunday);
            }
        }

        /// <summary>Whether the day is the nth (1 to 4; 5 for the last) of its month's days of that kind.</summary>
        private static bool IsNth(DateTime aDay, int aNth, Func<DateTime, bool> aKind)
        {
            if (aNth >= (int)NthOccurrence.Last)
            {
                for (DateTime d = aDay.AddDays(1); d.Month == aDay.Month; d = d.AddDays(1))
                    if (aKind(d)) return false;
                return true;
            }
            int count = 0;
            for (DateTime d = new DateTime(aDay.Year, aDay.Month, 1); d <= aDay; d = d.AddDays(1))
                if (aKind(d)) count++;
            return count == aNth;
        }

        /// <summary>
        /// A recurrence of the days that pass its day test from its start on; occurrences are
        /// counted from the start, whatever range is asked for.
        /// </summary>
        private sealed class PatternRecurrence : RecurrenceBase
        {
            private readonly DateTime mStart;
            private readonly Func<DateTime, bool> mDayTest;

            public PatternRecurrence(DateTime aStart, Func<DateTime, bool> aDayTest)
            {
                mStart = aStart;
                mDayTest = aDayTest;
            }

            public override void GenerateOccurrences(DateTime startDate, DateTime endDate, DateArray dates)
            {
                DateTime last = EndType == EndType.Date && EndDate < endDate ? EndDate : endDate;
                int count = 0;
                for (DateTime d = mStart; d <= last.Date && d < DateTime.MaxValue.Date; d = d.AddDays(1))
                {
                    if (!mDayTest(d)) continue;
                    if (EndType == EndType.Occurrences && count >= MaxOccurrences) break;
                    count++;
                    if (d >= startDate.Date) dates.Add(d);
                }
            }

            protected override DateTime PeriodStart(DateTime date) { return mStart; }

            protected override DateTime NextPeriod(DateTime periodStartDate) { return periodStartDate.AddDays(1); }

            protected override DateTime NextOccurrenceInPeriod(DateTime periodStartDate) { return mDayTest(periodStartDate) ? periodStartDate : DateTime.MinValue; }
        }
    }

    /// <summary>
    /// A recurrence as the time services ask about it: whether it falls on a date, on a day of the
    /// week (its first week from DefaultStart) or within a range.
    /// </summary>
    public class RecurrenceWrapper : jaltaRen.Framework.Common.TimeServices.IRecurrence
    {
        /// <summary>The start of a time slot whose start is not set (a Sunday).</summary>
        public static readonly DateTime DefaultStart = new DateTime(2000, 1, 2);

        /// <summary>The end of a time slot whose end is not set.</summary>
        public static readonly DateTime DefaultEnd = new DateTime(9999, 12, 31);

        private readonly RecurrenceBase mRecurrence;

        public RecurrenceWrapper(RecurrenceBase aRecurrence)
        {
            mRecurrence = aRecurrence;
        }

        public bool OccursOn(DayOfWeek aDayOfWeek)
        {
            return OccursOn(jaltaRen.Framework.Common.TimeServices.TimeUtil.NextDayMatching(DefaultStart, aDayOfWeek));
        }

        public bool OccursOn(DateTime aDate)
        {
            return OccursInRange(aDate, aDate);
        }

        public bool OccursInRange(DateTime aDateTime1, DateTime aDateTime2)
        {
            var dates = new DateArray();
            mRecurrence.GenerateOccurrences(aDateTime1.Date, aDateTime2.Date, dates);
            return dates.Count > 0;
        }
    }
}
