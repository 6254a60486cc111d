using System;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Threading;
using jaltaRen.Framework.Common.Logging;


namespace jaltaRen.BAL.DataAnalysis.Traffic
{

	/// <summary>
	/// This class contains the logic to break the date line in our traffic files into the appropriate date components. Elderix's Call Management Reports write the date lines into their data files in this format: "      2003-Jun-19 SUNDAY 00:00 to 00:15                              " where spaces preceed the literal string.  We remove the 
	/// leading spaces, and also all trailing spaces. We then have a string that we can retrieve the time for.
	/// </summary>
	public class Dates
	{
		/// <summary>
		/// The regular expression that is used to break apart the date of an interval.
		/// </summary>
		private const string C_STR_DATE	= @"^\ *(\d{4}-{1}[a-zA-Z]*-{1}\d{2})";

		/// <summary>
		/// The regular expression that is used to break apart the start and end times of an interval, such as 00:00 TO 00:15.
		/// </summary>
		private const string C_STR_INTERVAL= @"(\d{2}:{1}\d{2}) (?i:TO) (\d{2}:{1}\d{2}) *";

			
		/// <summary>
		/// The character that is used inside our interval string which designates a time 10:15, etc.
		/// </summary>
		private char C_CHAR_TIME_DELIMITER					= Convert.ToChar(":");

		/// <summary>
		/// Represents the -1 default that we set our interval.
		/// </summary>
		private int C_I_UNKNOWN_INTERVAL					= -1;

		/// <summary>
		/// The length of an interval in minutes.  Intervals longer than this are rejected.
		/// </summary>
		private int C_I_MIN_INTERVAL						= 15;
		
		/// <summary>
		/// Indicates whether the date (for example 2003-Jun-19) has been found in the form.
		/// </summary>
		private bool m_bDateInitialized;
		
		/// <summary>
		/// A hold all for the date that is created.
		/// </summary>
		private DateTime m_dtDate;
		
		/// <summary>
		/// A hold all for the interval that is created.
		/// </summary>
		private int m_iTimeInterval;

		/// <summary>
		/// A string that represents the time represented by an interval.  This string would be something like 15:30 - 15:45.
		/// </summary>
		private string m_strInterval;

		/// <summary>
		/// Accessor to return the date that the interval occurred.  Once an interval has been found, the date carries the start time of that interval.
		/// </summary>
		public DateTime FormDate	{ get { return this.m_dtDate;}}

		/// <summary>
		/// Accessor to retrieve the time interval of the date.  The interval is the number of the 15 minute block in the day that a set of traffic statistics is representative of.
		/// </summary>
		public int Interval{get{return this.m_iTimeInterval;}}

		/// <summary>
		/// Accessor to retrieve the interval that the data was collected on, as a string such as 15:30 - 15:45.
		/// </summary>
		public string IntervalString{get{return this.m_strInterval;}}

        /// <summary>
		/// Used to create an instance of the Dates object.  The object is initialized, and then default interval and date values are set.
		/// </summary>
		public Dates()
		{
			this.InitializeMembers();
		}

		/// <summary>
		/// Used to create an instance of the Dates object with a date string.  The object is initialized, and then the string is parsed for a date and then a time.
		/// </summary>
		/// <param name="sData">The string that represents the date line from Elderix's traffic reports.</param>
		public Dates(string sData)
		{
			this.InitializeMembers();
			this.ParseForm(sData);
		}

		/// <summary>
		/// Used to initialized the member variables of this class from scratch. The default timing interval is set, and the date is marked as not found.
		/// </summary>
		private void InitializeMembers()
		{
			// -1 marks that no interval line has been found yet.
			this.m_iTimeInterval = this.C_I_UNKNOWN_INTERVAL;
			this.m_bDateInitialized = false;
		}
		
		/// <summary>
		/// Used to get a date from a string.  Uses Parse with the en-US culture settings.
		/// </summary>
		/// <param name="strDate">The string containing a valid date.</param>
		/// <returns>Returns the date that the string represents.</returns>
		private DateTime GetDateFromString( string strDate)
		{
			CultureInfo ciCurrentThreadLocale = Thread.CurrentThread.CurrentCulture;
			// The culture is switched to en-US so month names like "Jun" parse, and restored
			// afterwards even if parsing throws.
			Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
			try
			{
				DateTime dtReturn = DateTime.Parse(strDate);
				return dtReturn;
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = ciCurrentThreadLocale;
			}
		}

		/// <summary>
		/// Handles each line in the form.  Until the date has been found, the line is checked for a date; afterwards it is checked for an interval
		/// and the time string is parsed.
		/// </summary>
		/// <param name="strLine">The line to process in this method.</param>
		private void ProcessLine( string strLine)
		{
			// The date is searched for first; interval lines are matched only after a date has
			// been found.
			if (this.m_bDateInitialized == false)
			{
				if (Regex.IsMatch( strLine, C_STR_DATE) )
				{
					Match dateRegexMatch = Regex.Match( strLine, C_STR_DATE);
					this.m_dtDate = this.GetDateFromString(dateRegexMatch.Groups[1].ToString());
					this.m_bDateInitialized = true;
				}
			}
			if (this.m_bDateInitialized && Regex.IsMatch( strLine, C_STR_INTERVAL) )
			{
				Match intervalRegexMatch = Regex.Match( strLine, C_STR_INTERVAL);
				this.m_strInterval = string.Format( "{0} - {1}", intervalRegexMatch.Groups[1], intervalRegexMatch.Groups[2]);
				this.m_iTimeInterval = this.ValidateInterval( intervalRegexMatch.Groups[1].ToString(), intervalRegexMatch.Groups[2].ToString());
				// The start time is applied to the date, so FormDate ends up holding the start of
				// the last interval found.
				this.m_dtDate = this.CreateDateFromForm( this.m_dtDate, intervalRegexMatch.Groups[1].ToString());
			}	
		}

