using System;
using System.Diagnostics.CodeAnalysis;
using jaltaRen.BAL.DataAnalysis.Engine.Oranda.DataStream.Smdr;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Interfaces.Oranda;


namespace jaltaRen.BAL.DataAnalysis.Engine.Oranda
{
    /// <summary>
    /// SMDR parser for this platform. It reads PFSMDR| records and also exposes the DTMF digits.
    /// </summary>
    public class OrandaSmdrParser : SX2KSMDRParser, IOrandaSmdrParser
    {
        #region Public Properties

        public String DtmfDialed { get; private set; }

        #endregion

        #region Constructor

        [ExcludeFromCodeCoverage]
        public OrandaSmdrParser(int year) : base(year) 
        {
            m_Year = year;
            // Default ANI area code for this platform. The base parser uses it wherever it reads
            // this field.
            m_defaultANIAreaCode = "000";
            m_SMDRFormat = SMDRFormat.SuperExtendedWithSeconds;
        }

        #endregion

        #region Public Virtual Methods

        public override object Clone()
        {
            return new OrandaSmdrParser(Year);
        }

        public override bool DoesDigitsDialedContainQueueReporting 
        {
            get
            {
                // Queue reporting numbers in digits dialed look like 'Q' followed by a digit.
                return 1 < m_digitsDialed.Length && 'Q' == m_digitsDialed[0] && Char.IsDigit(m_digitsDialed[1]);
            }
        }

        #endregion

        #region Validation

        #region Non-Public Virtual Methods

        /// <summary>
        /// Returns true only for PFSMDR| records. INFO-- lines return false without throwing. Any
        /// other text throws NotSMDR.
        /// </summary>
        protected override bool ValidateRecord(string record)
        {
            if (String.IsNullOrEmpty(record))
            {
                throw new OrandaSmdrParserException(SMDRParserErrors.BadLength);
            }

            if (record.StartsWith("PFSMDR|"))
            {
                m_LastError = SMDRParserErrors.NoError;
            }
            else
            {
                m_LastError = SMDRParserErrors.NotSMDR;
                if (!record.StartsWith("INFO--"))
                {
                    throw new OrandaSmdrParserException(SMDRParserErrors.NotSMDR);
                }
            }
            return (m_LastError == SMDRParserErrors.NoError);
        }

        #endregion

        #endregion

        #region Public Overrides

        protected override bool InternalParse(string record)
        {
            try
            {
                // Reset Parser to known state
                Init();

                // assume error
                m_LastError = SMDRParserErrors.Unknown;

                // Every exception in this block ends as BadDataField, even the NotSMDR thrown by
                // validation.
                if (ValidateRecord(record))
                {
                    m_Record = record;
                    var deserializer = new OrandaSmdrRecordDeserializer(record);

                    // Set the data members in the base class (DO NOT CHANGE THIS ORDER)
                    ExtractTimestamp(deserializer);
                    // Must run before SetRecordTime, which reads the time to answer and total
                    // duration set here.
                    ExtractDurations(deserializer);
                    SetRecordTime();
                    ExtractRemainingFields(deserializer);
                    // Runs last, so a record with no calling or called party is still fully parsed
                    // before it is rejected.
                    ValidateMandatoryFields();

                    m_LastError = SMDRParserErrors.NoError;
                }
            }
            catch (Exception)
            {
                m_LastError = SMDRParserErrors.BadDataField;
            }
            return (SMDRParserErrors.NoError == m_LastError);
        }

        #endregion

        #region Non-Public Methods

        private void ValidateMandatoryFields()
        {
            // If there is no calling party or called party, there is not call to process and the record should be discarded
            if (string.IsNullOrEmpty(CallingParty))
            {
                throw new OrandaSmdrParserException("SMDR record does not have calling party.", SMDRParserErrors.BadDataField);
            }
            if (string.IsNullOrEmpty(CalledParty))
            {
                throw new OrandaSmdrParserException("SMDR record does not have called party.", SMDRParserErrors.BadDataField);
            }
        }

