using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.RTStream;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.EnterpriseServer
{
    /// <summary>
    /// Files the ACD stream of a voice or voice-mail node ("A" day files), written from its callers
    /// (SmdrNode, Node) beside SmdrRecordFiler. Records go to the current day's file; the node moves
    /// the filer to a new day (StartNewDay) when the ACD stream changes day. Voice-mail records come
    /// with their own time and go to that day's file.
    /// </summary>
    public class AcdRecordFiler : RecordFiler
    {
        protected IACDParser m_parser;

        public AcdRecordFiler(SmdrNode node)
            : base(node)
        {
            m_filePrefix = "A";
            m_stats = new StreamStats(StreamType.ACD);
            m_currentDay = DateTime.Today;
            InitWriter(m_currentDay.Year, m_currentDay.Month, m_currentDay.Day);
        }

        public override bool FileRecord(string record)
        {
            bool result = false;
            try
            {
                if (!Parse(record))
                {
                    FileInfoRecord(string.Format("INFO----***ERROR*** ACD Parsing Error [{0}]!", LastError));
                }
                if (m_currentWriter == null)
                {
                    InitWriter(m_currentDay.Year, m_currentDay.Month, m_currentDay.Day);
                }
                if (m_currentWriter != null)
                {
                    WriteLine(record);
                    result = true;
                }
            }
            catch (System.IO.IOException e)
            {
                UpdateAlarms(AlarmTypes.DataFilingIOError, true);
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                // The failed writer is closed so its file handle is released before it is dropped.
                try { m_currentWriter?.Close(); } catch (System.IO.IOException) { }
                m_currentWriter = null;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }
            finally
            {
                m_stats.Update(record, IsParseable && LastError == 0, GeneratedTime);
            }
            return result;
        }

        /// <summary>
        /// Files a voice-mail record in the file of the day it was stamped with.
        /// </summary>
        public void FileVWMRecord(DateTime timeStamp, string record)
        {
            try
            {
                if (m_currentWriter == null || timeStamp.Date != m_currentDay.Date)
                {
                    InitWriter(timeStamp.Year, timeStamp.Month, timeStamp.Day);
                }
                if (m_currentWriter != null)
                {
                    WriteLine(record);
                }
            }
            catch (System.IO.IOException e)
            {
                UpdateAlarms(AlarmTypes.DataFilingIOError, true);
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                // The failed writer is closed so its file handle is released before it is dropped.
                try { m_currentWriter?.Close(); } catch (System.IO.IOException) { }
                m_currentWriter = null;
            }
            finally
            {
                m_stats.Update(record, true, timeStamp);
            }
        }

        private void WriteLine(string record)
        {
            lock (m_currentWriter)
            {
                if (record.EndsWith("\r\n"))
                {
                    m_currentWriter.Write(record);
                }
                else
                {
                    m_currentWriter.WriteLine(record);
                }
            }
        }

        public override bool Parse(string record)
        {
            if (m_parser == null)
            {
                InitParser();
            }
            if (m_parser == null)
            {
                Logger.Log(Level.Error, "Unable to initialise ACD parser for node {0}", NodeId);
                return false;
            }
            m_parser.Parse(record);

            if (m_parser.IsParsedSuccessfully)
            {
                m_parsingFailCount = 0;
            }
            else
            {
                Logger.Log(Level.Error, "Parsing ACD record - Failed to parse record {0}. Error {1}", record, m_parser.LastError);
                m_parsingFailCount++;
            }
            return m_parser.IsParsedSuccessfully;
        }

        //+==============================================================================
        #region Access To Properties
        /// <summary>
        /// The record's time of day on the filer's current day; the current time while no record parsed.
        /// </summary>
        public override DateTime GeneratedTime
        {
            get
            {
                return IsParseable ? m_currentDay.Date.Add(new TimeSpan(m_parser.Hours, m_parser.Minutes, m_parser.Seconds)) : Utility.Now;
            }
        }
        public override bool IsParseable { get { return m_parser != null && m_parser.IsParsedSuccessfully; } }
        public override int LastError { get { return m_parser == null ? 0 : (int)m_parser.LastError; } }
        #endregion
        //+==============================================================================

        /// <summary>
        /// The node's ACD parser, from its media in the object linker (primary parser, else secondary).
        /// It stays null while the object linker or the media is not ready, and Parse tries again.
        /// </summary>
        protected virtual void InitParser()
        {
            ObjectLinkerMgr objectLinker = m_node.MyEnterpriseServer.BALStateMachine.ObjectLinkerMgr;
            if (m_parser == null && objectLinker != null)
            {
                MediaObjectLinker mediaObject = objectLinker.GetMediaByID(m_node.Id);
                if (mediaObject != null)
                {
                    m_parser = (mediaObject.PrimaryParser as IACDParser) ?? (mediaObject.SecondaryParser as IACDParser);
                }
            }
        }
    }
}
