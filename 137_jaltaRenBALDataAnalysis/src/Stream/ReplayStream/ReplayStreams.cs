using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Stream.ReplayStream
{
    // the stream name will be a combination of the node type and its media ID
    // (as in file names of parts of a D & B data collection).  We need to be able
    // to open multiple streams, but process records from all known streams in 
    // chronological order.
    public class ReplayStreams : IStream
    {
        #region Events
        public event RecordReceived OnRecordReceived;
        public event ReplayCurrentStreamTime OnReplayCurrentStreamTime;
        public event ReplayPulse OnReplayPulse;
        #endregion

        #region Member Variables
        private long m_RecordsProcessed = 0; // total of all streams
        private SortedDictionary<string, ReplayStreamFile> m_Streams;
        private DateTime m_LastTimeNotificationSent = DateTime.MinValue;
        private DateTime m_LastPulseSent = DateTime.MinValue;
        private DateTime m_CurrentTime = DateTime.MinValue; // current stream time.
        private int m_TimeIntervalNotification = 0; // number of seconds between notifications of OnReplayCurrentStreamTime
        private string m_ReplayToThisRecord = null; // signals to the UI to stop playback when we reach this record.

        #endregion

        #region Member Access
        public long RecordsProcessed { get { return m_RecordsProcessed; } }
        public bool AreStreamsOpen
        {
            get
            {
                bool ret = false;
                foreach (ReplayStreamFile stream in m_Streams.Values)
                {
                    if (stream != null)
                    {
                        if (stream.AreStreamsOpen)
                        {
                            ret = true;
                            break;
                        }
                    }
                }
                return ret;
            }
        }
        public long TotalRecords
        {
            get
            {
                long ret = 0;
                foreach (ReplayStreamFile stream in m_Streams.Values)
                {
                    if (stream != null)
                        ret += stream.TotalRecords;
                }
                return ret;
            }
        }

        public DateTime CurrentTime { get { return m_CurrentTime; } }
        public int CurrentStreamTimeNotificationIntervalSecs { get { return m_TimeIntervalNotification; } set { m_TimeIntervalNotification = value; } }
        public string ReplayToThisRecord { get { return m_ReplayToThisRecord; } set { m_ReplayToThisRecord = value; } }
        public bool ReleaseParserRecordAfterProcessing { get; set; }
        #endregion

        #region Construction
        private bool m_CorrectRecordSequence = true;
        public ReplayStreams() : this(true)
        {
        }
        public ReplayStreams(bool correctRecordSequence)
        {
            m_CorrectRecordSequence = correctRecordSequence;
            m_Streams = new SortedDictionary<string, ReplayStreamFile>();
            m_LastTimeNotificationSent = DateTime.MinValue;
            m_LastPulseSent = DateTime.MinValue;
            ReleaseParserRecordAfterProcessing = true;
        }
        #endregion

        #region Operations
        public void Reset()
        {
            foreach (var kvp in m_Streams)
            {
                kvp.Value.Reset();
            }
        }

        public DateTime GetCurrentDayByMedia(string media)
        {
            DateTime ret = DateTime.MinValue;
            try
            {
                // An unknown media ID returns DateTime.MinValue instead of throwing.
                ret = m_Streams[media].CurrentDay;
            }
            catch (System.Exception)
            {
            }
            return ret;
        }
        public bool Open(DateTime[] dates)
        {
            // ACD and SMDR are both opened, and success means at least one type was found. Each
            // call resets the processed count.
            bool ret1 = Open(dates, StreamTypes.ACD);
            bool ret2 = Open(dates, StreamTypes.SMDR);
            return ret1 | ret2;

        }
        public bool Open(DateTime[] dates, StreamTypes streamType)
        {
            Init();
            bool foundAtLeastOne = false;
            foreach (ReplayStreamFile file in m_Streams.Values)
            {
                if (file != null)
                {
                    if (file.Open(dates, streamType))
                        foundAtLeastOne = true;
                }
            }
            return foundAtLeastOne;
        }
        public bool Open(DateTime start, DateTime end, StreamTypes streamType)
        {
            Init();
            // Only the range overload seeds CurrentTime, and it uses the start day at midnight.
            m_CurrentTime = start.Date;
            bool foundAtLeastOne = false;
            foreach (ReplayStreamFile file in m_Streams.Values)
            {
                if (file != null)
                {
                    if (file.Open(start, end, streamType))
                        foundAtLeastOne = true;
                }
            }
            return foundAtLeastOne;
        }
        public bool Open(DateTime start, DateTime end)
        {
            bool ret1 = Open(start, end, StreamTypes.ACD);
            bool ret2 = Open(start, end, StreamTypes.SMDR);
            return ret1 | ret2;
        }
        public void Close()
        {
            foreach (ReplayStreamFile stream in m_Streams.Values)
            {
                if (stream != null)
                    stream.Close();
            }
            // Close also removes every node, so AddNode must be called again before the next Open.
            m_Streams.Clear();

        }
        /// <summary>
        /// This returns FinishedProcessingAllRecords when no stream has a record, or when the
        /// picked stream yields no record.
        /// </summary>
        public ProcessNextRecordRetCodes ProcessNextRecordInOrder()
        {
            ProcessNextRecordRetCodes ret = ProcessNextRecordRetCodes.FinishedProcessingAllRecords;
            // Find the minimum of the first records in each stream,
            // then process that record.
            FileStream stream = PeakNextFileStream();
            if (stream != null)
            {
                // The stop record is checked before anything is consumed. Clearing the peek flag
                // and ReplayToThisRecord means the matching record is processed by the next call
                // rather than stopping again.
                if (HasReplayReachedTheReplayToRecord(stream))
                {
                    stream.StreamHasBeenPeekedAt = false;
                    this.ReplayToThisRecord = null;
                    ret = ProcessNextRecordRetCodes.ProcessedToSpecifiedRecord;
                }
                else
                {
                    bool ok = ProcessNextRecord(stream);
                    if (ok)
                        ret = ProcessNextRecordRetCodes.ContinueProcessing;
                }
            }
            return ret;
        }

        public IParser PeakNextRecord(ref string media)
        {
            // Find the minimum of the first records in each stream.
            FileStream stream = PeakNextFileStream();
            IParser ret = null;
            // "0" is returned as the media when no stream has a record left.
            media = "0";
            if (stream != null)
            {
                ret = stream.PeekAtNextRecord();
                media = stream.MediaID;
            }
            return ret;
        }
        public IParser PopAndProcessNextRecord(ref string media)
        {
            // Find the minimum of the first records in each stream.
            FileStream stream = PeakNextFileStream();
            IParser ret = null;
            media = "0";
            if (stream != null)
            {
                ret = stream.ProcessNextRecord();
                media = stream.MediaID;
                if (ret != null && ret.IsParsedSuccessfully)
                {
                    // save the time with the record as the current time, then fire an event 
                    // with the new current time.
                    m_CurrentTime = new DateTime(stream.Date.Year, stream.Date.Month,
                                                stream.Date.Day, ret.Hours, ret.Minutes,
                                                ret.Seconds);
                    if (OnReplayCurrentStreamTime != null)
                    {
                        // This follows the same rule as ProcessNextRecord, but this path fires no
                        // pulses, raises no record event and does not count records.
                        TimeSpan ts = m_CurrentTime.ToUniversalTime() - m_LastTimeNotificationSent.ToUniversalTime();
                        if (CurrentStreamTimeNotificationIntervalSecs < ts.TotalSeconds)
                        {
                            m_LastTimeNotificationSent = m_CurrentTime;
                            OnReplayCurrentStreamTime(this, new ReplayCurrentStreamTimeEventArgs(m_CurrentTime));
                        }
                    }
                }
            }
            return ret;
        }


        public bool AddNode(string mediaID, NodeTypes type, IParser acdParser, IParser smdrParser)
        {
            bool ret = false;
            try
            {
                // Voice media nodes get VoiceReplayStream, which sets the SMDR parser year before
                // each day is opened.
                ReplayStreamFile stream = MediaTypeHelper.IsVoiceMedia(type) ? new VoiceReplayStream(mediaID, m_CorrectRecordSequence)
                                                                             : new ReplayStreamFile(mediaID, m_CorrectRecordSequence);
                stream.ACDParser = acdParser;
                stream.SMDRParser = smdrParser;
                // Adding a media ID that is already present throws, and the error is reported as
                // false. Streams are kept sorted by media ID, which sets the tie order in
                // PeakNextFileStream.
                m_Streams.Add(mediaID, stream);
                ret = true;
            }
            catch (System.Exception) { ret = false; }
            return ret;
        }

        #endregion

        #region Member Functions
        protected void Init()
        {
            m_RecordsProcessed = 0;
        }
        protected FileStream PeakNextFileStream()
        {
            FileStream current = null; //earliest date / time YYYY/ MM / DD / HH : MM : SS combination.

            foreach (ReplayStreamFile stream in m_Streams.Values)
            {
                if (stream != null)
                {
                    // check out the first record for this stream.
                    FileStream next = stream.PeakNextStream();
                    if (next != null)
                    {
                        // When streams tie on date, the tie-break below uses the two peeked
                        // records. A stream that returned a FileStream is taken to have a record
                        // to peek at.
                        if (current == null) //this is the first stream with a record.
                            current = next;
                        else if (current.Date > next.Date)  // this is another stream with date BEFORE the current stream's date.
                            current = next;
                        else if (current.Date == next.Date) // this is another stream with date EXACTLY THE SAME the current stream's date.
                        {
                            // Special conditions to specify which record-of-the-same-time to grab first.
                            // Need to see if we should use redundant parser record sequence.
                            // All times are just BEFORE midnight, then switch to just after midnight.
                            // 23:59:56 for a SDMR, 11:58:58.999 for PM item, then 0:00:58.999am for next item.
                            // The record after midnight
                            IParser currentParser = current.PeekAtNextRecord();
                            IParser nextParser = next.PeekAtNextRecord();

                            //redundant record, time and dates are all the same.
                            if (IsMitaiJustBeforeMidnight(nextParser) && currentParser.Hours == 0)
                            {
                                // next is the PM item for the previous day just BEFORE midnight
                                // The prior record
                                current = next;
                            }
                            //redundant record, time and date on current are the same BUT, current is VWM
                            // the hour is 0 but, we have a VWM event for just before midnight.
                            else if (IsMitaiJustBeforeMidnight(currentParser) && (nextParser.Hours == 0 || nextParser.Hours == 1))
                            {
                                // next is a duplicate record!  
                                // current is a real PM item BUT it's a VWM item for before midnight for previous day.
                                // we ignore the VWM item this time through.
                                // this logic isn't needed.  We can get rid of it and it won't hurt anything.
                            }
                            else //do normal processing.
                            {
                                // Otherwise the record with the earlier generated time of day
                                // wins. On equal times, the earlier record start time wins. On a
                                // full tie, the stream met first in media ID key order is kept.
                                if (currentIsNext(currentParser, nextParser))
                                    current = next;
                            }
                        }
                    }
                }
            }
            return current;
        }

        /// <summary>
        /// This returns true when the second record comes first. It is compared by generated time
        /// in seconds, then by RecordStartTime.
        /// </summary>
        private bool currentIsNext(IParser slowest, IParser current)
        {
            return (slowest.RecordGeneratedTime_HHMMSS_InSecs > current.RecordGeneratedTime_HHMMSS_InSecs)
                   || ((slowest.RecordGeneratedTime_HHMMSS_InSecs == current.RecordGeneratedTime_HHMMSS_InSecs) &&
                       (slowest.RecordStartTime > current.RecordStartTime));
        }
        private bool IsMitaiJustBeforeMidnight(IParser parser)
        {
            return (parser is jaltaRen.BAL.DataAnalysis.Engine.SX2KACDParser)
                   && ((jaltaRen.BAL.DataAnalysis.Engine.SX2KACDParser)parser).IsMitaiJustBeforeMidnight;
        }

        private bool IsVWM(IParser parser)
        {
            return (parser is jaltaRen.BAL.DataAnalysis.Engine.SX2KACDParser)
                   && ((jaltaRen.BAL.DataAnalysis.Engine.SX2KACDParser)parser).IsVWMEvent;
        }
        protected bool ProcessNextRecord(FileStream stream)
        {
            if (stream == null)
                return false;
            IParser parser = stream.ProcessNextRecord();
            if (parser != null)
            {
                // Every record counts, including ones that failed to parse. Only records that
                // parsed successfully move the stream time, the notices and the pulses.
                m_RecordsProcessed++;
                if (parser.IsParsedSuccessfully)
                {
                    // The stream time combines the file's day with the record's time of day, so it
                    // has whole-second precision and no time zone information.
                    m_CurrentTime = new DateTime(stream.Date.Year, stream.Date.Month,
                                                    stream.Date.Day, parser.Hours, parser.Minutes,
                                                    parser.Seconds);
                    if (OnReplayCurrentStreamTime != null)
                    {
                        TimeSpan ts = m_CurrentTime.ToUniversalTime() - m_LastTimeNotificationSent.ToUniversalTime();
                        // A notice fires only when more than the interval has passed since the
                        // last notice. With the interval at 0, every record that moves time
                        // forward fires one. The first record always fires, because the last
                        // notice starts at MinValue.
                        if (CurrentStreamTimeNotificationIntervalSecs < ts.TotalSeconds)
                        {
                            m_LastTimeNotificationSent = m_CurrentTime;
                            OnReplayCurrentStreamTime(this, new ReplayCurrentStreamTimeEventArgs(m_CurrentTime));
                        }
                    }

                    if (OnReplayPulse != null)
                    {
                        // do we have a last pulse sent
                        if (m_LastPulseSent > DateTime.MinValue)
                        {
                            TimeSpan ts = TimeSpan.Zero;
                            // look for being in the last seconds of the day, just after midnight and the last pulse sent was before midnight
                            // Stop() clears the LastPulseSent to fall out of this condiition
                            /* SDMR - 23:59:59  - then go to processing at midnight
                             * by Stop
                                23:59:59 - sets LastPulseSent to 23:59:59.x
                                            gets TotalSeconds from 23:59:59.x until midnight of 23:59:59.999
                                            fire event for 23:59:59.999 - sets LPS to 23:59:59.x
                            * by Seek
                                            goes to twelvemidnight0000.xxx date time - > LPS = 0
                                            TS is negative so no events are fired until time is twelvemidnight0000.999
                                            fire event for twelvemidnight0000.999 - sets LPS to 00:00:00.x
                                    then
                                            LPS will be 00://0 FR the day before.  go into loop to fire events until we reach current time.
                                             need the ts to = 0 
                                            fire events for 00:00:00.999 - 23:00:00:999
                                            LPS= 23:00:00.999
                                     array will fall through then set LPS to m_CurrentTime
                                     LPS=first record in file of NEXT day
                             */
                            if (m_CurrentTime.Hour == 23 && m_CurrentTime.Minute == 59
                                                        && (60 - m_CurrentTime.Second) < 6
                                                        && m_LastPulseSent.Hour == 0)
                            {
                                // special case (Need to set TS to zero or we'll fire pulses every 5 seconds from HH to end of day
                                ts = TimeSpan.Zero;
                            }
                            else
                                ts = m_CurrentTime.ToUniversalTime() - m_LastPulseSent.ToUniversalTime();
                            // do we have more than 5 seconds between the next sent pulse and the current time.
                            if (ts.TotalSeconds > 5)
                            {
                                // The first pulse is five seconds after the last one sent, and one
                                // pulse of 5 is fired per five-second step up to and including the
                                // current time. Example: last pulse 10:00:00 and current 10:00:12
                                // fire pulses at 10:00:05 and 10:00:10.
                                DateTime firstPulseToSend = m_LastPulseSent.AddSeconds(5); // 11:59:55.0000
                                DateTime tender;
                                for (tender = firstPulseToSend; tender <= m_CurrentTime; tender = tender.AddSeconds(5))
                                {
                                    OnReplayPulse(5);
                                }
                                // The loop leaves tender one step past the current time, so
                                // stepping back five seconds records the last pulse actually
                                // fired. In the example above this is 10:00:10.
                                m_LastPulseSent = tender.AddSeconds(-5); // take five seconds back to accurately record that last pulse sent
                                // in order to continue pulsing at regular intervals based.  Without this, the last pusle sent is always 5 seconds past the current time.
                            }
                            // This moves the pulse base up to the record time only when a gap of
                            // more than five seconds was left unpulsed, as in the midnight case,
                            // so the five-second steps otherwise stay aligned.
                            if (m_CurrentTime > m_LastPulseSent.AddSeconds(5))
                                m_LastPulseSent = m_CurrentTime;
                        }
                        else
                        {
                            m_LastPulseSent = m_CurrentTime;
                        }
                    }
                }
                if (OnRecordReceived != null)
                {
                    System.Collections.IEnumerator ce = null;

                    ce = stream.ParserEnumerator;
                    OnRecordReceived(this, new ParserEventArgs(stream.MediaID, parser, ce));
                }

                // SX200 SMDR records keep their raw text after processing. All other records drop
                // it when ReleaseParserRecordAfterProcessing is true, which it is by default.
                if (ReleaseParserRecordAfterProcessing && !(parser is jaltaRen.BAL.DataAnalysis.Engine.SX200SMDRParser)) // we need the string record for snapshot building.
                    parser.Record = null; // this helps save memory.
            }

            return parser != null;
        }
        protected bool HasReplayReachedTheReplayToRecord(FileStream stream)
        {
            if (m_ReplayToThisRecord != null)
            {
                IParser parser = stream.PeekAtNextRecord();
                // This is a substring match against the raw record text, so any record containing
                // the text stops playback. It relies on Record still being set on the peeked
                // record, which is only cleared after processing.
                return parser != null && parser.Record.IndexOf(m_ReplayToThisRecord) >= 0;
            }
            return false;
        }
        #endregion
    }

    public class VoiceReplayStream : ReplayStreamFile
    {
        #region Construction
        public VoiceReplayStream(string mediaServer) : this(mediaServer, true)
        {
        }

        public VoiceReplayStream(string mediaServer, bool correctRecordSequence)
            : base(mediaServer, correctRecordSequence)
        {

        }
        #endregion

        #region Protected Function Members
        protected override bool OpenSMDRDay(DateTime day)
        {
            CloseSMDRDay();
            m_SMDRStream = new FileStream(m_CorrectRecordSequence);
            var smdrP = m_SMDRParser as jaltaRen.BAL.DataAnalysis.Interfaces.ISMDRParser;
            if (smdrP != null)
                smdrP.Year = day.Year;
            if (!m_SMDRStream.Open(m_MediaServer, day, m_SMDRParser))
                CloseSMDRDay();
            // If the open fails, the day is closed again. The return value then depends on whether
            // CloseSMDRDay clears m_SMDRStream.
            return m_SMDRStream != null;
        }
        #endregion
    }
}
