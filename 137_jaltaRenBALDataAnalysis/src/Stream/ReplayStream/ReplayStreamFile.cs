/*
 * Replays recorded ACD and SMDR records of one media server over a list of days, merging the two
 * per-day FileStreams into one feed ordered by time. Open builds or takes the date list and, for
 * each stream type, opens the first day that has data. ProcessNextRecord then asks PeakNextRecords
 * for the head record of each open stream, lets CurrentStreamByRecord choose one, consumes it and
 * raises OnRecordReceived. Both types share m_Dates and the single index m_CurrentDateIndex, and a
 * null stream field marks a type as finished. A parser must be assigned for a type before Open, or
 * that type is not opened.
 */
using System;
using System.IO;

using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Stream.ReplayStream
{
        /// <summary>
        /// Event data holding one timestamp, fixed at construction and exposed read-only through
        /// CurrentTime.
        /// </summary>
        public class ReplayCurrentStreamTimeEventArgs : EventArgs
        {
                private DateTime m_CurrentTime;
                public ReplayCurrentStreamTimeEventArgs(DateTime currentTime)
                {
                        m_CurrentTime = currentTime;
                }

                public DateTime CurrentTime
                {
                        get
                        {
                                return m_CurrentTime;
                        }
                }
        }

        /// <summary>
        /// Summary description for ReplayStreamFile.
        /// This class allows to replay the stream of events between two dates
        /// </summary>
        public class ReplayStreamFile : IStream
        {
                /// <summary>
                /// Raised by ProcessNextRecord once for every record it consumes, with the media
                /// server name and the parser that holds the record.
                /// </summary>
                public event RecordReceived OnRecordReceived = null;

                /// <summary>
                /// Position in m_Dates shared by both stream types. OpenCurrentDay moves it forward
                /// to the day it opens, so when ACD and SMDR are opened one after the other the
                /// later search decides it: if ACD data starts at index 0 and SMDR data at index 2,
                /// the index ends at 2 while the ACD stream stays on day 0.
                /// </summary>
                protected int m_CurrentDateIndex = 0;
                /// <summary>
                /// Days to replay, in the order given; null until an Open overload stores them,
                /// which Reset and TotalRecords check for.
                /// </summary>
                protected DateTime[] m_Dates;
                /// <summary>
                /// Passed to every FileStream.Open call and into each ParserEventArgs.
                /// </summary>
                protected string m_MediaServer;
                /// <summary>
                /// The open ACD day, or null when none is open; PeakNextRecords and OpenNextDay
                /// treat null as this type being finished.
                /// </summary>
                protected FileStream m_ACDStream = null;
                protected FileStream m_SMDRStream = null;
                /// <summary>
                /// Handed to FileStream.Open for each day; a null parser makes Open refuse that
                /// stream type.
                /// </summary>
                protected IParser m_ACDParser = null;
                protected IParser m_SMDRParser = null;
                /// <summary>
                /// Given only to the SMDR FileStream constructor; the ACD stream is always built
                /// with false.
                /// </summary>
                protected bool m_CorrectRecordSequence = true;


                /// <summary>
                /// Records delivered since the last Open of a type; Reset and Close leave it
                /// unchanged.
                /// </summary>
                protected long m_RecordsProcessed;

                /// <summary>
                /// Written by TotalRecords for each day that opens, so afterwards it holds the
                /// count of the last such day, not a sum.
                /// </summary>
                protected long m_TotalRecordsACD = 0;
                protected long m_TotalRecordsSMDR = 0;

                // 
                // This parsers will be used to instantiate each new day
                // parser
                //
                public IParser ACDParser
                {
                        set
                        {
                                m_ACDParser = value;
                        }

                        get
                        {
                                return m_ACDParser;
                        }
                }


                public IParser SMDRParser
                {
                        set
                        {
                                m_SMDRParser = value;
                        }

                        get
                        {
                                return m_SMDRParser;
                        }
                }



                public long RecordsProcessed
                {
                        get
                        {
                                return m_RecordsProcessed;
                        }
                }

                public bool IsSMDRStreamOpen
                {
                        get
                        {
                                // A null field counts as closed without asking any stream.
                                return m_SMDRStream == null ? false : m_SMDRStream.IsOpen;
                        }
                }

                public bool IsACDStreamOpen
                {
                        get
                        {
                                return m_ACDStream == null ? false : m_ACDStream.IsOpen;
                        }
                }

                public bool AreStreamsOpen
                {
                        get
                        {
                                // True while at least one type is open; PeakNextStream returns
                                // null as soon as neither is.
                                return (IsACDStreamOpen || IsSMDRStreamOpen);
                        }
                }

                /// <summary>
                /// Returns an estimation of how many records there are in the 
                /// entire collection of streams
                /// </summary>
                public long TotalRecords
                {
                        get
                        {
                                // Uses its own temporary streams, so it moves neither the playback
                                // streams nor the date index. It adds both types over all days:
                                // three days with 100 ACD and 40 SMDR records each give 420. A day
                                // or type that fails to open adds nothing, and Close runs whether
                                // or not Open succeeded.
                                long iTotalRecords = 0;
                                FileStream tempACDStream = new FileStream();
                                FileStream tempSMDRStream = new FileStream();

                                if (m_Dates != null)
                                {
                                        foreach (DateTime day in m_Dates)
                                        {
                                                if (tempACDStream.Open(m_MediaServer, day, m_ACDParser))
                                                {
                                                        m_TotalRecordsACD = tempACDStream.TotalRecords;
                                                        iTotalRecords += m_TotalRecordsACD;
                                                }
                                                tempACDStream.Close();

                                                if (tempSMDRStream.Open(m_MediaServer, day, m_SMDRParser))
                                                {
                                                        m_TotalRecordsSMDR = tempSMDRStream.TotalRecords;
                                                        iTotalRecords += m_TotalRecordsSMDR;
                                                }
                                                tempSMDRStream.Close();
                                        }
                                }

                                return iTotalRecords;
                        }
                }

                public DateTime CurrentDay
                {
                        get
                        {
                                // Returns DateTime.MinValue when no dates are set or when the
                                // index has run past the last day, as OpenNextDay leaves it equal
                                // to m_Dates.Length after the final day; both cases surface as
                                // exceptions caught below.
                                DateTime day = DateTime.MinValue;

                                try
                                {
                                        day = m_Dates[m_CurrentDateIndex];
                                }
                                catch (Exception)
                                {
                                        day = DateTime.MinValue;
                                }

                                return day;
                        }
                }

                /// <summary>
                /// Defaults to correcting the SMDR record sequence.
                /// </summary>
                public ReplayStreamFile(string mediaServer) : this(mediaServer, true)
                {
                }

                public ReplayStreamFile(string mediaServer, bool correctRecordSequence)
                {
                        m_MediaServer = mediaServer;
                        m_CorrectRecordSequence = correctRecordSequence;
                }

                /// <summary>
                /// Rewinds playback to the first date and reopens both types from there, each
                /// searched forward on its own; m_RecordsProcessed is not cleared.
                /// </summary>
                public void Reset()
                {
                        //Close current stream
                        CloseDay();

                        m_CurrentDateIndex = 0;

                        if (m_Dates != null)
                        {
                                OpenCurrentDay();
                        }
                }

                /// <summary>
                /// Opens the entire date range and pulls down the records of all the 
                /// streams to be played.
                /// </summary>
                /// <param name="dates"></param>
                /// <returns></returns>
                public bool Open(DateTime[] dates)
                {
                        // ACD is opened first, then SMDR; the SMDR call resets m_RecordsProcessed
                        // and the index again, and its search sets the final index. True when
                        // either type opened.
                        bool acdStreamOpened = Open(dates, StreamTypes.ACD);
                        bool smdrStreamOpened = Open(dates, StreamTypes.SMDR);

                        return acdStreamOpened | smdrStreamOpened;

                }

                public bool Open(DateTime[] dates, StreamTypes streamType)
                {
                        // Without a parser the type is refused before anything changes: its old
                        // stream, the dates and the counter stay as they were.
                        if (streamType == StreamTypes.ACD && m_ACDParser == null)
                                return false;

                        if (streamType == StreamTypes.SMDR && m_SMDRParser == null)
                                return false;

                        // Only this type is closed; a stream of the other type stays open on
                        // whatever day it was on.
                        Close(streamType);


                        m_RecordsProcessed = 0;

                        // Stored by reference; a null array throws at the Length check below.
                        m_Dates = dates;
                        bool retVal = false;

                        // An empty array leaves this type closed and returns false.
                        if (m_Dates.Length > 0)
                        {
                                m_CurrentDateIndex = 0;
                                retVal = OpenCurrentDay(streamType);
                        }

                        return retVal;
                }

                public bool Open(DateTime start, DateTime end)
                {
                        bool acdStreamOpened = Open(start, end, StreamTypes.ACD);
                        bool smdrStreamOpened = Open(start, end, StreamTypes.SMDR);

                        return acdStreamOpened | smdrStreamOpened;
                }

                public bool Open(DateTime start, DateTime end, StreamTypes streamType)
                {
                        // A reversed range is refused before the type is closed, so a stream
                        // already open stays open.
                        if (start > end)
                                return false;

                        // The count includes both ends and drops any partial day: an end exactly
                        // two days after start gives TotalDays 2 and three entries, while one and
                        // a half days gives (int)1.5 = 1 and two entries. Each entry keeps the
                        // start's time of day.
                        TimeSpan span = end - start;
                        DateTime[] dates = new DateTime[(int)span.TotalDays + 1];

                        for (int i = 0; i < dates.Length; i++)
                        {
                                dates[i] = start + new TimeSpan(i, 0, 0, 0);
                        }

                        return Open(dates, streamType);
                }

                public bool Open(DateTime start, DateTime end, IACDParser acdParser, ISMDRParser smdrParser)
                {
                        // Replaces both parsers, nulls included, before opening both types over
                        // the range.
                        m_ACDParser = acdParser;
                        m_SMDRParser = smdrParser;

                        return Open(start, end);
                }

                /// <summary>
                /// Closes both streams but keeps m_Dates and the index, so Reset can start the
                /// replay again.
                /// </summary>
                public void Close()
                {
                        CloseDay();
                }

                public void Close(StreamTypes type)
                {
                        CloseDay(type);
                }

                /// <summary>
                /// This method is all that is enough to get the next chronological record in the stream
                /// </summary>
                /// <returns>returns the next chronological stream(where next record exists...)</returns>
                public FileStream PeakNextStream()
                {
                        // With both types closed there is nothing to peek and no day to advance
                        // to, since OpenNextDay only reopens types whose stream is not null.
                        if (!AreStreamsOpen)
                                return null;


                        IParser acdParser = null;
                        IParser smdrParser = null;

                        FileStream currentStream = null;
                        // PeakNextRecords may move the streams to later days before returning the
                        // head records.
                        if (PeakNextRecords(ref acdParser, ref smdrParser))
                        {
                                currentStream = CurrentStreamByRecord(acdParser, smdrParser);
                        }

                        return currentStream;
                }

                /// <summary>
                /// Processes the next record in any of the stream and 
                /// calls the OnRecordReceived event to indicate 
                /// that the record was processed.
                /// </summary>
                public bool ProcessNextRecord()
                {
                        // Returns true only when a record was delivered.
                        bool success = false;

                        // PeakNextStream only looks at head records; the chosen stream's own
                        // ProcessNextRecord consumes one. The counter and event change only when
                        // that returns a parser, so false means the streams ran out or the chosen
                        // stream gave nothing.
                        FileStream fileStream = PeakNextStream();

                        if (fileStream != null)
                        {
                                IParser parser = fileStream.ProcessNextRecord();

                                if (parser != null)
                                {
                                        success = true;
                                        m_RecordsProcessed++;

                                        if (OnRecordReceived != null)
                                                OnRecordReceived(this, new ParserEventArgs(m_MediaServer, parser));
                                }
                        }

                        return success;

                }

                protected void CloseACDDay()
                {
                        // Setting the field to null, not just closing it, is what marks the type
                        // as finished for OpenNextDay and PeakNextRecords.
                        if (m_ACDStream != null)
                                m_ACDStream.Close();

                        m_ACDStream = null;
                }

                protected void CloseSMDRDay()
                {
                        if (m_SMDRStream != null)
                                m_SMDRStream.Close();

                        m_SMDRStream = null;
                }

                protected void CloseDay()
                {
                        CloseACDDay();
                        CloseSMDRDay();
                }

                /// <summary>
                /// Closes the stream(s) based on type provided
                /// </summary>
                protected void CloseDay(StreamTypes streamType)
                {
                        if (streamType == StreamTypes.ACD)
                        {
                                CloseACDDay();
                        }
                        else if (streamType == StreamTypes.SMDR)
                        {
                                CloseSMDRDay();
                        }
                }

                /// <summary>
                /// Replaces any open ACD day. If the new day fails to open the field ends null, so
                /// the return value tells whether an ACD stream now exists.
                /// </summary>
                protected bool OpenACDDay(DateTime day)
                {
                        CloseACDDay();

                        m_ACDStream = new FileStream(false);

                        if (!m_ACDStream.Open(m_MediaServer, day, m_ACDParser))
                        {
                                CloseACDDay();
                        }

                        return m_ACDStream != null;
                }

                /// <summary>
                /// Same steps as OpenACDDay for SMDR, but built with m_CorrectRecordSequence and
                /// declared virtual so a derived class can change how an SMDR day is opened.
                /// </summary>
                protected virtual bool OpenSMDRDay(DateTime day)
                {
                        CloseSMDRDay();

                        m_SMDRStream = new FileStream(m_CorrectRecordSequence);

                        if (!m_SMDRStream.Open(m_MediaServer, day, m_SMDRParser))
                        {
                                CloseSMDRDay();
                        }

                        return m_SMDRStream != null;
                }

                /// <summary>
                /// Tries both types for one day and reports true if either opened; a type that
                /// fails is left closed.
                /// </summary>
                protected bool OpenDay(DateTime day)
                {
                        bool acdStreamOpened = OpenDay(day, StreamTypes.ACD);
                        bool smdrStreamOpened = OpenDay(day, StreamTypes.SMDR);

                        return acdStreamOpened | smdrStreamOpened;
                }

                protected bool OpenDay(DateTime day, StreamTypes streamType)
                {
                        bool retVal = false;

                        if (streamType == StreamTypes.ACD)
                        {
                                retVal = OpenACDDay(day);
                        }
                        else if (streamType == StreamTypes.SMDR)
                        {
                                retVal = OpenSMDRDay(day);
                        }
                        else
                        {
                                // Any other stream type opens nothing.
                                retVal = false;
                        }

                        return retVal;
                }

                /// <summary>
                /// Both searches start from the same index; the SMDR search runs second, so its day
                /// is the one left in m_CurrentDateIndex.
                /// </summary>
                protected bool OpenCurrentDay()
                {
                        bool acdStreamOpened = OpenCurrentDay(StreamTypes.ACD);
                        bool smdrStreamOpened = OpenCurrentDay(StreamTypes.SMDR);

                        return acdStreamOpened | smdrStreamOpened;
                }


                protected bool OpenCurrentDay(StreamTypes streamType)
                {
                        bool success = false;

                        // Tries each day from the current index onward and stops at the first that
                        // opens, recording its index: with the index at 0 and days 0 and 1
                        // missing, day 2 opens and the index becomes 2. If none opens the index is
                        // unchanged and the type ends closed. m_Dates must be set.
                        for (int i = m_CurrentDateIndex; i < m_Dates.Length; i++)
                        {

                                success = OpenDay(m_Dates[i], streamType);

                                if (success)
                                {
                                        m_CurrentDateIndex = i;
                                        break;
                                }
                        }



                        return success;
                }

                protected bool OpenNextDay()
                {
                        //flip to the next day stream file
                        m_CurrentDateIndex++;

                        // Only types still open are reopened, and both move by one day together.
                        // Reopening runs the forward search, so a day without files for a type is
                        // skipped and a type with no files left becomes null. With both null this
                        // returns false after the index has already moved.
                        if (m_ACDStream != null && m_SMDRStream != null)
                                return OpenCurrentDay();
                        else if (m_ACDStream != null)
                                return OpenCurrentDay(StreamTypes.ACD);
                        else if (m_SMDRStream != null)
                                return OpenCurrentDay(StreamTypes.SMDR);

                        return false;
                }

                /// <summary>
                /// Returns each open stream's head record without consuming it. Days change only
                /// when both heads are empty: if ACD runs out first, SMDR keeps supplying from the
                /// same day and ACD waits until SMDR is empty too. The loop ends when a head is
                /// found or OpenNextDay opens nothing.
                /// </summary>
                protected bool PeakNextRecords(ref IParser acdParser, ref IParser smdrParser)
                {
                        // Cleared first so a closed type reports null rather than a value passed
                        // in by the caller.
                        acdParser = null;
                        smdrParser = null;
                        do
                        {
                                if (m_ACDStream != null)
                                {
                                        acdParser = m_ACDStream.PeekAtNextRecord();
                                }

                                if (m_SMDRStream != null)
                                {
                                        smdrParser = m_SMDRStream.PeekAtNextRecord();
                                }

                                if (acdParser == null && smdrParser == null)
                                {
                                        if (!OpenNextDay())
                                                break; //there is no more data to read in any of the streams
                                }

                        }
                        while (acdParser == null && smdrParser == null);


                        return acdParser != null || smdrParser != null; //return true if either of the parser is valid
                }

                protected FileStream CurrentStreamByRecord(IParser acdParser, IParser smdrParser)
                {
                        FileStream currentStream = null;

                        // Precedence when both types have a head: an ACD record that failed to
                        // parse, then an SMDR one that failed, then the before-midnight case, then
                        // the earlier time of day.
                        if (acdParser != null && smdrParser != null)
                        {
                                // If either of the records has invalid format, 
                                // return the other one which has a valid format
                                if (!acdParser.IsParsedSuccessfully)
                                {
                                        // A record that did not parse is delivered before any time
                                        // comparison is made.
                                        currentStream = m_ACDStream;
                                }
                                else if (!smdrParser.IsParsedSuccessfully)
                                {
                                        currentStream = m_SMDRStream;
                                }
                                // M000138356 - A new condition must be added here because ACD records get time stamps with one second
                                // resolution while SMDR records only get one minute resolution. The problem arises when mitai records
                                // are processed because they use the timestamp of their corresponding acd message. When a mitai record
                                // has a timestamp corresponding to 23:59:59 it end up being processed on the wrong day because the smdr
                                // record is the last one on that day and gets processed first, making the corresponding mitai record
                                // also process on the wrong day because of the acd record timestamp.
                                else if (acdParser is SX2KACDParser
                                    && ((SX2KACDParser)acdParser).IsMitaiJustBeforeMidnight &&
                                    smdrParser.Hours == 0)
                                {
                                        currentStream = m_ACDStream;
                                }
                                else if (acdParser.RecordGeneratedTime_HHMMSS_InSecs <= smdrParser.RecordGeneratedTime_HHMMSS_InSecs)
                                {
                                        // Ties go to ACD: both at 3600 seconds picks ACD, while
                                        // ACD at 3601 and SMDR at 3600 picks SMDR.
                                        currentStream = m_ACDStream;
                                }
                                else
                                {
                                        currentStream = m_SMDRStream;
                                }
                        }
                        else if (acdParser != null)
                        {
                                // With only one head record, its stream is chosen whether the
                                // record parsed or not.
                                currentStream = m_ACDStream;
                        }
                        else if (smdrParser != null)
                        {
                                currentStream = m_SMDRStream;
                        }

                        return currentStream;
                }
        }
}
