/*
 * Builds the option lists for the task editing dialogs. Each list holds ListControlItem pairs of
 * display text and integer value. The day and month names come from the current culture, so the
 * text follows the user's locale while the values stay fixed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace jaltaRen.CCS.Client.Dialogs
{
	public class EditTaskUtil
	{
		/// <summary>
		/// Last gets value 5, after the four ordinals 1 to 4, so callers can tell it apart from
		/// Fourth.
		/// </summary>
		public static List<ListControlItem> CreateNthOccurrenceList()
		{
			return new List<ListControlItem>(new ListControlItem[]
				{
					new ListControlItem(Strings.WordFirst, 1),
					new ListControlItem(Strings.WordSecond, 2),
					new ListControlItem(Strings.WordThird, 3),
					new ListControlItem(Strings.WordFourth, 4),
					new ListControlItem(Strings.WordLast, 5)
				});
		}


		/// <summary>
		/// Unlike the nth-occurrence list, values here start at 0: First is 0 and Last is 1.
		/// </summary>
		public static List<ListControlItem> CreateWeekDayOccurrenceList()
		{
			return new List<ListControlItem>(new ListControlItem[]
				{
					new ListControlItem(Strings.WordFirst, 0),
					new ListControlItem(Strings.WordLast, 1)
				});
		}


		public static List<ListControlItem> CreateWeekDayTypeList()
		{
			return new List<ListControlItem>(new ListControlItem[]
				{
					new ListControlItem(Strings.WordWeekday, 0),
					new ListControlItem(Strings.WordWeekendDay, 1)
				});
		}


		/// <summary>
		/// Sunday comes first, so each item's value is its DayOfWeek number, Sunday 0 through
		/// Saturday 6.
		/// </summary>
		public static List<ListControlItem> DaysOfWeek()
		{
			return new List<ListControlItem>(new ListControlItem[]
				{
					CreateDayOfWeekItem(DayOfWeek.Sunday),
					CreateDayOfWeekItem(DayOfWeek.Monday),
					CreateDayOfWeekItem(DayOfWeek.Tuesday),
					CreateDayOfWeekItem(DayOfWeek.Wednesday),
					CreateDayOfWeekItem(DayOfWeek.Thursday),
					CreateDayOfWeekItem(DayOfWeek.Friday),
					CreateDayOfWeekItem(DayOfWeek.Saturday),
				});
		}


		public static List<ListControlItem> Months()
		{
			List<ListControlItem> list = new List<ListControlItem>();
			// Values run 1 to 12 while MonthNames is zero-based, so i - 1 picks the name; for
			// example, i = 1 reads index 0 and stores value 1.
			for (int i = 1; i <= 12; ++i)
			{
				list.Add(
					new ListControlItem(DateTimeFormatInfo.CurrentInfo.MonthNames[i - 1], i));
			}
			return list;
		}


		private static ListControlItem CreateDayOfWeekItem(DayOfWeek dayOfWeek)
		{
			// The one enum cast serves as both the DayNames index and the value, which keeps the
			// name and number paired.
			return new ListControlItem(
				DateTimeFormatInfo.CurrentInfo.DayNames[(int)dayOfWeek],
				(int)dayOfWeek);
		}
	}
}
