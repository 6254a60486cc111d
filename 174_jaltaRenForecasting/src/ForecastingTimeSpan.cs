/*
 * Describes a forecasting date pattern: either one day, or a date range filtered by chosen
 * weekdays and a repeat interval in weeks, flagged as an inclusion or an exclusion. The fields are
 * set only by the constructors and never change afterwards. GetAllDates expands the pattern into
 * concrete dates. ToString builds a localized one-line summary from the Messages resource strings.
 */
using System;
using System.Collections;
using System.Text;
using System.Resources;

namespace jaltaRen.Forecasting
{	
	public class ForecastingTimeSpan
	{
		private bool m_bOnMonday;
		private bool m_bOnTuesday;
		private bool m_bOnWednesday;
		private bool m_bOnThursday;
		private bool m_bOnFriday;
		private bool m_bOnSaturday;
		private bool m_bOnSunday;
		private bool m_isExclusion;
		private DateTime m_dtStartDate;
		private DateTime m_dtEndDate;
		/// <summary>
		/// Repeat interval in weeks. Weeks are counted in 7-day blocks from the start date, not in
		/// calendar weeks. A value of 0 makes the modulo in GetAllDates throw
		/// DivideByZeroException.
		/// </summary>
		private int m_iEveryXWeek;
        /// <summary>
        /// Strings are looked up by key for the current UI culture. A missing key returns null,
        /// which Append and string.Format render as empty text.
        /// </summary>
        private ResourceManager resources = new ResourceManager(typeof(Messages));

        /// <summary>
        /// Start and end are the same day, every weekday is enabled and the interval is 1, so
        /// GetAllDates returns exactly that one date.
        /// </summary>
        public ForecastingTimeSpan(DateTime dtSpecificDay, bool isExclusion)
        {
            m_dtStartDate = dtSpecificDay;
            m_dtEndDate = dtSpecificDay;

            m_bOnMonday = true;
            m_bOnTuesday = true;
            m_bOnWednesday = true;
            m_bOnThursday = true;
            m_bOnFriday = true;
            m_bOnSaturday = true;
            m_bOnSunday = true;

            m_iEveryXWeek = 1;
            m_isExclusion = isExclusion;
        }

		public ForecastingTimeSpan(DateTime dtStartDate, DateTime dtEndDate, bool bOnMonday, bool bOnTuesday, bool bOnWednesday, bool bOnThursday, bool bOnFriday, bool bOnSaturday, bool bOnSunday, int iEveryXWeek, bool isExclusion)
		{
			m_dtStartDate = dtStartDate;
			m_dtEndDate = dtEndDate;

			m_bOnMonday = bOnMonday;
			m_bOnTuesday = bOnTuesday;
			m_bOnWednesday = bOnWednesday;
			m_bOnThursday = bOnThursday;
			m_bOnFriday = bOnFriday;
			m_bOnSaturday = bOnSaturday;
			m_bOnSunday = bOnSunday;

			m_iEveryXWeek = iEveryXWeek;
			m_isExclusion = isExclusion;
		}

		public Boolean IsExclusion
		{
			get{return m_isExclusion;}
		}

