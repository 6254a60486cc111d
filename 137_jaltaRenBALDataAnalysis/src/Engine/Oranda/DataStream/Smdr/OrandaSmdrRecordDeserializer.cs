/*
 * Reads an Oranda SMDR record by fixed field position through the base GetElement, with positions
 * taken from OrandaSmdrFormat. Duration and time-to-answer strings are turned into TimeSpans by
 * ParseTimeString. An empty duration yields TimeSpan.MinValue, which the SMDR parser treats as a
 * blank duration. The transfer/conference field packs a one-character flag with, from its third
 * character on, DTMF digits; TransConfFlag and DtmfDialed split it.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace jaltaRen.BAL.DataAnalysis.Engine.Oranda.DataStream.Smdr
{
    public class OrandaSmdrRecordDeserializer : OrandaRecordDeserializer
    {
        #region Public Properties

        /// <summary>
        /// Converts the string timestamp returned by Oranda into a DateTimeOffset
        /// </summary>
        public override DateTimeOffset Timestamp { get { return GetTimestamp(OrandaSmdrFormat.Timestamp); } }

        /// <summary>
        /// Converts the string duration returned by Oranda into a TimeSpan that represents the duration
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                var durationString = GetElement(OrandaSmdrFormat.Duration);
                return ParseTimeString(durationString);
            }
        }
        public string CallingParty { get { return GetElement(OrandaSmdrFormat.CallingParty); } }
        public string TimeToAnswer { get { return GetElement(OrandaSmdrFormat.TimeToAnswer); } }
        public string DigitsDialed { get { return GetElement(OrandaSmdrFormat.DigitsDialed); } }
        public string CalledParty { get { return GetElement(OrandaSmdrFormat.CalledParty); } }
        public string CallCompletionFlag { get { return GetElement(OrandaSmdrFormat.CallCompletionFlag); } }
        /// <summary>
        /// Keeps only the first character, so "I 123" gives "I", and an empty field gives ""
        /// instead of throwing.
        /// </summary>
        public string TransConfFlag { get { var tc = GetElement(OrandaSmdrFormat.TransConfFlag); return tc.Length == 0 ? string.Empty : tc.Substring(0, 1); } }
        public string ThirdParty { get { return GetElement(OrandaSmdrFormat.ThirdParty); } }
        public string AniDigits { get { return GetElement(OrandaSmdrFormat.Ani); } }
        public string DnisDigits { get { return GetElement(OrandaSmdrFormat.Dnis); } }
        public string CallId { get { return GetElement(OrandaSmdrFormat.CallId); } }
        public string CallIdSeq { get { return GetElement(OrandaSmdrFormat.CallIdSeq); } }
        public string AssocCallId { get { return GetElement(OrandaSmdrFormat.AssocCallId); } }
        public string DtmfDialed
        {
            get
            {
                // Skips the flag and the next character: "I 123" gives "123", while a field of two
                // characters or fewer gives "".
                var tc = GetElement(OrandaSmdrFormat.TransConfFlag);
                return tc.Length <= 2 ? string.Empty : tc.Substring(2);
            }
        }

        #endregion

        #region Constructor

        [ExcludeFromCodeCoverage]
        public OrandaSmdrRecordDeserializer(string record) : base(record)
        { }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Converts a string of format hh:mm:ss.nnn into a TimeSpan for easy use and calculation,
        /// rounding the fractional part to the nearest second
        /// </summary>
        /// <param name="value">The value to be converted into a TimeSpan object</param>
        /// <returns>A TimeSpan object representing the value of the string</returns>
        public static TimeSpan ParseTimeString(string value)
        {
            // TimeSpan.MinValue is the blank marker that callers compare against, not a real
            // duration.
            if (string.IsNullOrEmpty(value))
            {
                return TimeSpan.MinValue;
            }

            // The value must have three colon parts and a dot in the seconds part; otherwise
            // indexing throws IndexOutOfRangeException or int.Parse throws FormatException.
            var hms = value.Split(':');
            var hours = int.Parse(hms[0]);   // hh
            var minutes = int.Parse(hms[1]);   // mm
            var smSplit = hms[2].Split('.');
            // The fraction is compared as an integer against 500: "00:01:30.600" gives 600, so the
            // seconds round up to 31 and the result is 1:31.
            var tenth = int.Parse(smSplit[1]);
            var seconds = int.Parse(smSplit[0]); // ss
            int tenthOrd = tenth < 500 ? 0 : 1;
            // Rounding can reach 60: "00:00:59.700" gives 60 seconds, which the TimeSpan
            // constructor carries into 00:01:00.
            var currSec = seconds + tenthOrd;

            return new TimeSpan(hours, minutes, currSec);
        }

        #endregion

        #region Private Nested Classes

        /// <summary>
        /// Zero-based positions of the SMDR fields as GetElement counts them.
        /// </summary>
        private static class OrandaSmdrFormat
        {
            public const int RecordHeader = 0;
            public const int Version = 1;
            public const int Timestamp = 2;
            public const int Duration = 3;
            public const int CallingParty = 4;
            public const int TimeToAnswer = 5;
            public const int DigitsDialed = 6;
            public const int ForwardFlag = 7;
            public const int CalledParty = 8;
            public const int CallCompletionFlag = 9;
            public const int TransConfFlag = 10;
            public const int ThirdParty = 11;
            public const int Ani = 12;
            public const int Dnis = 13;
            public const int CallId = 14;
            public const int CallIdSeq = 15;
            public const int AssocCallId = 16;
        }

        #endregion
    }
}
