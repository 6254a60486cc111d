/*
 * Reads one media server's raw data file for one day and hands out parsed records in corrected
 * order. Open fills an ELRARIOParserCollection with up to 40 parsed lines. Each GetNextRecord then
 * reads one more line into that buffer and returns the earliest buffered record, so the buffer
 * works as a sliding reorder window. Every line is parsed by a clone of the last parser used,
 * starting from the one passed to Open. ProcessNextRecord wraps GetNextRecord, counts the record
 * and raises OnRecordReceived; in super-auditor mode, lines that jump too far past the last
 * buffered record are logged and skipped.
 */
using System;
using System.Collections;

using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Stream
{
    public class FileStream : IStream
    {
        #region Private Fields

        private DateTime m_Date;
        private string m_MediaServerID;
        private string m_CurrentRecord;
        private long m_RecordsProcessed;
        private IParser m_Parser;
        private IParser m_CurrentParser;
        private bool _mRecordBeenPeekedAt;
        private RawDataFile m_File;
        private ELRARIOParserCollection m_RecordBuffer;
        private int m_LineCounter;
        /// <summary>
        /// True by default; when false the buffer keeps file order and nothing is reordered.
        /// </summary>
        private bool m_CorrectRecordSequence = true;
        /// <summary>
        /// Size of the reorder window: a record can only move ahead of records still in the buffer,
        /// so a line displaced by more than about 40 positions stays out of order.
        /// </summary>
        private const int DEFAULT_BUFFER_SIZE = 40;

        #endregion Private Fields

        #region Events

        public event RecordReceived OnRecordReceived;

        #endregion Events

        #region Public Constructors

        public FileStream() : this(true)
        {
        }

        public FileStream(bool correctRecordSequence)
        {
            m_CorrectRecordSequence = correctRecordSequence;
            Init();
        }

        #endregion Public Constructors

        #region Public Properties

        public string MediaID
        {
            get { return m_MediaServerID; }
        }

        public DateTime Date
        {
            get { return m_Date; }
        }

        public bool IsOpen
        {
            get { return m_File != null && m_File.IsOpen; }
        }

        public long TotalRecords
        {
            get
            {
                if (m_File != null && m_File.IsOpen)
                {
                    return m_File.TotalRecords;
                }
                return 0L;
            }
        }

        public long RecordsProcessed
        {
            get { return m_RecordsProcessed; }
        }

        public bool StreamHasBeenPeekedAt
        {
            get { return _mRecordBeenPeekedAt; }
            set { _mRecordBeenPeekedAt = value; }
        }

        public IEnumerator ParserEnumerator
        {
            get { return m_RecordBuffer.GetEnumerator(); }
        }

        #endregion Public Properties

        #region Public Methods

        public override string ToString()
        {
            return MediaID + " " + m_Date.ToString() + " " + m_CurrentParser?.ToString();
        }

        /// <summary>
        /// Returns the head of the buffer without removing it and caches it until the next file
        /// read clears the flag. GetNextRecord always reads, so a peek after it sees the new head.
        /// </summary>
        public IParser PeekAtNextRecord()
        {
            if (StreamHasBeenPeekedAt)
            {
                return m_CurrentParser;
            }
            StreamHasBeenPeekedAt = true;
            m_CurrentParser = m_RecordBuffer.GetFirst();
            return m_CurrentParser;
        }

        /// <summary>
        /// The new line is inserted before the head is removed, so it can be returned at once if it
        /// is the earliest. Once the file is exhausted, the buffer drains by one record per call
        /// until RemoveFirst returns null.
        /// </summary>
        public IParser GetNextRecord()
        {
            IParser parser = GetNextFromFile();
            if (Devices.Global.IsRunningInSuperAuditorMode)
            {
                while (parser != null && !IsGoodRecordToAdd(parser))
                {
                    parser = GetNextFromFile();
                    m_LineCounter++;
                }
            }
            if (parser != null)
            {
                // Skipped lines were counted in the loop above, so the number counts every line
                // read, including rejected ones.
                parser.DataFileLineNumber = ++m_LineCounter;
                m_RecordBuffer.Add(parser);
            }
            return m_RecordBuffer.RemoveFirst();
        }

        public IParser ProcessNextRecord()
        {
            IParser parser = GetNextRecord();
            if (parser != null)
            {
                m_RecordsProcessed++;
                if (OnRecordReceived != null)
                {
                    OnRecordReceived(this, new ParserEventArgs(m_MediaServerID, parser));
                }
            }
            return parser;
        }

        /// <summary>
        /// Returns false and leaves the current state alone when parser is null. Otherwise the
        /// previous file is closed and all state is reset; the date is cut to midnight and the
        /// stream type comes from the parser's type. The buffer is filled only if the file opened.
        /// </summary>
        public bool Open(string mediaID, DateTime day, IParser parser)
        {
            if (parser == null)
            {
                return false;
            }
            Close();
            Init();
            m_Parser = parser;
            m_MediaServerID = mediaID;
            m_File = new RawDataFile();
            m_Date = new DateTime(day.Year, day.Month, day.Day);
            StreamTypes streamType = StreamTypeHelper.GetStreamTypeFromParserType(parser.ParserType);
            bool opened = m_File.Open(m_MediaServerID, streamType, day);
            if (opened)
            {
                m_RecordBuffer.Clear();
                FillBuffer();
            }
            return opened;
        }

        /// <summary>
        /// Init replaces the buffer, so any records still buffered are dropped.
        /// </summary>
        public void Close()
        {
            if (m_File != null)
            {
                m_File.Close();
            }
            Init();
        }

        #endregion Public Methods

        #region Private Methods

        private void Init()
        {
            // Placeholder values until Open sets them: the current time and media ID "-1".
            m_Date = DateTime.Now;
            m_MediaServerID = "-1";
            m_CurrentRecord = string.Empty;
            m_RecordsProcessed = 0L;
            m_Parser = null;
            m_CurrentParser = null;
            m_File = null;
            m_LineCounter = 0;
            _mRecordBeenPeekedAt = false;
            m_RecordBuffer = m_CorrectRecordSequence ? new ELRARIOParserCollection() : new ELRARIOParserCollection(ELRARIOParserCollection.TYPE.UNSORTED);
        }

        private IParser ParseRecord(string record)
        {
            // Each line gets a fresh clone, so parsers already in the buffer are not overwritten;
            // the clone then becomes the template for the next line.
            IParser parser = m_Parser.Clone() as IParser;
            if (parser != null)
            {
                parser.Parse(m_CurrentRecord);
            }
            m_Parser = parser;
            return parser;
        }

        private void FillBuffer()
        {
            // Works only on an empty buffer, so a second call after reading has begun adds
            // nothing.
            if (m_RecordBuffer.Count == 0)
            {
                for (int i = 0; i < DEFAULT_BUFFER_SIZE; i++)
                {
                    IParser parser = GetNextFromFile();
                    m_LineCounter++;
                    if (Devices.Global.IsRunningInSuperAuditorMode)
                    {
                        while (parser != null && !IsGoodRecordToAdd(parser))
                        {
                            parser = GetNextFromFile();
                            m_LineCounter++;
                        }
                    }
                    if (parser == null)
                    {
                        break;
                    }
                    parser.DataFileLineNumber = m_LineCounter;
                    m_RecordBuffer.Add(parser);
                }
            }
        }

        private IParser GetNextFromFile()
        {
            IParser parser = null;
            if (m_File != null && m_File.IsOpen && m_Parser != null && m_File.Pop(ref m_CurrentRecord))
            {
                parser = m_CurrentParser = ParseRecord(m_CurrentRecord);
                parser.DataFileDate = m_File.Day;
            }
            // Cleared on every read, even at end of file, so the next peek looks at the buffer
            // again.
            StreamHasBeenPeekedAt = false;
            return parser;
        }

        private bool IsGoodRecordToAdd(IParser p)
        {
            IParser last = m_RecordBuffer.GetLast();
            // Only a forward jump larger than the configured delta rejects a record; it is
            // accepted when the buffer is empty or either record failed to parse. Example: last at
            // 36000 s, new at 36400 s, delta 300: 400 > 300, so the record is logged and skipped.
            if (last != null && p.IsParsedSuccessfully && last.IsParsedSuccessfully
                && p.RecordGeneratedTime_HHMMSS_InSecs - last.RecordGeneratedTime_HHMMSS_InSecs > jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.Settings.TimeDeltaForAuditorRecords)
            {
                Logger.Log(Level.Warning, "Auditor record for Media Server {0} exceeds time delta {1} seconds not processing record {2}", new object[] { MediaID, p.RecordGeneratedTime_HHMMSS_InSecs - last.RecordGeneratedTime_HHMMSS_InSecs, p.Record });
                return false;
            }
            return true;
        }

        #endregion Private Methods
    }
}
