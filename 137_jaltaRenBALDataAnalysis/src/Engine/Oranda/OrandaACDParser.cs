/*
 * Turns Oranda ACD lines into the fields of SX2KACDParser. PreParse resets base state, wraps the
 * line in a new OrandaAcdRecordDeserializer, validates it and extracts sequence number, function
 * code and time. The base InternalParse then calls the Extract overrides, which copy deserializer
 * fields into the base m_ members. PreParse must therefore run first, because every Extract method
 * reads _deserializer. A record is raw (PFS/PFR/PFC prefix), a MiTAI stream record (base
 * IsMiTAIStreamRecord) or a regex-matched ACD record. Failures are thrown as
 * OrandaAcdParserException and caught in PreParse and InternalParse, which store the carried code
 * in m_LastError.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using jaltaRen.BAL.DataAnalysis.Engine.Oranda.DataStream.Acd;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Engine.Oranda
{
    public class OrandaACDParser : SX2KACDParser
    {
        #region Private Const

        /// <summary>
        /// Six digits read as HHMMSS; the pattern is not anchored.
        /// </summary>
        private const string MitaiTimestamp = "(?<Hours>\\d{2})(?<Minutes>\\d{2})(?<Seconds>\\d{2})";

        #endregion

        #region Private Data Members

        /// <summary>
        /// Replaced for each record in PreParse; the Extract methods read the record currently
        /// held.
        /// </summary>
        private OrandaAcdRecordDeserializer _deserializer;

        #endregion

        #region Public Methods

        /// <summary>
        /// The clone carries no record state; it is a fresh parser.
        /// </summary>
        public override object Clone()
        {
            return new OrandaACDParser();
        }

        protected override bool ValidateRecord()
        {
            // INFO lines are rejected quietly with a return code instead of an exception.
            if (m_Record.StartsWith("INFO"))
            {
                m_LastError = ACDParserReturnCodes.RecordNotACDRTFormat;
                return false;
            }

            if (String.IsNullOrEmpty(m_Record))
            {
                m_LastError = ACDParserReturnCodes.BadLength;
                return false;
            }

            // Anything that is not one of the three recognized kinds throws; PreParse catches it,
            // stores RecordNotACDRTFormat and logs a warning.
            if (!_deserializer.IsOrandaAcdRecord && !IsMiTAIStreamRecord && !_deserializer.IsRawOrandaRecord)
            {
                throw new OrandaAcdParserException(string.Format("Record format not recognized - {0}", m_Record), ACDParserReturnCodes.RecordNotACDRTFormat);
            }
            return true;
        }

        protected override bool PreParse(string record)
        {
            var status = false;
            try
            {
                // Init clears the previous record's values before the new record and error state
                // are set.
                Init();
                m_LastError = ACDParserReturnCodes.NoError;
                m_Record = record;
                // Must be built before ValidateRecord, which queries it to classify the record.
                _deserializer = new OrandaAcdRecordDeserializer(record);
                if (ValidateRecord())
                {
                    // ExtractHeaderInfo either returns true or throws, so reaching the next line
                    // means the header was read.
                    ExtractHeaderInfo();
                    status = true;
                }
            }
            catch (OrandaAcdParserException apEx)
            {
                m_LastError = apEx.ParserReturnCode;
                Logger.Log(Framework.Common.Logging.Level.Warning, "PreParse", "Failed to parse record - {0}", apEx.ToString());
            }
            return status;
        }

        protected override bool ExtractHeaderInfo()
        {
            // The raw check comes first, so a raw record only sets IsRawOAIEvent and never has
            // sequence, function or time extracted.
            if (_deserializer.IsRawOrandaRecord)
            {
                IsRawOAIEvent = true;
            }
            else if (IsMiTAIStreamRecord)
            {
                // OAI Real and MiTAI Streams share the same Sequence and Function Code format, SSFYYY
                var mitaiSeqFunc = _deserializer.MitaiSequenceFunction;
                // Example: field 0 "12A103045" gives sequence "12", function 'A' and time
                // "103045". A field shorter than 9 characters is reported as BadDataField.
                if (mitaiSeqFunc == null || mitaiSeqFunc.Length < 9)
                {
                    throw new OrandaAcdParserException(string.Format("Sequence/function field too short - Actual value:[{0}]", mitaiSeqFunc), ACDParserReturnCodes.BadDataField);
                }
                var sequenceNumber = mitaiSeqFunc.Substring(0,2);
                var functionCode = mitaiSeqFunc.Substring(2,1);
                var rawTimestamp = mitaiSeqFunc.Substring(3, 6);

                m_SeqNumber = ParserHelper.GetValidNumber(sequenceNumber);
                if (!char.TryParse(functionCode, out m_FunctionCode))
                {
                    throw new OrandaAcdParserException(string.Format("Expected char field - Actual value:[{0}]", functionCode), ACDParserReturnCodes.BadDataField);
                }
                ParseMitaiTimestamp(rawTimestamp);
            }
            else if (_deserializer.IsOrandaAcdRecord)
            {
                // The ACD path stores the translated function code, not the raw field text.
                m_SeqNumber = ParserHelper.GetValidNumber(_deserializer.SequenceNumber);
                m_FunctionCode = _deserializer.FunctionCode;
                ParseAcdTimestamp();
            }
            else
            {
                throw new OrandaAcdParserException(ACDParserReturnCodes.RecordNotACDRTFormat);
            }
            return true;
        }

        /// <summary>
        /// For example, "103045" sets 10, 30 and 45. The TryParse results can be ignored because
        /// the regex has already matched digits. Text that does not match throws BadDataField, and
        /// "250000" matches but fails ValidateTimestamp.
        /// </summary>
        private void ParseMitaiTimestamp(string timestamp)
        {
            var timestampMatch = Regex.Match(timestamp, MitaiTimestamp);
            if (timestampMatch.Success)
            {
                int.TryParse(timestampMatch.Groups["Hours"].Value, out m_Hours);
                int.TryParse(timestampMatch.Groups["Minutes"].Value, out m_Minutes);
                int.TryParse(timestampMatch.Groups["Seconds"].Value, out m_Seconds);
                ValidateTimestamp();
                return;
            }
            throw new OrandaAcdParserException(string.Format("Could not parse timestamp - {0}", timestamp), ACDParserReturnCodes.BadDataField);
        }

        // Converts the ISO8601 timestring from the raw data stream into the hours, minutes and seconds for the SX2K Parser
        private void ParseAcdTimestamp()
        {
            // DateTimeOffset.DateTime keeps the record's own clock time without converting the
            // offset, so hours are those written in the record.
            var time = _deserializer.Timestamp.DateTime;
            m_Hours = time.Hour;
            m_Minutes = time.Minute;
            m_Seconds = time.Second;
            ValidateTimestamp();
        }

        /// <summary>
        /// Only OrandaAcdParserException is mapped to m_LastError here; other exceptions, such as
        /// FormatException from numeric fields, pass on to the caller.
        /// </summary>
        protected override bool InternalParse(string record)
        {
            var status = false;
            try
            {
                status = base.InternalParse(record);
            }
            catch (OrandaAcdParserException apEx)
            {
                m_LastError = apEx.ParserReturnCode;
            }
            return status;
        }

        /// <summary>
        /// Agent group info is not extracted for Oranda and reports false.
        /// </summary>
        protected override bool ExtractAgentGrpInfo() { return false; }

        /// <summary>
        /// Queue at position 3, counters at 4–6; a non-numeric counter throws FormatException from
        /// the deserializer.
        /// </summary>
        protected override bool ExtractQueueInfo()
        {
            m_Queue = _deserializer.QueueReporting;
            m_CW = _deserializer.QueueCW;
            m_AA = _deserializer.QueueAA;
            m_LW = _deserializer.QueueLW;
            return true;
        }

        protected override bool ExtractDateInfo()
        {
            // The date is read from the same timestamp field as the time of day.
            var date = _deserializer.Timestamp.DateTime;
            m_Year = date.Year;
            m_Month = date.Month;
            m_Day = date.Day;
            ValidateDatestamp();
            return true;
        }

        protected override bool ExtractRingingInfo()
        {
            m_Queue = _deserializer.QueueReporting;
            m_Agent = _deserializer.AgentReporting;
            m_Line = _deserializer.Line;
            return true;
        }

        /// <summary>
        /// Extension at position 3, agent at 4, line at 5.
        /// </summary>
        protected override bool ExtractNonIdleInfo()
        {
            m_Extn = _deserializer.ExtensionReporting;
            m_Agent = _deserializer.AgentReporting;
            m_Line = _deserializer.Line;
            return true;
        }

        protected override bool ExtractIdleInfo()
        {
            // The idle layout extends the non-idle one, so the shared fields are filled first and
            // then the modifier at position 6 is read.
            ExtractNonIdleInfo();
            m_IdleModifierChar = _deserializer.IdleModifier;
            m_IdleModifier = GetIdleAgentModifier(m_IdleModifierChar);
            if (m_IdleModifier == Interfaces.IdleAgentModifier.Unknown)
            {
                // A modifier character that GetIdleAgentModifier maps to Unknown is reported as
                // BadDataField.
                throw new OrandaAcdParserException(string.Format("Unable to determine Idle modifier - Modifier char:[{0}]", m_IdleModifierChar), ACDParserReturnCodes.BadDataField);
            }
            return true;
        }

        protected override bool ExtractQueueDnDInfo()
        {
            m_Queue = _deserializer.QueueReporting;
            m_CausedByIP = String.Empty;
            m_CausedByName = String.Empty;
            // Succeeds only if no error has been recorded for this record so far.
            return (ACDParserReturnCodes.NoError == m_LastError);
        }

        protected override bool ExtractMiTAIRequestInfo()
        {
            ExtractNonIdleInfo();
            m_CausedByIP = String.Empty;
            m_CausedByName = String.Empty;
            // The reason field is read only for the agent set-DND request, and is copied into the
            // user notes as well.
            if (IsMiTAIAgentSetDNDReqEvent)
            {
                m_Reason = _deserializer.Reason;
                m_UserNotes = m_Reason;
            }
            return true;
        }

        #endregion

        #region SStat Event Extraction stubs

        /// <summary>
        /// These SStat event kinds are not extracted for Oranda; each reports false.
        /// </summary>
        protected override bool ExtractClientCallInfo()         { return false; }
        protected override bool ExtractClientCallAnnotation()   { return false; }
        protected override bool ExtractCallRecording()          { return false; }
        protected override bool ExtractMiTAICallClassification() { return false; }
        protected override bool ExtractRemoteACDInfo()          { return false; }
        protected override bool ExtractMiTAISyncInfo()          { return false; }

        #endregion

        #region Private Non-Public Methods

        private void ValidateDatestamp()
        {
            // Checks ranges only: year 1–9999, month 1–12 and day 1–31 whatever the month.
            bool valid = (1 <= m_Year && m_Year <= 9999) &&
                         (1 <= m_Month && m_Month <= 12) &&
                         (1 <= m_Day && m_Day <= 31);
            if (!valid)
            {
                throw new OrandaAcdParserException(ACDParserReturnCodes.BadDataField);
            }
        }

        /// <summary>
        /// Throws RecordNotACDRTFormat for an out-of-range time, while a bad date throws
        /// BadDataField.
        /// </summary>
        private void ValidateTimestamp()
        {
            bool valid = (0 <= m_Hours && m_Hours <= 23) &&
                         (0 <= m_Minutes && m_Minutes <= 59) &&
                         (0 <= m_Seconds && m_Seconds <= 59);
            if (!valid)
            {
                throw new OrandaAcdParserException(ACDParserReturnCodes.RecordNotACDRTFormat);
            }
        }

        #endregion
    }

}
