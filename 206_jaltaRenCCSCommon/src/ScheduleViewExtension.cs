/*
 * Maps each ScheduleView zoom level to the values a timeline needs: cell width, minutes per cell,
 * tick spacing, date label format, paging step, scroll offset and tooltip text. All members are
 * extension methods that switch on the same seven views. Most of them throw
 * ArgumentOutOfRangeException for any other value, but the tooltip methods return empty strings
 * and GetScrollAdjust returns the date unchanged. The divisors in GetCellWidth agree with
 * GetMinutesPerCell and the steps in NextDateTime: each of the four views from six hours to two
 * days spans 24 cells, one week spans 7 day cells and two weeks span 14.
 */
using System;

namespace jaltaRen.CCS.Common
{
    public static class ScheduleViewExtension
    {
        /// <summary>
        /// Divides the available space by the number of cells the view shows and rounds down to a
        /// whole unit. For example, 700 across a day view gives floor(700 / 24) = 29, a week gives
        /// 100 and two weeks give 50. For OneMonth the cell count is totalDays, so 700 over 30 days
        /// gives 23; every other view ignores totalDays.
        /// </summary>
        public static float GetCellWidth(this ScheduleView view, float timebarContainerSpace, float totalDays)
        {
            float detail;
            switch (view)
            {
                case ScheduleView.SixHours:
                case ScheduleView.TwelveHours:
                case ScheduleView.OneDay:
                case ScheduleView.TwoDays:
                    {
                        detail = 24;
                        return (float)System.Math.Floor(timebarContainerSpace / detail);
                    }
                case ScheduleView.OneWeek:
                    {
                        detail = 7;
                        return (float)System.Math.Floor(timebarContainerSpace / detail);
                    }
                case ScheduleView.TwoWeeks:
                    {
                        detail = 14;
                        return (float)System.Math.Floor(timebarContainerSpace / detail);
                    }
                case ScheduleView.OneMonth:
                    {
                        // With totalDays of zero the float division yields infinity for positive
                        // space, and Floor keeps it; no exception is thrown.
                        detail = totalDays;
                        return (float)System.Math.Floor(timebarContainerSpace / detail);
                    }
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Steps back one view span. For OneMonth, AddMonths clamps to the last day of the target
        /// month, so 31 March goes to 28 or 29 February.
        /// </summary>
        public static DateTime PreviousDateTime(this ScheduleView view, DateTime currentDay)
        {
            switch (view)
            {
                case ScheduleView.SixHours:
                    return currentDay.AddHours(-6.0);
                case ScheduleView.TwelveHours:
                    return currentDay.AddHours(-12.0);
                case ScheduleView.OneDay:
                    return currentDay.AddDays(-1.0);
                case ScheduleView.TwoDays:
                    return currentDay.AddDays(-2.0);
                case ScheduleView.OneWeek:
                    return currentDay.AddDays(-7.0);
                case ScheduleView.TwoWeeks:
                    return currentDay.AddDays(-14.0);
                case ScheduleView.OneMonth:
                    return currentDay.AddMonths(-1);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Mirrors PreviousDateTime. Because of that clamping, NextDateTime followed by
        /// PreviousDateTime on OneMonth can land on a different day: 31 January goes to 28 February
        /// and then back to 28 January.
        /// </summary>
        public static DateTime NextDateTime(this ScheduleView view, DateTime currentDay)
        {
            switch (view)
            {
                case ScheduleView.SixHours:
                    return currentDay.AddHours(6.0);
                case ScheduleView.TwelveHours:
                    return currentDay.AddHours(12.0);
                case ScheduleView.OneDay:
                    return currentDay.AddDays(1.0);
                case ScheduleView.TwoDays:
                    return currentDay.AddDays(2.0);
                case ScheduleView.OneWeek:
                    return currentDay.AddDays(7.0);
                case ScheduleView.TwoWeeks:
                    return currentDay.AddDays(14.0);
                case ScheduleView.OneMonth:
                    return currentDay.AddMonths(1);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public static void GetTooltipPrevious(this ScheduleView view, out string body, out string header)
        {
            // Out parameters must be assigned on every path; these empty defaults are what any
            // view not listed below receives.
            body = string.Empty;
            header = string.Empty;

            switch (view)
            {
                case ScheduleView.SixHours:
                    {
                        body = Strings.ToolTipsPrevSixHoursBody;
                        header = Strings.ToolTipsPrevSixHoursHeader;
                        break;
                    }
                case ScheduleView.TwelveHours:
                    {
                        body = Strings.ToolTipsPrevTwelveHoursBody;
                        header = Strings.ToolTipsPrevTwelveHoursHeader;
                        break;
                    }
                case ScheduleView.OneDay:
                    {
                        body = Strings.ToolTipsPrevOneDayBody;
                        header = Strings.ToolTipsPrevOneDayHeader;
                        break;
                    }
                case ScheduleView.TwoDays:
                    {
                        body = Strings.ToolTipsPrevTwoDaysBody;
                        header = Strings.ToolTipsPrevTwoDaysHeader;
                        break;
                    }
                case ScheduleView.OneWeek:
                    {
                        body = Strings.ToolTipsPrevOneWeekBody;
                        header = Strings.ToolTipsPrevOneWeekHeader;
                        break;
                    }
                case ScheduleView.TwoWeeks:
                    {
                        body = Strings.ToolTipsPrevTwoWeeksBody;
                        header = Strings.ToolTipsPrevTwoWeeksHeader;
                        break;
                    }
                case ScheduleView.OneMonth:
                    {
                        body = Strings.ToolTipsPrevOneMonthBody;
                        header = Strings.ToolTipsPrevOneMonthHeader;
                        break;
                    }
            }
        }

        /// <summary>
        /// Same pattern as GetTooltipPrevious, using the Next texts; an unlisted view also leaves
        /// both strings empty.
        /// </summary>
        public static void GetTooltipNext(this ScheduleView view, out string body, out string header)
        {
            body = string.Empty;
            header = string.Empty;

            switch (view)
            {
                case ScheduleView.SixHours:
                    {
                        body = Strings.ToolTipsNextSixHoursBody;
                        header = Strings.ToolTipsNextSixHoursHeader;
                        break;
                    }
                case ScheduleView.TwelveHours:
                    {
                        body = Strings.ToolTipsNextTwelveHoursBody;
                        header = Strings.ToolTipsNextTwelveHoursHeader;
                        break;
                    }
                case ScheduleView.OneDay:
                    {
                        body = Strings.ToolTipsNextOneDayBody;
                        header = Strings.ToolTipsNextOneDayHeader;
                        break;
                    }
                case ScheduleView.TwoDays:
                    {
                        body = Strings.ToolTipsNextTwoDaysBody;
                        header = Strings.ToolTipsNextTwoDaysHeader;
                        break;
                    }
                case ScheduleView.OneWeek:
                    {
                        body = Strings.ToolTipsNextOneWeekBody;
                        header = Strings.ToolTipsNextOneWeekHeader;
                        break;
                    }
                case ScheduleView.TwoWeeks:
                    {
                        body = Strings.ToolTipsNextTwoWeeksBody;
                        header = Strings.ToolTipsNextTwoWeeksHeader;
                        break;
                    }
                case ScheduleView.OneMonth:
                    {
                        body = Strings.ToolTipsNextOneMonthBody;
                        header = Strings.ToolTipsNextOneMonthHeader;
                        break;
                    }
            }
        }

        /// <summary>
        /// Minutes covered by one cell. Multiplied by the cell count used in GetCellWidth it gives
        /// the view span, for example 15 × 24 = 360 minutes for SixHours and 1440 × 7 for OneWeek.
        /// OneMonth also uses one-day cells, which matches its totalDays divisor.
        /// </summary>
        public static int GetMinutesPerCell(this ScheduleView view)
        {
            switch (view)
            {
                case ScheduleView.SixHours:
                    {
                        return 15;
                    }
                case ScheduleView.TwelveHours:
                    {
                        return 30;
                    }
                case ScheduleView.OneDay:
                    {
                        return 60;
                    }
                case ScheduleView.TwoDays:
                    {
                        return 120;
                    }
                case ScheduleView.OneWeek:
                case ScheduleView.TwoWeeks:
                case ScheduleView.OneMonth:
                    {
                        return 1440;
                    }
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Spacing of minor tick marks. It equals the cell size except for SixHours, where 30
        /// minutes over 15-minute cells puts a mark on every second cell.
        /// </summary>
        public static int GetMinorMarksEveryXMinutes(this ScheduleView view)
        {
            switch (view)
            {
                case ScheduleView.SixHours:
                case ScheduleView.TwelveHours:
                    {
                        return 30;
                    }
                case ScheduleView.OneDay:
                    {
                        return 60;
                    }
                case ScheduleView.TwoDays:
                    {
                        return 120;
                    }
                case ScheduleView.OneWeek:
                case ScheduleView.TwoWeeks:
                case ScheduleView.OneMonth:
                    {
                        return 1440;
                    }
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// These are standard .NET DateTime format strings. "D" is the culture's long date pattern,
        /// used for the short views. "dddd dd" gives the full weekday name plus a two-digit day,
        /// "ddd dd" the abbreviated weekday, and "dd" the day number only, so labels shrink along
        /// with the cell widths.
        /// </summary>
        public static string GetDateFormat(this ScheduleView view)
        {
            // http://msdn.microsoft.com/en-us/library/8hd3d3z6.aspx
            switch (view)
            {
                case ScheduleView.SixHours:
                case ScheduleView.TwelveHours:
                case ScheduleView.OneDay:
                case ScheduleView.TwoDays:
                    {
                        return "D";
                    }
                case ScheduleView.OneWeek:
                    {
                        return "dddd dd";
                    }
                case ScheduleView.TwoWeeks:
                    {
                        return "ddd dd";
                    }
                case ScheduleView.OneMonth:
                    {
                        return "dd";
                    }
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }


        /// <summary>
        /// Only the two shortest views, whose cells are 15 and 30 minutes, ask for major marks.
        /// </summary>
        public static bool PaintMajorMarks(this ScheduleView view)
        {
            switch (view)
            {
                case ScheduleView.SixHours:
                case ScheduleView.TwelveHours:
                    {
                        return true;
                    }
                case ScheduleView.OneDay:
                case ScheduleView.TwoDays:
                case ScheduleView.OneWeek:
                case ScheduleView.TwoWeeks:
                case ScheduleView.OneMonth:
                    {
                        return false;
                    }
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// True exactly for the views whose cells are at most 120 minutes; the views with one-day
        /// cells return false.
        /// </summary>
        public static bool ShowSmallerDetails(this ScheduleView view)
        {
            switch (view)
            {
                case ScheduleView.SixHours:
                case ScheduleView.TwelveHours:
                case ScheduleView.OneDay:
                case ScheduleView.TwoDays:
                    {
                        return true;
                    }
                case ScheduleView.OneWeek:
                case ScheduleView.TwoWeeks:
                case ScheduleView.OneMonth:
                    {
                        return false;
                    }
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }


        /// <summary>
        /// Moves a date earlier before scrolling: one day for the four hour-to-two-day views and
        /// two days for the week views. OneMonth and any unknown value fall through to return the
        /// date unchanged instead of throwing.
        /// </summary>
        public static DateTime GetScrollAdjust(this ScheduleView view, DateTime dateTime)
        {
            switch (view)
            {
                case ScheduleView.SixHours:
                case ScheduleView.TwelveHours:
                case ScheduleView.OneDay:
                case ScheduleView.TwoDays:
                    {
                        return dateTime.AddDays(-1);
                    }
                case ScheduleView.OneWeek:
                case ScheduleView.TwoWeeks:
                    {
                        return dateTime.AddDays(-2);
                    }
                case ScheduleView.OneMonth:
                default:
                    {
                        return dateTime;
                    }
            }
        }
    }
}