        private void ExtractTimestamp(OrandaSmdrRecordDeserializer deserializer)
        {
            // Retrieve the timestamp from the record
            var ts = deserializer.Timestamp.DateTime;
            m_month = ts.Month;
            m_day = ts.Day;
            m_hours = ts.Hour;
            m_minutes = ts.Minute;
            m_seconds = ts.Second;
            // Any hour from 12 to 23 counts as PM.
            m_aMPM = (ts.Hour > 11 ? 'P' : 'A');

            m_recordIncludesSeconds = true;
        }

        private void ExtractDurations(OrandaSmdrRecordDeserializer deserializer)
        {
            // Retrieve and process the field that represents the duration the call was connected
            // hh:mm:ss.nnn
            // Deserialize the string from Oranda into a Timespan object
            TimeSpan duration = deserializer.Duration;
            if (duration == TimeSpan.MinValue)
            {
                // With a blank duration the duration fields keep their Init values.
                IsCallDurationBlank = true;
            }
            else
            {
                // TotalHours is used so durations of 24 hours or more keep all their hours.
                m_durationHour = (int)duration.TotalHours;
                m_durationMin = duration.Minutes;
                m_durationSec = duration.Seconds;
                m_durationTotalSecs = (int)duration.TotalSeconds;
            }

            // Retrieve and process the field of the record that represents the time to answer
            m_timeToAnswer = deserializer.TimeToAnswer;
            if (string.IsNullOrEmpty(m_timeToAnswer) || m_timeToAnswer.StartsWith("***"))
            {
                // -1 means unknown. Both a blank field and a masked "***" value give -1.
                m_timeToAnswerSec = -1;
            }
            else
            {
                TimeSpan duration2 = OrandaSmdrRecordDeserializer.ParseTimeString(m_timeToAnswer);
                m_timeToAnswerSec = (int)duration2.TotalSeconds;
                // Stored as seconds padded to three digits, for example "015". Values of 1000
                // seconds or more give four digits.
                m_timeToAnswer = m_timeToAnswerSec.ToString("000");
            }
        }

        /// <summary>
        /// Worked example: record time 10:00:00 with 15s to answer gives a start of 09:59:45. A
        /// duration of 00:02:30 gives a generated time of 10:02:30.
        /// </summary>
        private void SetRecordTime()
        {
            // Set all the record timing variables
            m_recordTime = new System.DateTime(m_Year, m_month, m_day, m_hours, m_minutes, m_seconds);	// This timestamp is the last timestamp in the record
            // A time to answer of 0 or -1 (unknown) means the start equals the record time.
            if (0 < m_timeToAnswerSec)
            {
                m_recordStarted = m_recordTime - TimeSpan.FromSeconds(m_timeToAnswerSec);
            }
            else
            {
                m_recordStarted = m_recordTime;	// Set the start time to end time, since they are the same
            }
            if (0 < m_durationTotalSecs)
            {
                var duration = new System.TimeSpan(m_durationHour, m_durationMin, m_durationSec);
                m_recordGenerated = m_recordTime + duration; // The duration is added to the record time to determine when the generated time is.
            }
            else
            {
                m_recordGenerated = m_recordTime;
            }
        }

        private void ExtractRemainingFields(OrandaSmdrRecordDeserializer deserializer)
        {
            // Process the remaining fields in the SMDR record
            m_callingParty = deserializer.CallingParty;
            m_digitsDialed = deserializer.DigitsDialed;
            // Digits dialed can hold several space-separated parts.
            m_digitsDialedParsed = m_digitsDialed.Split(' ');

            m_calledParty = deserializer.CalledParty;
            // Indexing [0] throws on an empty field. InternalParse catches that and reports
            // BadDataField. An empty transfer/conference field, as on an untransferred call,
            // keeps the blank flag.
            m_callCompletionFlag = deserializer.CallCompletionFlag[0];
            var transConfFlag = deserializer.TransConfFlag;
            m_transConfFlag = transConfFlag.Length == 0 ? ' ' : transConfFlag[0];
            DtmfDialed = deserializer.DtmfDialed;
            m_thirdParty = deserializer.ThirdParty;
            m_aNIDigits = deserializer.AniDigits;
            m_dNISDigits = deserializer.DnisDigits;
            m_callID = deserializer.CallId;
            m_callIDSeq = deserializer.CallIdSeq[0];
            m_assocCallID = deserializer.AssocCallId;
        }
        #endregion
    }
}
