/*
 * Parses individual trunk lines of a traffic report into pipe-delimited bulk insert rows, using
 * the same trim, filter, parse, validate and append steps as the trunk group parser. Each line
 * holds a reporting field, a four-character flag field, a name, and incoming and outgoing peg and
 * usage counts. The first flag character sets two 0 or 1 indicators, one for high peg with low
 * usage and one for low peg with high usage. Parsed values are kept in instance fields between
 * steps, so lines are handled one at a time.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace jaltaRen.BAL.DataAnalysis.Traffic
{
	/// <summary>
	/// Summary description for Trunks.
	/// </summary>
	public class Trunks : Traffic
	{
		#region Constants
		/// <summary>
		/// Accepted data lines are 55 to 80 characters long after trimming, and the flag field is
		/// always four characters wide.
		/// </summary>
		private const int C_I_MIN_RECORD_LENGTH = 55;
		private const int C_I_MAX_RECORD_LENGTH = 80;
		private const int C_I_FLAG_FIELD_LENGTH = 4;
		#endregion

		#region Variables
		private string m_strReporting;
		private string m_strKillerFlag;
		private string m_strName;
		private string m_strPegIn;
		private string m_strUsageIn;
		private string m_strPegOut;
		private string m_strUsageOut ;
		private int m_iLowPegHighUsage;
		private int m_iHighPegLowUsage;
		#endregion
		#region Static Methods
		#endregion
		public Trunks(DateTime dtDate, int iInterval, Guid iMediaServer):base(dtDate, iInterval, iMediaServer)
		{
			m_eFKDeviceType			= Traffic.eDeviceType.Device_Trunk;
			m_strReporting			= string.Empty;
			m_strKillerFlag			= string.Empty;
			m_strName				= string.Empty;
			m_strPegIn				= string.Empty;
			m_strUsageIn			= string.Empty;
			m_strPegOut				= string.Empty;
			m_strUsageOut			= string.Empty;
			m_iLowPegHighUsage		= 0;
			m_iHighPegLowUsage		= 0;
		}

		/// <summary>
		/// Lines containing unit or label words such as Usage, Erlangs, CCS or Label are headers,
		/// not data.
		/// </summary>
		private bool IsData(string strLine)
		{
			if (strLine.Length <= 0)
				return false;
			if (strLine.Length < C_I_MIN_RECORD_LENGTH)
				return false;
			if (strLine.Length > C_I_MAX_RECORD_LENGTH)
				return false;
			if (strLine.IndexOf("Usage") > -1)
				return false;
			if (strLine.IndexOf("Erlangs") > -1)
				return false;
			if (strLine.IndexOf("CCS") > -1)
				return false;
			if (strLine.IndexOf("Label") > -1)
				return false;

			return true;
		}

		private bool DataToWrite()
		{
			try 
			{
				// No point on writing the data if for some reason these fields aren't available
				if (!(IsAlphaNumeric(m_strReporting)))
					return false;
				if (!(IsAlphaNumeric(m_strKillerFlag)))
					return false;
				if (!(IsAlphaNumeric(m_strName)))
					return false;
				if (!(IsNumeric(m_strPegIn)))
					return false;
				if (!(IsDecimal(m_strUsageIn)))
					return false;
				if (!(IsNumeric(m_strPegOut)))
					return false;
				if (!(IsDecimal(m_strUsageOut)))
					return false;
				// A trunk with no incoming or outgoing pegs and zero usage in both directions is
				// skipped.
				if(((Convert.ToInt32(m_strPegIn)) == 0) && (Convert.ToDecimal(m_strUsageIn, new CultureInfo("en-US").NumberFormat) == (decimal)0.0) && 
					((Convert.ToInt32(m_strPegOut)) == 0) && (Convert.ToDecimal(m_strUsageOut, new CultureInfo("en-US").NumberFormat) == (decimal)0.0))
					return false;
			}
			catch (Exception e) 
			{
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,new jaltaRen.Framework.Common.Logging.Token("Trunks.DataToWrite"),
					"An execption was encountered while checking to see if all values are greater than 0. High potential of bad data. {0}",e);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Takes outgoing usage, outgoing peg, incoming usage and incoming peg off the right end in
		/// turn, and returns false as soon as any search finds nothing. The reporting field is then
		/// read from the start, the flag field follows it, and the name runs from the end of the
		/// flags to the incoming peg. For example, if the start is 4 after the increment and the
		/// peg index is 30, the flags are characters 4 to 7 and the name is the 22 characters from
		/// 8 to 29.
		/// </summary>
		private bool RetrieveFields(string strLine)
		{
			try 
			{
				int iIndex = GetFieldFromEnd(" ", strLine, ref m_strUsageOut);
				if (iIndex < 0)
					return false;
				iIndex = GetFieldFromEnd(" ", strLine.Substring(0, iIndex), ref m_strPegOut);
				if (iIndex < 0)
					return false;
				iIndex = GetFieldFromEnd(" ", strLine.Substring(0, iIndex), ref m_strUsageIn);
				if (iIndex < 0)
					return false;
				iIndex = GetFieldFromEnd(" ", strLine.Substring(0, iIndex), ref m_strPegIn);
				if (iIndex < 0)
					return false;
				int iStartPos = GetFieldFromStart(" ",strLine.Substring(0, iIndex), ref m_strReporting);
				// Skips one character past the position GetFieldFromStart returns, so the flag
				// field starts there.
				iStartPos += 1;
				m_strKillerFlag = strLine.Substring(iStartPos, C_I_FLAG_FIELD_LENGTH);
				SetFlags(m_strKillerFlag[0]);
				m_strName = strLine.Substring(iStartPos + C_I_FLAG_FIELD_LENGTH, (iIndex - (iStartPos + C_I_FLAG_FIELD_LENGTH)));
			}
			catch (Exception e) 
			{
				// Lines too short for the flag or name make Substring throw; they are logged as
				// warnings and skipped.
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warn,new jaltaRen.Framework.Common.Logging.Token("Trunks.RetrieveFields"),
					"Exception encountered retrieve data fields. {0}",e);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Both indicators are cleared first, so a line's flags never carry over from the previous
		/// line. X sets the high peg indicator, B sets the low peg one, and any other character
		/// leaves both at 0.
		/// </summary>
		private void SetFlags(char cValue)
		{
			m_iHighPegLowUsage = 0;
			m_iLowPegHighUsage = 0;
			if (cValue == 'X') // We have some high peg vs low usage
				m_iHighPegLowUsage = 1;
			if (cValue == 'B') // We have some low peg with high usage
				m_iLowPegHighUsage = 1;
		}

		/*
		 *  This explicitly strongly typed method introduces several tight dependencies.
		 *  If the column order of the table defined by the format file or the format 
		 *  file itself is changed the values below will need to be changed to match.
		*/
		protected override string GetBulkOutputString(System.Text.RegularExpressions.Match mRegexMatch)
		{
			// Columns follow the bulk format file's order. Incoming and outgoing usage are each
			// written twice, once as parsed and once converted through GetUsageInSeconds. Day of
			// week is written as 1 for Sunday through 7 for Saturday.
			return string.Format(new CultureInfo("en-US"), "{0}|{1}|{2}|{3}|{4}||||||||||||||||{5}|{6}|{7}|{8}|{9}|{10}|{11}|{12}||||{13}|{14}",
				(int)this.m_eFKDeviceType,//0
				m_strReporting,
				m_CurrentMediaServer,
				this.m_dtDate.ToString("MM/dd/yyyy HH:mm:ss"),
				this.m_iFKInterval,
				m_strName.Trim(),//5
				m_strPegIn.Trim(),
				Convert.ToDecimal(m_strUsageIn.Trim(), new CultureInfo("en-US").NumberFormat),
				m_strPegOut.Trim(),
				Convert.ToDecimal(m_strUsageOut.Trim(), new CultureInfo("en-US").NumberFormat),
				m_iLowPegHighUsage,//10
				(int) m_dtDate.DayOfWeek +1,
				m_iHighPegLowUsage,//12
				GetUsageInSeconds(m_eUsage, Convert.ToDecimal(m_strUsageIn, new CultureInfo("en-US").NumberFormat)),
				GetUsageInSeconds(m_eUsage, Convert.ToDecimal(m_strUsageOut, new CultureInfo("en-US").NumberFormat)));
		}
		protected override void ProcessLine(string strLine)
		{
			// Clean out the data
			strLine = strLine.Trim();
			// Make sure we have some data
			if (!(IsData(strLine)))
			{
				if (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.Verbose))
						jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose,new jaltaRen.Framework.Common.Logging.Token("Trunks.ProcessLine"),
						"String does not appear to be data: [{0}]",strLine);
				return;
			}
			if (RetrieveFields(strLine))
			{
                if (DataToWrite())
                {
                    String strData = GetBulkOutputString(null);
                    if (m_scData != null && strData.Length > 0)
                        m_scData.Add(strData);
                }
            }
		}
	}
}
