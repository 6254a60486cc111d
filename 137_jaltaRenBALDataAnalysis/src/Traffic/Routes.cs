/*
 * Converts a Routes report line into a pipe-delimited bulk-insert row. Its pattern captures seven
 * fields, one more than RouteList and RoutePlan: an overflow count sits between the busy peg and
 * the busy-hour peg, and the busy-hour peg may be empty. GetBulkOutputString returns an empty
 * string for a null match, for a line DataToWrite rejects, or for a group count other than 8.
 * Otherwise it writes the row, with overflow in the column those two classes leave blank, so all
 * three row layouts keep the same width.
 */
using System;
using System.Text.RegularExpressions;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Traffic
{
	/// <summary>
	/// The Routes class.<para />
	/// </summary>
	// Sample Data
	//        3     3472    507.12    19      3        09:30
	//      						1			2	           3           4     5      6
	public class Routes : Traffic
	{
		// routes data
		private const String C_STR_ROUTES_DATA				= @"^\ *(\d+) *(\d+) *([0-9.]+) *(\d+) *(\d+) *(\d*) *(\d{2}:\d{2})";

		// Routes data field counts
		private const Int32 C_I_TOTAL_DATA_FIELD_COUNT		= 8;
		/// <summary>
		/// These index into Match.Groups. For the sample line above, \d* lets group 6 match
		/// nothing. So 3 lands in group 5 (overflow), group 6 is empty, and 09:30 is group 7.
		/// </summary>
		private const Int32 C_I_DATA_FIELD_REPORTING		= 1;
		private const Int32 C_I_DATA_FIELD_PEGS				= 2;
		private const Int32 C_I_DATA_FIELD_USAGE			= 3;
		private const Int32 C_I_DATA_FIELD_BUSYPEG			= 4;
		private const Int32 C_I_DATA_FIELD_OVERFLOW			= 5;
		private const Int32 C_I_DATA_FIELD_BUSYHOUR_PEG		= 6;
		private const Int32 C_I_DATA_FIELD_BUSYHOUR_TIME	= 7;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="dtDate"></param>
		/// <param name="iInterval"></param>
		public Routes(DateTime dtDate, Int32 iInterval, Guid iMediaServer)
			: base(dtDate, iInterval, iMediaServer)
		{
			base.m_eFKDeviceType	= eDeviceType.Device_Routes;
			base.m_strRegexData		= C_STR_ROUTES_DATA;
		}

		protected override string GetBulkOutputString(Match mRegexMatch)
		{
			if(mRegexMatch == null)
			{
				if(Logger.ShouldLog(Level.Trace))
				{
					Logger.Log(Level.Trace, new Token("Routes.GetBulkOutputString"), "The regular expression matcher is empty.");
				}
				return String.Empty;
			}
			else if(!this.DataToWrite(mRegexMatch))
			{
				if(Logger.ShouldLog(Level.Trace))
				{
					Logger.Log(Level.Trace, new Token("Routes.GetBulkOutputString"), "The data consists entirely of 0's - nothing to write.");
				}
				return String.Empty;
			}
			else if(mRegexMatch.Groups.Count != C_I_TOTAL_DATA_FIELD_COUNT)
			{
				Logger.Log(Level.Fault, new Token("Routes.GetBulkOutputString"), 
					"The regular expression matcher has {0} fields but needs {1} fields to represent a Routes data row.",
					mRegexMatch.Groups.Count, C_I_TOTAL_DATA_FIELD_COUNT);

				// return an empty string
				return String.Empty;
			}

			// store CPS, busy hour is required for CPS
			Int32 iBusyHour	= 0;
			// The busy-hour time comes from group 7 here, not group 6. Overflow is argument 10,
			// placed right after busy hour, and the next run of pipes is one shorter. This keeps
			// day of week and usage in seconds in the same columns as in RouteList.
			CalculateBusyTime(mRegexMatch.Groups[C_I_DATA_FIELD_BUSYHOUR_TIME].ToString(),
				ref iBusyHour);

			// return a string with the proper format that can be imported with Microsoft Bulk Insert
			return String.Format(new System.Globalization.CultureInfo("en-US"), "{0}|{1}|{2}|{3}|{4}||||{5}||||||{6}|{7}|{8}||{9}|{10}|||||||{11}||||{12}||",
				(Int32)m_eFKDeviceType,
				mRegexMatch.Groups[C_I_DATA_FIELD_REPORTING],

				m_CurrentMediaServer,
				m_dtDate.ToString("MM/dd/yyyy HH:mm:ss"),
				m_iFKInterval,

				mRegexMatch.Groups[C_I_DATA_FIELD_BUSYHOUR_PEG],

				mRegexMatch.Groups[C_I_DATA_FIELD_PEGS],
				Convert.ToDecimal(
					mRegexMatch.Groups[C_I_DATA_FIELD_USAGE].ToString(), 
					new System.Globalization.CultureInfo("en-US").NumberFormat),
				mRegexMatch.Groups[C_I_DATA_FIELD_BUSYPEG],
				iBusyHour,
				mRegexMatch.Groups[C_I_DATA_FIELD_OVERFLOW],
								
				((Int32)this.m_dtDate.DayOfWeek + 1),
				GetUsageInSeconds(m_eUsage, Convert.ToDecimal(
										mRegexMatch.Groups[C_I_DATA_FIELD_USAGE].ToString(),
										new System.Globalization.CultureInfo("en-US").NumberFormat)));
		}

        /// <summary>
        /// Determines if the regex match contains valid data
        /// </summary>
        /// <param name="regMatch"></param>
        /// <returns></returns>
        private Boolean DataToWrite(Match regMatch)
        {
            try
            {
                // Groups 6, 2, 3, 4 and 7, then overflow in group 5, must each pass the base-class
                // check for their kind. Group 6 can be empty, as the sample shows, so its result
                // depends on how IsNumeric treats an empty string.
                if (!this.IsNumeric(regMatch.Groups[6].ToString()))
                    return false;
                if (!this.IsNumeric(regMatch.Groups[2].ToString()))
                    return false;
                if (!this.IsDecimal(regMatch.Groups[3].ToString()))
                    return false;
                if (!this.IsNumeric(regMatch.Groups[4].ToString()))
                    return false;
                if (!this.IsTime(regMatch.Groups[7].ToString()))
                    return false;
                if (!this.IsNumeric(regMatch.Groups[5].ToString()))
                    return false;
                // Here the busy peg in group 4 must also be zero for the line to be rejected, so 1
                // 0 0.0 4 0 0 09:00 is kept. Overflow is not part of this test.
                if (Convert.ToInt32(regMatch.Groups[6].ToString()) == 0
                    && Convert.ToDecimal(regMatch.Groups[3].ToString(), new System.Globalization.CultureInfo("en-US").NumberFormat) == 0
                    && Convert.ToInt32(regMatch.Groups[2].ToString()) == 0
                    && Convert.ToInt32(regMatch.Groups[4].ToString()) == 0)
                    return false;
            }
            catch (Exception ex)
            {
                // If an empty group 6 gets past IsNumeric, Convert.ToInt32 throws FormatException
                // on it and the line ends here as dropped. Values too large for Int32 end here the
                // same way.
                Logger.Log(Level.Fault, new Token("Routes.DataToWrite"),
                    "An exception was encountered while checking for values greater than 0. Potential bad record {0}", ex);
                return false;
            }
            return true;
        }
	}
}
