using System;
using System.Globalization;
using System.Text.RegularExpressions;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Traffic
{
	/// <summary>
	/// This class parses a baicalls attendants file and converts the file into bulk insertable data for inserting into the staging zone of the Traffic database.
	/// </summary>
	public class Attendants : Traffic
	{
		/// <summary>
		/// The mininum length of a record that we will consider possibly a good record.
		/// </summary>
		private const int C_I_MIN_RECORD_LENGTH = 68;
		
		/// <summary>
		/// The maximum length of a record that we will consider possibly a good record.
		/// </summary>
		private const int C_I_MAX_RECORD_LENGTH = 80;

		/// <summary>
		/// The fields of an attendant record.
		/// </summary>
		private string m_strReporting = null;
		private string m_strAnswered = null;
		private string m_strLogin = null;
		private string m_strLogout = null;
		private string m_strShift = null;	
		private string m_strOccupancy = null;	
		private string m_strBusyPeg = null;	
		private string m_strBusyHour = null;	
		private int m_iBusyHour		= -1;	// an interval, which is a number from 0-96.	
	
		/// <summary>
		/// Used to create an instance of an Attendant device. This class will determine if the line being passed in is a good data line that we want to write out. Contains the properties that cannot be determined from the XML. The remaining properties are then valid to be used for BI.
		/// </summary>
		/// <param name="dtDate">A date to which this data corresponds.</param>
		/// <param name="iInterval">An interval, which user can specify. By default it is 0.</param>
		/// <param name="iMediaServer">The integer representation of the force_uid, which is the ID of the Media Server. This is because two Media Servers could have the same port number assigned that have traffic files containing the same values.</param>
		public Attendants( DateTime dtDate, int iInterval, Guid iMediaServer) : base( dtDate, iInterval, iMediaServer)
		{
			// The device type is written as the first column of every bulk row, so it must be set
			// before any line is processed.
			m_eFKDeviceType			= eDeviceType.Device_Attendants;
			m_strReporting = String.Empty;
			m_strAnswered = String.Empty;
			m_strLogin = String.Empty;
			m_strLogout = String.Empty;
			m_strShift = String.Empty;
			m_strOccupancy = String.Empty;
			m_strBusyPeg = String.Empty;
			m_strBusyHour = String.Empty;
			// Zero here replaces the -1 field default; CalculateBusyTime overwrites it only when a
			// record's busy-hour field parses.
			m_iBusyHour = 0;

		
		}
		
		/// <summary>
		/// This method is to determine whether a line of data contains good data worth summarizing. A set of rules, which are specific to attendants, is applied.
		/// </summary>
		/// <returns>True if this is data worth summarizing. False if this is data </returns>
		private bool DataToWrite()
		{
			try
			{
				if (!this.IsAlphaNumeric(this.m_strReporting))
				{
					return false;
				}
				if (!this.IsNumeric(this.m_strAnswered))
				{
					return false;
				}
				if (!this.IsTime(this.m_strLogin))
				{
					return false;
				}
				// An empty logout is accepted because an attendant still logged in at the end of
				// the interval has no logout time; a non-empty value must still be a time.
				if (!this.IsTime(this.m_strLogout) && this.m_strLogout.Length > 0)
				{
					return false;
				}
				if (!this.IsTime(this.m_strShift))
				{
					return false;
				}
				if (!this.IsDecimal(this.m_strOccupancy))
				{
					return false;
				}
				if (!this.IsNumeric(this.m_strBusyPeg))
				{
					return false;
				}
				if (!this.IsTime(this.m_strBusyHour))
				{
					return false;
				}
				// A row with no answered calls, zero occupancy and no busy pegs carries no traffic
				// and is dropped, so idle attendants add no rows.
				if ((Convert.ToInt32(this.m_strAnswered) == 0) &&
					(Convert.ToDecimal(this.m_strOccupancy, new System.Globalization.CultureInfo("en-US").NumberFormat) == Decimal.Zero) &&
					(Convert.ToInt32(this.m_strBusyPeg) == 0))
				{
					return false;
				}
			}
			catch (Exception e)
			{
				// Any conversion failure, such as a value too large for Int32, rejects only this
				// line; processing of the file continues.
				Logger.Log(Level.Critical, new Framework.Common.Logging.Token("Attendants.DataToWrite"), "An exception was encountered while checking for values greater than 0.  Potential bad record. {0}", e );
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns true if the string passed in appears to be data. The string's length is checked to see if it is potentially data.  Also, the string is check to see if it matches other known strings that we know are occurring in directories.
		/// </summary>
		/// <param name="strLine">The string to check.</param>
		/// <returns>True if it appears to be data, false otherwise.</returns>
		private bool IsData(string strLine)
		{
			if (strLine.Length <= 0)
			{
				return false;
			}
			if( strLine.Length < C_I_MIN_RECORD_LENGTH)
			{
				return false;
			}
			if (strLine.Length > C_I_MAX_RECORD_LENGTH)
			{
				return false;
			}

			// Checks to see if a possible header record exists.  Obviously we do not want to write this out.
			if (strLine.IndexOf( "Login") > -1)
			{
				return false;
			}
			if (strLine.IndexOf( "Answered") > -1)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Method that parses the line passed in and retrieves all fields that we want to capture for an attendants device. Uses a private method to remove double spaces that Baicalls likes to write out.
		/// </summary>
		/// <param name="strLine">The line of data that we will be parsing.</param>
		/// <returns>True if the data could be retrieved, false otherwise.</returns>
		private bool RetrieveFields(string strLine)
		{
			bool bReturn = false;
			try
			{
				// Fields are taken from the end because the reporting name at the front may
				// contain spaces; each call returns the start of the field, which bounds the next
				// search.
				int iIndex = this.GetFieldFromEnd(C_STR_SPACE, strLine, ref this.m_strBusyHour);
				// Each step runs only if the previous field has the expected shape, so a line with
				// missing trailing columns leaves bReturn false.
				if (this.IsTime(m_strBusyHour) && iIndex > -1)
				{
					CalculateBusyTime( this.m_strBusyHour, ref this.m_iBusyHour );
					iIndex = this.GetFieldFromEnd(C_STR_SPACE, strLine.Substring(0, iIndex), ref this.m_strBusyPeg);
					if (this.IsNumeric(m_strBusyPeg) && iIndex > -1)
					{
						iIndex = this.GetFieldFromEnd(C_STR_SPACE, strLine.Substring(0, iIndex), ref this.m_strOccupancy);
						if (this.IsDecimal(m_strOccupancy) && iIndex > -1)
						{
							iIndex = this.GetFieldFromEnd(C_STR_SPACE, strLine.Substring(0, iIndex), ref this.m_strShift);
							if (this.IsTime(m_strShift) && iIndex > -1)
							{
								// Only the front part before the shift time is left for reporting,
								// answered, login and logout.
								this.RetrieveFromFront(strLine.Substring(0, iIndex));
								bReturn = true;
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				Logger.Log(Level.Critical, new Framework.Common.Logging.Token("Attendants.RetrieveFields"), "Exception encountered retrieve data fields. {0}", e );
				return false;
			}
			return bReturn;
		}

		/// <summary>
		/// Retrieves the fields off of the beginning of the plain text line (string) for an attendant device. The reporting attempt, answered, and login/logout times are retrieved from the front of the plaintext line.
		/// </summary>
		/// <param name="strLine">The line of data that we will be parsing.</param>
		private void RetrieveFromFront(string strLine)
		{
			// Get position of colon
			int iColonPosition = strLine.IndexOf(":");

			// Now, let's find out if another colon exists in the line of data.  If it does, the second one is the one that
			// proceeds the logout time.
			int iNextColonPosition = strLine.IndexOf( ":", iColonPosition + 1);
			
			// Default this value to the end of the string.  This variable is the index position of the substring we want to return.
			int iIndex = strLine.Length - 1;

			// Without a logout the whole front string is searched for the login, starting from its
			// last index.
			if (iNextColonPosition > -1)
			{
				iIndex = this.GetFieldFromEnd(C_STR_SPACE, strLine, ref this.m_strLogout);
			}
			else
			{
				this.m_strLogout = String.Empty;
			}

			// We have the login colon.
			if (iColonPosition > -1)
			{
				iIndex = this.GetFieldFromEnd(C_STR_SPACE, strLine.Substring( 0, iIndex), ref this.m_strLogin);
			}
			// A negative index means a field was not found, and the remaining fields keep their
			// earlier values.
			if (iIndex >= 0)
			{
				iIndex = this.GetFieldFromEnd(C_STR_SPACE, strLine.Substring(0, iIndex), ref this.m_strAnswered);
				if (iIndex > -1)
				{
					// The reporting key keeps any inner spaces; it is trimmed only when written
					// out.
					this.m_strReporting = strLine.Substring(0, iIndex);
				}
			}
		}

		/// <summary>
		/// Converts a string that represents military time into the total number of seconds represented by that military time on a 24 hour clock.
		/// </summary>
		/// <param name="strTime">The time represented in military time.</param>
		/// <returns>The number of seconds represented by the time passed in.</returns>
		private int TimeInSeconds( string strTime)
		{
			if (strTime.Length > 0)
			{
				string[] strTimePartions = strTime.Split(':');
				// A value without a colon gives 0 seconds, as does an empty one; for example
				// "08:30" gives 8*3600 + 30*60 = 30600.
				if (strTimePartions.Length > 1)
				{
					int iHoursInSeconds = Convert.ToInt32(strTimePartions[0])*3600;
					int iMinutesInSeconds = Convert.ToInt32(strTimePartions[1])*60;
					return iHoursInSeconds + iMinutesInSeconds;
				}
			}
			return 0;
		}

		/// <summary>
		/// Overridden in order to provide the correct output string for a line of data that will be bulk inserted into the Traffic database.
		/// </summary>
		/// <param name="mRegexMatch">Used when a regular expression is necessary in order to parse the data for the record.</param>
		/// <returns>The string to bulk insert.</returns>
		protected override string GetBulkOutputString (Match mRegexMatch)
		{
			// Column order and the count of empty pipes must match the staging table layout
			// exactly, since bulk copy maps by position.
			return string.Format(new CultureInfo("en-US"),	"{0}" +							// I_DEVICETYPE 
									"|{1}" +							// PK_Reporting_Key
									"|{2}" +							// FK_MediaServer
									"|{3}" +							// Full Date
									"|{4}" +							// FK_Interval
									"|{5}" +							// I_ANSWERED
									"|{6}" +							// I_USAGE
									"|" +
									"|{7}" +							// I_BUSY_PEG_CNT
									"|" +
									"|" +
									"|{8}" +							// I_LOGIN_TIME_IN_SECS
									"|{9}" +							// I_DEVICE_LOGOUT_TIME_IN_SECS
									"|{10}" +							// I_SHIFT_TIME_IN_SECS
									"|" +	
									"|" +
									"|" +
									"|" + 
									"|{11}" +							// I_BUSY_HOUR
									"|" +
									"|" +
									"|" +
									"|" +
									"|" +
									"|" +
									"|" +
									"|{12}" +							// Day of week
									"|" +
									"|" +
									"|" +
									"|" +
									"|" +
									"|",
			(int)this.m_eFKDeviceType																// I_DEVICETYPE 
			,this.m_strReporting.Trim()															// PK_Reporting_Key
			,this.m_CurrentMediaServer																// FK_MediaServer
			,this.m_dtDate.ToString("MM/dd/yyyy HH:mm:ss")											// Full Date
			,this.m_iFKInterval																		// FK_Interval
			,this.m_strAnswered																		// I_ANSWERED
			,GetUsageInSeconds(this.m_eUsage, Convert.ToDecimal(this.m_strOccupancy, new CultureInfo("en-US").NumberFormat))	// I_USAGE
			,this.m_strBusyPeg																		// I_BUSY_PEG_CNT
			,TimeInSeconds(this.m_strLogin)															// I_LOGIN_TIME_IN_SECS
			,TimeInSeconds(this.m_strLogout)														// I_DEVICE_LOGOUT_TIME_IN_SECS
			,TimeInSeconds(this.m_strShift)															// I_SHIFT_TIME_IN_SECS
			,this.m_iBusyHour																		// I_BUSY_HOUR
			,(int)this.m_dtDate.DayOfWeek + 1);														// Value of .NET's DayOfWeek enumerator plus one.

		}

		/// <summary>
		/// Processes the fields being passed in.  Creates the output that will be bulk inserted into the database and adds it to a Safe Collection class.
		/// </summary>
		/// <param name="strLine">The string that contains the data for this record.</param>
		protected override void ProcessLine(string strLine)
		{
			// Trimming first makes the length limits measure only the record text, not the report
			// padding.
			strLine = strLine.Trim();
			if (!this.IsData(strLine))
			{
				if (Logger.ShouldLog(Level.Debug))
				{
					Logger.Log( Level.Debug, new Framework.Common.Logging.Token("Attendants.ProcessLine"), "String does not appear to be data: [{0}]", strLine );
				}
				return;
			}
			
			// Fields are parsed before validation, and a row is added only when both succeed.
			if (this.RetrieveFields(strLine) && this.DataToWrite())
			{
					string strOutput = GetBulkOutputString(null);
					if (m_scData != null && strOutput.Length > 0)
					{
						m_scData.Add(strOutput);
					}
			}
		}
	}
}
