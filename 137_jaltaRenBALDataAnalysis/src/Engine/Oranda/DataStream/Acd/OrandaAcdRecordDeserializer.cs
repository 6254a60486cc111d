/*
 * Reads the fields of one pipe-separated Oranda ACD record by fixed position, using the base
 * class's GetElement and GetTimestamp. The nested format classes hold those positions. Different
 * event layouts reuse the same positions with different meanings, so a caller must read only the
 * properties that fit the record's kind. Classification is done by IsRawOrandaRecord (prefix
 * check) and IsOrandaAcdRecord (header regex). Numeric and single-character fields are parsed on
 * each access and throw FormatException when the text does not fit.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;

namespace jaltaRen.BAL.DataAnalysis.Engine.Oranda.DataStream.Acd
{
    public class OrandaAcdRecordDeserializer : OrandaRecordDeserializer
    {
        #region Private Static

        /// <summary>
        /// One shared translator for every instance; FunctionCode passes the raw function-code
        /// field through it to get a single char.
        /// </summary>
        private static readonly AcdFunctionCodeTranslator FunctionCodeTranslator = new AcdFunctionCodeTranslator();

        #endregion

        #region Public Const

        /// <summary>
        /// Matches from the start of the record: a sequence of "--" or two digits, a pipe, letters
        /// or underscores, a pipe, and an ISO-style date and time with optional milliseconds. A
        /// space and a zone sign follow, with an optional hh:mm offset. Nothing after that is
        /// checked, so any trailing fields are allowed.
        /// </summary>
        private const string AcdHeaderPattern = "^(?<Seq>--|\\d{2})\\|(?<FunctionCode>[a-zA-Z_])+\\|\\d{4}-\\d{2}-\\d{2}T\\d{2}:\\d{2}:\\d{2}(\\.\\d{3})? [+\\-Z](\\d{2}:\\d{2})?";
        private const string AcdSimplePattern = "^(?<Seq>--|\\d{2})\\|(?<FunctionCode>[a-zA-Z_])+\\|\\d{4}-\\d{2}-\\d{2}T\\d{2}:\\d{2}:\\d{2}(\\.\\d{3})? [+-Z](\\d{2}:\\d{2})?\\|(?<SipID>.*)\\|(?<line>\\d{2})$";

        #endregion

        #region Public Properties

        // "PFS--1234-5678" is a Stream event
        // "PFRT1234-5678" is a MiTAI request
        // "PFC100.1.2.3"  is a MiTAI response
        public bool IsRawOrandaRecord
        {
            get
            {
                // Any of the three prefixes marks a raw record, whatever follows the prefix.
                return _record.StartsWith("PFS") ||
                       _record.StartsWith("PFR") ||
                       _record.StartsWith("PFC");
            }
        }

        public bool IsOrandaAcdRecord
        {
            get
            {
                // The regex is run again on every read; nothing is cached.
                return Regex.Match(_record, AcdHeaderPattern).Success;
            }
        }

        /// <summary>
        /// Returns all of field 0 unsplit; OrandaACDParser cuts the sequence, function and time out
        /// of it.
        /// </summary>
        public string MitaiSequenceFunction { get { return GetElement(OrandaMitaiFormat.SequenceFunctionIndex); } }

        public string SequenceNumber { get { return GetElement(OrandaBaseAcdFormat.SequenceNumberIndex); } }
        public char FunctionCode
        {
            get
            {
                // The raw field can be longer than one character; the translator reduces it to the
                // single char that the parser stores.
                var fc = GetElement(OrandaBaseAcdFormat.FunctionCodeIndex);
                return FunctionCodeTranslator.GetZenvafenFunctionCode(fc);
            }
        }
        public override DateTimeOffset Timestamp { get { return GetTimestamp(OrandaBaseAcdFormat.TimestampIndex); } }

        #region Queue Events

        public string QueueReporting { get { return GetElement(OrandaBaseQueueAcdFormat.QueueReportingIndex); } }

        /// <summary>
        /// Ringing layout: queue at 3, agent at 4, line at 5.
        /// </summary>
        public string AgentReporting { get { return GetElement(OrandaRingingAcdFormat.AgentReportingIndex); } }
        public int Line { get { return GetIntElement(OrandaRingingAcdFormat.LineIndex); } }

        /// <summary>
        /// Shares position 3 with QueueReporting; only the event type decides which reading is
        /// right.
        /// </summary>
        public string ExtensionReporting { get { return GetElement(OrandaNonRingingAcdFormat.ExtensionReportingIndex); } }
        /// <summary>
        /// Exactly one character is required; an empty or multi-character field throws.
        /// </summary>
        public char IdleModifier { get { return GetCharElement(OrandaNonRingingAcdFormat.IdleModifierIndex); } }

        /// <summary>
        /// Queue-info counters use positions 4–6, the same positions that agent, line and idle
        /// modifier use in other layouts.
        /// </summary>
        public int QueueCW { get { return GetIntElement(OrandaQueueInfoAcdFormat.QueueCWIndex); } }
        public int QueueAA { get { return GetIntElement(OrandaQueueInfoAcdFormat.QueueAAIndex); } }
        public int QueueLW { get { return GetIntElement(OrandaQueueInfoAcdFormat.QueueLWIndex); } }

        #endregion

        #region DND Events

        /// <summary>
        /// Reads position 5, the caused-by-name slot of the DND layout.
        /// </summary>
        public string Reason { get { return GetElement(OrandaQueueDndFormat.CausedByNameIndex); } }

        #endregion

        #endregion

        #region Constructor

        [ExcludeFromCodeCoverage]
        public OrandaAcdRecordDeserializer(string record) : base(record)
        {
        }

        #endregion

        #region Non-Public Methods

        /// <summary>
        /// For example, "12" gives 12, while "" or "12a" throws FormatException with the raw text
        /// in the message.
        /// </summary>
        private int GetIntElement(int index)
        {
            var fieldString = GetElement(index);
            int result;
            if (!int.TryParse(fieldString, out result))
            {
                throw new FormatException(string.Format("Expected numeric field - Actual value:[{0}]", fieldString));
            }
            return result;
        }

        /// <summary>
        /// char.TryParse succeeds only for a one-character string, so "A" gives 'A' and "AB" or ""
        /// throws.
        /// </summary>
        private char GetCharElement(int index)
        {
            var fieldString = GetElement(index);
            char result = '\0';
            if (!char.TryParse(fieldString, out result))
            {
                throw new FormatException(string.Format("Expected char field - Actual value:[{0}]", fieldString));
            }
            return result;
        }

        #endregion

        #region Private Nested Classes

        /// <summary>
        /// Derived classes inherit the parent constants, so a later layout keeps positions 0–2
        /// (sequence, function code, timestamp) and reuses or shadows the rest.
        /// </summary>
        private class OrandaBaseAcdFormat
        {
            public const int SequenceNumberIndex = 0;
            public const int FunctionCodeIndex = 1;
            public const int TimestampIndex = 2;
        }
        private class OrandaBaseQueueAcdFormat : OrandaBaseAcdFormat
        {
            public const int QueueReportingIndex = 3;
        }
        private class OrandaRingingAcdFormat : OrandaBaseQueueAcdFormat
        {
            public const int AgentReportingIndex = 4;
            public const int LineIndex = 5;
        }
        /// <summary>
        /// Inherits AgentReportingIndex 4 and LineIndex 5 from the ringing layout, but puts the
        /// extension at 3 and the idle modifier at 6.
        /// </summary>
        private class OrandaNonRingingAcdFormat : OrandaRingingAcdFormat
        {
            public const int ExtensionReportingIndex = 3;
            public const int IdleModifierIndex = 6;
        }
        private class OrandaQueueInfoAcdFormat : OrandaBaseQueueAcdFormat
        {
            public const int QueueCWIndex = 4;
            public const int QueueAAIndex = 5;
            public const int QueueLWIndex = 6;
        }
        private class OrandaQueueDndFormat : OrandaBaseQueueAcdFormat
        {
            public const int CausedByIPIndex = 4;
            public const int CausedByNameIndex = 5;
        }

        /// <summary>
        /// MiTAI records pack sequence, function and time into field 0.
        /// </summary>
        private static class OrandaMitaiFormat
        {
            public const int SequenceFunctionIndex = 0;
        }

        #endregion
    }
}
