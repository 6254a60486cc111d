/*
 * Parses trunk group lines of a traffic report into pipe-delimited bulk insert rows. ProcessLine
 * trims each line, filters out headers and lines of the wrong length with IsData, splits the
 * fields with RetrieveFields, drops unusable or all-zero records with DataToWrite, and appends the
 * formatted row to the shared m_scData list. The parsed fields live in instance variables, so each
 * step passes its values to the next through the object and one instance handles lines one at a
 * time.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace jaltaRen.BAL.DataAnalysis.Traffic
{
	/// <summary>
	/// Summary description for TrunkGroup.
	/// </summary>
	public class TrunkGroup : Traffic
	{
		#region Constants
		/// <summary>
		/// A trimmed data line must be 60 to 80 characters long; anything else is taken as a header
		/// or noise.
		/// </summary>
		private const int C_I_MAX_RECORD_LENGTH = 80;
		private const int C_I_MIN_RECORD_LENGTH = 60;
		#endregion

		#region Variables
		private string m_strReporting;
		private string m_strName;
		private string m_strPeg;
		private string m_strUsage;
		private string m_strBusyPeg;
		private string m_strMaxInUse;
		private int    m_iNumerator;
		private int	 m_iDenominator;
		#endregion
		#region Static Variables
		#endregion
		public TrunkGroup(DateTime dtDate, int iInterval, Guid iMediaServer):base(dtDate, iInterval, iMediaServer)
		{
			m_eFKDeviceType			= Traffic.eDeviceType.Device_TrunkGroup;
			m_strReporting			= string.Empty;
			m_strName				= string.Empty;
			m_strPeg				= string.Empty;
			m_strUsage				= string.Empty;
			m_strBusyPeg			= string.Empty;
			m_strMaxInUse			= string.Empty;
		}

		/// <summary>
		/// Beyond the length range, lines holding column header words are rejected; an empty line
		/// fails the first test.
		/// </summary>
		private bool IsData(string strLine)
		{
			if (strLine.Length <= 0)
				return false;
			if (strLine.Length < C_I_MIN_RECORD_LENGTH)
				return false;
			if (strLine.Length > C_I_MAX_RECORD_LENGTH)
				return false;
			if (strLine.IndexOf("Outgoing Trk") > -1)
				return false;
			if (strLine.IndexOf("Use/Avl") > -1)
				return false;
			if (strLine.IndexOf("Maximum") > -1)
				return false;
			return true;
		}

		/// <summary>
		/// Works from right to left. The max-in-use ratio is found first and split into numerator
		/// and denominator, then busy peg, usage and peg are taken off the end, with each returned
		/// index cutting the line for the next search. The reporting field is then read from the
		/// start, and the name is whatever lies between it and the peg. If no ratio is found,
		/// nothing is parsed, the fields keep their earlier values and the method still returns
		/// true. A Substring out of range is logged and returns false.
		/// </summary>
		private bool RetrieveFields(string strLine)
		{
			try 
			{
				int iIndex = GetMaxInUse(strLine, ref m_strMaxInUse); 
				if (iIndex > -1)
				{
                    SplitRatio(m_strMaxInUse, ref m_iNumerator, ref m_iDenominator);
					iIndex = GetFieldFromEnd(" ", strLine.Substring(0, iIndex), ref m_strBusyPeg);
					iIndex = GetFieldFromEnd(" ", strLine.Substring(0, iIndex), ref m_strUsage);
					iIndex = GetFieldFromEnd(" ", strLine.Substring(0, iIndex), ref m_strPeg);
					int iStartPos = GetFieldFromStart(" ",strLine.Substring(0, iIndex), ref m_strReporting);
					m_strName = strLine.Substring(iStartPos, iIndex - iStartPos);
				}
			}
			catch (Exception e) 
			{
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,new jaltaRen.Framework.Common.Logging.Token("TrunkGroup.RetrieveFields"),
					"Exception encountered retrieve data fields. {0}",e);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Conversion errors are logged and treated as a record not to write.
		/// </summary>
		private bool DataToWrite()
		{
			try 
			{
				// No point on writing the data if for some reason these fields aren't available
				if (!(IsAlphaNumeric(m_strReporting)))
					return false;
				if (!(IsAlphaNumeric(m_strName)))
					return false;
				if (!(IsNumeric(m_strPeg)))
					return false;
				if (!(IsDecimal(m_strUsage)))
					return false;
				if (!(IsNumeric(m_strBusyPeg)))
					return false;
				if (!(IsRatio(m_strMaxInUse)))
					return false;

				// A record whose peg, usage and busy peg are all zero is skipped. Usage is parsed
				// with the en-US format, so a period is the decimal separator whatever the machine
				// culture.
				if(((Convert.ToInt32(m_strPeg)) == 0) && ((Convert.ToDecimal(m_strUsage, new CultureInfo("en-US").NumberFormat) == (decimal) 0.0)) && (Convert.ToInt32(m_strBusyPeg) == 0))
					return false;
			}
			catch (Exception e) 
			{
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,new jaltaRen.Framework.Common.Logging.Token("TrunkGroup.DataToWrite"),
					"An exception was encountered while checking for values greater than 0. Potential bad record. {0}",e);
				return false;
			}
			return true;
		}

		/*
		 *  This explicitly strongly typed method introduces several tight dependencies.
		 *  If the column order of the table defined by the format file or the format 
		 *  file itself is changed the values below will need to be changed to match.
		*/
		protected override string GetBulkOutputString(System.Text.RegularExpressions.Match mRegexMatch)
		{
			// Empty slots between pipes are columns this device type leaves blank. Day of week is
			// shifted by one, so Sunday writes 1 and Saturday writes 7. The final value converts
			// usage through GetUsageInSeconds with the inherited m_eUsage.
			return string.Format(new CultureInfo("en-US"), "{0}|{1}|{2}|{3}|{4}||||||||||{5}|{6}|{7}|{8}|||{9}||||||{10}||{11}|{12}|{13}||",
				(int)this.m_eFKDeviceType,
				m_strReporting,
				m_CurrentMediaServer,
				this.m_dtDate.ToString("MM/dd/yyyy HH:mm:ss"),
				this.m_iFKInterval,
				m_strPeg.Trim(),
				Convert.ToDecimal(m_strUsage.Trim(), new CultureInfo("en-US").NumberFormat),
				m_strBusyPeg.Trim(),
				m_strMaxInUse.Trim(),
				m_strName.Trim(),
				(int)m_dtDate.DayOfWeek + 1,
				this.m_iNumerator,
				this.m_iDenominator,
				GetUsageInSeconds(m_eUsage, Convert.ToDecimal(m_strUsage, new CultureInfo("en-US").NumberFormat)));
		}
		protected override void ProcessLine(string strLine)
		{
			strLine = strLine.Trim();
			// Make sure we don't have a bad data value
			if (!(IsData(strLine)))
			{
				if (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.Verbose))
					jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose,new jaltaRen.Framework.Common.Logging.Token("TrunkGroup.ProcessLine"),
					"String does not appear to be data: [{0}]",strLine);
				return;
			}
			if (RetrieveFields(strLine))
			{
                if (DataToWrite())
                {
                    // This formatter does not read its match argument, so null is passed.
                    String strData = GetBulkOutputString(null);
                    if (m_scData != null && strData.Length > 0)
                        m_scData.Add(strData);
                }
            }
		}
	}
}