		/// <summary>
		/// Walks one day at a time from start to end, both inclusive. If the end comes before the
		/// start, it returns an empty array.
		/// </summary>
		public DateTime[] GetAllDates()
		{
			ArrayList arrayDates = new ArrayList();
			DateTime dtToday = m_dtStartDate;
			int iDayCounter = 0;
			int iWeekCounter = 0;
			while(dtToday <= m_dtEndDate)
			{
				// With an interval of 2 starting on a Wednesday, days 0–6 are block 0 and are
				// kept, days 7–13 are block 1 and are skipped, and days 14–20 are kept again.
				if((iWeekCounter % m_iEveryXWeek) == 0)
				{
					// A date has only one DayOfWeek, so at most one branch of this chain can add
					// it.
					if((dtToday.DayOfWeek == DayOfWeek.Monday) && m_bOnMonday == true)
					{
						arrayDates.Add(dtToday);
					}
					else if((dtToday.DayOfWeek == DayOfWeek.Tuesday) && m_bOnTuesday == true)
					{
						arrayDates.Add(dtToday);
					}
					else if((dtToday.DayOfWeek == DayOfWeek.Wednesday) && m_bOnWednesday == true)
					{
						arrayDates.Add(dtToday);
					}
					else if((dtToday.DayOfWeek == DayOfWeek.Thursday) && m_bOnThursday == true)
					{
						arrayDates.Add(dtToday);
					}
					else if((dtToday.DayOfWeek == DayOfWeek.Friday) && m_bOnFriday == true)
					{
						arrayDates.Add(dtToday);
					}
					else if((dtToday.DayOfWeek == DayOfWeek.Saturday) && m_bOnSaturday == true)
					{
						arrayDates.Add(dtToday);
					}
					else if((dtToday.DayOfWeek == DayOfWeek.Sunday) && m_bOnSunday == true)
					{
						arrayDates.Add(dtToday);
					}
				}
				dtToday = dtToday.AddDays(1);
				iDayCounter++;
				// The block counter advances after every seventh day visited, so blocks stay
				// aligned to the start date.
				if((iDayCounter % 7) == 0)
				{
					iWeekCounter++;
				}
			}
			// Copies the list into a typed array; the dates come out in ascending order.
			DateTime[] arrayReturnDates = new DateTime[arrayDates.Count];
			arrayDates.CopyTo(arrayReturnDates);
			return arrayReturnDates;
		}

        public override string ToString()
        {
            StringBuilder stringAddition = new StringBuilder();

            if (m_isExclusion)
            {
                stringAddition.Append(string.Format("[{0}] ", this.resources.GetString("Exclude")));
            }

            // A single-day span prints just its date. A range prints "start to end" followed by
            // its week pattern.
            if (m_dtStartDate != m_dtEndDate)
            {
                stringAddition.Append(m_dtStartDate.ToShortDateString());
                stringAddition.Append(string.Format(" {0} ", this.resources.GetString("ForecastingTimeSpanMsgTo")));
                stringAddition.Append(m_dtEndDate.ToShortDateString());

                TimeSpan twoDates = m_dtEndDate - m_dtStartDate;
                // The interval is shown only when the end is more than 7 days after the start. For
                // example, a span of 10 days shows "every 2 week", while a difference of exactly 7
                // days hides it.
                if (twoDates.TotalDays > 7)
                {
                    stringAddition.Append(string.Format(" {0} ", this.resources.GetString("ForecastingTimeSpanMsgEvery")));
                    stringAddition.Append(this.m_iEveryXWeek);
                    stringAddition.Append(string.Format(" {0}", this.resources.GetString("ForecastingTimeSpanMsgWeek")));
                }

                stringAddition.Append(string.Format(" {0} ", this.resources.GetString("ForecastingTimeSpanMsgOn")));

                // Enabled weekday abbreviations are joined with no separators, in Monday-to-Sunday
                // order; Monday, Wednesday and Friday give "MWF".
                if (this.m_bOnMonday)
                {
                    stringAddition.Append(this.resources.GetString("ForecastingTimeSpanMsgM"));
                }
                if (this.m_bOnTuesday)
                {
                    stringAddition.Append(this.resources.GetString("ForecastingTimeSpanMsgTu"));
                }
                if (this.m_bOnWednesday)
                {
                    stringAddition.Append(this.resources.GetString("ForecastingTimeSpanMsgW"));
                }
                if (this.m_bOnThursday)
                {
                    stringAddition.Append(this.resources.GetString("ForecastingTimeSpanMsgTh"));
                }
                if (this.m_bOnFriday)
                {
                    stringAddition.Append(this.resources.GetString("ForecastingTimeSpanMsgF"));
                }
                if (this.m_bOnSaturday)
                {
                    stringAddition.Append(this.resources.GetString("ForecastingTimeSpanMsgSa"));
                }
                if (this.m_bOnSunday)
                {
                    stringAddition.Append(this.resources.GetString("ForecastingTimeSpanMsgSu"));
                }
            }
            else
            {
                stringAddition.Append(m_dtStartDate.ToShortDateString());
            }
            return stringAddition.ToString();
        }
    }
}
