using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Traffic
{
    /// <summary>
    /// Attendant Group report.Direct offered, served, maximum number of busy attendants and call transfer demand traffic data of an attendant group.
    /// </summary>
    public class AttendantGroups : Traffic
    {
        /// <summary>
        /// Constant integer value represeting the minimum amount of characters that should fill a group center line.
        /// </summary>
        private const int C_I_MIN_RECORD_LENGTH = 65;

        /// <summary>
        /// Constant integer value represeting the maximum amount of characters that should fill a group center line.
        /// </summary>
        private const int C_I_MAX_RECORD_LENGTH = 80;

        /// <summary>
        /// String value used to determine if a line is a Attendant Group header line.
        /// </summary>
        private const string C_STR_HEADER = "ATTENDANT";

        /// <summary>
        /// String represeting the Group. This will be the directory number of the attendant group.
        /// </summary>
        private string m_strReporting;

        /// <summary>
        /// String value represeting the number of times that the attendant group answered a call the during the interval.
        /// </summary>
        private string m_strAnswered;

        /// <summary>
        /// String value represeting  the number of times that the attendant group abandoned  a call the during the interval.
        /// </summary>
        private string m_strAbandoned;

        /// <summary>
        /// String value represeting the average time that the calls  waited before they were answered by an attendant console. (hundredths of seconds/call).  
        /// </summary>
        private string m_strAvgWait;

        /// <summary>
        /// String value represeting the number of calls when the averaged value is K.  The averaged value of K is used to determine which attendant boards are approaching the board-wide system limit on how many can be talking to other consoles at the same time.  
        /// </summary>
        private string m_strBusyPeg;

        /// <summary>
        /// String value represeting the  time of day during the measured interval when incoming calls to the attendant group were being processed in the busy load range. 
        /// </summary>
        private string m_strBusyTime;

        /// <summary>
        /// Busy time converted by CalculateBusyTime; it is this value, not the text, that goes into
        /// the bulk row.
        /// </summary>
        private int m_iBusyTime;

        public AttendantGroups(System.DateTime dtDate, int iInterval, System.Guid iMediaServer)
            : base(dtDate, iInterval, iMediaServer)
        {
            this.m_eFKDeviceType = Traffic.eDeviceType.Device_AttendantGroups;
            this.m_strReporting = string.Empty;
            this.m_strAnswered = string.Empty;
            this.m_strAbandoned = string.Empty;
            this.m_strAvgWait = string.Empty;
            this.m_strBusyPeg = string.Empty;
            this.m_strBusyTime = string.Empty;
            this.m_iBusyTime = 0;
        }

        /// <summary>
        /// Method used to determine if the Attendant Group data line contains usable information.
        /// </summary>
        /// <returns>A bool value indicating if the Attendant Group data line contains usable information.</returns>
        private bool DataToWrite()
        {
            // If everything is zero or alpha/numeric, don't write. It's probably some kind of error line.
            try
            {
                if (!this.IsAlphaNumeric(m_strReporting))
                    return false;

                if (!this.IsNumeric(m_strAnswered))
                    return false;

                if (!this.IsNumeric(m_strAbandoned))
                    return false;

                if (!this.IsDecimal(m_strAvgWait))
                    return false;

                if (!this.IsNumeric(m_strBusyPeg))
                    return false;

                if (!this.IsTime(this.m_strBusyTime))
                    return false;

                // A group with no answered or abandoned calls, no wait and no busy pegs is
                // dropped. Average wait uses en-US parsing so '.' is the decimal separator.
                if (Convert.ToInt32(m_strAnswered) == 0 &&
                    Convert.ToInt32(m_strAbandoned) == 0 &&
                    Convert.ToDecimal(m_strAvgWait, new CultureInfo("en-US").NumberFormat) == decimal.Zero &&
                    Convert.ToInt32(m_strBusyPeg) == 0)
                    return false;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token("AttendantGroups.DataToWrite"), "An exception was encountered while checking for values greater than 0. Potential bad record. {0}", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Method used to determine if a line is a valid Attendant Group data line that contains traffic data.
        /// </summary>
        /// <param name="strLine">The line to inspect.</param>
        /// <returns>A bool value indicating if a line is a valid Console Group data line that contains traffic data.</returns>
        private bool IsData(string strLine)
        {
            if (strLine.Length <= 0)
            {
                return false;
            }

            if (strLine.Length < C_I_MIN_RECORD_LENGTH)
            {
                return false;
            }

            if (strLine.Length > C_I_MAX_RECORD_LENGTH)
            {
                return false;
            }

            // Header detection is case-insensitive, unlike the console report. A directory number
            // containing "ATTENDANT" or "ANSWERED" would also be rejected.
            if (strLine.ToUpper().Contains(C_STR_HEADER))
            {
                return false;
            }

            if (strLine.ToUpper().Contains("ANSWERED"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Method used to retrieve the fields from the line passed in.
        /// </summary>
        /// <param name="strLine">The line to parse.</param>
        /// <returns>A bool value indicating whether all fields were found.</returns>
        private bool RetrieveFields(string strLine)
        {
            // FIELD RECORD FORMAT: 
            // 1. The RCD column NCD column TNAC RT
            // 2.                  Answ  Abnd  ccs Peg   Time
	        // 3. <3100> <3100> <3> <#> <#>  <#>  <#> <##:##:##:##>

            try
            {                
                // A negative position means no space was found; the line is rejected before any
                // other field is read.
                int iCurrentPos = GetFieldFromEnd(" ", strLine, ref m_strBusyTime);

                if (iCurrentPos > -1)
                {
                    this.CalculateBusyTime(m_strBusyTime, ref m_iBusyTime);
                    // Each step keeps only the text left of the last field read. The remainder
                    // becomes the group directory number and may span several columns.
                    iCurrentPos = GetFieldFromEnd(" ", strLine.Substring(0, iCurrentPos), ref m_strBusyPeg);
                    iCurrentPos = GetFieldFromEnd(" ", strLine.Substring(0, iCurrentPos), ref m_strAvgWait);
                    iCurrentPos = GetFieldFromEnd(" ", strLine.Substring(0, iCurrentPos), ref m_strAbandoned);
                    iCurrentPos = GetFieldFromEnd(" ", strLine.Substring(0, iCurrentPos), ref m_strAnswered);
                    m_strReporting = strLine.Substring(0, iCurrentPos);
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log(Level.Error, new Token("AttendantGroups.RetrieveFields"), "Exception encountered retrieve data fields. {0}", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Method used to build the bulk output string from the match passed in. Will also use instance variables.
        /// </summary>
        /// <param name="mRegexMatch">Matches containing all fields needed.</param>
        /// <returns>Bulk output string.</returns>
        protected override string GetBulkOutputString(Match mRegexMatch)
        {
            // Abandoned and average wait go into different columns than the console report's
            // occupancy and service. Average wait is re-emitted with en-US formatting, so the
            // decimal separator is always '.'.
            return string.Format(
                "{0}|{1}|{2}|{3}|{4}|{5}|||{6}|{7}|{8}||||||||{9}||||||||{10}||||||",
                (int)this.m_eFKDeviceType,
                m_strReporting.Trim(),
                this.m_CurrentMediaServer,
                this.m_dtDate.ToString("MM/dd/yyyy HH:mm:ss"),
                this.m_iFKInterval,
                m_strAnswered.Trim(),                
                m_strBusyPeg.Trim(),
                m_strAbandoned.Trim(),
                Convert.ToDecimal(m_strAvgWait.Trim(), new CultureInfo("en-US").NumberFormat).ToString(new CultureInfo("en-US").NumberFormat),
				this.m_iBusyTime,
                ((int)this.m_dtDate.DayOfWeek) + 1
            );
        }

        /// <summary>
        /// Method that analyzes a traffic file line.
        /// </summary>
        /// <param name="strLine">Traffic file line to analyze.</param>
        protected override void ProcessLine(string strLine)
        {
            //Trim the string to remove possible null values at the end of the string.
            strLine = strLine.Trim();

            // Non-data lines are expected in report files and are only logged at warning level.
            if (!this.IsData(strLine))
            {
                //  Can die here legitimately!
                if (Logger.ShouldLog(Level.Warning))
                {
                    Logger.Log(Level.Warning, new Token("AttendantGroups.ProcessLine"), "String does not appear to be data: [{0}]", strLine);
                }
                return;
            }

            if (this.RetrieveFields(strLine))
            {
                if (this.DataToWrite())
                {
                    // Passing null is allowed because the output is built entirely from instance
                    // fields set by RetrieveFields.
                    string strString = this.GetBulkOutputString(null);

                    if (this.m_scData != null && strString.Length > 0)
                    {
                        this.m_scData.Add(strString);
                    }
                }
            }
        }
    }
}
