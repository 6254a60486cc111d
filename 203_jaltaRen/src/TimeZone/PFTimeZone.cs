using System;
using System.Globalization;

namespace jaltaRen.TimeZone
{
	/// <summary>
	/// A yearly daylight-saving switch as the registry's time zone information gives it: the
	/// given occurrence (0 = first ... 4 = last) of a weekday in a month, at a time of day.
	/// </summary>
	public class DaylightTimeChange
	{
		public DaylightTimeChange(int month, DayOfWeek dayOfWeek, int dayOfWeekIndex, TimeSpan timeOfDay)
		{
			Month = month;
			DayOfWeek = dayOfWeek;
			DayOfWeekIndex = dayOfWeekIndex;
			TimeOfDay = timeOfDay;
		}

		public int Month { get; private set; }
		public DayOfWeek DayOfWeek { get; private set; }
		public int DayOfWeekIndex { get; private set; }
		public TimeSpan TimeOfDay { get; private set; }

		/// <summary>
		/// The moment of the switch in the given year; index 4 (or any past the month's end)
		/// takes the month's last such weekday.
		/// </summary>
		public DateTime GetDate(int year)
		{
			var first = new DateTime(year, Month, 1);
			int day = 1 + ((int)DayOfWeek - (int)first.DayOfWeek + 7) % 7 + DayOfWeekIndex * 7;
			int daysInMonth = DateTime.DaysInMonth(year, Month);
			while (day > daysInMonth)
				day -= 7;
			return new DateTime(year, Month, day).Add(TimeOfDay);
		}
	}

	/// <summary>
	/// A time zone read from the registry: its standard offset from UTC and, where it has one,
	/// its daylight shift with the yearly switch dates.
	/// </summary>
	public class PFTimeZone : System.TimeZone
	{
		private readonly string mStandardName;
		private readonly string mDaylightName;
		private readonly TimeSpan mDaylightOffset;
		private readonly DaylightTimeChange mDaylightBegin;
		private readonly DaylightTimeChange mDaylightEnd;

		public PFTimeZone(TimeSpan standardOffset, string standardName, string standardAbbreviation)
			: this(standardOffset, standardName, standardAbbreviation, TimeSpan.Zero, string.Empty, string.Empty, null, null)
		{
		}

		public PFTimeZone(TimeSpan standardOffset, string standardName, string standardAbbreviation,
			TimeSpan daylightOffset, string daylightName, string daylightAbbreviation,
			DaylightTimeChange daylightBegin, DaylightTimeChange daylightEnd)
		{
			StandardUTCOffset = standardOffset;
			mStandardName = standardName;
			StandardAbbreviation = standardAbbreviation;
			mDaylightOffset = daylightOffset;
			mDaylightName = daylightName;
			DaylightAbbreviation = daylightAbbreviation;
			mDaylightBegin = daylightBegin;
			mDaylightEnd = daylightEnd;
		}

		public TimeSpan StandardUTCOffset { get; private set; }
		public string StandardAbbreviation { get; private set; }
		public string DaylightAbbreviation { get; private set; }

		public override string StandardName
		{
			get { return mStandardName; }
		}

		public override string DaylightName
		{
			get { return mDaylightName; }
		}

		/// <summary>
		/// The daylight period of the year; a zone without daylight saving gives a zero period.
		/// </summary>
		public override DaylightTime GetDaylightChanges(int year)
		{
			if (mDaylightBegin == null || mDaylightEnd == null)
				return new DaylightTime(DateTime.MinValue, DateTime.MinValue, TimeSpan.Zero);

			return new DaylightTime(mDaylightBegin.GetDate(year), mDaylightEnd.GetDate(year), mDaylightOffset);
		}

		public override TimeSpan GetUtcOffset(DateTime time)
		{
			return IsDaylightSavingTime(time) ? StandardUTCOffset + mDaylightOffset : StandardUTCOffset;
		}
	}
}
