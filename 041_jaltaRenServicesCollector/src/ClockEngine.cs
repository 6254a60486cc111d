/*
 * Derives a node's clock from the records of an ACD or SMDR stream. The constructor picks a parser
 * by stream type and marks the node as able to take its time from the stream. UpdateNodeTime then
 * hands each record, with the node's current ACDTime and its initialized flag, to that parser, and
 * syncs the node whenever a time other than DateTime.MinValue comes back. DateTime.MinValue is the
 * shared "no usable time" signal between the parsers and the engine. ACD refresh records can set
 * the time at any moment, other ACD records only adjust an initialized clock within five seconds,
 * and SMDR records only set the time before it is initialized.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.Common.Logging;


namespace jaltaRen.Services.Collector
{
    /// <summary>
    /// Stream level clock execution engine. This helps run a Node
    /// clock based on the stream information being parsed for records.
    /// First record on which the clock is executed becomes the
    /// primary time source thereafter.
    /// </summary>
    public class ClockEngine
    {
        /// <summary>
        /// A parser returns the time a record carries, or DateTime.MinValue when the record gives
        /// no usable time.
        /// </summary>
        protected interface IClockParser
        {
            DateTime GetDateTime(DateTime nodeTime, string record, bool timeInitialized);
        }

        #region ACD Clock Parser
        /// <summary>
        /// Parser to help clock based on the ACD input stream.
        /// </summary>
        protected class ACDClockParser : IClockParser
        {
            /// <summary>
            /// Two digits, a type letter (A to J or R), then six digits, so record[2] is always the
            /// type and positions 3 to 8 are always digits once this matches.
            /// </summary>
            private const string ValidTimeRecPattern = "^[0-9]{2}[A-JR][0-9]{6}";
            protected static readonly Regex ValidAcdRecordMatcher = new Regex(ValidTimeRecPattern);
            private const char ACD_MSG_TYPE_REFRESH = 'R';


            /// <summary>
            /// Three prefix characters plus the 14 characters of the HHmmssyyyyMMdd stamp.
            /// </summary>
            private const int ACD_MSG_LENGTH_REFRESH = 17;

            public DateTime GetDateTime(DateTime nodeTime, string record, bool timeInitialized)
            {
                DateTime parsedDateTime = DateTime.MinValue;
                if (ValidAcdRecordMatcher.IsMatch(record))
                {
                    // Refresh records carry a full date and time, so they are used even before the
                    // node's time is initialized.
                    if (record[2] == ACD_MSG_TYPE_REFRESH)
                    {
                        if (record.Length == ACD_MSG_LENGTH_REFRESH)
                        {
                            // ParseExact throws on impossible values such as month 13;
                            // UpdateNodeTime catches that and the node keeps its time.
                            parsedDateTime = System.DateTime.ParseExact(record.Substring(3, 14), "HHmmssyyyyMMdd", null);
                        }
                        else
                        {
                            Logger.Log(Level.Error, "Invalid length of ACD message {0}", record);
                        }
                    }
                    else if (timeInitialized)
                    {
                     
                        // Other records carry only the time of day, so the date is borrowed from
                        // the node. An hour above 23 makes the DateTime constructor throw, which
                        // UpdateNodeTime catches.
                        int h = int.Parse(record.Substring(3, 2));
                        int m = int.Parse(record.Substring(5, 2));
                        int s = int.Parse(record.Substring(7, 2));
                        parsedDateTime = new DateTime(nodeTime.Year, nodeTime.Month, nodeTime.Day, h, m, s);
                        // If the hour is 0 and the node time hour is 23 then the record seems to
                        // have crossed over to the next day. In that case add a day.
                        if (parsedDateTime.Hour == 0 && nodeTime.Hour == 23)
                        {
                            parsedDateTime = parsedDateTime.AddDays(1);
                        }
                        long diff;

                        // If the time is different by more than 5 seconds, ignore it.
                        // The inconsistency normally happens at midnight when the time for
                        // records before 24 hour seem to have the time beyond the active day.
                        if (!SanityCheckTime(nodeTime, parsedDateTime, out diff))
                        {
                            Logger.Log(Level.Warning, "Time {0} received for node {1} different from exisiting time. Maybe timezone difference and 'R' ACD message is required? The time difference is {2}", parsedDateTime, nodeTime, diff / TimeSpan.TicksPerSecond);
                            parsedDateTime = DateTime.MinValue;
                        }
                    }
                }
                return parsedDateTime;
            }
        }
        #endregion // ACD Clock Parser

        #region SMDR Clock Parser
        /// <summary>
        /// Sets only the date from IQ-prefixed SMDR records. The time of day always stays the
        /// node's own.
        /// </summary>
        protected class SMDRClockParser : IClockParser
        {
            public class SMDRParserConstants
            {
                public const int MIN_ELDERIX_SMDR_RECORD_SIZE = 20;
                public const int MAX_ELDERIX_SMDR_RECORD_SIZE = 512;
            }
 
            public class IQSMDRParserConstants
            {
                public const int MAX_IQ_SMDR_RECORD_SIZE = 200;
                public const int MIN_IQ_SMDR_RECORD_SIZE = 20;
            }
            public DateTime GetDateTime(DateTime nodeTime, string record, bool timeInitialized)
            {
                DateTime dt = DateTime.MinValue;
                // Once the clock has been parsed once, ignore future parses.
                if (!timeInitialized)
                {

                    if (!ParseTimeFromSMDRRecord(record, nodeTime, out dt))
                    {
                        dt = DateTime.MinValue;
                    }
                }
                return dt;
            }
            public bool ParseTimeFromSMDRRecord(string record, DateTime nodeTime, out DateTime parsedDateTime)
            {
                parsedDateTime = DateTime.MinValue;

                try
                {
                    // Padding lets the fixed index reads below never run past the end. The length
                    // check still uses the unpadded record.
                    string tmp = record.PadRight(IQSMDRParserConstants.MAX_IQ_SMDR_RECORD_SIZE + 1, ' ');
                    if (IQSMDRParserConstants.MAX_IQ_SMDR_RECORD_SIZE < record.Length || IQSMDRParserConstants.MIN_IQ_SMDR_RECORD_SIZE > record.Length)
                    {
                        return false;
                    }

                    if (!tmp.StartsWith("IQ_IN") && !tmp.StartsWith("IQOUT"))
                    {
                        return false;
                    }

                    // Expected layout: year at 7 to 10, '/', month at 12 to 13, '/', day at 15 to
                    // 16, a space, then hh:mm:ss at 18 to 25 and a space. Only the separators of
                    // the time part are checked, never its digits.
                    if ('/' != tmp[11] || '/' != tmp[14] || ' ' != tmp[17] || ':' != tmp[20] || ':' != tmp[23] || ' ' != tmp[26])
                    {
                        return false;
                    }

                    int year, month, day;
                    if (!Int32.TryParse(tmp.Substring(7, 4), out year) || !Int32.TryParse(tmp.Substring(12, 2), out month) || !Int32.TryParse(tmp.Substring(15, 2), out day))
                    {
                        return false;
                    }

                    if (1 > month || 12 < month)
                    {
                        return false;
                    }

                    // Any day up to 31 passes whatever the month. A date like 2021/02/30 makes the
                    // DateTime constructor throw, and the catch returns false.
                    if (1 > day || 31 < day)
                    {
                        return false;
                    }

                    parsedDateTime = new DateTime(year, month, day, nodeTime.Hour, nodeTime.Minute, nodeTime.Second);
                }
                catch (Exception exc)
                {
                    Logger.Log(Level.Error, "{0} {1}", exc.Message, exc.StackTrace);

                    return false;
                }

                return true;
            }
        }
        #endregion // SMDR Clock Parser

        /// <summary>
        /// Five seconds expressed in ticks, 50,000,000.
        /// </summary>
        public const double FIVE_SECONDS = (double)(TimeSpan.TicksPerSecond * 5);

        protected readonly Node mNode;
        protected readonly StreamTypes mStreamType;
        protected readonly IClockParser clockParser;

        /// <summary>
        /// With a stream type other than ACD or SMDR, clockParser stays null, the node is not
        /// flagged, and UpdateNodeTime does nothing.
        /// </summary>
        public ClockEngine(Node nodeToClock, StreamTypes st)
        {
            this.mNode = nodeToClock;
            this.mStreamType = st;

            switch (this.mStreamType)
            {
                case StreamTypes.ACD:
                    this.clockParser = new ACDClockParser();
                    break;
                case StreamTypes.SMDR:
                    this.clockParser = new SMDRClockParser();
                    break;
                default:
                    this.clockParser = null;
                    Logger.Log(Level.Error, "Clock engine created for a incompatible stream.");
                    break;
            }

            if (this.clockParser != null)
            {
                this.mNode.CanUpdateTimeFromStream = true;
            }
        }

        public void UpdateNodeTime(string record)
        {
            try
            {
                if (this.clockParser == null || string.IsNullOrEmpty(record))
                {
                    return;
                }

                // The node's current ACDTime serves both as the date source and as the benchmark
                // for the sanity check.
                DateTime parsedDateTime = this.clockParser.GetDateTime(this.mNode.ACDTime, record, this.mNode.IsACDTimeInitialized);
                if (parsedDateTime.Equals(DateTime.MinValue))
                {
                    Logger.Log(Level.Debug, "Received time {0} for node {1} can not be used. Keeping time {2}.", parsedDateTime, this.mNode.Id, this.mNode.ACDTime);
                }
                else
                {
                    this.mNode.SyncACDTime(parsedDateTime);
                    // Compares whole seconds, with ACDTime read after SyncACDTime. The message is
                    // logged only while the node is still reported as not initialized.
                    if ((parsedDateTime.Ticks / TimeSpan.TicksPerSecond <
                        this.mNode.ACDTime.Ticks / TimeSpan.TicksPerSecond) &&
                        !this.mNode.IsACDTimeInitialized)
                    {
                        Logger.Log(Level.Info, "New Time sync received {0} before current time {1}.", parsedDateTime, this.mNode.ACDTime);
                    }
                }
            }
            catch (Exception exc)
            {
                // Any parse or construction error ends up here. If it is thrown before
                // SyncACDTime, the node's time stays unchanged.
                Logger.Log(Level.Info, "Could not update time", exc);
            }

        }

        /// <summary>
        /// Returns indication if there is a large different between the expected
        /// calulated time and the time set based on the stream parse.
        /// </summary>
        /// <param name="benchMark">Time in bench mark name.</param>
        /// <param name="checkTime">Time to check</param>
        /// <returns>Indication if difference is higher than 5 seconds.</returns>
        public static bool SanityCheckTime(DateTime benchMark, DateTime checkTime, out long diff)
        {
            // The result is positive when checkTime is later. Example: benchmark 12:00:00 and
            // check 12:00:07 give 70,000,000 ticks, which is over 50,000,000, so the method
            // returns false and logs 7 seconds. Integer division truncates partial seconds in the
            // log.
            diff = checkTime.Ticks - benchMark.Ticks;
            bool ok = true;
            if (System.Math.Abs(diff) > FIVE_SECONDS)
            {
                ok = false;
                Logger.Log(Level.Warning, "Check Time received {0} different from new time {1} by {2} seconds.)", checkTime, benchMark, diff / TimeSpan.TicksPerSecond);
            }
            return ok;
        }
    }
}