		/// <summary>
		/// Used to create a date from the date time object passed in, and the components of the time string passed in.  A string in the format of 00:15 would be passed in, and that time
		/// would be applied to the date, then a new date object would be created with that information and returned.
		/// </summary>
		/// <param name="dtDate">The date object we are building with.</param>
		/// <param name="strTime">The string that contains the hour and minute that we want to create on date with</param>
		/// <returns>The date with the hour and minute applied.</returns>
		private DateTime CreateDateFromForm( DateTime dtDate, string strTime)
		{
			int iHours = 0;
			int iMinutes = 0;
			try
			{
				iHours = Convert.ToInt16(strTime.Substring( 0, 2));
				iMinutes= Convert.ToInt16(strTime.Substring( 3, 2));
			}
			catch (Exception) {}
			// Hours or minutes out of range make the DateTime constructor throw, which ParseForm
			// logs and rethrows.
			return new DateTime(dtDate.Year, dtDate.Month, dtDate.Day, iHours, iMinutes, 0);
		}

		/// <summary>
		/// This method will calculate the a scalar representation of the time string. Since a day is made up of 24 hours with no more than 60 minutes per hour, minutes will always be 
		/// less than 1440.
		/// </summary>
		/// <param name="strTime">The string time term to get all minutes from.</param>
		/// <returns>The number of minutes represented in a 24 hour block.</returns>
		private int GetMinuteFromString( string strTime)
		{
			try
			{
				// Expects "HH:MM"; for example "15:30" gives 15*60 + 30 = 930.
				return Convert.ToInt32(strTime.Substring(0,2)) * 60 + Convert.ToInt32(strTime.Substring(3,2));
			}
			catch (Exception e)
			{
				Logger.Log( Level.Critical, new Framework.Common.Logging.Token("Dates.GetMinuteFromString"), "Error converting [{0}] from a strings to a minute. Defaulting to -1. {1}", strTime, e );
			}
			return this.C_I_UNKNOWN_INTERVAL;
		}

		/// <summary>
		/// This method will validate the interval that this date has. Validation occurs as we need to know whether the interval is 15 minutes or
		/// something greater.  Intervals longer than 15 minutes are rejected, as the data is summarized on 15 minute intervals (96 intervals per day).
		/// </summary>
		/// <param name="strLower">The string for the lower end of the intervals.</param>
		/// <param name="strUpper">The string for the upper end of the intervals.</param>
		/// <exception cref="System.ApplicationException">An exception is thrown if the intervals are greater than what we accept</exception>
		/// <returns>The converted interval (start minute / 15).</returns>
		private int ValidateInterval( string strLower, string strUpper)
		{
			int iLower = this.GetMinuteFromString( strLower);
			int iUpper = this.GetMinuteFromString( strUpper);
			// Only intervals longer than 15 minutes are rejected; shorter ones are accepted.
			if ((iUpper - iLower) > this.C_I_MIN_INTERVAL)
			{
				string strMessage = string.Format("Traffic Analysis only summarizes traffic files in {0} minute intervals.  It has been determined that your " +
					"intervals for date {1} and interval {2} are {3} minutes.", this.C_I_MIN_INTERVAL, this.m_dtDate.ToString("d"), iLower, (iUpper - iLower));
				Logger.Log( Level.Critical, new Framework.Common.Logging.Token("Dates.ValidateInterval"), strMessage);
				throw new ApplicationException(strMessage);

			}
			// Integer division maps the start minute to a slot 0 to 95; for example 930 / 15 = 62.
			return iLower / this.C_I_MIN_INTERVAL;
		}
		
		/// <summary>
		/// This method will parse a string containing a date and interval component and determine the interval of the string, and apply that interval to the time that can also be
		/// determined from the string. This method will place an interval into one of 96 segments in a 24 hour day (00:00, 00:15, 00:30, ... , 23:45).
		/// </summary>
		/// <param name="strData">The string to parse in order to determine interval.  Must contain time and date components in order to be valid in determining interval</param>
		public void ParseForm( string strData)
		{
			try
			{
				// The lines of the form are separated by carriage returns.
				string[] arFormLine = strData.Split(System.Convert.ToChar("\r"));
				string	strLine = string.Empty;
				for(int i = 0; i < arFormLine.Length; i++)
				{
					strLine = arFormLine[i].Trim();
					if (strLine.Length > 0)
					{
						this.ProcessLine(strLine);
					}
				}
				if (Logger.ShouldLog(Level.Debug))
				{
					Logger.Log( Level.Debug, new Framework.Common.Logging.Token("Dates.ParseForm"), "Finished parsing Date form. Discovered date {0} and interval {1}", this.m_dtDate.ToString("d"), this.m_iTimeInterval );
				}

			}
			catch (Exception e)
			{
				Logger.Log( Level.Critical, new Framework.Common.Logging.Token("Dates.ParseForm"), "An exception occurred while parsing the form. {0}", e );
				// Errors are rethrown so a form with an invalid date or interval cannot be used.
				throw;
			}
		}

	}
}
