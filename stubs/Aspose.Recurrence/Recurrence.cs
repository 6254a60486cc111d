// Stand-in for Aspose.Recurrence: the recurrence base, the yearly patterns the program builds
// (a day of a month, the nth weekday of a month, a day relative to Easter) and DateArray. Each
// pattern walks its periods (every n years) and adds each period's occurrence that falls in the
// range asked for, up to the pattern's end date or number of occurrences.
using System;
using System.Collections.ObjectModel;

namespace Aspose.Recurrence
{
    public enum NthOccurrence { First = 1, Second = 2, Third = 3, Fourth = 4, Last = 5 }

    public enum WeekDayOccurrence { First, Second, Third, Fourth, Last }

    public enum WeekDayType { Day, WeekDay, WeekendDay, Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday }

    public enum EndType { None, Occurrences, Date }

    public class DateArray : Collection<DateTime>
    {
        /// <summary>The index of the date, or the complement of where it would go; the dates must be in ascending order.</summary>
        public int BinarySearch(DateTime value) { return ((System.Collections.Generic.List<DateTime>)Items).BinarySearch(value); }
    }

    public abstract class Recur
    {
        public abstract void GenerateOccurrences(DateTime startDate, DateTime endDate, DateArray dates);
    }

    public abstract class RecurrenceBase : Recur
    {
        protected RecurrenceBase()
        {
            EndDate = DateTime.MaxValue;
        }

        public EndType EndType { get; set; }
        public DateTime EndDate { get; set; }
        public int MaxOccurrences { get; set; }

        /// <summary>The first day of the period that holds the date.</summary>
        protected abstract DateTime PeriodStart(DateTime date);

        /// <summary>The first day of the next period of the pattern.</summary>
        protected abstract DateTime NextPeriod(DateTime periodStartDate);

        /// <summary>The occurrence in the period that starts on the date; DateTime.MinValue when there is none.</summary>
        protected abstract DateTime NextOccurrenceInPeriod(DateTime periodStartDate);

        public override void GenerateOccurrences(DateTime startDate, DateTime endDate, DateArray dates)
        {
            DateTime last = endDate < EndDate || EndType != EndType.Date ? endDate : EndDate;
            int count = 0;
            for (DateTime period = PeriodStart(startDate.Date); period <= last && period.Year < 9999; period = NextPeriod(period))
            {
                DateTime d = NextOccurrenceInPeriod(period);
                if (d == DateTime.MinValue || d < startDate.Date) continue;
                if (d > last) break;
                if (EndType == EndType.Occurrences && MaxOccurrences > 0 && count >= MaxOccurrences) break;
                dates.Add(d);
                count++;
            }
        }
    }

    public abstract class YearlyRecurrence : RecurrenceBase
    {
        protected YearlyRecurrence() { EveryNthYear = 1; }

        public int EveryNthYear { get; set; }

        protected override DateTime PeriodStart(DateTime date) { return new DateTime(date.Year, 1, 1); }

        protected override DateTime NextPeriod(DateTime periodStartDate) { return periodStartDate.AddYears(Math.Max(1, EveryNthYear)); }
    }

    public class YearlyDay : YearlyRecurrence
    {
        public YearlyDay() { Month = 1; Day = 1; }

        public YearlyDay(int everyNthYear, int month, int day)
        {
            EveryNthYear = everyNthYear; Month = month; Day = day;
        }

        public int Month { get; set; }
        public int Day { get; set; }

        protected override DateTime NextOccurrenceInPeriod(DateTime periodStartDate)
        {
            int year = periodStartDate.Year;
            return new DateTime(year, Month, Math.Min(Day, DateTime.DaysInMonth(year, Month)));
        }
    }

    public class YearlyDayOfWeek : YearlyRecurrence
    {
        public YearlyDayOfWeek(int everyNthYear, int month, NthOccurrence occurrence, DayOfWeek dayOfWeek)
        {
            EveryNthYear = everyNthYear; Month = month; Occurrence = occurrence; DayOfWeek = dayOfWeek;
        }

        public int Month { get; set; }
        public NthOccurrence Occurrence { get; set; }
        public DayOfWeek DayOfWeek { get; set; }

        protected override DateTime NextOccurrenceInPeriod(DateTime periodStartDate)
        {
            int year = periodStartDate.Year;
            if (Occurrence == NthOccurrence.Last)
            {
                var d = new DateTime(year, Month, DateTime.DaysInMonth(year, Month));
                while (d.DayOfWeek != DayOfWeek) d = d.AddDays(-1);
                return d;
            }
            var first = new DateTime(year, Month, 1);
            first = first.AddDays(((int)DayOfWeek - (int)first.DayOfWeek + 7) % 7);
            DateTime nth = first.AddDays(7 * ((int)Occurrence - 1));
            return nth.Month == Month ? nth : DateTime.MinValue;
        }
    }

    /// <summary>A day a number of days from Western Easter Sunday (Good Friday is -2).</summary>
    public class YearlyEasterRelated : YearlyRecurrence
    {
        public YearlyEasterRelated(int daysFromEaster) { DaysFromEaster = daysFromEaster; }

        public int DaysFromEaster { get; set; }

        protected override DateTime NextOccurrenceInPeriod(DateTime periodStartDate)
        {
            return Easter(periodStartDate.Year).AddDays(DaysFromEaster);
        }

        /// <summary>Gregorian Easter Sunday (anonymous Gregorian algorithm).</summary>
        static DateTime Easter(int year)
        {
            int a = year % 19, b = year / 100, c = year % 100, d = b / 4, e = b % 4;
            int f = (b + 8) / 25, g = (b - f + 1) / 3, h = (19 * a + b - d - g + 15) % 30;
            int i = c / 4, k = c % 4, l = (32 + 2 * e + 2 * i - h - k) % 7, m = (a + 11 * h + 22 * l) / 451;
            int month = (h + l - 7 * m + 114) / 31, day = (h + l - 7 * m + 114) % 31 + 1;
            return new DateTime(year, month, day);
        }
    }
}

namespace Aspose.Recurrence.Helpers
{
    /// <summary>Names the days that a weekly pattern includes.</summary>
    public static class DayOfWeekHelper
    {
        public static bool IsWeekend(DayOfWeek day) { return day == DayOfWeek.Saturday || day == DayOfWeek.Sunday; }
    }
}
