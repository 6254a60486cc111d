/*
 * Assembles a fixed-width SMDR call record in a 512-character buffer and passes it to an SMDR
 * parser, so call-record input can be simulated. Each public Set method forwards to a protected
 * priv_ method with the field's column and width; that method formats the value and writes it with
 * InsertStringIntoRecord, which truncates to the width and grows m_iRecordLength to the field's
 * end. SendSMDRRecord calls GetRecordString, which writes CRLF at column 128 and returns the
 * buffer up to the recorded length, then parses it and raises OnRecordReceived. The buffer is not
 * cleared between sends, so ResetSMDRRecord must run before the next record is built. The setters
 * are virtual, so subclasses can move fields to other columns.
 */
using System;
using System.Globalization;

using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Stream
{
    public class BaseSMDRSimulationStream : ISMDRSimulationStream, IStream
    {
        #region Protected Fields

        protected string m_MediaServer;
        /// <summary>
        /// Index one past the furthest field end written so far; only ResetSMDRRecord lowers it.
        /// </summary>
        protected int m_iRecordLength;
        protected ISMDRParser m_objParser;
        /// <summary>
        /// Working record: 512 blanks after ResetSMDRRecord, then overwritten in place by the Set
        /// methods.
        /// </summary>
        protected char[] m_szSMDRRecord;

        #endregion Protected Fields

        #region Events

        public event RecordReceived OnRecordReceived;

        #endregion Events

        #region Public Properties

        public string MediaServerID
        {
            get { return m_MediaServer; }
            set { m_MediaServer = value; }
        }

        #endregion Public Properties

        #region Constructors

        public BaseSMDRSimulationStream(string mediaServer, ISMDRParser objParser)
        {
            m_MediaServer = mediaServer;
            m_iRecordLength = 0;
            m_objParser = objParser;
            // ResetSMDRRecord is virtual, so an override in a subclass runs here before that
            // subclass's constructor body.
            ResetSMDRRecord();
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// CRLF is written first so the terminator is always included. With the setters in this
        /// class every field ends by column 112, so after a reset the result is 130 characters:
        /// unwritten positions stay blank and CRLF fills columns 128 and 129. Calling this again
        /// rewrites the same two columns.
        /// </summary>
        public string GetRecordString()
        {
            AppendCRLF();
            string record = new string(m_szSMDRRecord);
            return record.Substring(0, m_iRecordLength);
        }

        /// <summary>
        /// Always returns true; parsing happens before the event so listeners get a parser that
        /// already holds this record.
        /// </summary>
        public bool SendSMDRRecord()
        {
            string record = GetRecordString();
            m_objParser.Parse(record);
            FireOnRecordReceiveEvent();
            return true;
        }

        public virtual void SetRecordDate(DateTime dtRecordDate)
        {
            // Column 1, width 5: month 3, day 7 is written as "03/07".
            priv_SetRecordDate(dtRecordDate, 1, 5);
        }

        public virtual void SetRecordTime(DateTime dtRecordTime)
        {
            // Column 7, width 6: 14:05 becomes "02:05P", a 12-hour time with a one-letter AM/PM
            // marker.
            priv_SetRecordTime(dtRecordTime, 7, 6);
        }

        public virtual void SetDurationTime(int iHours, int iMinutes, int iSeconds)
        {
            // Hours get two digits, so "hh:mm:ss" fills column 14 for eight characters; column 0
            // also receives the long-call marker.
            priv_SetDurationTime(iHours, iMinutes, iSeconds, 2, 14, 8);
        }

        public virtual void SetCallingParty(string sCallingParty)
        {
            priv_SetCallingParty(sCallingParty, 23, 4);
        }

        public virtual void SetAttendant(char chAttendant)
        {
            priv_SetAttendant(chAttendant, 28);
        }

        public virtual void SetTimeToAnswer(int iTTA)
        {
            // Column 29, width 3; a negative value is written as "***".
            priv_SetTimeToAnswer(iTTA, 29, 3);
        }

        public virtual void SetDigitsDialed(string sDigitsDialed)
        {
            priv_SetDigitsDialed(sDigitsDialed, 33, 26);
        }

        public virtual void SetCallCompletion(char chCallCompletion)
        {
            priv_SetCallCompletion(chCallCompletion, 59);
        }

        public virtual void SetSpeedCallOrForward(char chSpeedCallOrForward)
        {
            priv_SetSpeedCallOrForward(chSpeedCallOrForward, 60);
        }

        public virtual void SetCalledParty(string sCalledParty)
        {
            priv_SetCalledParty(sCalledParty, 61, 4);
        }

        public virtual void SetTransConf(char chTransConf)
        {
            priv_SetTransConf(chTransConf, 65);
        }

        public virtual void SetThirdParty(string sThirdParty)
        {
            priv_SetThirdParty(sThirdParty, 67, 4);
        }

        public virtual void SetAccountCode(string sAccountCode)
        {
            priv_SetAccountCode(sAccountCode, 72, 12);
        }

        public virtual void SetSystemID(int iSystemID)
        {
            // Column 85, width 3: values are clamped to 0 to 999, so 1234 is written as "999" and
            // -5 as "000".
            priv_SetSystemID(iSystemID, 85, 3);
        }

        public virtual void SetANI(string sANI)
        {
            priv_SetANI(sANI, 89, 10);
        }

        public virtual void SetDNIS(string sDNIS)
        {
            priv_SetDNIS(sDNIS, 102, 10);
        }

        /// <summary>
        /// Blanks all 512 characters and forces the length back to 0, discarding every field of the
        /// previous record.
        /// </summary>
        public virtual void ResetSMDRRecord()
        {
            string blankRecord = new string(' ', 512);
            m_szSMDRRecord = blankRecord.ToCharArray();
            SetRecordLength(0, true);
        }

        #endregion Public Methods

        #region Protected Methods

        protected void FireOnRecordReceiveEvent()
        {
            if (OnRecordReceived != null)
            {
                OnRecordReceived(this, new ParserEventArgs(m_MediaServer, (IParser)m_objParser));
            }
        }

        /// <summary>
        /// Keeps the furthest end: a smaller length is ignored unless bOverrideValue is set, so
        /// fields can be written in any order.
        /// </summary>
        protected void SetRecordLength(int iLength, bool bOverrideValue)
        {
            if (iLength > m_iRecordLength || bOverrideValue)
            {
                m_iRecordLength = iLength;
            }
        }

        protected void SetRecordLength(int iLength)
        {
            SetRecordLength(iLength, false);
        }

        /// <summary>
        /// Keeps the leftmost iMaxLength characters; a null string throws on the Length check.
        /// </summary>
        protected void ValidateString_MaxLength(ref string sStr, int iMaxLength)
        {
            if (sStr.Length > iMaxLength)
            {
                sStr = sStr.Substring(0, iMaxLength);
            }
        }

        protected void ValidateInt_LowerBound(ref int iNumber, int iLowerBound)
        {
            if (iNumber < iLowerBound)
            {
                iNumber = iLowerBound;
            }
        }

        protected void ValidateInt_UpperBound(ref int iNumber, int iUpperBound)
        {
            if (iNumber > iUpperBound)
            {
                iNumber = iUpperBound;
            }
        }

        /// <summary>
        /// Clamps into 0 to iUpperBound; with 59, minutes of 75 become 59 and -3 becomes 0.
        /// </summary>
        protected void ValidateNonNegativeInteger(ref int iValue, int iUpperBound)
        {
            ValidateInt_LowerBound(ref iValue, 0);
            ValidateInt_UpperBound(ref iValue, iUpperBound);
        }

        protected void ValidateNonNegativeIntegerByLength(ref int iValue, int iLength)
        {
            // Largest value that fits in iLength decimal digits: length 3 gives 10^3 - 1 = 999.
            int upperBound = (int)System.Math.Pow(10d, iLength) - 1;
            ValidateNonNegativeInteger(ref iValue, upperBound);
        }

        /// <summary>
        /// Only sStr's own characters are copied, so a value shorter than the field leaves earlier
        /// content in the rest of it, while the length still grows to iStart + iLength. A write
        /// that would run past the 512-character buffer makes CopyTo throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected void InsertStringIntoRecord(string sStr, int iStart, int iLength)
        {
            ValidateString_MaxLength(ref sStr, iLength);
            sStr.CopyTo(0, m_szSMDRRecord, iStart, sStr.Length);
            SetRecordLength(iStart + iLength);
        }

        protected void InsertCharIntoRecord(char ch, int iStart)
        {
            string chString = ch.ToString();
            InsertStringIntoRecord(chString, iStart, 1);
        }

        protected string GetRecordDateString(DateTime dt)
        {
            return dt.ToString("MM") + "/" + dt.ToString("dd");
        }

        protected string GetRecordTimeString(DateTime dt)
        {
            // Invariant culture fixes the AM/PM designator, so "t" yields "A" or "P".
            return dt.ToString("hh:mmt", CultureInfo.InvariantCulture);
        }

        protected string GetRecordTimeStringLongFormat(DateTime dt)
        {
            // TimeSpan's default form is hh:mm:ss, plus a seven-digit fraction when there are
            // sub-second ticks; the field width then truncates it.
            return dt.TimeOfDay.ToString();
        }

        /// <summary>
        /// Pads with leading zeros to iLength digits and then truncates to iLength; 7 with length 3
        /// gives "007". Callers in this class clamp first, so the truncation does not cut a clamped
        /// value.
        /// </summary>
        protected string GetZeroPaddedIntegerString(int iValue, int iLength)
        {
            string format = new string('0', iLength);
            string result = string.Format("{0:" + format + "}", iValue);
            ValidateString_MaxLength(ref result, iLength);
            return result;
        }

        protected void priv_SetRecordDate(DateTime dtRecordDate, int iStart, int iLength)
        {
            string dateString = GetRecordDateString(dtRecordDate);
            InsertStringIntoRecord(dateString, iStart, iLength);
        }

        protected void priv_SetRecordTime(DateTime dtRecordTime, int iStart, int iLength)
        {
            string timeString = GetRecordTimeString(dtRecordTime);
            InsertStringIntoRecord(timeString, iStart, iLength);
        }

        protected void priv_SetDurationTime(int iHours, int iMinutes, int iSeconds, int iHoursLength, int iStart, int iLength)
        {
            // Clamping happens before SetLongCall, so the marker matches the written values; 150
            // hours becomes 99.
            ValidateNonNegativeIntegerByLength(ref iHours, iHoursLength);
            ValidateNonNegativeInteger(ref iMinutes, 59);
            ValidateNonNegativeInteger(ref iSeconds, 59);
            SetLongCall(iHours, iMinutes, iSeconds);
            string hours = GetZeroPaddedIntegerString(iHours, iHoursLength);
            string minutes = GetZeroPaddedIntegerString(iMinutes, 2);
            string seconds = GetZeroPaddedIntegerString(iSeconds, 2);
            // Example: 1, 5 and 30 give "01:05:30", exactly the eight-character width.
            string duration = string.Format("{0}:{1}:{2}", hours, minutes, seconds);
            InsertStringIntoRecord(duration, iStart, iLength);
        }

        protected void priv_SetCallingParty(string sCallingParty, int iStart, int iLength)
        {
            InsertStringIntoRecord(sCallingParty, iStart, iLength);
        }

        protected void priv_SetAttendant(char chAttendant, int iStart)
        {
            InsertCharIntoRecord(chAttendant, iStart);
        }

        protected void priv_SetTimeToAnswer(int iTTA, int iStart, int iLength)
        {
            string tta;
            if (iTTA < 0)
            {
                // A negative time-to-answer fills the field with asterisks instead of a number.
                tta = new string('*', iLength);
            }
            else
            {
                ValidateNonNegativeIntegerByLength(ref iTTA, iLength);
                tta = GetZeroPaddedIntegerString(iTTA, iLength);
            }
            InsertStringIntoRecord(tta, iStart, iLength);
        }

        protected void priv_SetDigitsDialed(string sDigitsDialed, int iStart, int iLength)
        {
            InsertStringIntoRecord(sDigitsDialed, iStart, iLength);
        }

        protected void priv_SetCallCompletion(char chCallCompletion, int iStart)
        {
            InsertCharIntoRecord(chCallCompletion, iStart);
        }

        protected void priv_SetSpeedCallOrForward(char chSpeedCallOrForward, int iStart)
        {
            InsertCharIntoRecord(chSpeedCallOrForward, iStart);
        }

        protected void priv_SetCalledParty(string sCalledParty, int iStart, int iLength)
        {
            InsertStringIntoRecord(sCalledParty, iStart, iLength);
        }

        protected void priv_SetTransConf(char chTransConf, int iStart)
        {
            InsertCharIntoRecord(chTransConf, iStart);
        }

        protected void priv_SetThirdParty(string sThirdParty, int iStart, int iLength)
        {
            InsertStringIntoRecord(sThirdParty, iStart, iLength);
        }

        protected void priv_SetAccountCode(string sAccountCode, int iStart, int iLength)
        {
            InsertStringIntoRecord(sAccountCode, iStart, iLength);
        }

        protected void priv_SetSystemID(int iSystemID, int iStart, int iLength)
        {
            ValidateNonNegativeIntegerByLength(ref iSystemID, iLength);
            string systemID = GetZeroPaddedIntegerString(iSystemID, iLength);
            InsertStringIntoRecord(systemID, iStart, iLength);
        }

        protected void priv_SetANI(string sANI, int iStart, int iLength)
        {
            InsertStringIntoRecord(sANI, iStart, iLength);
        }

        protected void priv_SetDNIS(string sDNIS, int iStart, int iLength)
        {
            InsertStringIntoRecord(sDNIS, iStart, iLength);
        }

        protected void priv_SetRecordTimeLongFormat(DateTime dtRecordTime, int iStart, int iLength)
        {
            string timeString = GetRecordTimeStringLongFormat(dtRecordTime);
            InsertStringIntoRecord(timeString, iStart, iLength);
        }

        protected virtual void AppendCRLF()
        {
            string crlf = "\r\n";
            // CRLF sits at a fixed column rather than after the last field, so the record is
            // padded with spaces up to column 128.
            InsertStringIntoRecord(crlf, 128, crlf.Length);
        }

        protected virtual void SetLongCall(int iHours, int iMinutes, int iSeconds)
        {
            // Uses the clamped values. Under 300 s the marker is a space, 300 to 599 gives '-',
            // 600 to 1799 gives '%', and 1800 and up gives '+'; 0h 12m 0s is 720 s, so it gives
            // '%'.
            int totalSeconds = iHours * 3600 + iMinutes * 60 + iSeconds;
            char longCallIndicator = ' ';
            if (totalSeconds >= 300 && totalSeconds < 600)
            {
                longCallIndicator = '-';
            }
            else if (totalSeconds >= 600 && totalSeconds < 1800)
            {
                longCallIndicator = '%';
            }
            else if (totalSeconds >= 1800)
            {
                longCallIndicator = '+';
            }
            // Column 0 is rewritten on every duration update, replacing any earlier marker.
            InsertCharIntoRecord(longCallIndicator, 0);
        }

        #endregion Protected Methods
    }
}
