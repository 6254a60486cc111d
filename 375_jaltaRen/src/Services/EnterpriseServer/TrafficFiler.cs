/*
 * Appends raw traffic data to per-day files with the prefix T, without parsing it. Info messages
 * are discarded, and every record counts as parseable in the stream statistics. The time the last
 * data arrived controls day rollover: Pulse moves the writer to the node's current day only after
 * two quiet minutes, so a transfer that is still arriving is not split across files.
 */
using System;
using jaltaRen.RTStream;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.EnterpriseServer
{
    public class TrafficFiler : RecordFiler
    {
        /// <summary>
        /// Holds DateTime.MinValue until the first record arrives, so IsCurrentlyFilingPeriod is
        /// false until then.
        /// </summary>
        protected DateTime m_dtTimeOfLastDataReceived;

        public TrafficFiler(SmdrNode node)
            : base(node)
        {
            m_filePrefix = "T";
            m_stats = new StreamStats(StreamType.Traffic);
            m_currentDay = DateTime.Today;
            InitWriter(m_currentDay.Year, m_currentDay.Month, m_currentDay.Day);
        }

        public override void FileInfoRecord(string msg)
        {
        }

        public override bool FileRecord(string record)
        {
            bool result = false;
            try
            {
                m_dtTimeOfLastDataReceived = Utility.Now;
                // With no writer, a new writer is opened and the record is written to it; the
                // result is false if no writer could be opened.
                if (m_currentWriter == null)
                {
                    InitWriter(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
                }
                if (m_currentWriter != null)
                {
                    lock (m_currentWriter)
                    {
                        // Data is written exactly as received, with no line ending added.
                        m_currentWriter.Write(record);
                    }
                    result = true;
                }
            }
            catch (System.IO.IOException e)
            {
                m_node.UpdateAlarms(AlarmTypes.DataFilingIOError, true);
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                // The failed writer is closed so its file handle is released before it is dropped.
                try { m_currentWriter?.Close(); } catch (System.IO.IOException) { }
                m_currentWriter = null;
                // Reopens at CurrentDay rather than today. If that attempt also fails, the next
                // record finds no writer and tries today's date.
                InitWriter(CurrentDay.Year, CurrentDay.Month, CurrentDay.Day);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }
            finally
            {
                // The arrival time is used as the statistics time because traffic data carries no
                // generated time.
                m_stats.Update(record, true/*isParsable*/, m_dtTimeOfLastDataReceived);
            }
            return result;
        }

        public override bool Parse(string record)
        {
            return false;
        }

        //+==============================================================================
        #region Access To Properties
        public override DateTime GeneratedTime { get { return Utility.Now; } }
        public override bool IsParseable { get { return false; } }
        public override int LastError { get { return 0; } }
        #endregion
        //+==============================================================================

        public override void Pulse()
        {
            // Example: if the last data arrived at 23:59:30, a pulse at 00:01 sees 1.5 quiet
            // minutes and keeps the old file. A pulse at 00:02:01 sees more than 2 minutes and
            // switches to the new day.
            if (m_node.CurrentDay != m_currentDay && !IsCurrentlyFilingPeriod)
            {
                InitWriter(m_node.CurrentDay.Year, m_node.CurrentDay.Month, m_node.CurrentDay.Day);
            }
        }

        protected bool IsCurrentlyFilingPeriod
        {
            get
            {
                return (Utility.Now - m_dtTimeOfLastDataReceived).TotalMinutes <= 2;
            }
        }
    }
}
