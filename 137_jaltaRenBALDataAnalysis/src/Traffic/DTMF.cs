using System;
using System.Text.RegularExpressions;
using System.Globalization;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Traffic
{
	/// <summary>
	/// This class parses a baicalls DTMF file and converts the file into bulk insertable data for inserting into the staging zone of the Traffic database.
	/// </summary>
	public class DTMF : Traffic
	{
		/// <summary>
		/// The mininum length of a record that we will consider possibly a good record.
		/// </summary>
		private const int C_I_MIN_RECORD_LENGTH = 56;
		
		/// <summary>
		/// The maximum length of a record that we will consider possibly a good record.
		/// </summary>
		private const int C_I_MAX_RECORD_LENGTH = 80;

		/// <summary>
		/// Sets up strings for the DTMF device type.
		/// </summary>
		private string m_strReporting = null;		// Report Entry/Device Number
		private string m_strPeg = null;				// I_PEG
		private string m_strUsage = null;			// I_USAGE
		private string m_strBusyPeg = null;			// I_BUSY_PEG_CNT
		private string m_strMaxInUse = null;		// Max in use ratio
		private int m_iNumerator = 0;				// Numerator of a Max In Use of Integers
		private int m_iDenominator = 0;				// Denominator of a Max In Use of Integers

		/// <summary>
		/// Used to create an instance of a DTMF device. This class will determine if the line being passed in is a good data line that we want to write out. Contains the properties that cannot be determined from the XML.
		/// The remaining properties are then valid to be used for BI.
		/// </summary>
		/// <param name="dtDate">A date to which this data corresponds.</param>
		/// <param name="iInterval">An interval, which user can specify. By default it is 0.</param>
		/// <param name="iMediaServer">The integer representation of the force_uid, which is the ID of the Media Server. This is because two Media Servers could have the same port number assigned that have traffic files containing the same values.</param>
		public DTMF(DateTime dtDate, int iInterval, Guid iMediaServer) : base(dtDate, iInterval, iMediaServer)
		{
			m_eFKDeviceType	= eDeviceType.Device_DTMFReceiver;
			this.m_strReporting = String.Empty;
			this.m_strPeg = String.Empty;
			this.m_strUsage = String.Empty;
			this.m_strBusyPeg = String.Empty;
			this.m_strMaxInUse = String.Empty;
		}

		/// <summary>
		/// This method is to determine whether a line of data contains good data worth summarizing. A set of rules, which are specific DTMF Receivers, is applied.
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
				if (!this.IsNumeric(this.m_strPeg))
				{
					return false;
				}
				if (!this.IsDecimal(this.m_strUsage))
				{
					return false;
				}
				if (!this.IsNumeric(this.m_strBusyPeg))
				{
					return false;
				}
				if (!this.IsRatio(this.m_strMaxInUse))
				{
					return false;
				}
				// A row with no busy pegs, zero usage and no pegs carries no traffic and is
				// dropped.
				if ((Convert.ToInt32(this.m_strBusyPeg) == 0) &&
					(Convert.ToDecimal(this.m_strUsage, new System.Globalization.CultureInfo("en-US").NumberFormat) == Decimal.Zero) &&
					(Convert.ToInt32(this.m_strPeg) == 0))
				{
					return false;
				}
			}
			catch (Exception e)
			{
				Logger.Log(Level.Critical, new Framework.Common.Logging.Token("DTMF.DataToWrite"), "An exception was encountered while checking to see if all values are greater than 0. Not writing data row. {0}", e);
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
			if ( strLine.IndexOf("Outgoing Trk") > -1)
			{
				return false;
			}
			if ( strLine.IndexOf("Use/Avl") > -1)
			{
				return false;
			}
			if ( strLine.IndexOf("Maximum") > -1)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Method that parses the line passed in and retrieves all fields that we want to capture for a DTMF Receiver device.  Due to the fact that the max in use ration is only followed by
		/// a space with no other characters, it is determined at runtime to proceed backwards through the list of available empty space; reporting id, peg, total use, busy peg, and max
		/// in use ratio in particular order.
		/// </summary>
		/// <param name="strLine">The line of data that we will be parsing.</param>
		/// <returns>True if the data could be retrieved, false otherwise.</returns>
		private bool RetrieveFields(string strLine)
		{
			try
			{
				// The max in use ratio is the last field and is found first; its start index
				// bounds the search for the fields before it.
				int iIndex = this.GetMaxInUse(strLine, ref this.m_strMaxInUse);
				if ( iIndex > -1 )
				{
					// The ratio is also split so numerator and denominator can be stored in their
					// own columns.
					this.SplitRatio( this.m_strMaxInUse, ref this.m_iNumerator, ref this.m_iDenominator );
					iIndex = this.GetFieldFromEnd(C_STR_SPACE, strLine.Substring(0, iIndex), ref this.m_strBusyPeg);
					iIndex = this.GetFieldFromEnd(C_STR_SPACE, strLine.Substring(0, iIndex), ref this.m_strUsage);
					iIndex = this.GetFieldFromEnd(C_STR_SPACE, strLine.Substring(0, iIndex), ref this.m_strPeg);
					// The reporting key is the first word of what is left.
					this.GetFieldFromStart(C_STR_SPACE, strLine.Substring(0, iIndex), ref this.m_strReporting);
				}
				else
				{
					return false;
				}

			}
			catch (Exception e)
			{
				Logger.Log(Level.Critical, new Framework.Common.Logging.Token("DTMF.RetrieveFields"), "Exception encountered retrieve data fields. {0}", e );
				return false;
			}
			return true;
		}

		/// <summary>
		/// Overridden in order to provide the correct output string for a line of data that will be bulk inserted into the Traffic database.
		/// </summary>
		/// <param name="mRegexMatch">Used when a regular expression is necessary in order to parse the data for the record.</param>
		/// <returns>The string to bulk insert.</returns>
		protected override string GetBulkOutputString (Match mRegexMatch)
		{
			// Column positions must match the staging table, like the attendants row; DTMF fills
			// the peg and ratio columns that attendants leave empty.
			return string.Format(new CultureInfo("en-US"),	"{0}|" +					// I_DEVICETYPE 
				"{1}|" +							// PK_Reporting_Key
				"{2}|" +							// FK_MediaServer
				"{3}|" +							// Full Date
				"{4}" +								// FK_Interval
				"||||||||||" +
				"{5}" +								// I_PEG
				"|{6}" +							// I_USAGE
				"|{7}" +							// I_BUSY_PEG_CNT
				"|{8}" +							// Max In Use Ratio
				"|||||||||" +
				"{9}" +								// Day of week
				"||{10}|{11}" +
				"|{12}||",
				(int)this.m_eFKDeviceType,						// I_DEVICETYPE 
				this.m_strReporting,							// PK_Reporting_Key
				this.m_CurrentMediaServer,							// FK_MediaServer
				this.m_dtDate.ToString("MM/dd/yyyy HH:mm:ss"),	// Full Date
				this.m_iFKInterval,								// FK_Interval
				this.m_strPeg.Trim(),							// I_PEG
				Convert.ToDecimal(this.m_strUsage.Trim(), new CultureInfo("en-US").NumberFormat).ToString(new CultureInfo("en-US").NumberFormat),	// I_USAGE
				this.m_strBusyPeg.Trim(),						// I_BUSY_PEG_CNT
				this.m_strMaxInUse.Trim(),						// MAX_IN_USE_ATTEMPTS_RATIO									
				(int)this.m_dtDate.DayOfWeek + 1,				// Value of .NET's DayOfWeek enumerator plus one.
				this.m_iNumerator,
				this.m_iDenominator,
				this.GetUsageInSeconds(this.m_eUsage, Convert.ToDecimal(this.m_strUsage, new CultureInfo("en-US").NumberFormat)));	// Usage converted to seconds
			
			}

		/// <summary>
		/// Processes the fields being passed in.  Creates the output that will be bulk inserted into the database and adds it to a Safe Collection class.
		/// </summary>
		/// <param name="strLine">The string that contains the data for this record.</param>
		protected override void ProcessLine(string strLine)
		{
			// Trimming first makes the length limits measure only the record text.
			strLine = strLine.Trim();
			if (!this.IsData(strLine))
			{
				if (Logger.ShouldLog(Level.Debug))
				{
					Logger.Log( Level.Debug, new Framework.Common.Logging.Token("DTMF.ProcessLine"), "String does not appear to be data: [{0}]", strLine );
				}
				return;
			}
			
			if (this.RetrieveFields(strLine) && this.DataToWrite())
			{
				string strOutput = this.GetBulkOutputString(null);
				if (this.m_scData != null && strOutput.Length > 0)
				{
					this.m_scData.Add(strOutput);
				}
			}
		}
	}
}
