/*
 * Writes each raw SMDR record to a per-day file with the prefix S, parsing it along the way to
 * raise or clear SMDR alarms and to update stream statistics. The parser is borrowed from the
 * node's media object in the object linker and is fetched lazily, either by Init or on the first
 * Parse. FileRecord takes only the month and day from the parsed record time and takes the year
 * from the ACD clock for the node. It then points the writer at that day before writing.
 */
using System;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.Services.EnterpriseServer.RealTime;
using jaltaRen.RTStream;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.EnterpriseServer
{
    //+==============================================================================

    /// <summary>
    /// This is the repository for the Smdr that the system is currently recording on.
    /// Inside the system only SMDR records are filed here so filing is not expensive
    /// in anyway. Some convenience functions like change the day are defined in this
    /// class to simplify the management of the actual filing.
    /// </summary>
    public class SmdrRecordFiler : RecordFiler
    {
        /// <summary>
        /// Stays null until InitParser finds a media object whose primary parser is an ISMDRParser.
        /// </summary>
        protected ISMDRParser m_parser;

        protected readonly CPFBALStateMachineWrapper mBalStateMachine;

        public SmdrRecordFiler(SmdrNode node, CPFBALStateMachineWrapper balStateMachine)
            : base(node)
        {
            m_filePrefix = "S";
            m_stats = new StreamStats(StreamType.SMDR);
            mBalStateMachine = balStateMachine;
            m_currentDay = DateTime.Today;
            // Today's writer is opened at construction, but the parser is not looked up until Init
            // or the first Parse.
            InitWriter(m_currentDay.Year, m_currentDay.Month, m_currentDay.Day);
        }
        public void Init()
        {
            InitParser();
        }

        public override bool FileRecord(string record)
        {
            bool result = false;
            try
            {
                var recordGenerated = GetAcdTime();
                // A year of 1 means the ACD lookup returned the default DateTime, so the current
                // time is used instead.
                DateTime acdGenerated = recordGenerated.Year == 1 ? Utility.Now : recordGenerated;

                // Parsing must come before the year calculation because RecordTime is read from
                // the parser.
                bool parsedSuccessfully = Parse(record);

                int recordYear;
                // Handles year rollover. If the ACD clock is in January of year Y and the record
                // says December, the record belongs to Y-1. If the ACD clock is in December and
                // the record says January, it belongs to Y+1.
                if (RecordTime.Month == 12 && acdGenerated.Date.Month == 1) // SMDR 1, ACD 12
                {
                    recordYear = acdGenerated.Year - 1;
                }
                else if (RecordTime.Month == 1 && acdGenerated.Date.Month == 12) // SMDR 12, ACD 1
                {
                    recordYear = acdGenerated.Year + 1;
                }
                else
                {
                    recordYear = acdGenerated.Year;
                }

                // An impossible date, such as February 29 in a non-leap year, throws here. The
                // general catch logs it, and the record is not written.
                var day = new DateTime(recordYear, RecordTime.Month, RecordTime.Day);

                // InitWriter is given the record's own day rather than today's date.
                InitWriter(day.Year, day.Month, day.Day);

                if (m_currentWriter != null)
                {
                    if (parsedSuccessfully)
                    {
                        // A non-extended record raises SMDRNotExtended only when the node expects
                        // extended ACD, and each such record also writes a warning line. An
                        // extended record clears the alarm if it is set.
                        if (IsNotExtendedFormat)
                        {
                            if (IsNodeExtendedAcd)
                            {
                                FileInfoRecord(string.Format("INFO----***WARNING*** SMDR record not extended format!"));
                                if (!IsSet(AlarmTypes.SMDRNotExtended))
                                {
                                    UpdateAlarms(AlarmTypes.SMDRNotExtended, true);
                                }
                            }
                        }
                        else if (IsSet(AlarmTypes.SMDRNotExtended))
                        {
                            UpdateAlarms(AlarmTypes.SMDRNotExtended, false);
                        }
                    }
                    else if (!IsSmdrTimeEvent(record))
                    {
                        FileInfoRecord(string.Format("INFO----***ERROR*** SMDR Parsing Error [{0}]!", m_parser.LastError));
                        if (m_parser.LastError != SMDRParserErrors.SeqNotACall)
                        {
                            UpdateAlarms(AlarmTypes.SMDRRecordError, true);
                        }
                    }
                    lock (m_currentWriter)
                    {
                        // The raw record is written whether or not it parsed. A record already
                        // ending in "\r\n" is written as-is; any other record gets a line ending
                        // added.
                        if (record.EndsWith("\r\n"))
                        {
                            m_currentWriter.Write(record);
                        }
                        else
                        {
                            m_currentWriter.WriteLine(record);
                        }
                    }
                    result = true;
                }
            }
            catch (System.IO.IOException e)
            {
                UpdateAlarms(AlarmTypes.DataFilingIOError, true);
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                // After an IO failure the writer is dropped; the next record's InitWriter tries to
                // reopen it.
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
                // A record counts as good only if it parsed with error 0. Because the &&
                // short-circuits, LastError is never read when the parser is null.
                m_stats.Update(record, IsParseable && LastError == 0, GeneratedTime);
            }
            return result;
        }

        protected virtual bool IsNotExtendedFormat { get { return m_parser.IsNotExtendedFormat; } }

        protected virtual DateTime RecordTime { get { return m_parser.RecordTime; } }

        protected virtual bool IsNodeExtendedAcd { get { return m_node.IsExtendedACD; } }

        protected virtual System.DateTime GetAcdTime()
        {
            return mBalStateMachine.ObjectLinkerMgr.StatisticManager.GetACDTimeByMedia(m_node.Id.ToString());
        }

        public override bool Parse(string record)
        {
            if (m_parser == null)
            {
                InitParser();
            }
            if (m_parser == null)
            {
                Logger.Log(Level.Error, "Unable to initialise SMDR parser for node {0}", NodeId);
                return false;
            }
            m_parser.Parse(record);

            // If the record was parsed, reset the parsing fail count, otherwise increment it.
            if (m_parser.IsParsedSuccessfully)
            {
                if (m_parsingFailCount > 0)
                {
                    // A success resets the failure count, and each failed record that is not a
                    // time event increments it.
                    m_parsingFailCount = 0;
                }
            }
            else
            {
                if (!IsSmdrTimeEvent(record))
                {
                    Logger.Log(Level.Error, "Parsing SMDR record - Failed to parse record {0}. Error {1}", record, m_parser.LastError);
                    m_parsingFailCount++;
                }
            }

            return m_parser.IsParsedSuccessfully;
        }

        private static bool IsSmdrTimeEvent(string record)
        {
            // Matching is case-sensitive on the trimmed record. For example, a record ending
            // "12:00 MON" matches, but one ending "mon" does not.
            string recordSearch = record.Trim();
            string[] days = { "MON", "TUE", "WED", "THU", "FRI", "SAT", "SUN" };

            foreach (var day in days)
            {
                if (recordSearch.EndsWith(day))
                {
                    return true;
                }
            }
            return false;
        }

        public override void ProcessAtMidnight()
        {
            // Re-points the writer at today only when a writer is open. After an IO failure, the
            // writer stays null until the next record arrives.
            if (m_currentWriter != null)
            {
                DateTime today = DateTime.Today;
                InitWriter(today.Year, today.Month, today.Day);
            }
        }

        //+==============================================================================
        #region Access To Properties
        public override DateTime GeneratedTime { get { return m_parser == null ? Utility.Now : m_parser.RecordGenerated; } }
        public override bool IsParseable { get { return m_parser != null && m_parser.IsParsedSuccessfully; } }
        public override int LastError { get { return (int)m_parser.LastError; } }
        #endregion
        //+==============================================================================

        protected virtual void InitParser()
        {
            // Runs again on every Parse while no parser has been found, and only once the object
            // linker manager exists.
            if (m_parser == null && mBalStateMachine.ObjectLinkerMgr != null)
            {
                MediaObjectLinker mediaObject = mBalStateMachine.ObjectLinkerMgr.GetMediaByID(m_node.Id);
                if (mediaObject != null)
                {
                    m_parser = mediaObject.PrimaryParser as ISMDRParser;
                }
            }
        }
    }
}
