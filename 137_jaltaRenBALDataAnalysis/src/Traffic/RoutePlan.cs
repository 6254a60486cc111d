/*
 * Builds a pipe-delimited bulk-insert row from each RoutePlan data line. It uses the same
 * six-group pattern, checks and column layout as RouteList, but tags the row with its own device
 * type. GetBulkOutputString returns an empty string for a null match, for fields that DataToWrite
 * rejects, or for a group count other than 7. Otherwise it formats the row with en-US number
 * rules.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Traffic
{
	/// <summary>
	/// The RoutePlan class.<para />
	/// </summary>

	public class RoutePlan : Traffic
	{
		// route plan data
		private const String C_STR_ROUTEPLAN_DATA			= @"^\ *(\d+) *(\d+) *([0-9.]+) *(\d+) *(\d+) *(\d{2}:\d{2})";

		// RoutePlan data field counts
		private const Int32 C_I_TOTAL_DATA_FIELD_COUNT		= 7;
		/// <summary>
		/// These are positions in Match.Groups. Group 0 holds the whole match, so the reporting
		/// number starts at 1.
		/// </summary>
		private const Int32 C_I_DATA_FIELD_REPORTING		= 1;
		private const Int32 C_I_DATA_FIELD_PEGS				= 2;
		private const Int32 C_I_DATA_FIELD_USAGE			= 3;
		private const Int32 C_I_DATA_FIELD_BUSYPEG			= 4;
		private const Int32 C_I_DATA_FIELD_BUSYHOUR_PEG		= 5;
		private const Int32 C_I_DATA_FIELD_BUSYHOUR_TIME	= 6;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="dtDate"></param>
		/// <param name="iInterval"></param>
		public RoutePlan(DateTime dtDate, Int32 iInterval, Guid iMediaServer)
			: base(dtDate, iInterval, iMediaServer)
		{
			base.m_eFKDeviceType	= eDeviceType.Device_RoutePlan;
			// The pattern allows leading spaces and any number of spaces, including none, between
			// fields. Usage takes digits and dots only, and the last field must be two digits, a
			// colon and two digits.
			base.m_strRegexData		= C_STR_ROUTEPLAN_DATA;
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
                // Each field goes through the base-class check for its kind before any Convert
                // call. A false result from any of them skips the line.
                if (!this.IsNumeric(regMatch.Groups[5].ToString()))
                    return false;
                if (!this.IsNumeric(regMatch.Groups[2].ToString()))
                    return false;
                if (!this.IsDecimal(regMatch.Groups[3].ToString()))
                    return false;
                if (!this.IsNumeric(regMatch.Groups[4].ToString()))
                    return false;
                if (!this.IsTime(regMatch.Groups[6].ToString()))
                    return false;
                // The line is rejected only when busy-hour peg, usage and pegs are all zero. So 0
                // 0 0.00 0 0 00:00 is dropped, but a usage of 0.01 alone keeps it.
                if (Convert.ToInt32(regMatch.Groups[5].ToString()) == 0
                    && Convert.ToDecimal(regMatch.Groups[3].ToString(), new CultureInfo("en-US").NumberFormat) == 0
                    && Convert.ToInt32(regMatch.Groups[2].ToString()) == 0)
                    return false;
            }
            catch (Exception ex)
            {
                // Conversion exceptions stop here. The record is logged at Fault and skipped, and
                // the exception is not passed on to the caller.
                Logger.Log(Level.Fault, new Token("RoutePlan.DataToWrite"), "An exception occurred while checking for values greater than 0. Potential bad record. {0}", ex.ToString());
                return false;
            }
            return true;
        }

		protected override string GetBulkOutputString(Match mRegexMatch)
		{
			if(mRegexMatch == null)
			{
                if (Logger.ShouldLog(Level.Trace))
                {
                    Logger.Log(Level.Trace, new Token("RoutePlan.GetBulkOutputString"), "The regular expression matcher is empty.");
                }
				return String.Empty;
			}
			else if(!this.DataToWrite(mRegexMatch))
			{
				if(Logger.ShouldLog(Level.Trace))
				{
					Logger.Log(Level.Trace, new Token("RoutePlan.GetBulkOutputString"), "The data contains all 0's - nothing to write.");
				}
				return String.Empty;
			}
			else if(mRegexMatch.Groups.Count != C_I_TOTAL_DATA_FIELD_COUNT)
			{
				Logger.Log(Level.Fault, new Token("RoutePlan.GetBulkOutputString"), 
					"The regular expression matcher has {0} fields but needs {1} fields to represent a RouteList data row.",
					mRegexMatch.Groups.Count, C_I_TOTAL_DATA_FIELD_COUNT);

				// return an empty string
				return String.Empty;
			}

			// store CPS, busy hour is required for CPS
			Int32 iBusyHour	= 0;
			// The date is written with a fixed MM/dd/yyyy HH:mm:ss pattern. DayOfWeek counts
			// Sunday as 0, so it is shifted by one: Sunday is written as 1 and Saturday as 7.
			// GetUsageInSeconds receives m_eUsage and the parsed usage for the last value.
			CalculateBusyTime(mRegexMatch.Groups[C_I_DATA_FIELD_BUSYHOUR_TIME].ToString(),
				ref iBusyHour);

			// return a string with the proper format that can be imported with Microsoft Bulk Insert
			return String.Format(new CultureInfo("en-US"), "{0}|{1}|{2}|{3}|{4}||||{5}||||||{6}|{7}|{8}||{9}||||||||{10}||||{11}||",
				(Int32)m_eFKDeviceType,
				mRegexMatch.Groups[C_I_DATA_FIELD_REPORTING],

				m_CurrentMediaServer,
				m_dtDate.ToString("MM/dd/yyyy HH:mm:ss"),
				m_iFKInterval,

				mRegexMatch.Groups[C_I_DATA_FIELD_BUSYHOUR_PEG],

				mRegexMatch.Groups[C_I_DATA_FIELD_PEGS],
				Convert.ToDecimal(mRegexMatch.Groups[C_I_DATA_FIELD_USAGE].ToString(),
								  new CultureInfo("en-US").NumberFormat),
				mRegexMatch.Groups[C_I_DATA_FIELD_BUSYPEG],
				iBusyHour,

				((Int32)this.m_dtDate.DayOfWeek + 1),
				GetUsageInSeconds(m_eUsage, Convert.ToDecimal(mRegexMatch.Groups[C_I_DATA_FIELD_USAGE].ToString(),
				new CultureInfo("en-US").NumberFormat)));
		}
	}
}
