using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Traffic
{
    /// <summary>
    /// Attendant Console report. Direct offered, served, maximum number of busy attendants and call transfer demand traffic data of an attendant console. 
    /// </summary>
    public class AttendantConsoles : Traffic
    {
        /// <summary>
        /// Constant integer value represeting the minimum amount of characters that should fill a console center line.
        /// </summary>
        private const int C_I_MIN_RECORD_LENGTH = 61;

        /// <summary>
        /// Constant integer value represeting the maximum amount of characters that should fill a console center line.
        /// </summary>
        private const int C_I_MAX_RECORD_LENGTH = 80;

        /// <summary>
        /// String represeting the Console. This will be the name of the attendant console.
        /// </summary>
        private string m_strReporting;

        /// <summary>
        /// String value represeting the number of times that the attendant console answered a call during the interval.
        /// </summary>
        private string m_strAnswered;

        /// <summary>
        /// String value represeting the percentage of the measured interval that the console was in use.
        /// </summary>
        private string m_strOccupancy;

        /// <summary>
        /// String value represeting the average time that the console spent handling calls expressed in hundredths of minutes. (ccs/call)
        /// </summary>
        private string m_strAvgService;

        /// <summary>
        /// String value represeting how many calls when the averaged value is K. The averaged value of K is used to determine which consoles are approaching the board-wide system limit on how many can be talking to other consoles at the same time.
        /// </summary>
        private string m_strBusyPeg;

        /// <summary>
        /// String value represeting the time of day during the measured interval when incoming calls to the console were queuing.
        /// </summary>
        private string m_strBusyTime;

        /// <summary>
        /// Busy time converted by CalculateBusyTime from the time text; this value is what goes
        /// into the bulk row.
        /// </summary>
        private int m_iBusyTime;

        public AttendantConsoles(System.DateTime dtDate, int iInterval, System.Guid iMediaServer)
            : base(dtDate, iInterval, iMediaServer)
        {
            this.m_eFKDeviceType = Traffic.eDeviceType.Device_AttendantConsoles;
            this.m_strReporting = string.Empty;
            this.m_strAnswered = string.Empty;
            this.m_strOccupancy = string.Empty;
            this.m_strAvgService = string.Empty;
            this.m_strBusyPeg = string.Empty;
            this.m_strBusyTime = string.Empty;
            this.m_iBusyTime = 0;
        }

        /// <summary>
        /// Method used to determine if a line is a valid Console data line that contains traffic data.
        /// </summary>
        /// <param name="strLine">The line to inspect.</param>
        /// <returns>A bool value indicating if a line is a valid Console data line that contains traffic data.</returns>
        private bool IsData(string strLine)
        {
            // A line is data only if it is 61 to 80 characters long and is not a header. Headers
            // are recognized by "Attendant" or "Answered", and that match is case-sensitive here.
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

            if (strLine.Contains("Attendant"))
            {
                return false;
            }

            if (strLine.Contains("Answered"))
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
            //     88    88 Average		   Busy busy
            //  Answered   Occupancy ccs / Call   Peg  Time
            // <reporting>  <x>		    <x>	 	 <x>  <XX:XX:XX>

            try
            {
                // Fields are taken right to left because the console name may contain spaces.
                // Whatever is left before the Answered column becomes the name.
                int iCurrentPos = GetFieldFromEnd(" ", strLine, ref m_strBusyTime);
                // Busy time is converted before the other fields are read, so a bad time string
                // stops parsing here with an exception.
                this.CalculateBusyTime(m_strBusyTime, ref m_iBusyTime);
                iCurrentPos = GetFieldFromEnd(" ", strLine.Substring(0, iCurrentPos), ref m_strBusyPeg);
                iCurrentPos = GetFieldFromEnd(" ", strLine.Substring(0, iCurrentPos), ref m_strAvgService);
                iCurrentPos = GetFieldFromEnd(" ", strLine.Substring(0, iCurrentPos), ref m_strOccupancy);
                iCurrentPos = GetFieldFromEnd(" ", strLine.Substring(0, iCurrentPos), ref m_strAnswered);
                m_strReporting = strLine.Substring(0, iCurrentPos);
            }
            catch (System.Exception ex)
            {
                Logger.Log(Level.Error, new Token("AttendantConsole.RetrieveFields"), "Exception encountered retrieve data fields. {0}", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Method used to determine if the Attendant Console data line contains usable information.
        /// </summary>
        /// <returns>A bool value indicating if the Attendant Console data line contains usable information.</returns>
        private bool DataToWrite()
        {
            // If everything is zero or alpha/numeric, don't write. It's probably some kind of error line.
            try
            {
                if (!this.IsAlphaNumeric(m_strReporting))
                    return false;

                if (!this.IsNumeric(m_strAnswered))
                    return false;

                if (!this.IsDecimal(m_strOccupancy))
                    return false;

                if (!this.IsDecimal(m_strAvgService))
                    return false;

                if (!this.IsNumeric(m_strBusyPeg))
                    return false;

                if (!this.IsTime(this.m_strBusyTime))
                    return false;

                // An all-zero line is treated as an idle console and dropped. Occupancy is parsed
                // with en-US rules so the '.' decimal separator is read the same under any
                // culture.
                if (Convert.ToInt32(m_strAnswered) == 0 &&
                    Convert.ToDecimal(m_strOccupancy, new CultureInfo("en-US").NumberFormat) == decimal.Zero &&
                    Convert.ToDecimal(m_strAvgService) == decimal.Zero &&
                    Convert.ToInt32(m_strBusyPeg) == 0)
                    return false;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token("AttendantConsole.DataToWrite"), "An exception was encountered while checking got values are greater than 0. Potential bad data. {0}", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Method used to build the bulk output string from the match passed in. Will also use instance variables.
        /// </summary>
        /// <param name="mRegexMatch">Matches containing all fields needed.</param>
        /// <returns>jaltaRen Bulk output string.</returns>
        protected override string GetBulkOutputString(Match mRegexMatch)
        {            
            // Pipe positions are fixed columns of the bulk load format. Occupancy is written as
            // usage in seconds, and the day of week is 1 for Sunday through 7 for Saturday.
            return string.Format(new CultureInfo("en-US"),
                "{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}||||||||||{9}||||||||{10}||||||",
                (int)this.m_eFKDeviceType,
                m_strReporting.Trim(),
                this.m_CurrentMediaServer,
                this.m_dtDate.ToString("MM/dd/yyyy HH:mm:ss"),
                this.m_iFKInterval,
                m_strAnswered.Trim(),
                this.GetUsageInSeconds(this.m_eUsage, Convert.ToDecimal(m_strOccupancy.Trim(), new CultureInfo("en-US").NumberFormat)),                
                m_strAvgService.Trim(),
                m_strBusyPeg.Trim(),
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

            // Headers and short lines are logged at warning level only, since report files
            // normally contain them.
            if (!this.IsData(strLine))
            {
                //  Can die here legitimately!
                if (Logger.ShouldLog(Level.Warning))
                {
                    Logger.Log(Level.Warning, new Token("AttendantConsole.ProcessLine"), "String does not appear to be data: [{0}]", strLine);
                }
                return;
            }

            // Fields persist in instance members from the previous line, so RetrieveFields must
            // succeed before DataToWrite reads them.
            if (this.RetrieveFields(strLine))
            {
                if (this.DataToWrite())
                {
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
