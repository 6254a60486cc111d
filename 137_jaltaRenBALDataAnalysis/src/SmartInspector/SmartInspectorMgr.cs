/*
 * Builds a DSDataAnalysis dataset from ACD and SMDR records, which come either from a Replay that
 * plays back chosen media for chosen days or from a live IStream. An OpenSelectMedia call creates
 * the Replay the first time and registers this class's handlers on it. FillDataset or
 * FillDatasetSync then drive playback, and OnRecordReceived sends each parsed record to the ACD or
 * SMDR Populate methods. The analyzed-record and statistic events add rows linked by the current
 * parsed key, so the order of events matters. Rows are staged in a temporary dataset, merged into
 * the main one in batches or at completion, and capped by MaxRecords.
 */
namespace jaltaRen.BAL.DataAnalysis.SmartInspector
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using jaltaRen.BAL.DataAnalysis;
    using jaltaRen.BAL.DataAnalysis.DataExport;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Engine;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Interfaces.Oranda;
    using jaltaRen.BAL.DataAnalysis.ObjectLinker;
    using jaltaRen.BAL.DataAnalysis.Replay;
    using jaltaRen.BAL.DataAnalysis.Stream;
    using jaltaRen.BAL.DataAnalysis.Stream.ReplayStream;
    using jaltaRen.BAL.DataAnalysis.Statistics;
    using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
    using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
    using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
    using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
    using jaltaRen.CallControl.Events;
    using jaltaRen.CallControl.Events.Formatters;
    using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;
    using jaltaRen.Framework.Common.Logging;

    /// <summary>
    /// Wraps the functionality of DataAnalysis for data dump functionality of ACD/SMDR.
    /// </summary>
    public class SmartInspectorMgr
    {
        /// <summary>
        /// Created by the first OpenSelectMedia that finds it null and reused by every later open.
        /// Close stops it but does not set it back to null, so the "Must call 'Open'" checks pass
        /// after any earlier open.
        /// </summary>
        private Replay m_Replay;
        /// <summary>
        /// Bit mask of DataAnalysisFilter flags. A set bit means that kind of row is recorded. The
        /// Filter methods clear the bit when passed true and set it when passed false. The
        /// constructor sets every bit, so by default everything is recorded.
        /// </summary>
        private DataAnalysisFilter m_DatasetFilter;
        /// <summary>
        /// The dataset callers read through DataAnalysis. It holds the lookup tables and receives
        /// staged rows only through MergeTable, so it lags the temporary dataset until a batch or
        /// the final merge happens.
        /// </summary>
        private DSDataAnalysis m_Dataset;
        /// <summary>
        /// Staging dataset that the Populate methods write to. MergeTable moves rows from here into
        /// m_Dataset and then clears them here. It is disposed and set to null when a replay
        /// finishes all records, and InitDataset creates it again.
        /// </summary>
        private DSDataAnalysis m_TempDataset;
        /// <summary>
        /// Optional DataView row-filter text per table. MergeTable applies it when copying staged
        /// rows. Rows that do not match are discarded when the staging table is cleared.
        /// </summary>
        private Dictionary<DataAnalysisDataTables, string> m_FilterExpressions;
        /// <summary>
        /// Per-table count of MergeTable calls since that table's last merge, indexed by the
        /// integer value of DataAnalysisDataTables. This needs the enum values to run from zero up
        /// to one less than the member count, because InitDataset sizes the array by that count.
        /// </summary>
        private Int64[] m_TempRecordsProcessed;
        /// <summary>
        /// Backing value for MaxRecords. Zero or a negative value means no cap.
        /// </summary>
        private Int64 m_MaxRecordsToProcess;
        /// <summary>
        /// Key of the last ACD parsed agent row written, or -1 when there is none. Analyzed, agent
        /// state, shift and employee rows copy it into FKParsed. That only works because their
        /// events arrive after the parsed record that caused them.
        /// </summary>
        private Int32 m_CurrentACDParsedPKey;
        /// <summary>
        /// Key of the SMDR parsed row currently being built, or Guid.Empty when there is none. The
        /// analyzed-SMDR handler uses it to find that row again in the staging dataset, and
        /// by-period rows use it as their FKParsed.
        /// </summary>
        private Guid m_CurrentSMDRParsedPKey;
        /// <summary>
        /// Copied onto the replay on every open, so a change through the constructor takes effect
        /// at the next OpenSelectMedia.
        /// </summary>
        private bool m_UseCosting;
        /// <summary>
        /// Reset to false at the start of each OpenSelectMedia. It is set true at the end of
        /// OnReplayRecordProcessingCompleted, whether that handler succeeded or logged an error.
        /// </summary>
        private bool m_IsComplete;
        /// <summary>
        /// Last time reported by the replay's stream-time notification. It stays at
        /// DateTime.MinValue until the first notification after an open.
        /// </summary>
        private DateTime m_CurrentStreamTime;
        /// <summary>
        /// The replay's StatisticManager, kept for device lookups by media and DN. It is null until
        /// the first open, so GetMediaPKey returns Guid.Empty before then.
        /// </summary>
        private StatisticMgr m_DeviceMgr = null;
        /// <summary>
        /// Set after this class's own completion handler has been attached once. It stays true for
        /// the life of the instance because the replay it refers to is never replaced.
        /// </summary>
        private bool m_ListenersRegistered = false;

        #region Accessors
        /// <summary>
        /// Gets/sets the dataset containing the records dumped and analyzed.
        /// </summary>
        public DSDataAnalysis DataAnalysis
        {
            // Returns the live main dataset itself, so a caller reading it during an asynchronous
            // fill sees rows appear batch by batch.
            get { return m_Dataset; }
            // InitDataset clears the assigned dataset and rebuilds its lookup tables. Assigning a
            // dataset that already holds rows therefore empties it.
            set { m_Dataset = value; InitDataset(); }
        }

        /// <summary>
        /// Gets the <see cref="Replay"/> instance currently filling the <see cref="DataAnalysis"/> dataset.
        /// </summary>
        public Replay ReplayStream
        {
            // Null until the first OpenSelectMedia call creates the replay.
            get { return m_Replay; }
        }

        /// <summary>
        /// Gets the total number of filtered records processed and stored in the dataset.
        /// </summary>
        public Int64 FilteredRecordsProcessed
        {
            get
            {
                // Counts rows in the main dataset only, so rows still waiting in the staging
                // dataset are not included.
                Int64 processed = 0;
                try
                {
                    // Walks the DataAnalysisInspectorDataTables enum, not DataAnalysisDataTables,
                    // and looks each table up by its enum name. For example, tables holding 10, 0
                    // and 5 rows give 15.
                    foreach (DataAnalysisInspectorDataTables table in Enum.GetValues(typeof(DataAnalysisInspectorDataTables)))
                    {
                        DataTable dt = m_Dataset.Tables[table.ToString()];
                        processed += dt.Rows.Count;
                    }
                }
                catch (Exception) { processed = 0; }

                return processed;
            }
        }

        /// <summary>
        /// Gets/sets the maximum number of records this instance can hold.
        /// Setting to 0 means no maximum.
        /// </summary>
        public Int64 MaxRecords
        {
            // Read by MaxRecordsSurpassed after every batch merge and by MergeTables when it trims
            // rows.
            get { return m_MaxRecordsToProcess; }
            // May be changed while a fill is running. The next batch merge checks the new value.
            set { m_MaxRecordsToProcess = value; }
        }

        /// <summary>
        /// Gets if the max record count has been reached.
        /// </summary>
        public bool MaxRecordsSurpassed
        {
            get
            {
                // With MaxRecords 500, the cap is reached once 500 or more rows are in the main
                // dataset. With MaxRecords 0, the first test fails and the cap never applies.
                if ((0 < MaxRecords) && (FilteredRecordsProcessed >= MaxRecords))
                {
                    return true;
                }
                return false;
            }
        } 
        #endregion

        public SmartInspectorMgr()
        {
            // Costing stays off unless the bool overload sets it after this constructor runs.
            m_UseCosting = false;

            // Must run before m_FilterExpressions exists. That is fine only because the
            // one-argument Filter overloads never touch the expression dictionary; the
            // two-argument ones would throw here.
            FilterAllEvents(false);

            // Created before InitDataset, which calls Clear on it and fills its lookup tables.
            m_Dataset = new DSDataAnalysis();
            m_FilterExpressions = new Dictionary<DataAnalysisDataTables, string>();

            // The full form clears the new dataset, populates the six lookup tables, creates the
            // staging dataset and resets the counters and current keys.
            InitDataset();

            // MinValue tells callers that no stream time has been reported yet.
            m_CurrentStreamTime = DateTime.MinValue;
            
        } /* SmartInspectorMgr() */

        /// <summary>
        /// Constructor that will specify whether or not to rate calls when filling the dataset.
        /// </summary>
        /// <param name="UseCosting"></param>
        public SmartInspectorMgr(bool UseCosting)
            : this()
        {
            // Runs after the parameterless constructor because of the this() chain, so it
            // overrides the false set there.
            m_UseCosting = UseCosting;
        }

        /// <summary>
        /// Gets the status on whether the last operation succeeded or not.
        /// </summary>
        public bool IsComplete
        {
            get { return m_IsComplete; }
        }

        /// <summary>
        /// Gets the current stream time.
        /// </summary>
        public DateTime CurrentStreamTime
        {
            get { return m_CurrentStreamTime; }
        }

        /// <summary>
		/// Start listening to the given stream. The stream should have a currenty connection opened.
		/// </summary>
		/// <param name="dataStream">Specify the IStream implementor.</param>
		/// <remarks>
		/// <note type="caution">Should only monitor real-time streams.</note>
		/// </remarks>
        public void SetStream(IStream dataStream)
        {
            // Only subscribes OnRecordReceived, so a live stream produces parsed rows. Analyzed
            // and statistic rows come only from replay listeners registered by OpenSelectMedia.
            // Nothing here unsubscribes the handler, and staged rows reach DataAnalysis only when
            // a table passes the batch threshold in MergeTable.
            dataStream.OnRecordReceived += new RecordReceived(this.OnRecordReceived);
        }

        #region Filtering Options
        /// <summary>
        /// Allows/Disallows the <see cref="DataAnalysis"/> dataset from recording parsed ACD Agent events.
        /// </summary>
        public void FilterACDParsedAgentEvents(bool filter)
        {
            // Passing true clears the flag, so parsed agent rows stop being written. Passing false
            // sets it again. Analyzed, state and shift rows need a current parsed agent key, so
            // turning this off also stops them.
            if (filter)
            {
                m_DatasetFilter &= ~DataAnalysisFilter.ACDParsedAgentEvents;
            }
            else
            {
                m_DatasetFilter |= DataAnalysisFilter.ACDParsedAgentEvents;
            }
        }

        /// <summary>
        /// Allows/Disallows the <see cref="DataAnalysis"/> dataset from recording parsed ACD Agent events.
        /// </summary>
        public void FilterACDParsedAgentEvents(bool filter, string filterExpression)
        {
            // Any old expression for the agent table is removed first and the new one is added
            // only when it is non-empty, so an empty string clears the expression.
            // filterExpression must not be null, because Length is read after the old entry has
            // already been removed.
            if (m_FilterExpressions.ContainsKey(DataAnalysisDataTables.ACDParsedAgentEvents))
            {
                m_FilterExpressions.Remove(DataAnalysisDataTables.ACDParsedAgentEvents);
            }
            if (0 < filterExpression.Length)
            {
                m_FilterExpressions.Add(DataAnalysisDataTables.ACDParsedAgentEvents, filterExpression);
            }

            // The flag is set after the expression, so the expression applies from the next batch
            // merge of this table.
            if (filter)
            {
                m_DatasetFilter &= ~DataAnalysisFilter.ACDParsedAgentEvents;
            }
            else
            {
                m_DatasetFilter |= DataAnalysisFilter.ACDParsedAgentEvents;
            }
        }

        /// <summary>
        /// Allows/Disallows the <see cref="DataAnalysis"/> dataset from recording parsed ACD Queue events.
        /// </summary>
        public void FilterACDParsedQueueEvents(bool filter)
        {
            // Queue rows and agent group rows share the ACDParsedQueueAgentGrpEvents table but
            // have separate flags. This flag decides only for records the parser marks as queue
            // events, and also for MiTAI queue DND events.
            if (filter)
            {
                m_DatasetFilter &= ~DataAnalysisFilter.ACDParsedQueueEvents;
            }
            else
            {
                m_DatasetFilter |= DataAnalysisFilter.ACDParsedQueueEvents;
            }
        }

        /// <summary>
        /// Allows/Disallows the <see cref="DataAnalysis"/> dataset from recording parsed ACD Queue events.
        /// </summary>
        public void FilterACDParsedQueueEvents(bool filter, string filterExpression)
        {
            // Unlike the agent, date and SMDR overloads, this one replaces the stored expression
            // only when the new text is non-empty. An empty string leaves any earlier expression
            // in place.
            if (0 < filterExpression.Length)
            {
                // The entry is keyed by the shared queue and agent group table. Whichever of this
                // method and FilterACDParsedAgentGrpEvents runs last with a non-empty expression
                // sets the filter for both kinds of row.
                if (m_FilterExpressions.ContainsKey(DataAnalysisDataTables.ACDParsedQueueAgentGrpEvents))
                {
                    m_FilterExpressions.Remove(DataAnalysisDataTables.ACDParsedQueueAgentGrpEvents);
                }
                m_FilterExpressions.Add(DataAnalysisDataTables.ACDParsedQueueAgentGrpEvents, filterExpression);
            }

            if (filter)
            {
                m_DatasetFilter &= ~DataAnalysisFilter.ACDParsedQueueEvents;
            }
            else
            {
                m_DatasetFilter |= DataAnalysisFilter.ACDParsedQueueEvents;
            }
        }

        /// <summary>
        /// Allows/Disallows the <see cref="DataAnalysis"/> dataset from recording parsed ACD Agent Group events.
        /// </summary>
        public void FilterACDParsedAgentGrpEvents(bool filter)
        {
            // Controls only rows for records the parser marks as agent group events. Queue rows in
            // the same table follow the queue flag.
            if (filter)
            {
                m_DatasetFilter &= ~DataAnalysisFilter.ACDParsedAgentGrpEvents;
            }
            else
            {
                m_DatasetFilter |= DataAnalysisFilter.ACDParsedAgentGrpEvents;
            }
        }

        /// <summary>
        /// Allows/Disallows the <see cref="DataAnalysis"/> dataset from recording parsed ACD Agent Group events.
        /// </summary>
        public void FilterACDParsedAgentGrpEvents(bool filter, string filterExpression)
        {
            // Same shared key and same empty-string rule as the queue overload: a non-empty
            // expression replaces the stored one, and an empty one changes nothing.
            if (0 < filterExpression.Length)
            {
                if (m_FilterExpressions.ContainsKey(DataAnalysisDataTables.ACDParsedQueueAgentGrpEvents))
                {
                    m_FilterExpressions.Remove(DataAnalysisDataTables.ACDParsedQueueAgentGrpEvents);
                }
                m_FilterExpressions.Add(DataAnalysisDataTables.ACDParsedQueueAgentGrpEvents, filterExpression);
            }

            if (filter)
            {
                m_DatasetFilter &= ~DataAnalysisFilter.ACDParsedAgentGrpEvents;
            }
            else
            {
                m_DatasetFilter |= DataAnalysisFilter.ACDParsedAgentGrpEvents;
            }
        }

        /// <summary>
        /// Allows/Disallows the <see cref="DataAnalysis"/> dataset from recording parsed ACD Date events.
        /// </summary>
        public void FilterACDParsedDateEvents(bool filter)
        {
            // Controls writes to ACDParsedDateEvents, which keeps the full date of each date
            // record.
            if (filter)
            {
                m_DatasetFilter &= ~DataAnalysisFilter.ACDParsedDateEvents;
            }
            else
            {
                m_DatasetFilter |= DataAnalysisFilter.ACDParsedDateEvents;
            }
        }

        /// <summary>
        /// Allows/Disallows the <see cref="DataAnalysis"/> dataset from recording parsed ACD Date events.
        /// </summary>
        public void FilterACDParsedDateEvents(bool filter, string filterExpression)
        {
            // Same remove-then-add-if-non-empty rule as the agent overload, so an empty string
            // clears the date table's expression.
            if (m_FilterExpressions.ContainsKey(DataAnalysisDataTables.ACDParsedDateEvents))
            {
                m_FilterExpressions.Remove(DataAnalysisDataTables.ACDParsedDateEvents);
            }
            if (0 < filterExpression.Length)
            {
                m_FilterExpressions.Add(DataAnalysisDataTables.ACDParsedDateEvents, filterExpression);
            }

            if (filter)
            {
                m_DatasetFilter &= ~DataAnalysisFilter.ACDParsedDateEvents;
            }
            else
            {
                m_DatasetFilter |= DataAnalysisFilter.ACDParsedDateEvents;
            }
        }

        /// <summary>
        /// Specifies whether to record analyzed ACD events.
        /// </summary>
        public void FilterACDAnalyzedEvents(bool filter)
        {
            // Analyzed ACD rows also need a current parsed agent key, so they appear only when
            // parsed agent rows are recorded as well.
            if (filter)
            {
                m_DatasetFilter &= ~DataAnalysisFilter.ACDAnalyzed;
            }
            else
            {
                m_DatasetFilter |= DataAnalysisFilter.ACDAnalyzed;
            }
        }

        /// <summary>
        /// Gets status on whether recording analyzed ACD events are filtered or not.
        /// </summary>
        public bool IsACDAnalyzedEventsFiltered()
        {
            // Returns true when the flag is clear, meaning analyzed ACD rows are not being
            // recorded.
            return ((DataAnalysisFilter.ACDAnalyzed & m_DatasetFilter) !=
                    DataAnalysisFilter.ACDAnalyzed);
        }

        /// <summary>
        /// Allows/Disallows the <see cref="DataAnalysis"/> dataset from recording parsed SMDR events.
        /// </summary>
        public void FilterSMDRParsedEvents(bool filter)
        {
            // Clearing this flag makes PopulateSMDRParsedInfo return before writing anything. With
            // no current SMDR key, analyzed SMDR updates and by-period rows then stop as well.
            if (filter)
            {
                m_DatasetFilter &= ~DataAnalysisFilter.SMDRParsed;
            }
            else
            {
                m_DatasetFilter |= DataAnalysisFilter.SMDRParsed;
            }
        }

        /// <summary>
        /// Allows/Disallows the <see cref="DataAnalysis"/> dataset from recording parsed SMDR events.
        /// </summary>
        public void FilterSMDRParsedEvents(bool filter, string filterExpression)
        {
            // Behaves like the agent overload: the old expression is always removed, and an empty
            // string leaves none.
            if (m_FilterExpressions.ContainsKey(DataAnalysisDataTables.SMDRParsed))
            {
                m_FilterExpressions.Remove(DataAnalysisDataTables.SMDRParsed);
            }
            if (0 < filterExpression.Length)
            {
                m_FilterExpressions.Add(DataAnalysisDataTables.SMDRParsed, filterExpression);
            }

            if (filter)
            {
                m_DatasetFilter &= ~DataAnalysisFilter.SMDRParsed;
            }
            else
            {
                m_DatasetFilter |= DataAnalysisFilter.SMDRParsed;
            }
        }

        /// <summary>
        /// Gets status on whether recording parsed SMDR events are filtered or not.
        /// </summary>
        public bool IsSMDRParsedEventsFiltered()
        {
            // Returns true when the SMDR parsed flag is clear.
            return ((DataAnalysisFilter.SMDRParsed & m_DatasetFilter) !=
                    DataAnalysisFilter.SMDRParsed);
        }

        /// <summary>
        /// Specifies whether to record analyzed SMDR events.
        /// </summary>
        public void FilterSMDRAnalyzedEvents(bool filter)
        {
            if (filter)
            {
                // Turning analyzed SMDR off leaves parsed SMDR recording as it was.
                m_DatasetFilter &= ~DataAnalysisFilter.SMDRAnalyzed;
            }
            else
            {
                m_DatasetFilter |= DataAnalysisFilter.SMDRAnalyzed;
                // Analyzed SMDR data is written onto the SMDRParsed row found by the current SMDR
                // key. That key is set only when parsed SMDR rows are recorded, so enabling
                // analyzed recording also enables parsed recording.
                FilterSMDRParsedEvents(false);
            }
        }

        /// <summary>
        /// Gets status on whether recording analyzed SMDR events are filtered or not.
        /// </summary>
        public bool IsSMDRAnalyzedEventsFiltered()
        {
            // Also decides when PopulateSMDRParsedInfo merges. When this returns true, the parsed
            // row is merged at once; otherwise the merge waits for the analyzed handler.
            return ((DataAnalysisFilter.SMDRAnalyzed & m_DatasetFilter) !=
                    DataAnalysisFilter.SMDRAnalyzed);
        }

        /// <summary>
        /// Specifies whether to record state events of a device.
        /// </summary>
        public void FilterAgentStateEvents(bool filter)
        {
            // Checked both in OnAgentStateChanged and again in PopulateAgentStateGrid.
            if (filter)
            {
                m_DatasetFilter &= ~DataAnalysisFilter.AgentState;
            }
            else
            {
                m_DatasetFilter |= DataAnalysisFilter.AgentState;
            }
        }

        /// <summary>
        /// Specifies whether to record state events of a device.
        /// </summary>
        public void FilterEmployeeStateEvents(bool filter)
        {
            // Employee rows do not require a current parsed key, so with this flag set they can be
            // written with FKParsed -1.
            if (filter)
            {
                m_DatasetFilter &= ~DataAnalysisFilter.EmployeeState;
            }
            else
            {
                m_DatasetFilter |= DataAnalysisFilter.EmployeeState;
            }
        }

        /// <summary>
        /// Specifies whether to record while agent shift are in progress.
        /// </summary>
        public void FilterAgentShiftEvents(bool filter)
        {
            // Shift rows are written only when the agent's ShiftStats has a current shift and a
            // current parsed agent key exists.
            if (filter)
            {
                m_DatasetFilter &= ~DataAnalysisFilter.AgentShift;
            }
            else
            {
                m_DatasetFilter |= DataAnalysisFilter.AgentShift;
            }
        }

        /// <summary>
        /// Specifies whether to record while agent by period statistics are built.
        /// </summary>
        public void FilterAgentByPeriodEvents(bool filter)
        {
            // By-period rows are tied to the current SMDR parsed key, not the ACD key, so they
            // also need parsed SMDR recording.
            if (filter)
            {
                m_DatasetFilter &= ~DataAnalysisFilter.AgentByPeriod;
            }
            else
            {
                m_DatasetFilter |= DataAnalysisFilter.AgentByPeriod;
            }
        }

        /// <summary>
        /// Specifies whether to record all raw-parsed events.
        /// </summary>
        public void FilterACDParsedEvents(bool filter)
        {
            // Covers the four raw ACD tables but leaves the ACD analyzed flag as it is.
            FilterACDParsedAgentEvents(filter);
            FilterACDParsedQueueEvents(filter);
            FilterACDParsedAgentGrpEvents(filter);
            FilterACDParsedDateEvents(filter);
        }

        /// <summary>
        /// Specifies whether to record all raw and event-analyzed events.
        /// </summary>
        public void FilterACDEvents(bool filter)
        {
            // Parsed flags first, then analyzed. Neither call touches the other's flag, so the
            // order makes no difference here.
            FilterACDParsedEvents(filter);
            FilterACDAnalyzedEvents(filter);
        }

        /// <summary>
        /// Specifies whether to record all raw and event-analyzed events.
        /// </summary>
        public void FilterSMDREvents(bool filter)
        {
            // With false, the analyzed call sets the parsed flag a second time, which has no
            // further effect. With true, both flags end up cleared.
            FilterSMDRParsedEvents(filter);
            FilterSMDRAnalyzedEvents(filter);
        }

        /// <summary>
        /// Specifies whether to record agent state, employee state and agent shift events.
        /// </summary>
        public void FilterACDStatisticEvents(bool filter)
        {
            // Covers three of the four statistic flags. AgentByPeriod keeps its current setting.
            FilterAgentStateEvents(filter);
            FilterEmployeeStateEvents(filter);
            FilterAgentShiftEvents(filter);
        }

        /// <summary>
        /// Specifies whether to record all events.
        /// </summary>
        public void FilterAllEvents(bool filter)
        {
            // Sets or clears all eleven flags and leaves the stored filter expressions untouched.
            // It is called from the constructor before the expression dictionary exists, which is
            // why it uses only the one-argument overloads.
            FilterACDParsedAgentEvents(filter);
            FilterACDParsedQueueEvents(filter);
            FilterACDParsedAgentGrpEvents(filter);
            FilterACDParsedDateEvents(filter);
            FilterACDAnalyzedEvents(filter);
            FilterSMDRParsedEvents(filter);
            FilterSMDRAnalyzedEvents(filter);
            FilterAgentStateEvents(filter);
            FilterEmployeeStateEvents(filter);
            FilterAgentShiftEvents(filter);
            FilterAgentByPeriodEvents(filter);
        }
        #endregion

        #region Open
        /// <summary>
        /// Similar to open but instead of start/end date , specify the dates manually.
        /// </summary>
        public bool OpenSelectMedia(Guid[] mediaIDs, DateTime[] dates, int ReplayStreamTimeNotificationIntervalSecs, ReplayCurrentStreamTime OnReplayCurrentStreamTime, ReplayRecordProcessingCompleted OnReplayRecordProcessingCompleted)
        {
            // Uses both streams together, for which the open sets no statistic container.
            return OpenSelectMedia(mediaIDs, dates, StreamTypes.ACDStreamAndSMDRStreamSimultaneously, ReplayStreamTimeNotificationIntervalSecs, OnReplayCurrentStreamTime, OnReplayRecordProcessingCompleted);
        }

        /// <summary>
        /// Similar to open but instead of start/end date , specify the dates manually.
        /// </summary>
        public bool OpenSelectMedia(Guid[] mediaIDs, DateTime[] dates, StreamTypes streamType, int ReplayStreamTimeNotificationIntervalSecs, ReplayCurrentStreamTime OnReplayCurrentStreamTime, ReplayRecordProcessingCompleted OnReplayRecordProcessingCompleted)
        {
            // Reopening during a fill would clear counters and keys that the running replay's
            // handlers still use, so it is refused.
            if ((null != m_Replay) && (m_Replay.IsProcessingRecords))
            {
                throw new Exception("Cannot call 'OpenSelectMedia' while the dataset is being filled!");
            }

            bool ret = false;
            // Lets callers poll IsComplete. It turns true only when this class's completion
            // handler runs.
            m_IsComplete = false;
            try
            {
                // Stops any earlier playback before reuse. As the note below explains, the
                // replay's Close also detaches the per-open listeners.
                Close();

                // The short form keeps the main dataset's existing rows and lookups, so successive
                // opens add to the same DataAnalysis. It still recreates the staging dataset if
                // the last completion disposed it, and resets counters and current keys.
                InitDataset(true);

                // Site data is loaded, the Replay is built with this call's mediaIDs, and the
                // statistic manager is captured only on the first open. Later opens pass their IDs
                // only to the replay's OpenSelectMedia, and their stream type no longer changes
                // the container.
                if (null == m_Replay)
                {
                    // Load your site device/media data...
                    Devices.Global.LoadYourSiteData();

                    // Create the playback class...
                    m_Replay = CreateReplay(mediaIDs);

                    // Prepare the playback class...
                    m_DeviceMgr = m_Replay.StatisticManager;
                    // Every open that creates the replay assigns a VoiceDeviceStatNullStream to
                    // the statistic manager before any records are processed.
                    m_Replay.StatisticManager.VoiceDeviceStatStream = new VoiceDeviceStatNullStream();
                    // An ACD-only open selects the AcdInspector container and an SMDR-only open
                    // selects SmdrInspector. The combined stream type leaves the statistic
                    // manager's container unchanged.
                    if (streamType == StreamTypes.ACDStream)
                    {
                        m_Replay.StatisticManager.SetContainer(Statistics.Container.AcdInspector);

                        if (Logger.ShouldLog(Level.INFO))
                        {
                            Logger.Log(Level.INFO, "OpenSelectMedia - DataAnalysis is running in the context of an ACD Inspector.");
                        }
                    }
                    else if (streamType == StreamTypes.SMDRStream)
                    {
                        m_Replay.StatisticManager.SetContainer(Statistics.Container.SmdrInspector);

                        if (Logger.ShouldLog(Level.INFO))
                        {
                            Logger.Log(Level.INFO, "OpenSelectMedia - DataAnalysis is running in the context of an SMDR Inspector.");
                        }
                    }
                }

                // Applied on every open, so the bool constructor's choice holds for each replay
                // run.
                m_Replay.UseCosting = m_UseCosting;

                // This delegate is how replayed parsed records reach OnRecordReceived, the same
                // handler SetStream uses for live streams.
                m_Replay.RecordReceivedDelegate = new RecordReceived(this.OnRecordReceived);

                m_MaxRecordsToProcess = MaxRecords;

                // The IReplayEvents view of the replay is used for all the listener registrations
                // below.
                IReplayEvents ile = m_Replay;

                //open the endpoint with the given dates (i.e. specific dates for specific medias)
                // The inspector's stream kinds (ACD, SMDR, both) are the replay's ACD, SMDR, ACDandSMDR.
                if (m_Replay.OpenSelectMedia(mediaIDs, dates, (jaltaRen.BAL.DataAnalysis.StreamTypes)((int)streamType + 1)))
                {
                    // These listeners are added each time an open succeeds. The costing manager
                    // keeps one registration per analyzed handler, and the replay's Close detaches
                    // the others.
                    ile.ListenOnAnalyzedEvents(new RecordAnalyzed(this.OnRecordAnalyzed));
                    ile.ListenOnAgentStateChangedEvents(new AgentStateChanged(this.OnAgentStateChanged));
                    ile.ListenOnQueueStateChangedEvents(new QueueStateChanged(this.OnQueueStateChanged));
                    ile.ListenOnEmployeeVoiceStateChangedEvents(new AgentStateChanged(this.OnEmployeeStateChanged));
                    ile.ListenOnAgentByPeriodChangedEvents(new AgentByPeriodChanged(this.OnAgentByPeriodChanged));

                    //Add this class as the listener of the 'ReplayStreamTime' event...
                    ile.ListenOnCurrentStreamTimeEvents(ReplayStreamTimeNotificationIntervalSecs, OnReplayCurrentStreamTime);
                    // Two stream-time listeners are added with the same interval: the caller's,
                    // and this class's, which keeps CurrentStreamTime up to date.
                    ile.ListenOnCurrentStreamTimeEvents(ReplayStreamTimeNotificationIntervalSecs, new ReplayCurrentStreamTime(this.OnReplayCurrentStreamTime));

                    // The completion listener is not detached by the replay's Close, and the
                    // replay is reused, so this class adds it on the first open only.
                    if (!m_ListenersRegistered)
                    {
                        //Add this class as the listener of the 'OnReplayRecordProcessingCompleted' event, to determine if the processing specifically for this instance was complete.
                        ile.OnReplayRecordProcessingCompleted += new ReplayRecordProcessingCompleted(this.OnReplayRecordProcessingCompleted);
                        // Set only inside the successful-open branch, so a failed first open
                        // leaves it false and the next successful open attaches the handler.
                        m_ListenersRegistered = true;
                    }

                    // Also listen to ReplayRecordProcessingCompleted notifications defined in the argument...
                    ile.OnReplayRecordProcessingCompleted += OnReplayRecordProcessingCompleted;
                    // True only when the replay's own OpenSelectMedia succeeded. A false return
                    // from it leaves ret false, with no listeners added.
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                // Logs the message and stack, then rethrows, so callers see the failure as an
                // exception rather than a false return.
                Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
                throw ex;
            }

            // After a true return, FillDataset or FillDatasetSync must still be called to process
            // the records.
            return ret;
        }

        /// <summary>
        /// The ObjectLinkerMgr flags are passed exactly as shown. LoadMedias receives mediaIDs
        /// unchanged, including the null that OpenAllVoiceMedia passes.
        /// </summary>
        private Replay CreateReplay(Guid[] mediaIDs)
        {
            // The new replay owns its ObjectLinkerMgr, and this class keeps no other reference to
            // it.
            Replay newStream = new Replay(new ObjectLinkerMgr(false, false));
            newStream.LoadMedias(mediaIDs);
            return newStream;
        }

        /// <summary>
        /// Opens the given medias for every day between the start and end dates.
        /// </summary>        
        public bool OpenSelectMedia(Guid[] mediaIDs, DateTime start, DateTime end, int ReplayStreamTimeNotificationIntervalSecs, ReplayCurrentStreamTime OnReplayCurrentStreamTime, ReplayRecordProcessingCompleted OnReplayRecordProcessingCompleted)
        {
            // Like the dates-array form, it defaults to both streams together.
            return OpenSelectMedia(mediaIDs, start, end, StreamTypes.ACDStreamAndSMDRStreamSimultaneously, ReplayStreamTimeNotificationIntervalSecs, OnReplayCurrentStreamTime, OnReplayRecordProcessingCompleted);
        }

        /// <summary>
        /// Opens the given medias for every day between the start and end dates.
        /// </summary>
        public bool OpenSelectMedia(Guid[] mediaIDs, DateTime start, DateTime end, StreamTypes streamType, int ReplayStreamTimeNotificationIntervalSecs, ReplayCurrentStreamTime OnReplayCurrentStreamTime, ReplayRecordProcessingCompleted OnReplayRecordProcessingCompleted)
        {
            // A reversed range returns false before Close or InitDataset runs, so the previous
            // state and data are left untouched.
            if (start > end)
            {
                return false;
            }

            // Example: end 2 days and 5 hours after start gives TotalDays of about 2.2, which the
            // cast truncates to 2, so the array holds 3 entries. Equal start and end give one
            // entry.
            TimeSpan dateRange = end - start;
            DateTime[] dates = new DateTime[(int)(dateRange.TotalDays) + 1];

            for (int i = 0; i < dates.Length; i++)
            {
                // Each entry is start plus whole days, so every entry keeps start's time of day.
                dates[i] = start + new TimeSpan(i, 0, 0, 0);
            }

            return OpenSelectMedia(mediaIDs, dates, streamType, ReplayStreamTimeNotificationIntervalSecs, OnReplayCurrentStreamTime, OnReplayRecordProcessingCompleted);
        }

        /// <summary>
        /// This should open all voice medias...it doesnt filter out non-voice medias as of yet.
        /// </summary>        
        public bool OpenAllVoiceMedia(DateTime start, DateTime end, int ReplayStreamTimeNotificationIntervalSecs, ReplayCurrentStreamTime OnReplayCurrentStreamTime, ReplayRecordProcessingCompleted OnReplayRecordProcessingCompleted)
        {
            // Passes null media IDs. The dates array is still built from start and end before the
            // call reaches the replay.
            return OpenSelectMedia(null, start, end, ReplayStreamTimeNotificationIntervalSecs, OnReplayCurrentStreamTime, OnReplayRecordProcessingCompleted);
        }

        /// <summary>
        /// Stop the stream. This will also free up the resources used.
        /// </summary>
        public void Close()
        {
            // Safe to call before any open, in which case it does nothing. The replay object is
            // kept for the next OpenSelectMedia.
            if (null != m_Replay)
            {
                m_Replay.Close();
            }
        }

        public void Flush()
        {
            SqlCommand cmd = new SqlCommand();
        }

        /// <summary>
        /// Synchronous counterpart of FillDataset. It processes every record, then merges all
        /// staged tables, trims to MaxRecords and closes the replay before returning.
        /// </summary>
        public bool FillDatasetSync()
        {
            // Throws when no OpenSelectMedia has ever created the replay.
            if (null == m_Replay)
            {
                throw new Exception("Must call 'Open' on the component before filling!");
            }

            // Refuses to start while a fill begun by FillDataset is still running.
            if (true == m_Replay.IsProcessingRecords)
            {
                throw new Exception("Cannot call 'FillDataset' while the dataset is already being filled!");
            }

            bool ret = false;
            try
            {
                // Rows are staged through the handlers during this call. The MergeTables that
                // follows moves what is left below the batch threshold.
                m_Replay.ProcessAllRecords();
                MergeTables();
                // The staging dataset is not disposed here, unlike in the completion handler, so a
                // second fill can reuse it.
                Close();
                ret = true;
            }
            catch (Exception ex)
            {
                // Logs with the method name in the text, then rethrows to the caller.
                Logger.Log(Level.ERROR, "SmartInspectorMgr - FillDataset {0} {1}", ex.Message, ex.StackTrace);
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Empties and disposes the staging dataset and drops the reference. It must not be called
        /// while the reference is already null, such as after a finished replay, until InitDataset
        /// runs again. Populate calls made after it fail inside their own try blocks until then.
        /// </summary>
        public void ClearTempDataSet()
        {
            m_TempDataset.Clear();
            m_TempDataset.Dispose();
            m_TempDataset = null;
        }

        /// <summary>
        /// Fills up the <see cref="DataAnalysis"/> dataset.  If no endpoint was opened, an exception is thrown.
        /// </summary>
        public bool FillDataset()
        {
            // Passes null as the replay marker.
            return FillDataset(null);
        }

        /// <summary>
        /// Fills up the <see cref="DataAnalysis"/> dataset.  If no endpoint was opened, an exception is thrown.
        /// </summary>
        public bool FillDataset(string replayDataToThisRecord)
        {
            // Starts processing and returns the result of BeginProcessingRecords without merging
            // or closing. The final merge, cleanup and IsComplete belong to
            // OnReplayRecordProcessingCompleted.
            if (null == m_Replay)
            {
                throw new Exception("Must call 'Open' on the component before filling!");
            }

            if (true == m_Replay.IsProcessingRecords)
            {
                throw new Exception("Cannot call 'FillDataset' while the dataset is already being filled!");
            }

            bool ret = false;
            try
            {
                // Hands the marker string to the replay streams unchanged. How it is matched is up
                // to those streams.
                m_Replay.Streams.ReplayToThisRecord = replayDataToThisRecord;
                ret = m_Replay.BeginProcessingRecords();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Stop filling the dataset
        /// </summary>
        public void CancelFillOfDataset()
        {
            // Errors are logged, not thrown, because MergeTable also calls this from inside record
            // handling when the cap is reached.
            try
            {
                if (null != m_Replay)
                {
                    // Does nothing when no open has created the replay.
                    m_Replay.CancelProcessingOfRecords();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Makes local copy of the 'Global' dataset used for ACD & SMDR data dumps...
        /// </summary>
        public void InitDataset()
        {
            // Full form: clears the main dataset and rebuilds its lookups.
            InitDataset(false);
        }

        /// <summary>
        /// Makes local copy of the 'Global' dataset used for ACD & SMDR data dumps...
        /// </summary>
        public void InitDataset(bool skipClear)
        {
            // False clears every main table and repopulates the six lookup tables. Clear runs
            // first, so the lookup rows are added to empty tables rather than on top of existing
            // ones.
            if (false == skipClear)
            {
                m_Dataset.Clear();

                PopulateACDFunctionCodeLookupTable();
                PopulateACDParsedReturnCodeLookupTable();
                PopulateACDIdleModifierLookup();
                PopulateSMDRParsedReturnCodeLookupTable();
                PopulateSMDRAnalyzedCallTypeLookupTable();
                PopulateQueueSyncDeviceTypeLookupTable();
            }

            // Created only when missing. With EnforceConstraints off, staged rows are accepted
            // without the dataset's key and relation checks, and those checks apply when rows
            // reach the main dataset.
            if (m_TempDataset == null)
            {
                m_TempDataset = new DSDataAnalysis();
                m_TempDataset.EnforceConstraints = false;
            }
            // A fresh zeroed array, so every table starts a new batch count after each open.
            m_TempRecordsProcessed = new long[Enum.GetValues(typeof(DataAnalysisDataTables)).Length];
            // Both current keys go back to "none", so no statistic or analyzed row attaches to a
            // row from an earlier run.
            m_CurrentACDParsedPKey = -1;
            m_CurrentSMDRParsedPKey = Guid.Empty;
        }

        /// <summary>
        /// Fills ACDFunctionCodeLookup. Parsed agent, queue and date rows store the parser's
        /// character function code as its integer value in FKFunctionCode, and call-control rows
        /// store the numbers chosen in this class. Each stored value finds its description here
        /// only if a matching PKey is added below.
        /// </summary>
        private void PopulateACDFunctionCodeLookupTable()
        {
            DSDataAnalysis.ACDFunctionCodeLookupRow dr;

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            // The entries from here through 85 are matched by (int)parser.FunctionCode for records
            // parsed directly from the ACD stream.
            dr.PKey = 65;
            dr.Description = "Agent Login";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 66;
            dr.Description = "Agent Logout";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 67;
            dr.Description = "Agent Set Do Not Disturb";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 68;
            dr.Description = "Agent Remove Do Not Disturb";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 69;
            dr.Description = "Agent Set Makebusy";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 70;
            dr.Description = "Agent Remove Makebusy";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 71;
            dr.Description = "Agent Answer ACD";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 72;
            dr.Description = "Agent Answer Personal";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 73;
            dr.Description = "Agent Make Outbound";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 74;
            dr.Description = "Agent Idle";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 75;
            dr.Description = "Agent Group Stats";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 76;
            dr.Description = "Agent Worktimer Start";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 77;
            dr.Description = "Agent Remove Worktimer";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 78;
            dr.Description = "Agent Hold Activate";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 79;
            dr.Description = "Agent Hold Retrieve";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 80;
            dr.Description = "Agent Hold Abandon";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 81;
            dr.Description = "Queue Stats";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 82;
            dr.Description = "Date";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 83;
            dr.Description = "Agent Answer Remote ACD";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 84;
            dr.Description = "Agent Ringing ACD";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 85;
            dr.Description = "Agent Stop Ringing ACD";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            // Private 6115 codes...
            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            // Codes 97 to 118 describe the "6115" request, queue DND and sync records.
            dr.PKey = 97;
            dr.Description = "6115 Agent Ringing ACD";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 98;
            dr.Description = "6115 Queue Set DND Request";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 99;
            dr.Description = "6115 Queue Set DND";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 100;
            dr.Description = "6115 Queue Remove DND Request";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 101;
            dr.Description = "6115 Queue Remove DND";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 102;
            dr.Description = "6115 Agent Login Request";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 103;
            dr.Description = "6115 Agent Login";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 104;
            dr.Description = "6115 Agent Logout Request";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 105;
            dr.Description = "6115 Agent Logout";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 106;
            dr.Description = "6115 Set MKB With Reason Code Request";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 107;
            dr.Description = "6115 Set MKB With Reason Code";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 108;
            dr.Description = "6115 Remove MKB Request";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 109;
            dr.Description = "6115 Remove WorkTimer Request";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 110;
            dr.Description = "6115 Set DND Request";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 111;
            dr.Description = "6115 Set DND";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 112;
            dr.Description = "6115 Remove DND Request";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 113;
            dr.Description = "6115 Remove DND";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 114;
            // The three sync entries line up with the three device kinds that
            // PopulateACDMiTAIQueueSyncInfo records: queue, agent group and agent.
            dr.Description = "6115 Sync Queue";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 115;
            dr.Description = "6115 Sync Agent Group";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 116;
            dr.Description = "6115 Sync Agent";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 117;
            dr.Description = "6115 Sync Finished";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 118;
            dr.Description = "6115 Sync Started";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            // Group request codes. These are the parser's own function codes, stored through the
            // ordinary agent row path.
            dr.PKey = 36;
            dr.Description = "Agent Join Group Request";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 37;
            dr.Description = "Agent Leave Group Request";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 94;
            dr.Description = "Agent Join All Groups Request";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 38;
            dr.Description = "Agent Leave All Groups Request";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            // 3017 and 3015 are the values GetFunctionCodeForCallControlEventType returns for
            // out-of-service and in-service events, which PopulateInServiceEvent stores.
            dr.PKey = 3017;
            dr.Description = "Extension Out of Service";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 3015;
            dr.Description = "Extension In Service";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            // 1007 to 1011 must stay equal to the values TranslateGroupPresenceFeature returns for
            // Join, Leave, JoinAll and LeaveAll.
            dr.PKey = 1007;
            dr.Description = "Agent Join Group";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 1008;
            dr.Description = "Agent Leave Group";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 1009;
            dr.Description = "Agent Join All Groups";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 1011;
            dr.Description = "Agent Leave All Groups";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            // 300 and 301 are the codes GetFunctionCodeForReseizeByState returns for ReseizeActive
            // and ResetReseizeTimer.
            dr.PKey = 300;
            dr.Description = "Set Reseize Timer";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 301;
            dr.Description = "Remove Reseize Timer";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            // 302 to 309 are the codes GetFunctionCodeForCallControlEventType gives the
            // call-control event types. Ring group rows and in-service rows store them.
            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 302;
            dr.Description = "Call Queued";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 303;
            dr.Description = "Call Distributed";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 304;
            dr.Description = "Call Overflowed";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 305;
            dr.Description = "Call Answered";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 306;
            dr.Description = "Call Disconnected";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 307;
            dr.Description = "Call Waiting";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 308;
            dr.Description = "Call WaitingParty Disconnected";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 309;
            dr.Description = "Monitor Set";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            // The last three entries are parser function codes again, added after the call-control
            // block.
            dr.PKey = 64;
            dr.Description = "External Hot Desk Login Request";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 35;
            dr.Description = "External Hot Desk Logout Request";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDFunctionCodeLookupRow)m_Dataset.ACDFunctionCodeLookup.NewRow();
            dr.PKey = 42;
            dr.Description = "Remove Reseize Timer Request";
            m_Dataset.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(dr);
        }

        /// <summary>
        /// Agent, queue and date rows store (int)parser.LastError in FKReturnCode, and these keys
        /// give that number its text.
        /// </summary>
        private void PopulateACDParsedReturnCodeLookupTable()
        {
            DSDataAnalysis.ACDParsedReturnCodeLookupRow dr;

            dr = (DSDataAnalysis.ACDParsedReturnCodeLookupRow)m_Dataset.ACDParsedReturnCodeLookup.NewRow();
            // Zero is listed as well, so a return code of zero still has a description.
            dr.PKey = 0;
            dr.Description = "Unknown";
            m_Dataset.ACDParsedReturnCodeLookup.AddACDParsedReturnCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDParsedReturnCodeLookupRow)m_Dataset.ACDParsedReturnCodeLookup.NewRow();
            dr.PKey = 1;
            dr.Description = "No Error";
            m_Dataset.ACDParsedReturnCodeLookup.AddACDParsedReturnCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDParsedReturnCodeLookupRow)m_Dataset.ACDParsedReturnCodeLookup.NewRow();
            dr.PKey = 2;
            dr.Description = "Bad Length";
            m_Dataset.ACDParsedReturnCodeLookup.AddACDParsedReturnCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDParsedReturnCodeLookupRow)m_Dataset.ACDParsedReturnCodeLookup.NewRow();
            dr.PKey = 3;
            dr.Description = "Not ACD Format";
            m_Dataset.ACDParsedReturnCodeLookup.AddACDParsedReturnCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDParsedReturnCodeLookupRow)m_Dataset.ACDParsedReturnCodeLookup.NewRow();
            dr.PKey = 4;
            dr.Description = "Sequence Error";
            m_Dataset.ACDParsedReturnCodeLookup.AddACDParsedReturnCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDParsedReturnCodeLookupRow)m_Dataset.ACDParsedReturnCodeLookup.NewRow();
            dr.PKey = 5;
            dr.Description = "Bad Function Code";
            m_Dataset.ACDParsedReturnCodeLookup.AddACDParsedReturnCodeLookupRow(dr);

            dr = (DSDataAnalysis.ACDParsedReturnCodeLookupRow)m_Dataset.ACDParsedReturnCodeLookup.NewRow();
            dr.PKey = 6;
            dr.Description = "Bad Data Field";
            m_Dataset.ACDParsedReturnCodeLookup.AddACDParsedReturnCodeLookupRow(dr);
        }

        /// <summary>
        /// Only agent idle events store a modifier, as (int)parser.IdleModifier in FKIdleModifier.
        /// </summary>
        private void PopulateACDIdleModifierLookup()
        {
            DSDataAnalysis.ACDIdleModifierLookupRow dr;

            dr = (DSDataAnalysis.ACDIdleModifierLookupRow)m_Dataset.ACDIdleModifierLookup.NewRow();
            dr.PKey = 0;
            dr.Description = "Unknown";
            m_Dataset.ACDIdleModifierLookup.AddACDIdleModifierLookupRow(dr);

            dr = (DSDataAnalysis.ACDIdleModifierLookupRow)m_Dataset.ACDIdleModifierLookup.NewRow();
            dr.PKey = 1;
            dr.Description = "Idle";
            m_Dataset.ACDIdleModifierLookup.AddACDIdleModifierLookupRow(dr);

            dr = (DSDataAnalysis.ACDIdleModifierLookupRow)m_Dataset.ACDIdleModifierLookup.NewRow();
            dr.PKey = 2;
            dr.Description = "Do Not Disturb Set";
            m_Dataset.ACDIdleModifierLookup.AddACDIdleModifierLookupRow(dr);

            dr = (DSDataAnalysis.ACDIdleModifierLookupRow)m_Dataset.ACDIdleModifierLookup.NewRow();
            dr.PKey = 3;
            dr.Description = "Makebusy Set";
            m_Dataset.ACDIdleModifierLookup.AddACDIdleModifierLookupRow(dr);

            dr = (DSDataAnalysis.ACDIdleModifierLookupRow)m_Dataset.ACDIdleModifierLookup.NewRow();
            dr.PKey = 4;
            dr.Description = "Do Not Disturb And Makebusy Set";
            m_Dataset.ACDIdleModifierLookup.AddACDIdleModifierLookupRow(dr);
        }

        /// <summary>
        /// SMDR parsed rows store (int)parser.LastError as FKParsedRC. Records with BadDataField,
        /// BadLength or NotSMDR never reach the SMDRParsed table; they go to SMDRNonParsed instead.
        /// </summary>
        private void PopulateSMDRParsedReturnCodeLookupTable()
        {
            DSDataAnalysis.SMDRParsedReturnCodeLookupRow dr;

            dr = (DSDataAnalysis.SMDRParsedReturnCodeLookupRow)m_Dataset.SMDRParsedReturnCodeLookup.NewRow();
            dr.PKey = 0;
            dr.Description = "Unknown";
            m_Dataset.SMDRParsedReturnCodeLookup.AddSMDRParsedReturnCodeLookupRow(dr);

            dr = (DSDataAnalysis.SMDRParsedReturnCodeLookupRow)m_Dataset.SMDRParsedReturnCodeLookup.NewRow();
            dr.PKey = 1;
            dr.Description = "No Error";
            m_Dataset.SMDRParsedReturnCodeLookup.AddSMDRParsedReturnCodeLookupRow(dr);

            dr = (DSDataAnalysis.SMDRParsedReturnCodeLookupRow)m_Dataset.SMDRParsedReturnCodeLookup.NewRow();
            dr.PKey = 2;
            dr.Description = "Bad Length";
            m_Dataset.SMDRParsedReturnCodeLookup.AddSMDRParsedReturnCodeLookupRow(dr);

            dr = (DSDataAnalysis.SMDRParsedReturnCodeLookupRow)m_Dataset.SMDRParsedReturnCodeLookup.NewRow();
            dr.PKey = 3;
            dr.Description = "Bad Data Field";
            m_Dataset.SMDRParsedReturnCodeLookup.AddSMDRParsedReturnCodeLookupRow(dr);

            dr = (DSDataAnalysis.SMDRParsedReturnCodeLookupRow)m_Dataset.SMDRParsedReturnCodeLookup.NewRow();
            dr.PKey = 4;
            dr.Description = "Blank Call Duration";
            m_Dataset.SMDRParsedReturnCodeLookup.AddSMDRParsedReturnCodeLookupRow(dr);

            dr = (DSDataAnalysis.SMDRParsedReturnCodeLookupRow)m_Dataset.SMDRParsedReturnCodeLookup.NewRow();
            dr.PKey = 5;
            dr.Description = "Not SMDR Format";
            m_Dataset.SMDRParsedReturnCodeLookup.AddSMDRParsedReturnCodeLookupRow(dr);

            dr = (DSDataAnalysis.SMDRParsedReturnCodeLookupRow)m_Dataset.SMDRParsedReturnCodeLookup.NewRow();
            dr.PKey = 6;
            dr.Description = "Blank Calling Party";
            m_Dataset.SMDRParsedReturnCodeLookup.AddSMDRParsedReturnCodeLookupRow(dr);

        }

        /// <summary>
        /// FKCallType on SMDR parsed rows stores an SMDRAnalyzedCalltypes value cast to int.
        /// GenerateCallType sets it first, and the analyzed handler may replace it.
        /// </summary>
        private void PopulateSMDRAnalyzedCallTypeLookupTable()
        {
            DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow dr;

            dr = (DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow)m_Dataset.SMDRAnalyzedCallTypeLookup.NewRow();
            dr.PKey = 0;
            dr.Description = "Unknown";
            m_Dataset.SMDRAnalyzedCallTypeLookup.AddSMDRAnalyzedCallTypeLookupRow(dr);

            dr = (DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow)m_Dataset.SMDRAnalyzedCallTypeLookup.NewRow();
            dr.PKey = 1;
            dr.Description = "Answered ACD";
            m_Dataset.SMDRAnalyzedCallTypeLookup.AddSMDRAnalyzedCallTypeLookupRow(dr);

            dr = (DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow)m_Dataset.SMDRAnalyzedCallTypeLookup.NewRow();
            dr.PKey = 2;
            // The description keeps the enum member's spelling.
            dr.Description = "Abandonned";
            m_Dataset.SMDRAnalyzedCallTypeLookup.AddSMDRAnalyzedCallTypeLookupRow(dr);

            dr = (DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow)m_Dataset.SMDRAnalyzedCallTypeLookup.NewRow();
            dr.PKey = 3;
            dr.Description = "Interflowed";
            m_Dataset.SMDRAnalyzedCallTypeLookup.AddSMDRAnalyzedCallTypeLookupRow(dr);

            dr = (DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow)m_Dataset.SMDRAnalyzedCallTypeLookup.NewRow();
            dr.PKey = 4;
            dr.Description = "Requeued";
            m_Dataset.SMDRAnalyzedCallTypeLookup.AddSMDRAnalyzedCallTypeLookupRow(dr);

            dr = (DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow)m_Dataset.SMDRAnalyzedCallTypeLookup.NewRow();
            dr.PKey = 5;
            dr.Description = "Unavailable";
            m_Dataset.SMDRAnalyzedCallTypeLookup.AddSMDRAnalyzedCallTypeLookupRow(dr);

            dr = (DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow)m_Dataset.SMDRAnalyzedCallTypeLookup.NewRow();
            dr.PKey = 6;
            dr.Description = "Outbound";
            m_Dataset.SMDRAnalyzedCallTypeLookup.AddSMDRAnalyzedCallTypeLookupRow(dr);

            dr = (DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow)m_Dataset.SMDRAnalyzedCallTypeLookup.NewRow();
            dr.PKey = 7;
            dr.Description = "Answered Non ACD";
            m_Dataset.SMDRAnalyzedCallTypeLookup.AddSMDRAnalyzedCallTypeLookupRow(dr);

            dr = (DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow)m_Dataset.SMDRAnalyzedCallTypeLookup.NewRow();
            dr.PKey = 8;
            dr.Description = "Dialed Out Of Queue";
            m_Dataset.SMDRAnalyzedCallTypeLookup.AddSMDRAnalyzedCallTypeLookupRow(dr);
        }

        /// <summary>
        /// Built from the enum itself, so it always matches QueueSyncDeviceTypes. For example, a
        /// member named Queue gives a row whose PKey is (int)Queue and whose Desc is "Queue".
        /// </summary>
        private void PopulateQueueSyncDeviceTypeLookupTable()
        {
            Type deviceType = typeof(QueueSyncDeviceTypes);
            foreach (string enumString in Enum.GetNames(deviceType))
            {
                // This table's text column is Desc, not Description as in the other lookups.
                DSDataAnalysis.QueueSyncDeviceTypeLookupRow dr = m_Dataset.QueueSyncDeviceTypeLookup.NewQueueSyncDeviceTypeLookupRow();
                dr.PKey = (int)Enum.Parse(deviceType, enumString);
                dr.Desc = enumString;

                m_Dataset.QueueSyncDeviceTypeLookup.AddQueueSyncDeviceTypeLookupRow(dr);
            }
        }
        #endregion

        // Populates the dataset with the appropriate records.
        #region Populate ACD Records
        private Guid GetMediaPKey(string mediaID)
        {
            // Returns Guid.Empty when no open has set the device manager yet or when the media ID
            // is not known to it.
            Guid newMediaPKey = Guid.Empty;
            if (null != m_DeviceMgr)
            {
                MediaServer oldMedia = m_DeviceMgr.GetMedia(mediaID);
                if (null != oldMedia)
                {
                    newMediaPKey = oldMedia.PKey;
                }
            }
            return newMediaPKey;
        }

        /// <summary>
        /// Handles PF MiTAI stream records, whose payload is a serialized call-control event. It
        /// needs the parsed agent flag and a parser that implements IMiTAIFunctionCode. Only
        /// in-service, out-of-service, group presence and activate-feature events become rows; any
        /// other event type writes nothing and leaves the current key at the -1 its caller set.
        /// </summary>
        private void PopulateParsedAgentMitaiEventInfo(string mediaServerID, IACDParser parser)
        {
            if (DataAnalysisFilter.ACDParsedAgentEvents != (DataAnalysisFilter.ACDParsedAgentEvents & m_DatasetFilter))
            {
                return;
            }

            IMiTAIFunctionCode miTAIParser = parser as IMiTAIFunctionCode;
            if ((null == miTAIParser) || !miTAIParser.IsPFMiTAIStreamEvent)
            {
                return;
            }

            // The event arrives as pipe-delimited text. A result the formatter cannot produce
            // comes back null and is skipped.
            BaseCallControlEvent baseEvent = PipeDelimitedFormatter.Deserialize(miTAIParser.CallControlEvent);
            if(null == baseEvent)
            {
                return;
            }

            // In-service and out-of-service share one writer, which chooses their codes through
            // GetFunctionCodeForCallControlEventType.
            switch(baseEvent.EventType)
            {
                case EventType.InServiceEvent:
                case EventType.OutOfServiceEvent:
                    PopulateInServiceEvent(parser, baseEvent, mediaServerID);
                    break;
                case EventType.GroupPresenceFeatureEvent:
                    PopulateGroupPresenceFeatureEvent(parser, baseEvent, mediaServerID);
                    break;
                case EventType.ActivateFeatureEvent:
                    PopulateActivateFeatureEvent(parser, baseEvent, mediaServerID);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Records only reseize-timer feature events whose state maps to a function code, as a
        /// parsed agent row with the DN as ExtnQueueID.
        /// </summary>
        private void PopulateActivateFeatureEvent(IACDParser parser, BaseCallControlEvent evt, string mediaServerID)
        {
            ActivateFeatureEvent activeFeatureEvent = evt as ActivateFeatureEvent;
            // The as-cast turns a mismatched event into null, and any feature other than the
            // reseize timer is ignored.
            if ((null == activeFeatureEvent) || (ActivateFeatureType.ReseizeTimerFeature != activeFeatureEvent.FeatureType))
            {
                return;
            }

            // Zero means the state has no code and no row is written.
            int fc = GetFunctionCodeForReseizeByState(activeFeatureEvent);
            if (0 == fc)
            {
                return;
            }

            // The new row's key becomes the current ACD key at once, so analyzed and state events
            // from this record link to it.
            DSDataAnalysis.ACDParsedAgentEventsRow dr = m_TempDataset.ACDParsedAgentEvents.NewRow() as DSDataAnalysis.ACDParsedAgentEventsRow;
            m_CurrentACDParsedPKey = dr.PKey;
            dr.FKMediaServer = GetMediaPKey(mediaServerID);
            dr.Record = parser.Record;
            dr.FKReturnCode = (int)parser.LastError;
            // On a parse failure only the media, raw record and return code are kept.
            if (true == parser.IsParsedSuccessfully)
            {
                dr.FKFunctionCode = fc;
                dr.SequenceNumber = parser.SeqNumber;
                // The ACD record carries only a time of day, so the day comes from the replay's
                // current day for that media.
                dr.RecordDay = m_Replay.Streams.GetCurrentDayByMedia(mediaServerID);
                // The date part is the same fixed value on every row. Only hours, minutes and
                // seconds come from the record.
                dr.RecordTime = new DateTime(1753, 1, 1, parser.Hours, parser.Minutes, parser.Seconds);
                dr.ExtnQueueID = activeFeatureEvent.DN;
                dr.AgentID = parser.Agent;
                dr.LineNumber = parser.Line;
            }
            m_TempDataset.ACDParsedAgentEvents.AddACDParsedAgentEventsRow(dr);

            // Counts toward this table's batch. The row may stay staged until the count passes
            // 1000.
            MergeTable(DataAnalysisDataTables.ACDParsedAgentEvents);
        }

        /// <summary>
        /// ResetReseizeTimer gives 301 and ReseizeActive gives 300, matching the lookup's "Remove
        /// Reseize Timer" and "Set Reseize Timer". Every other state gives 0, which tells the
        /// caller to write nothing.
        /// </summary>
        private static int GetFunctionCodeForReseizeByState(ActivateFeatureEvent evt)
        {
            switch (evt.State)
            {
                case FeatureState.ResetReseizeTimer:
                    return 301;
                case FeatureState.ReseizeActive:
                    return 300;
                default:
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Writes in-service and out-of-service events as agent rows. The agent comes from the
        /// extension's associated agent, the reason from the event cause, and the line number is 0.
        /// </summary>
        private void PopulateInServiceEvent(IACDParser parser, BaseCallControlEvent evt, string mediaServerID)
        {
            string cause;
            string name;
            // For these two event types the name output stays empty, so CausedByName is stored as
            // an empty string, not null.
            var fc = GetFunctionCodeForCallControlEventType(evt, out cause, out name);
            if (0 == fc)
            {
                return;
            }

            DSDataAnalysis.ACDParsedAgentEventsRow dr = m_TempDataset.ACDParsedAgentEvents.NewRow() as DSDataAnalysis.ACDParsedAgentEventsRow;
            m_CurrentACDParsedPKey = dr.PKey;
            dr.FKMediaServer = GetMediaPKey(mediaServerID);
            dr.Record = parser.Record;
            dr.FKReturnCode = (int)parser.LastError;
            if (true == parser.IsParsedSuccessfully)
            {
                dr.SequenceNumber = parser.SeqNumber;
                dr.FKFunctionCode = fc;
                dr.RecordDay = m_Replay.Streams.GetCurrentDayByMedia(mediaServerID);
                dr.RecordTime = new DateTime(1753, 1, 1, parser.Hours, parser.Minutes, parser.Seconds); 
                dr.ExtnQueueID = evt.DN;
                // Uses m_DeviceMgr, which exists only after an open. An extension that is not a
                // VoiceExtn, or that has no associated agent, gives a null AgentID.
                var extn = m_DeviceMgr.GetExtn(mediaServerID, evt.DN) as VoiceExtn;
                if ((null != extn) && (null != extn.AssocAgent))
                {
                    dr.AgentID = extn.AssocAgent.ID;
                }
                else
                {
                    dr.AgentID = null;
                }
                dr.LineNumber = 0;
                dr.Reason = cause;
                dr.CausedByName = name;
            }
            m_TempDataset.ACDParsedAgentEvents.AddACDParsedAgentEventsRow(dr);

            MergeTable(DataAnalysisDataTables.ACDParsedAgentEvents);
        }


        /// <summary>
        /// Writes group presence feature events as agent rows. Both ExtnQueueID and AgentID hold
        /// the event's DN, and Reason lists the groups and the invoker.
        /// </summary>
        private void PopulateGroupPresenceFeatureEvent(IACDParser parser, BaseCallControlEvent evt, string mediaServerID)
        {
            // A direct cast, so an event of another type throws here. The caller's catch then logs
            // the error.
            var agpEvent = (GroupPresenceFeatureEvent)evt;
            if (null == agpEvent)
            {
                return;
            }

            // Features other than Join, Leave, JoinAll and LeaveAll give 0 and are skipped.
            int fc = TranslateGroupPresenceFeature(agpEvent);
            if (0 == fc)
            {
                return;
            }

            DSDataAnalysis.ACDParsedAgentEventsRow dr = m_TempDataset.ACDParsedAgentEvents.NewRow() as DSDataAnalysis.ACDParsedAgentEventsRow;
            m_CurrentACDParsedPKey = dr.PKey;
            dr.FKMediaServer = GetMediaPKey(mediaServerID);
            dr.Record = parser.Record;
            dr.FKReturnCode = (int)parser.LastError;
            if (true == parser.IsParsedSuccessfully)
            {
                dr.SequenceNumber = parser.SeqNumber;
                dr.FKFunctionCode = fc;
                dr.RecordDay = m_Replay.Streams.GetCurrentDayByMedia(mediaServerID);
                dr.RecordTime = new DateTime(1753, 1, 1, parser.Hours, parser.Minutes, parser.Seconds);
                dr.ExtnQueueID = evt.DN;
                dr.AgentID = evt.DN;
                dr.LineNumber = 0;
                // Built from the event's group list and invoker DN. The helpers below show the
                // resulting text.
                dr.Reason = BuildReasonForGroupPresenceRecord(agpEvent.Groups, agpEvent.InvokerDN);
            }
            m_TempDataset.ACDParsedAgentEvents.AddACDParsedAgentEventsRow(dr);

            MergeTable(DataAnalysisDataTables.ACDParsedAgentEvents);
        }

        /// <summary>
        /// Example: groups "100" and "200" with invoker "5001" give "Groups (100, 200) -- Invoker
        /// 5001". One group "100" with no invoker gives "Group (100) -- Query". An empty list with
        /// no invoker gives just "Query". groups must not be null.
        /// </summary>
        private static string BuildReasonForGroupPresenceRecord(string[] groups, string invokerDn)
        {
            string groupString = BuildGroupString(groups);
            string invokerString = BuildInvokerString(invokerDn);
            return string.Format("{0}{1}", groupString, invokerString);
        }

        private static string BuildInvokerString(string invokerDn)
        {
            // A null or empty invoker DN gives "Query". Otherwise the text is "Invoker " followed
            // by the DN.
            return string.IsNullOrEmpty(invokerDn) ? "Query" : "Invoker " + invokerDn;
        }

        /// <summary>
        /// Returns an empty string for an empty array, so the reason then holds only the invoker
        /// part.
        /// </summary>
        private static string BuildGroupString(string[] groups)
        {
            var groupString = new StringBuilder();
            if (0 < groups.Length)
            {
                // Format argument {1} adds the plural "s" only when there is more than one group,
                // and {0} is the first group. The closing parenthesis is added after the loop.
                groupString.AppendFormat("Group{1} ({0}", groups[0], (1 == groups.Length) ? "" : "s");
                for (int i = 1; i < groups.Length; ++i)
                {
                    groupString.AppendFormat(", {0}", groups[i]);
                }
                groupString.Append(") -- ");
            }
            return groupString.ToString();
        }

        /// <summary>
        /// These return values must match the lookup keys 1007, 1008, 1009 and 1011. Zero means the
        /// caller writes no row.
        /// </summary>
        private static int TranslateGroupPresenceFeature(GroupPresenceFeatureEvent agpEvent)
        {
            switch (agpEvent.FeatureType)
            {
                case GroupPresenceFeatureType.Join:
                    return 1007;
                case GroupPresenceFeatureType.Leave:
                    return 1008;
                case GroupPresenceFeatureType.JoinAll:
                    return 1009;
                case GroupPresenceFeatureType.LeaveAll:
                    return 1011;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Maps a call-control event type to the lookup code the caller stores. It also returns a
        /// cause text, either the event's cause enum as text or a member DN, and for distributed
        /// calls a name holding the calling DN. Both outputs start empty, so a type mismatch leaves
        /// "" rather than null.
        /// </summary>
        private static int GetFunctionCodeForCallControlEventType(BaseCallControlEvent evt, out string cause, out string name)
        {
            EventType et = evt.EventType;
            cause = "";
            name = "";
            switch (et)
            {
                case EventType.InServiceEvent:
                    var inServiceEvent = evt as InServiceEvent;
                    if (null != inServiceEvent)
                    {
                        // For in-service and out-of-service events, the cause is the enum name of
                        // EventCause from ToString.
                        cause = inServiceEvent.EventCause.ToString();
                    }
                    return 3015;
                case EventType.OutOfServiceEvent:
                    var outOfServiceEvent = evt as OutOfServiceEvent;
                    if (null != outOfServiceEvent)
                    {
                        cause = outOfServiceEvent.EventCause.ToString();
                    }
                    return 3017;
                case EventType.CallQueuedEvent:
                    var callQueuedEvent = evt as CallQueuedEvent;
                    if (null != callQueuedEvent)
                    {
                        cause = callQueuedEvent.EventCause.ToString();
                    }
                    return 302;
                case EventType.CallDistributed:
                    var groupDistribEvt = evt as GroupCallDistributedEvent;
                    if (null != groupDistribEvt)
                    {
                        // For distributed calls, the calling device's DN goes into name and so
                        // ends up as CausedByName.
                        if ((null != groupDistribEvt.CallingDevice) && !string.IsNullOrEmpty(groupDistribEvt.CallingDevice.Dn))
                        {
                            name = groupDistribEvt.CallingDevice.Dn;
                        }

                        // The group member that received the call is reported through cause, which
                        // ends up in the Reason column.
                        if ((null != groupDistribEvt.GroupMemberDevice) && !string.IsNullOrEmpty(groupDistribEvt.GroupMemberDevice.Dn))
                        {
                            cause = groupDistribEvt.GroupMemberDevice.Dn;
                        }
                    }
                    return 303;
                case EventType.CallOverflowed:
                    var groupOverfEvt = evt as GroupCallOverflowedEvent;
                    if (null != groupOverfEvt)
                    {
                        cause = groupOverfEvt.Cause.ToString();
                    }
                    else
                    {
                        // Overflow events can be either of two classes. The path-queued class is
                        // tried only when the group class does not match.
                        var pathQueuedOvf = evt as PathCallQueuedOverflowed;
                        if(null != pathQueuedOvf)
                        {
                            cause = pathQueuedOvf.Cause.ToString();
                        }
                    }
                    return 304;
                case EventType.CallAnswered:
                    var groupAnsEvt = evt as GroupCallAnsweredEvent;
                    // Answered and disconnected calls report the member DN as the cause only when
                    // all three parts are present. Otherwise cause stays empty.
                    if ((null != groupAnsEvt) && (null != groupAnsEvt.GroupMemberDevice) && !string.IsNullOrEmpty(groupAnsEvt.GroupMemberDevice.Dn))
                    {
                        cause = groupAnsEvt.GroupMemberDevice.Dn;
                    }
                    return 305;
                case EventType.CallDisconnected:
                    var groupDiscEvt = evt as GroupCallDisconnectedEvent;
                    if ((null != groupDiscEvt) && (null != groupDiscEvt.GroupMemberDevice) && !string.IsNullOrEmpty(groupDiscEvt.GroupMemberDevice.Dn))
                    {
                        cause = groupDiscEvt.GroupMemberDevice.Dn;
                    }
                    return 306;
                case EventType.CallIsWaiting:
                    var groupWaitEvt = evt as GroupCallIsWaitingEvent;
                    if (null != groupWaitEvt)
                    {
                        cause = groupWaitEvt.Cause.ToString();
                    }
                    return 307;
                case EventType.CallWaitingPartyDisconnected:
                    var groupWaitDiscEvt = evt as GroupCallWaitingPartyDisconnectedEvent;
                    if (null != groupWaitDiscEvt)
                    {
                        cause = groupWaitDiscEvt.Cause.ToString();
                    }
                    return 308;
                case EventType.MonitorSetEvent:
                    var monitorSetEvent = evt as MonitorSetEvent;
                    if (null != monitorSetEvent)
                    {
                        cause = monitorSetEvent.EventCause.ToString();
                    }
                    return 309;
                default:
                    // Unknown types return 0, and every caller treats 0 as "write no row".
                    cause = "Unknown";
                    return 0;
            }
        }

        /// <summary>
        /// Writes one ACDParsedAgentEvents row for an ordinary agent record and makes its key
        /// current. The key is reset first, so when the agent flag is clear nothing is written and
        /// later analyzed or state events find no row to attach to.
        /// </summary>
        private void PopulateParsedAgentEventInfo(string mediaServerID, IACDParser parser)
        {
            m_CurrentACDParsedPKey = -1;

            if (DataAnalysisFilter.ACDParsedAgentEvents != (DataAnalysisFilter.ACDParsedAgentEvents & m_DatasetFilter))
            {
                return;
            }

            DSDataAnalysis.ACDParsedAgentEventsRow dr = m_TempDataset.ACDParsedAgentEvents.NewRow() as DSDataAnalysis.ACDParsedAgentEventsRow;
            m_CurrentACDParsedPKey = dr.PKey;
            dr.FKMediaServer = GetMediaPKey(mediaServerID);
            dr.Record = parser.Record;
            dr.FKReturnCode = (int)parser.LastError;
            // Failed parses keep only the media, raw record and return code.
            if (true == parser.IsParsedSuccessfully)
            {
                dr.SequenceNumber = parser.SeqNumber;
                // The parser's character function code is stored as its integer value and looked
                // up in ACDFunctionCodeLookup.
                dr.FKFunctionCode = (int)parser.FunctionCode;
                dr.RecordDay = m_Replay.Streams.GetCurrentDayByMedia(mediaServerID);
                dr.RecordTime = new DateTime(1753, 1, 1, parser.Hours, parser.Minutes, parser.Seconds);
                // An extension takes precedence over a queue. If neither is valid, ExtnQueueID is
                // left unset.
                if (parser.IsExtnValid)
                {
                    dr.ExtnQueueID = parser.Extn;
                }
                else if (parser.IsQueueValid)
                {
                    dr.ExtnQueueID = parser.Queue;
                }
                dr.AgentID = parser.Agent;
                // Empty strings become null here and in the caller fields below, so blank text
                // fields are stored as null, not "".
                if (string.Empty == dr.AgentID)
                {
                    dr.AgentID = null;
                }
                dr.LineNumber = parser.Line;
				// The assignment needs no cast, so every IACDParser is also an IACDFunctionCode.
				IACDFunctionCode funcParser = parser;
                // Idle events store only the idle modifier. MiTAI request events store only caller
                // IP, caller name and reason. Other agent events set neither group.
                if (funcParser.IsAgentIdleEvent)
                {
                    dr.FKIdleModifier = (int)parser.IdleModifier;
                }
                else if (funcParser.IsMiTAIRequestEvent)
                {
					dr.CausedByIP = parser.CausedByIP;
                    if (string.Empty == dr.CausedByIP)
                    {
                        dr.CausedByIP = null;
                    }
                    dr.CausedByName = parser.CausedByName;
                    if (string.Empty == dr.CausedByName)
                    {
                        dr.CausedByName = null;
                    }
                    dr.Reason = parser.Reason;
                    if (string.Empty == dr.Reason)
                    {
                        dr.Reason = null;
                    }
                }
            }
            m_TempDataset.ACDParsedAgentEvents.AddACDParsedAgentEventsRow(dr);

            MergeTable(DataAnalysisDataTables.ACDParsedAgentEvents);
        }

        /// <summary>
        /// Writes a ring group call-control event as a row in the queue and agent group table. It
        /// does not check the DataAnalysisFilter flags, and it leaves the current ACD key at the -1
        /// set by its caller.
        /// </summary>
        private void PopulateParsedRingGroupEvent(string mediaServierId, BaseCallControlEvent evt, IACDParser parser)
        {
            string cause;
            string name;
            // A zero code means the event type has no lookup entry, so no row is written.
            int fc = GetFunctionCodeForCallControlEventType(evt, out cause, out name);
            if (0 == fc)
            {
                return;
            }

            var dr = m_TempDataset.ACDParsedQueueAgentGrpEvents.NewRow() as DSDataAnalysis.ACDParsedQueueAgentGrpEventsRow;
            if (null != dr)
            {
                dr.FKMediaServer = GetMediaPKey(mediaServierId);
                dr.Record = parser.Record;
                dr.FKReturnCode = (int)parser.LastError;
                dr.RecordDay = m_Replay.Streams.GetCurrentDayByMedia(mediaServierId);
                dr.RecordTime = new DateTime(1753, 1, 1, parser.Hours, parser.Minutes, parser.Seconds);
                dr.QueueID = evt.DN;
                dr.FKFunctionCode = fc;

                // The event carries no queue statistics, so the counters are stored as zero rather
                // than left unset.
                dr.AgentsAvailable = 0;
                dr.AgentsAvailable = 0;
                dr.CallsWaiting = 0;
                dr.LongestWaiting = 0;
                dr.RemoteCallsWaiting = 0;
                dr.RemoteLongestWaiting = 0;
                dr.Reason = cause;
                // Empty when the event has no global call ID or its first call ID is blank.
                dr.CallID = string.Empty;
                if (null != evt.GlobalCallId)
                {
                    if (!string.IsNullOrEmpty(evt.GlobalCallId.GetFirstCallID()))
                    {
                        dr.CallID = evt.GlobalCallId.GetFirstCallID();
                    }
                }
                // Only distributed calls fill name, so other events store an empty CausedByName.
                dr.CausedByName = name;
                m_TempDataset.ACDParsedQueueAgentGrpEvents.AddACDParsedQueueAgentGrpEventsRow(dr);

                MergeTable(DataAnalysisDataTables.ACDParsedQueueAgentGrpEvents);
            }
        }

        /// <summary>
        /// Writes a queue or agent group record, including MiTAI queue DND records, to the shared
        /// table. Each kind first checks its own flag, and a record returns early as soon as a
        /// required flag is clear.
        /// </summary>
        private void PopulateParsedQueueAgentGrpEventInfo(string mediaServerID, IACDParser parser)
        {
			IACDFunctionCode acdFuncParser = parser;
            //FILTERS - Avoid populating with records when we dont have to...
            if (acdFuncParser.IsQueueEvent)
            {
                if (DataAnalysisFilter.ACDParsedQueueEvents != (DataAnalysisFilter.ACDParsedQueueEvents & m_DatasetFilter))
                {
                    return;
                }
            }
            if (acdFuncParser.IsAgentGrpEvent)
            {
                if (DataAnalysisFilter.ACDParsedAgentGrpEvents != (DataAnalysisFilter.ACDParsedAgentGrpEvents & m_DatasetFilter))
                {
                    return;
                }
            }
            // MiTAI queue DND records are gated by the queue flag even when the parser does not
            // mark them as queue events.
            IMiTAIFunctionCode miTAIParser = parser as IMiTAIFunctionCode;
            if(null != miTAIParser)
            {
                if(miTAIParser.IsMiTAIAnyQueueDNDEvent && (DataAnalysisFilter.ACDParsedQueueEvents != (DataAnalysisFilter.ACDParsedQueueEvents & m_DatasetFilter)))
                {
                    return;
                }
            }
            //END FILTERS

            DSDataAnalysis.ACDParsedQueueAgentGrpEventsRow dr = m_TempDataset.ACDParsedQueueAgentGrpEvents.NewRow() as DSDataAnalysis.ACDParsedQueueAgentGrpEventsRow;
            // The row's own key is not made current, so analyzed and state events that follow
            // queue records find no current row.
            dr.FKMediaServer = GetMediaPKey(mediaServerID);
            dr.Record = parser.Record;
            dr.FKReturnCode = (int)parser.LastError;
            if (true == parser.IsParsedSuccessfully)
            {
                dr.SequenceNumber = parser.SeqNumber;
                dr.FKFunctionCode = (int)parser.FunctionCode;
                dr.RecordDay = m_Replay.Streams.GetCurrentDayByMedia(mediaServerID);
                dr.RecordTime = new DateTime(1753, 1, 1, parser.Hours, parser.Minutes, parser.Seconds);
                // Queue events take the queue ID, and agent group events take the agent group ID.
                // A record that is neither stores the literal "???".
                if (acdFuncParser.IsQueueEvent)
                {
                    dr.QueueID = parser.Queue;
                }
                else if (acdFuncParser.IsAgentGrpEvent)
                {
                    dr.QueueID = parser.AgentGrp;
                }
                else
                {
                    dr.QueueID = "???";
                }
                // Negative counts are stored as 0. For example, AgentsAvail -1 gives 0 and 3 stays
                // 3. The same rule applies to the four counters below.
                if (0 <= parser.AgentsAvail)
                {
                    dr.AgentsAvailable = parser.AgentsAvail;
                }
                else
                {
                    dr.AgentsAvailable = 0;
                }
                if (0 <= parser.CallsWaiting)
                {
                    dr.CallsWaiting = parser.CallsWaiting;
                }
                else
                {
                    dr.CallsWaiting = 0;
                }
                if (0 <= parser.LongestWaiting)
                {
                    dr.LongestWaiting = parser.LongestWaiting;
                }
                else
                {
                    dr.LongestWaiting = 0;
                }
                if (0 <= parser.RemoteCallsWaiting)
                {
                    dr.RemoteCallsWaiting = parser.RemoteCallsWaiting;
                }
                else
                {
                    dr.RemoteCallsWaiting = 0;
                }
                if (0 <= parser.RemoteLongestWaiting)
                {
                    dr.RemoteLongestWaiting = parser.RemoteLongestWaiting;
                }
                else
                {
                    dr.RemoteLongestWaiting = 0;
                }
                // For MiTAI queue DND records, QueueID is overwritten with the queue and caller
                // name, caller IP and reason are added. These are stored as given, without turning
                // empty strings into null.
                if(null != miTAIParser)
                {
                    if(miTAIParser.IsMiTAIAnyQueueDNDEvent)
                    {
                        dr.QueueID = parser.Queue;
                        dr.CausedByName = parser.CausedByName;
                        dr.CausedByIP = parser.CausedByIP;
                        dr.Reason = parser.Reason;
                    }
                }
            }
            m_TempDataset.ACDParsedQueueAgentGrpEvents.AddACDParsedQueueAgentGrpEventsRow(dr);

            MergeTable(DataAnalysisDataTables.ACDParsedQueueAgentGrpEvents);
        }

        /// <summary>
        /// Date records keep the full date from the record's own year, month and day. They also
        /// keep the time in the same fixed-date form as the other tables.
        /// </summary>
        private void PopulateParsedDateEventInfo(string mediaServerID, IACDParser parser)
        {
            if (DataAnalysisFilter.ACDParsedDateEvents != (DataAnalysisFilter.ACDParsedDateEvents & m_DatasetFilter))
            {
                return;
            }

            DSDataAnalysis.ACDParsedDateEventsRow dr = m_TempDataset.ACDParsedDateEvents.NewRow() as DSDataAnalysis.ACDParsedDateEventsRow;
            dr.FKMediaServer = GetMediaPKey(mediaServerID);
            dr.Record = parser.Record;
            dr.FKReturnCode = (int)parser.LastError;
            if (true == parser.IsParsedSuccessfully)
            {
                dr.SequenceNumber = parser.SeqNumber;
                dr.FKFunctionCode = (int)parser.FunctionCode;
                // Out-of-range year, month or day values make the DateTime constructor throw. The
                // caller's catch logs it and no row is added.
                dr.RecordDate = new DateTime(parser.Year, parser.Month, parser.Day);
                dr.RecordTime = new DateTime(1753, 1, 1, parser.Hours, parser.Minutes, parser.Seconds);
            }
            m_TempDataset.ACDParsedDateEvents.AddACDParsedDateEventsRow(dr);

            MergeTable(DataAnalysisDataTables.ACDParsedDateEvents);
        }

        /// <summary>
        /// Used for every record the ACD parser could not parse. It has no filter flag, clears the
        /// current ACD key and keeps only the media and the raw text.
        /// </summary>
        private void PopulateParsedNonACDFormatEventInfo(string mediaServerID, IACDParser parser)
        {
            m_CurrentACDParsedPKey = -1;

            DSDataAnalysis.ACDParsedNonACDFormatEventsRow dr = m_TempDataset.ACDParsedNonACDFormatEvents.NewRow() as DSDataAnalysis.ACDParsedNonACDFormatEventsRow;
            dr.FKMediaServer = GetMediaPKey(mediaServerID);
            dr.Record = parser.Record;
            m_TempDataset.ACDParsedNonACDFormatEvents.AddACDParsedNonACDFormatEventsRow(dr);

            MergeTable(DataAnalysisDataTables.ACDParsedNonACDFormatEvents);
        }

        /// <summary>
        /// Records MiTAI sync events with their device kind. There is no filter flag, and a row is
        /// added only for a successful parse.
        /// </summary>
        private void PopulateACDMiTAIQueueSyncInfo(string mediaServerID, IACDParser parser)
        {
            DSDataAnalysis.ACDParsedMiTAIQueueSyncEventsRow dr = m_TempDataset.ACDParsedMiTAIQueueSyncEvents.NewRow() as DSDataAnalysis.ACDParsedMiTAIQueueSyncEventsRow;
            dr.FKMediaServer = GetMediaPKey(mediaServerID);
            dr.Record = parser.Record;
            dr.FKReturnCode = (int)parser.LastError;
            if (parser.IsParsedSuccessfully)
            {
                IMiTAIFunctionCode miTAIParser = parser as IMiTAIFunctionCode;

                dr.SequenceNum = parser.SeqNumber;
                dr.FKFunctionCode = (int)parser.FunctionCode;
                dr.RecordDay = m_Replay.Streams.GetCurrentDayByMedia(mediaServerID);
                dr.RecordTime = new DateTime(1753, 1, 1, parser.Hours, parser.Minutes, parser.Seconds);

                // A parser that is not an IACDParserMiTAIQueueSync gives device type Unknown. A
                // sync parser that matches none of the three kinds gives NoDevice.
                IACDParserMiTAIQueueSync syncParser = parser as IACDParserMiTAIQueueSync;

                QueueSyncDeviceTypes sdt = QueueSyncDeviceTypes.Unknown;
                if (null != syncParser)
                {
                    sdt = QueueSyncDeviceTypes.NoDevice;
                    // Once syncParser is non-null, miTAIParser is dereferenced here, so a sync
                    // parser must also implement IMiTAIFunctionCode.
                    if (miTAIParser.IsMiTAIAgentSyncQueueEvent)
                    {
                        sdt = QueueSyncDeviceTypes.Queue;
                        dr.Dialable = syncParser.QueueSync_Dialable;
                        dr.Reporting = parser.Queue;
                        dr.Name = syncParser.QueueSync_Name;
                    }
                    else if (miTAIParser.IsMiTAIAgentSyncAgentGrpEvent)
                    {
                        sdt = QueueSyncDeviceTypes.AgentGroup;
                        dr.Dialable = syncParser.QueueSync_Dialable;
                        dr.Reporting = parser.AgentGrp;
                        dr.Name = syncParser.QueueSync_Name;
                    }
                    else if (miTAIParser.IsMiTAIAgentSyncAgentEvent)
                    {
                        // Agent sync rows take the agent ID and name but leave Dialable unset.
                        sdt = QueueSyncDeviceTypes.Agent;
                        dr.Reporting = parser.Agent;
                        dr.Name = syncParser.QueueSync_Name;
                    }
                }
                dr.FKDeviceType = (int)sdt;

                // The add and merge sit inside the success branch, so a failed sync parse writes
                // no row at all.
                m_TempDataset.ACDParsedMiTAIQueueSyncEvents.AddACDParsedMiTAIQueueSyncEventsRow(dr);

                MergeTable(DataAnalysisDataTables.ACDParsedMiTAIQueueSyncEvents);
            }
        }

        /// <summary>
        /// Returns the deserialized call-control event only when the parser is an SX2KACDParser
        /// with event text, the event is not MonitorSetEvent, and its DN resolves to a RingGroup
        /// queue. It reads m_DeviceMgr, which only an open sets.
        /// </summary>
        private BaseCallControlEvent GetRingGrpCallContolEventIfAny(string mediaServerID, IACDParser parser)
        {
            SX2KACDParser sx2kParser = parser as SX2KACDParser;
            if ((null != sx2kParser) && (!string.IsNullOrEmpty(sx2kParser.CallControlEvent)))
            {
                BaseCallControlEvent baseEvent = PipeDelimitedFormatter.Deserialize(sx2kParser.CallControlEvent);
                if ((null != baseEvent) && 
                    (EventType.MonitorSetEvent != baseEvent.EventType) &&
                    (null != m_DeviceMgr.GetQueue(mediaServerID, baseEvent.DN) as RingGroup))
                {
                    return baseEvent;
                }
            }
            
            return null;
        }

        /// <summary>
        /// Dispatches one parsed ACD record to the table writers. Ring group events are tried
        /// first. Agent-type records go through a MiTAI sub-dispatch, then date records and queue
        /// or group records follow. A record the parser could not parse goes to the non-ACD table.
        /// Any exception is logged and not passed back to the caller.
        /// </summary>
        private void PopulateACDParsedInfo(string mediaServerID, IACDParser parser)
        {
            try
            {
                if (true == parser.IsParsedSuccessfully)
                {
                    // Only an agent row sets the key again, so other kinds leave no current row.
                    m_CurrentACDParsedPKey = -1;
                    // When a ring group event is found, it is handled alone, and the function-code
                    // routing below is skipped for that record.
                    BaseCallControlEvent ringgrpEvt = null;
                    if (null != (ringgrpEvt = GetRingGrpCallContolEventIfAny(mediaServerID, parser)))
                    {
                        PopulateParsedRingGroupEvent(mediaServerID, ringgrpEvt, parser);
                    }
                    else
                    {
						IACDFunctionCode acdFuncParser = parser;
                        // Besides the idle, non-idle and MiTAI request tests, records with
                        // function code 'y', '@', '#' or '*' also take the agent route.
                        if (acdFuncParser.IsAgentNonIdleEvent 
                            || acdFuncParser.IsAgentIdleEvent                      
                            || acdFuncParser.IsMiTAIRequestEvent
                            || (parser.FunctionCode == 'y')
                            || (parser.FunctionCode == '@')
                            || (parser.FunctionCode == '#')
                            || (parser.FunctionCode == '*')
                            )
                        {
                            IMiTAIFunctionCode miTAIParser = parser as IMiTAIFunctionCode;
                            if (null != miTAIParser)
                            {
                                // Queue DND events and their requests go to the queue table even
                                // though they entered on the agent route.
                                if (miTAIParser.IsMiTAIQueueSetDNDEvent || miTAIParser.IsMiTAIQueueSetDNDReqEvent || miTAIParser.IsMiTAIQueueRemoveDNDEvent || miTAIParser.IsMiTAIQueueRemoveDNDReqEvent)
                                {
                                    PopulateParsedQueueAgentGrpEventInfo(mediaServerID, parser);
                                }
                                else if (miTAIParser.IsMiTAISyncEvent)
                                {
                                    PopulateACDMiTAIQueueSyncInfo(mediaServerID, parser);
                                }
                                else if (miTAIParser.IsPFMiTAIStreamEvent)
                                {
                                    PopulateParsedAgentMitaiEventInfo(mediaServerID, parser);
                                }
                                else
                                {
                                    PopulateParsedAgentEventInfo(mediaServerID, parser);
                                }
                            }
                            else
                            {
                                // Parsers without the MiTAI interface always use the plain agent
                                // row writer.
                                PopulateParsedAgentEventInfo(mediaServerID, parser);
                            }
                        }
                        else if (acdFuncParser.IsDateEvent)
                        {
                            // Parsed records that match none of these tests, such as ones neither
                            // agent, date, queue nor group, write nothing.
                            PopulateParsedDateEventInfo(mediaServerID, parser);
                        }
                        else if (acdFuncParser.IsQueueEvent || acdFuncParser.IsAgentGrpEvent)
                        {
                            PopulateParsedQueueAgentGrpEventInfo(mediaServerID, parser);
                        }
                    }
                }
                else
                {
                    PopulateParsedNonACDFormatEventInfo(mediaServerID, parser);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds one ACDAnalyzed row for the parsed agent row recorded just before, plus element
        /// rows for its agent, extension and queue. These tables are not passed to MergeTable here,
        /// so their rows reach the main dataset only through MergeTables at the end of a fill.
        /// </summary>
        private void PopulateAnalyzedInfo(IACDRecord record)
        {
            try
            {
                // Returns when no agent row is current, such as after a filtered, queue or date
                // record, or when analyzed ACD rows are turned off.
                if ((m_CurrentACDParsedPKey < 0) || (IsACDAnalyzedEventsFiltered()))
                {
                    return;
                }

                DSDataAnalysis.ACDAnalyzedRow dr = m_TempDataset.ACDAnalyzed.NewRow() as DSDataAnalysis.ACDAnalyzedRow;
                dr.FKParsed = m_CurrentACDParsedPKey;
                // ACDTime is stored as its ToString text, and Return_Code is stored as 0 for every
                // row.
                dr.ACD_Time = record.ACDTime.ToString();
                dr.Return_Code = 0;
                m_TempDataset.ACDAnalyzed.AddACDAnalyzedRow(dr);

                // Reads the key after the row is added, and links each non-null device to it.
                PopulateACDAnalyzedElement(dr.PKey, record.Agent);
                PopulateACDAnalyzedElement(dr.PKey, record.Extn);
                PopulateACDAnalyzedElement(dr.PKey, record.Queue);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Writes one element row linking a device type and key to an analyzed row. A null device
        /// writes nothing, so records without an agent, extension or queue get fewer elements.
        /// </summary>
        private void PopulateACDAnalyzedElement(int analyzedKey, Device device)
        {
            try
            {
                if (null != device)
                {
                    DSDataAnalysis.ACDAnalyzedElementRow dr = m_TempDataset.ACDAnalyzedElement.NewRow() as DSDataAnalysis.ACDAnalyzedElementRow;
                    dr.FKAnalyzed = analyzedKey;
                    dr.Device_Type = (int)device.Type;
                    dr.Device_PKey = device.PKey;
                    m_TempDataset.ACDAnalyzedElement.AddACDAnalyzedElementRow(dr);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Writes one SMDRParsed row per accepted record, keyed by a new GUID in text form that
        /// becomes the current SMDR key. The call type is a first guess from GenerateCallType. When
        /// analyzed SMDR recording is on, the row stays staged so PopulateAnalyzedInfo(ISMDRRecord)
        /// can find and update it before merging.
        /// </summary>
        private void PopulateSMDRParsedInfo(string mediaServerID, ISMDRParser parser)
        {
            try
            {
                // Cleared first, so a filtered or unparseable record leaves no current SMDR row
                // for analyzed or by-period events.
                m_CurrentSMDRParsedPKey = Guid.Empty;

                if (DataAnalysisFilter.SMDRParsed != (DataAnalysisFilter.SMDRParsed & m_DatasetFilter))
                {
                    return;
                }

                // Only these three errors send the record to SMDRNonParsed. Other errors, such as
                // a blank duration, still produce a parsed row with FKParsedRC recording the
                // error.
                if ((SMDRParserErrors.BadDataField == parser.LastError) || (SMDRParserErrors.BadLength == parser.LastError) || (SMDRParserErrors.NotSMDR == parser.LastError))
                {
                    PopulateNonSMDRParsedFormatInfo(mediaServerID, parser);
                }
                else
                {
                    DSDataAnalysis.SMDRParsedRow dr = m_TempDataset.SMDRParsed.NewSMDRParsedRow();

                    m_CurrentSMDRParsedPKey = Guid.NewGuid();

                    dr.PKey = m_CurrentSMDRParsedPKey.ToString();
                    dr.FKMediaServer = GetMediaPKey(mediaServerID);
                    dr.Record = ConvertToStringField(parser.Record);
                    dr.Long_Call_Flag = "";
                    // The calendar day and the time of day are split into two columns. The time
                    // uses the same fixed date part as the ACD tables.
                    dr.DateDay = new DateTime(parser.RecordTime.Year, parser.RecordTime.Month, parser.RecordTime.Day);
                    dr.DateTime = new DateTime(1753, 1, 1, parser.RecordTime.Hour, parser.RecordTime.Minute, parser.RecordTime.Second);
                    dr.Total_Duration_Secs = parser.CallDurationTotalSecs;
                    dr.Calling_Party = parser.CallingParty;
                    dr.Attendant_Flag = (parser.IsAttendantFlagSet) ? (parser.AttendantFlag.ToString()) : null;
                    // A negative time-to-answer leaves the column unset rather than storing the
                    // negative number.
                    if (parser.TimeToAnswerSecs >= 0)
                    {
                        dr.Time_To_Ans = parser.TimeToAnswerSecs;
                    }
                    dr.Digits_Dialed = ConvertToStringField(parser.DigitsDialed);
                    dr.Call_Completion_Flag = ConvertToStringField(parser.CallCompletionFlag);
                    dr.Speed_Call_Forward = ConvertToStringField(parser.SpeedForwardCallFlag);
                    dr.Called_Party = ConvertToStringField(parser.CalledParty);
                    dr.Trans_Conf = ConvertToStringField(parser.TransConfFlag);
                    dr.Third_Party = ConvertToStringField(parser.ThirdParty);
                    dr.Account_Code = ConvertToStringField(parser.AccCode);
                    dr.Route_Optimization_Flag = ConvertToStringField(parser.RouteOptFlag);
                    dr.System_ID = ConvertToStringField(parser.SysID);
                    dr.Priority_Level = null;
                    dr.ANI = ConvertToStringField(parser.ANIDigits);
                    dr.DNIS = ConvertToStringField(parser.DNISDigits);
                    dr.Call_ID = ConvertToStringField(parser.CallID);
                    dr.Call_ID_Seq = ConvertToStringField(parser.CallIDSeq);
                    dr.Assoc_Call_ID = ConvertToStringField(parser.AssocCallID);
                    // The two return codes are separate: FKParsedRC comes from the parser, and
                    // FKAnalyzedRC starts at 0 until the analyzed handler sets it.
                    dr.FKParsedRC = (int)parser.LastError;

                    dr.FKCallType = (int)GenerateCallType(parser);
                    dr.FKAnalyzedRC = 0;

                    if (parser.IsCalledHotDeskUserValid)
                    {
                        dr.Called_External_Hot_Desk_User = ConvertToStringField(parser.CalledHotDeskUser);
                    }
                    if (parser.IsCallingHotDeskUserValid)
                    {
                        dr.Calling_External_Hot_Desk_User = ConvertToStringField(parser.CallingHotDeskUser);
                    }

                    m_TempDataset.SMDRParsed.AddSMDRParsedRow(dr);

                    // When analyzed SMDR is off, no update will follow, so the row counts toward
                    // the batch now. Otherwise the merge is left to the analyzed handler, because
                    // a merge clears the staging table and FindByPKey would no longer find the
                    // row.
                    if (IsSMDRAnalyzedEventsFiltered())
                    {
                        MergeTable(DataAnalysisDataTables.SMDRParsed);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Guesses the call type from the parsed SMDR fields only. For unanswered calls the
        /// transfer/conference flag decides first: ' ', 'T' or 'X' give Abandonned. With a valid
        /// third party, 'I' gives Interflowed and 'U' gives Unavailable; without one, 'I' or 'U'
        /// give Abandonned and 'R' gives Requeued. Otherwise direction decides.
        /// </summary>
        private SMDRAnalyzedCalltypes GenerateCallType(ISMDRParser parser)
        {
            //Since the record isnt built yet, determine what it is only using the SMDR string...
            if (false == parser.IsAnsweredCall)
            {
                // These checks come before the direction test, so an unanswered call flagged ' ',
                // 'T' or 'X' is Abandonned even when it is not inbound.
                if((' ' == parser.TransConfFlag) || ('T' == parser.TransConfFlag) || ('X' == parser.TransConfFlag))
                {
                    return SMDRAnalyzedCalltypes.Abandonned;
                }

                if (parser.IsThirdPartyValid)
                {
                    if ('I' == parser.TransConfFlag)
                    {
                        return SMDRAnalyzedCalltypes.Interflowed;
                    }
                    else if ('U' == parser.TransConfFlag)
                    {
                        return SMDRAnalyzedCalltypes.Unavailable;
                    }
                }

                if (('I' == parser.TransConfFlag) || ('U' == parser.TransConfFlag))
                {
                    return SMDRAnalyzedCalltypes.Abandonned;
                }
                else if ('R' == parser.TransConfFlag)
                {
                    return SMDRAnalyzedCalltypes.Requeued;
                }
            }

            // Example: an answered outbound call, or an unanswered outbound call with flag 'R'...
            // no, that returns Requeued first; an unanswered outbound call with flag 'C' reaches
            // here and is Outbound.
            if (!parser.IsInboundCall)
            {
                return SMDRAnalyzedCalltypes.Outbound;
            }

            if (parser.IsAnsweredCall)
            {
                // An answered inbound call is ACD only when its dialed digits contain a queue
                // reporting number.
                if (false == parser.DoesDigitsDialedContainQueueReporting)
                {
                    return SMDRAnalyzedCalltypes.AnsweredNonACD;
                }
                return SMDRAnalyzedCalltypes.AnsweredACD;
            }

            // An unanswered inbound call whose flag matched nothing above ends up as Unknown.
            return SMDRAnalyzedCalltypes.Unknown;
        }

        /// <summary>
        /// Example: 'T' gives "T", while a space trims to empty and gives null.
        /// </summary>
        private static string ConvertToStringField(char value)
        {
            return ConvertToStringField(value.ToString());
        }

        private static string ConvertToStringField(string fieldText)
        {
            // fieldText must not be null. Trimming means a value made only of spaces is stored as
            // null, and other values lose their outer spaces.
            string ret = fieldText.Trim();
            if (string.Empty == ret)
            {
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// Keeps the raw text of an SMDR record that failed with BadDataField, BadLength or
        /// NotSMDR. It also clears the current ACD key, while its caller has already cleared the
        /// SMDR key.
        /// </summary>
        private void PopulateNonSMDRParsedFormatInfo(string mediaServerID, ISMDRParser parser)
        {
            m_CurrentACDParsedPKey = -1;

            DSDataAnalysis.SMDRNonParsedRow dr = m_TempDataset.SMDRNonParsed.NewRow() as DSDataAnalysis.SMDRNonParsedRow;
            dr.FKMediaServer = GetMediaPKey(mediaServerID);
            // Stores parser.Record as given, without the trimming applied to parsed SMDR rows.
            dr.Record = parser.Record;
            m_TempDataset.SMDRNonParsed.AddSMDRNonParsedRow(dr);

            // this doesnt expect m_CurrentSMDRParsedPKey to be set, so merge now...
            MergeTable(DataAnalysisDataTables.SMDRNonParsed);
        }

        /// <summary>
        /// Completes the staged SMDRParsed row for the current SMDR key. It replaces the
        /// first-guess call type with the analyzed record's result, stores the analyzed return
        /// code, adds element rows for the devices on the call path, and only then counts the row
        /// toward a merge.
        /// </summary>
        private void PopulateAnalyzedInfo(ISMDRRecord record)
        {
            try
            {
                // Returns when no parsed row is current or analyzed SMDR is off. In the off case,
                // PopulateSMDRParsedInfo has already merged the row.
                if ((Guid.Empty == m_CurrentSMDRParsedPKey) || (IsSMDRAnalyzedEventsFiltered()))
                {
                    return;
                }

                // Looks only in the staging dataset. This works because the parsed row is not
                // merged until the end of this method.
                DSDataAnalysis.SMDRParsedRow existingSMDRParsedRow = m_TempDataset.SMDRParsed.FindByPKey(m_CurrentSMDRParsedPKey.ToString());

                // The ACD outcomes are tested in order, so the first true flag wins. Both
                // unavailable and unavailable-abandoned map to Unavailable.
                if (record.IsACDCall)
                {
                    if (record.IsAnsweredACDCall)
                    {
                        existingSMDRParsedRow.FKCallType = (int)SMDRAnalyzedCalltypes.AnsweredACD;
                    }
                    else if (record.IsAbandonedCall)
                    {
                        existingSMDRParsedRow.FKCallType = (int)SMDRAnalyzedCalltypes.Abandonned;
                    }
                    else if (record.IsRequeuedCall)
                    {
                        existingSMDRParsedRow.FKCallType = (int)SMDRAnalyzedCalltypes.Requeued;
                    }
                    else if (record.IsInterflowedCall)
                    {
                        IOrandaSmdrRecord orandaRecord = record as IOrandaSmdrRecord;

                        // An interflowed Oranda record that dialed out of the queue is stored as
                        // DialedOutOfQueue. Any other interflowed record is stored as Interflowed.
                        if ((null != orandaRecord) && orandaRecord.IsDialedOutOfQueueCall)
                        { 
                            existingSMDRParsedRow.FKCallType = (int)SMDRAnalyzedCalltypes.DialedOutOfQueue;
                        }
                        else
                        {
                            existingSMDRParsedRow.FKCallType = (int)SMDRAnalyzedCalltypes.Interflowed;
                        }
                    }
                    else if (record.IsUnavailableCall)
                    {
                        existingSMDRParsedRow.FKCallType = (int)SMDRAnalyzedCalltypes.Unavailable;
                    }
                    else if (record.IsUnavailableAbandonedCall)
                    {
                        existingSMDRParsedRow.FKCallType = (int)SMDRAnalyzedCalltypes.Unavailable;
                    }
                    else
                    {
                        existingSMDRParsedRow.FKCallType = (int)SMDRAnalyzedCalltypes.Unknown;
                    }
                }
                else if (record.IsNonACDCall)
                {
                    existingSMDRParsedRow.FKCallType = (int)SMDRAnalyzedCalltypes.AnsweredNonACD;
                }
                else if (false == record.Parser.IsInboundCall)
                {
                    existingSMDRParsedRow.FKCallType = (int)SMDRAnalyzedCalltypes.Outbound;
                }
                else
                {
                    existingSMDRParsedRow.FKCallType = (int)SMDRAnalyzedCalltypes.Unknown;
                }
                existingSMDRParsedRow.FKAnalyzedRC = (int)record.LastError;

                //Add all the jaltaRen devices that took part in this call path...
                PopulateSMDRAnalyzedElement(m_CurrentSMDRParsedPKey, record.CallingParty);
                // Null devices add nothing, so a call with no third party or account code gets
                // fewer element rows.
                PopulateSMDRAnalyzedElement(m_CurrentSMDRParsedPKey, record.DigitsDialedQueue);
                PopulateSMDRAnalyzedElement(m_CurrentSMDRParsedPKey, record.CalledParty);
                PopulateSMDRAnalyzedElement(m_CurrentSMDRParsedPKey, record.ThirdParty);
                PopulateSMDRAnalyzedElement(m_CurrentSMDRParsedPKey, record.AccountCode);

                // The SMDRAnalyzedElement rows just added are not merged here. They wait in
                // staging for MergeTables.
                MergeTable(DataAnalysisDataTables.SMDRParsed);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// There is no separate SMDR analyzed table, so FKAnalyzed holds the SMDRParsed row's GUID
        /// text and elements link straight to the parsed row.
        /// </summary>
        private void PopulateSMDRAnalyzedElement(Guid analyzedKey, Device device)
        {
            try
            {
                if (DataAnalysisFilter.SMDRAnalyzed != (DataAnalysisFilter.SMDRAnalyzed & m_DatasetFilter))
                {
                    return;
                }
                if (null != device)
                {
                    DSDataAnalysis.SMDRAnalyzedElementRow dr = m_TempDataset.SMDRAnalyzedElement.NewRow() as DSDataAnalysis.SMDRAnalyzedElementRow;
                    dr.FKAnalyzed = analyzedKey.ToString();
                    dr.Device_Type = (int)device.Type;
                    dr.Device_Key = device.PKey;
                    m_TempDataset.SMDRAnalyzedElement.AddSMDRAnalyzedElementRow(dr);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Snapshots the agent's login, DND, make-busy and overriding-line state when the agent
        /// changes state, linked to the current ACD parsed row. It needs a current key and the
        /// AgentState flag. The row waits in staging until MergeTables.
        /// </summary>
        private void PopulateAgentStateGrid(AgentStateChangedEventArgs e)
        {
            try
            {
                if (m_CurrentACDParsedPKey < 0)
                {
                    return;
                }

                if (DataAnalysisFilter.AgentState != (DataAnalysisFilter.AgentState & m_DatasetFilter))
                {
                    return;
                }

                DSDataAnalysis.AgentStateRow dr = m_TempDataset.AgentState.NewRow() as DSDataAnalysis.AgentStateRow;
                dr.FKParsed = m_CurrentACDParsedPKey;
                dr.FKMediaServer = e.Agent.MediaServer.PKey;
                dr.FKAgent = e.Agent.PKey;
                dr.AgentID = e.Agent.ID;

                // e.Agent is cast to VoiceAgent and used without a null check, so only voice
                // agents produce rows. Any other type throws and is logged.
                VoiceAgent convAgt = e.Agent as VoiceAgent;
                dr.IsLoggedIn = convAgt.LoggedIn;
                dr.LoginStart = convAgt.LoggedInLoggedOutTime;
                VoiceExtn assocExtn = convAgt.AssocExtn as VoiceExtn;
                if (null != assocExtn)
                {
                    // DND and make-busy columns are filled only while that state is active, so
                    // inactive states leave them unset rather than false.
                    if (assocExtn.IsDND)
                    {
                        dr.IsDND = assocExtn.IsDND;
                        dr.DNDStart = assocExtn.DNDStart;
                    }
                    if (assocExtn.IsMKB)
                    {
                        dr.IsMKB = assocExtn.IsMKB;
                        dr.MKBStart = assocExtn.MKBStart;
                        // A make-busy state with no code stores the literal "???".
                        if (null != assocExtn.MKBCode)
                        {
                            dr.MKBCode = assocExtn.MKBCode.Name;
                        }
                        else
                        {
                            dr.MKBCode = "???";
                        }
                    }
                }
                VoiceExtn assocExtnForLine = convAgt.AssocExtn as VoiceExtn;
                if (null != assocExtnForLine)
                {
                    // Line state and start time are stored only when the extension reports an
                    // overriding line.
                    LineInfo overridingLine = assocExtnForLine.GetOverridingLine();
                    if (null != overridingLine)
                    {
                        dr.OverridingLineState = (int)overridingLine.CurrentLineState;
                        dr.OverridingLineStart = overridingLine.LastStateChange;
                    }
                }
                m_TempDataset.AgentState.AddAgentStateRow(dr);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Copies the agent's current shift totals into an AgentShift row linked to the current ACD
        /// parsed row. Nothing is written when there is no current shift, no current key, or the
        /// AgentShift flag is clear.
        /// </summary>
        private void PopulateAgentShiftGrid(AgentStateChangedEventArgs e)
        {
            try
            {
                if (m_CurrentACDParsedPKey < 0)
                {
                    return;
                }

                if (DataAnalysisFilter.AgentShift != (DataAnalysisFilter.AgentShift & m_DatasetFilter))
                {
                    return;
                }

                VoiceAgent convAgt = e.Agent as VoiceAgent;
                AgentShift agtShift = convAgt.ShiftStats.CurrentShift;
                if (null != agtShift)
                {
                    DSDataAnalysis.AgentShiftRow dr = m_TempDataset.AgentShift.NewRow() as DSDataAnalysis.AgentShiftRow;
                    dr.FKParsed = m_CurrentACDParsedPKey;
                    // A shift without an agent gets empty GUID keys and the literal "???" as its
                    // ID. A missing extension is handled the same way below.
                    if (null != agtShift.Agent)
                    {
                        dr.FKMediaServer = agtShift.Agent.MediaServer.PKey;
                        dr.FKAgent = agtShift.Agent.PKey;
                        dr.AgentID = agtShift.Agent.ID;
                    }
                    else
                    {
                        dr.FKMediaServer = Guid.Empty;
                        dr.FKAgent = Guid.Empty;
                        dr.AgentID = "???";
                    }
                    if (null != agtShift.Extn)
                    {
                        dr.Extn = agtShift.Extn.ID;
                    }
                    else
                    {
                        dr.Extn = "???";
                    }
                    // Counts and durations are copied unchanged from the shift object, one column
                    // each.
                    dr.Login = agtShift.Login;
                    dr.Logout = agtShift.Logout;
                    dr.DNDCount = agtShift.DNDCount;
                    dr.DNDDuration = agtShift.DNDDuration;
                    dr.MKBCount = agtShift.MKBCount;
                    dr.MKBDuration = agtShift.MKBDuration;
                    dr.WTCount = agtShift.WTCount;
                    dr.WTDuration = agtShift.WTDuration;
                    dr.RingingCount = agtShift.RingingACDCount;
                    dr.RingingDuration = agtShift.RingingACDDuration;
                    dr.ACDCount = agtShift.ACDCount;
                    dr.ShortACDCount = agtShift.ShortACDCount;
                    dr.ACDDuration = agtShift.ACDDuration;
                    dr.HoldACDCount = agtShift.HoldACDCount;
                    dr.HoldACDDuration = agtShift.HoldACDDuration;
                    dr.NonACDCount = agtShift.NonACDCount;
                    dr.NonACDDuration = agtShift.NonACDDuration;
                    dr.HoldNonACDCount = agtShift.HoldNonACDCount;
                    dr.HoldNonACDDuration = agtShift.HoldNonACDDuration;
                    dr.OutCount = agtShift.OutCount;
                    dr.OutDuration = agtShift.OutDuration;
                    dr.HoldOutCount = agtShift.HoldOutCount;
                    dr.HoldOutDuration = agtShift.HoldOutDuration;

                    m_TempDataset.AgentShift.AddAgentShiftRow(dr);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Writes the by-period totals for one agent and interval, linked to the current SMDR
        /// parsed row rather than an ACD row. It needs a current SMDR key and the AgentByPeriod
        /// flag.
        /// </summary>
        private void PopulateAgentByPeriodGrid(AgentByPeriodChangedEventArgs e)
        {
            try
            {
                if (m_CurrentSMDRParsedPKey == Guid.Empty)
                {
                    return;
                }

                if (DataAnalysisFilter.AgentByPeriod != (DataAnalysisFilter.AgentByPeriod & m_DatasetFilter))
                {
                    return;
                }

                // May be null when the agent is not a VoiceAgent. The extension then becomes "???"
                // below.
                VoiceAgent convAgt = e.Agent as VoiceAgent;

                DSDataAnalysis.VoiceAgentByPeriodRow dr = m_TempDataset.VoiceAgentByPeriod.NewRow() as DSDataAnalysis.VoiceAgentByPeriodRow;
                dr.FKParsed = m_CurrentSMDRParsedPKey.ToString();
                // Interval, day-of-week and interval keys come straight from the event data.
                dr.MidnightStartDate = e.Data.IntervalTime;
                dr.FKDayOfWeek = e.Data.DayOfWeek;
                dr.FKTimeInterval = e.Data.Interval;
                if (null != e.Data.Device)
                {
                    dr.FKAgent = e.Data.Device.PKey;
                    dr.AgentID = e.Data.Device.ID;
                }
                else
                {
                    dr.FKAgent = Guid.Empty;
                    dr.AgentID = "???";
                }
                if ((null != convAgt) && (null != convAgt.AssocExtn))
                {
                    dr.Extension = convAgt.AssocExtn.ID;
                }
                else
                {
                    dr.Extension = "???";
                }

                dr.ShortACD = 0; // ACD parser doesnt currently feed the MidnightInterval class with this info...
                // The remaining counters are copied one to one from e.Data, apart from the columns
                // set to 0 with their notes.
                dr.ACDCount = e.Data.ACDCount;
                dr.ACDDuration = e.Data.ACDDuration;
                dr.ACDTTAns = 0; // ACD parser doesnt currently feed the MidnightInterval class with this info...
                dr.ShortNonACD = 0; // ACD parser doesnt currently feed the MidnightInterval class with this info...
                dr.NonACDCount = e.Data.NonACDCount;
                dr.NonACDDuration = e.Data.NonACDDuration;
                dr.NonACDTTAns = 0; // ACD parser doesnt currently feed the MidnightInterval class with this info...
                dr.ShortOut = e.Data.ShortOutCount;
                dr.OutCount = e.Data.OutCount;
                dr.OutDuration = e.Data.OutDuration;
                dr.AbandonCount = e.Data.AbandonCount;
                dr.TTAbandon = e.Data.TotalTTAbd;
                dr.RequeueCount = e.Data.RequeueCount;
                dr.TransferIn = e.Data.TransInCount;
                dr.TransferOut = e.Data.TransOutCount;
                dr.Conference = e.Data.ConfCount;
                dr.AccountCodes = e.Data.InboundAccountCodesCount;
                dr.OutAccountCodes = e.Data.OutboundAccountCodesCount;
                dr.InternalACDCount = e.Data.InternalACDCount;
                dr.InternalACDDuration = e.Data.InternalACDDuration;
                dr.ExternalACDCount = e.Data.ExternalACDCount;
                dr.ExternalACDDuration = e.Data.ExternalACDDuration;
                dr.InternalNonACDCount = e.Data.InternalNonACDCount;
                dr.InternalNonACDDuration = e.Data.InternalNonACDDuration;
                dr.ExternalNonACDCount = e.Data.ExternalNonACDCount;
                dr.ExternalNonACDDuration = e.Data.ExternalNonACDDuration;
                dr.InternalOutCount = e.Data.InternalOutCount;
                dr.InternalOutDuration = e.Data.InternalOutDuration;
                dr.ExternalOutCount = e.Data.ExternalOutCount;
                dr.ExternalOutDuration = e.Data.ExternalOutDuration;
                m_TempDataset.VoiceAgentByPeriod.AddVoiceAgentByPeriodRow(dr);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }
        #endregion

        #region Device Update Handlers

        /// <summary>
        /// Entry point for every parsed record, whether it comes from a replay or from a live
        /// stream set with SetStream. Null event data is ignored.
        /// </summary>
        private void OnRecordReceived(object sender, ParserEventArgs e)
        {
            if (null == e)
            {
                return;
            }
            // ACDLegacy and MiTAIQueueSync parsers go to the ACD writer, and SMDR and Oranda_SMDR
            // parsers go to the SMDR writer. Any other parser type writes nothing.
            switch (e.Parser.ParserType)
            {
                case Framework.ContactCenterManagement.Interfaces.ParserTypes.ACDLegacy:
                case Framework.ContactCenterManagement.Interfaces.ParserTypes.MiTAIQueueSync:
                    PopulateACDParsedInfo(e.MediaServer, e.Parser as IACDParser);
                    break;
                case Framework.ContactCenterManagement.Interfaces.ParserTypes.SMDR:
                case Framework.ContactCenterManagement.Interfaces.ParserTypes.Oranda_SMDR:
                    PopulateSMDRParsedInfo(e.MediaServer, e.Parser as ISMDRParser);
                    break;
            }
        }

        /// <summary>
        /// Called after the replay analyzes a record. It relies on the parsed row for that record
        /// having just set the current ACD or SMDR key.
        /// </summary>
        private void OnRecordAnalyzed(object sender, StateMachineEventArgs args)
        {
            if (null == args)
            {
                return;
            }
            // RecordHelper decides the record kind, and SMDR records go through its own cast.
            if (RecordHelper.IsACD(args.Record))
            {
                PopulateAnalyzedInfo(args.Record as IACDRecord);
            }
            else if (RecordHelper.IsSMDR(args.Record))
            {
                PopulateAnalyzedInfo(RecordHelper.SMDRCast(args.Record));
            }
        }

        /// <summary>
        /// The two flags are checked independently, so one state change can write an agent state
        /// row, a shift row, both, or neither.
        /// </summary>
        private void OnAgentStateChanged(object sender, AgentStateChangedEventArgs e)
        {
            if (DataAnalysisFilter.AgentState == (DataAnalysisFilter.AgentState & m_DatasetFilter))
            {
                PopulateAgentStateGrid(e);
            }
            if (DataAnalysisFilter.AgentShift == (DataAnalysisFilter.AgentShift & m_DatasetFilter))
            {
                PopulateAgentShiftGrid(e);
            }
        }

        private void OnQueueStateChanged(object sender, QueueStateChangedEventArgs e)
        {
            //not implemented...
        }

        /// <summary>
        /// Filtering and key checks happen inside PopulateAgentByPeriodGrid.
        /// </summary>
        private void OnAgentByPeriodChanged(object sender, AgentByPeriodChangedEventArgs e)
        {
            PopulateAgentByPeriodGrid(e);
        }

        /// <summary>
        /// Writes an EmployeeState row when an employee's voice state changes. The employee comes
        /// from the sender, and the fields mirror the agent state row. Unlike agent state, it does
        /// not require a current parsed key, so FKParsed may be -1.
        /// </summary>
        private void OnEmployeeStateChanged(object sender, AgentStateChangedEventArgs e)
        {
            try
            {
                if (DataAnalysisFilter.EmployeeState != (DataAnalysisFilter.EmployeeState & m_DatasetFilter))
                {
                    return;
                }

                // Add a record...
                DSDataAnalysis.EmployeeStateRow dr = m_TempDataset.EmployeeState.NewRow() as DSDataAnalysis.EmployeeStateRow;
                // Copied as is, so -1 is stored when no agent row is current.
                dr.FKParsed = m_CurrentACDParsedPKey;
                dr.FKMediaServer = e.Agent.MediaServer.PKey;
                // A sender that is not an Employee gives an empty GUID and the literal "???" for
                // the employee.
                Employee emp = sender as Employee;
                if (null != emp)
                {
                    dr.FKEmployee = emp.PKey;
                    dr.EmployeeID = emp.ID;
                }
                else
                {
                    dr.FKEmployee = Guid.Empty;
                    dr.EmployeeID = "???";
                }
                dr.FKAgent = e.Agent.PKey;
                dr.AgentID = e.Agent.ID;
                Agent agent = e.Agent;
                // Uses the base Agent and Extn types here. Only the overriding-line lookup below
                // needs a VoiceExtn.
                dr.IsLoggedIn = agent.LoggedIn;
                dr.LoginStart = agent.LoggedInLoggedOutTime;
                Extn assocExtn = agent.AssocExtn;
                if (null != assocExtn)
                {
                    if (assocExtn.IsDND)
                    {
                        dr.IsDND = assocExtn.IsDND;
                        dr.DNDStart = assocExtn.DNDStart;
                    }
                    if (assocExtn.IsMKB)
                    {
                        dr.IsMKB = assocExtn.IsMKB;
                        dr.MKBStart = assocExtn.MKBStart;
                        if (null != assocExtn.MKBCode)
                        {
                            dr.MKBCode = assocExtn.MKBCode.Name;
                        }
                        else
                        {
                            dr.MKBCode = "???";
                        }
                    }
                }
                VoiceExtn assocExtnForLine = agent.AssocExtn as VoiceExtn;
                if (null != assocExtnForLine)
                {
                    LineInfo overridingLine = assocExtnForLine.GetOverridingLine();
                    if (null != overridingLine)
                    {
                        dr.OverridingLineState = (int)overridingLine.CurrentLineState;
                        dr.OverridingLineStart = overridingLine.LastStateChange;
                    }
                }
                m_TempDataset.EmployeeState.AddEmployeeStateRow(dr);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        private void OnReplayCurrentStreamTime(object sender, ReplayCurrentStreamTimeEventArgs e)
        {
            // Only stores the time. The caller's own stream-time listener receives the same
            // notifications separately.
            m_CurrentStreamTime = e.CurrentTime;
        }

        /// <summary>
        /// Normal per-row call: it counts the row and merges only when the batch threshold is
        /// passed.
        /// </summary>
        private void MergeTable(DataAnalysisDataTables tableName)
        {
            MergeTable(tableName, false);
        }

        /// <summary>
        /// Counts each call and merges one staged table into the main dataset once its count passes
        /// 1000, or at once when forced. Example: calls 1 to 1000 only count, and call 1001 resets
        /// the count to 0 and moves all staged rows. After every merge, the record cap is checked.
        /// </summary>
        private void MergeTable(DataAnalysisDataTables tableName, bool forceMerge)
        {
            m_TempRecordsProcessed[(int)tableName]++;
            if (m_TempRecordsProcessed[(int)tableName] > 1000 || forceMerge)
            {
                m_TempRecordsProcessed[(int)tableName] = 0;

                // The staging table is found by the enum member's name, so each name must match a
                // table in DSDataAnalysis.
                DataTable dt = m_TempDataset.Tables[tableName.ToString()];

                // With an expression, only rows matching the DataView filter are imported into the
                // main table. Without one, DataSet.Merge brings in the whole table.
                if (m_FilterExpressions.ContainsKey(tableName) && 0 < m_FilterExpressions[tableName].ToString().Length)
                {
                    DataTable toTbl = m_Dataset.Tables[tableName.ToString()];
                    DataView dv = new DataView(dt, m_FilterExpressions[tableName].ToString(), string.Empty, DataViewRowState.CurrentRows);
                    foreach (DataRowView drv in dv)
                    {
                        toTbl.ImportRow(drv.Row);
                    }
                }
                else
                {
                    m_Dataset.Merge(dt);
                }
                // Staged rows are dropped after the copy, including those the filter expression
                // rejected.
                dt.Clear();

                // Checked after every merge. Reaching MaxRecords cancels playback, and any excess
                // is trimmed later by MergeTables.
                if (MaxRecordsSurpassed)
                {
                    CancelFillOfDataset();
                }
            }
        }

        /// <summary>
        /// Force-merges every table, including those no Populate method counts, then trims to
        /// MaxRecords. Example: MaxRecords 100 and 130 rows give 30 to remove. A first table of 20
        /// rows loses all 20, then a table of 50 loses its last 10, and the loop stops.
        /// </summary>
        private void MergeTables()
        {
            foreach (DataAnalysisDataTables dadt in Enum.GetValues(typeof(DataAnalysisDataTables)))
            {
                MergeTable(dadt, true);
            }
            // Trimming needs a positive cap and a total strictly above it.
            if ((MaxRecords > 0) && (FilteredRecordsProcessed > MaxRecords))
            {
                Int64 toRemove = FilteredRecordsProcessed - MaxRecords;
                // Tables are visited in DataAnalysisDataTables order, so earlier tables lose rows
                // first.
                foreach (DataAnalysisDataTables dadt in Enum.GetValues(typeof(DataAnalysisDataTables)))
                {
                    DataTable dt = m_Dataset.Tables[dadt.ToString()];
                    Int64 rowCount = dt.Rows.Count;
                    if (rowCount > 0)
                    {
                        Int64 toDel = toRemove;
                        if (rowCount < toRemove)
                        {
                            toDel = rowCount;
                        }

                        // Deletes from the end of each table. With 50 rows and 10 to delete, i
                        // runs from 49 down to 40.
                        for (Int64 i = rowCount - 1, c = rowCount - toDel; i >= c; i--)
                        {
                            dt.Rows.RemoveAt((int)i);
                        }
                        toRemove -= toDel;
                        if (toRemove <= 0)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the replay reports that processing has ended. It moves every staged row into
        /// the main dataset and trims to MaxRecords. Only a FinishedProcessingAllRecords result
        /// closes the replay and disposes the staging dataset; other results keep both for reuse.
        /// IsComplete is set true in every case.
        /// </summary>
        private void OnReplayRecordProcessingCompleted(object sender, jaltaRen.BAL.DataAnalysis.Replay.ReplayProcessingCompleted e)
        {
            try
            {
                MergeTables();
                if (ProcessNextRecordRetCodes.FinishedProcessingAllRecords == e.RetCode)
                {
                    Close();
                    // The staging dataset is disposed and set to null here. The next open's
                    // InitDataset creates a new one.
                    m_TempDataset.Dispose();
                    m_TempDataset = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
            }

            // Outside the try block, so callers waiting on IsComplete are released even when the
            // merge or close threw.
            m_IsComplete = true;
        }
        #endregion
    } /* class SmartInspectorMgr */
} /* namespace jaltaRen.BAL.DataAnalysis.SmartInspector */
