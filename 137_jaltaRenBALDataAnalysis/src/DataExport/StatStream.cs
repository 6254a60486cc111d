using System;
using System.Collections.Generic;
using System.Data.Sql;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Data;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;

namespace jaltaRen.BAL.DataAnalysis.DataExport
{
    public abstract class StatStream
    {
        private bool m_FlushVWMTrace = true;

        #region Constructor

        public StatStream()
        {
        }
        #endregion
        #region Properties Configuring what gets Flushed
        /// <summary>
        /// Is flush by period enabled
        /// </summary>
        public bool FlushDeviceByPeriod
        {
            get;
            set;
        }
        /// <summary>
        /// Is costingByPeriod Flushing enabled
        /// </summary>
        public bool FlushCostingByPeriod
        {
            get;
            set;
        }
        /// <summary>
        /// Is flush by device enabled
        /// </summary>
        public bool FlushDeviceByDevice
        {
            get;
            set;
        }
        /// <summary>
        /// True if Costing Trace is to be flushed
        /// </summary>
        public bool FlushCostingTrace
        {
            get;
            set;
        }
        /// <summary>
        /// Is the advanced Inspector table to be flushed
        /// </summary>
        public bool FlushAdvancedInspector
        {
            get;
            set;
        }
        /// <summary>
        /// Is the AgentTrace table to be flushed
        /// </summary>
        public bool FlushAgentTrace
        {
            get;
            set;
        }
        /// <summary>
        /// Is the DNISTrace table to be flushed
        /// </summary>
        public bool FlushDNISTrace
        {
            get;
            set;
        }
        /// <summary>
        /// Is the life cycle to be flushed
        /// </summary>
        public bool FlushLifeCycleTrace
        {
            get;
            set;
        }

        /// <summary>
        /// Is the Adherence records to be flushed
        /// </summary>
        public bool FlushAdherence
        {
            get;
            set;
        }
        /// <summary>
        /// Is the AdvancedTraceStatistics to be flushed
        /// </summary>
        public bool FlushAdvancedTraceStatistics
        {
            get;
            set;
        }
        /// <summary>
        /// Is the VWMTrace to be flushed
        /// </summary>
        public bool FlushVWMTrace
        {
            get
            {
                // The trace is flushed only when the license allows IVR, whatever value was set.
                return (Global.License.IsLicensedForIVR && m_FlushVWMTrace);
            }
            set
            {
                m_FlushVWMTrace = value;
            }
        }
        /// <summary>
        /// True if cdr trace needs to be fluxhed
        /// </summary>
        public bool FlushCdrTrace { get; set; }
        #endregion
        #region Flushing and table check methods
        /// <summary>
        /// Delete all records from the table with data from the data connection argument
        /// </summary>
        /// <param name="start">Start delete at this time</param>
        /// <param name="end">End delete at this time</param>
        /// <returns>True on success</returns>
        public bool DeleteStats(DateTime start, DateTime end)
        {
            return DeleteStats(start, end, null);
        }
        /// <summary>
        /// Delete all records from the table with data from the data connection argument
        /// </summary>
        /// <param name="start">Start delete at this time</param>
        /// <param name="end">End delete at this time</param>
        /// <param name="medias">Media servers to delete for</param>
        /// <returns>True on success</returns>
        public bool DeleteStats(DateTime start, DateTime end, List<Guid> medias)
        {
            return StatStreamHelper.DeleteStats(start, end, medias, this);
        }
        #endregion
        #region Update Tracking methods

        public bool UpdateCostingTrace(IRecord record)
        {
            // Only costed records, and classification records tied to an SMDR record for an ACD
            // call, are written. Anything else returns false without writing.
            if (record is CostedRecord)
            {
                return UpdateCostingTraceWithCostedRecord(record as CostedRecord);
            }
            else if (record is jaltaRen.BAL.DataAnalysis.Engine.ClassificationCodeRecord
                        && (record as jaltaRen.BAL.DataAnalysis.Engine.ClassificationCodeRecord).AssociatedSMDRRecord != null
                        && (record as jaltaRen.BAL.DataAnalysis.Engine.ClassificationCodeRecord).IsACDCall)
            {
                return UpdateCostingTraceWithClassificationCode(record as jaltaRen.BAL.DataAnalysis.Engine.ClassificationCodeRecord);
            }
            else
            {
                return false;
            }
        }
        protected abstract bool UpdateCostingTraceWithCostedRecord(CostedRecord record);
        protected abstract bool UpdateCostingTraceWithClassificationCode(jaltaRen.BAL.DataAnalysis.Engine.ClassificationCodeRecord record);

        #endregion
        #region Life Cycle Update Tracking methods

        /// <summary>
        /// Update Voice traces for life cycle
        /// </summary>
        /// <param name="data">Voice call event to record</param>
        /// <returns>True if the event was written</returns>
        public bool UpdateLifeCycleVoiceData(VoiceCallEventData data)
        {
            bool RetVal = false;
            // Tracing must be enabled for this stream and media first. After that, events are
            // written when the media is null, when media life cycle reporting is on, or when life
            // cycle historical is enabled globally.
            if (StatStreamHelper.FlushLifeCycleTrace(this, data.Media))
            {
                // update the tables only if its switches and its life cycle is enabled on the media server
                if (data.Media == null || data.Media.LifeCycleReportingEnabled || Statistics.GlobalStats.StatisticGlobal.Settings.EnableLifeCycleHistorical)
                {
                    VoiceCallEventData oData = data;
                    // Notes and recordings go to their own tables. Every other event type goes to
                    // the main life cycle table.
                    switch (oData.EventType)
                    {
                        case CallEventType.CallNote:
                            RetVal = PopulateLifeCycleNoteTableBulkStream(oData);
                            break;
                        case CallEventType.Recording:
                            RetVal = PopulateLifeCycleRecordingTableBulkStream(oData);
                            break;
                        default:
                            RetVal = PopulateLifeCycleTableBulkStream(oData);
                            break;
                    }
                }
            }
            return RetVal;
        }
        protected abstract bool PopulateLifeCycleNoteTableBulkStream(VoiceCallEventData oData);
        protected abstract bool PopulateLifeCycleRecordingTableBulkStream(VoiceCallEventData oData);
        protected abstract bool PopulateLifeCycleTableBulkStream(VoiceCallEventData oData);

        #endregion
        #region Helper Methods
        /// <summary>
        /// Determine Event Type for an AgentShift record
        /// </summary>
        /// <param name="agentShift">Shift to classify</param>
        /// <returns>The event type</returns>
        protected int GetEventType(AgentShift agentShift)
        {
            int eventType;
            // Shift records use 0 for event-based and 2 for any other type. The interval overload
            // uses 1 and 3, so all four codes stay distinct.
            if (agentShift.ReportingType == AgentShift.ShiftReportingType.EventBased)
                eventType = 0;
            else
                eventType = 2;
            return eventType;
        }
        /// <summary>
        /// Determine Event Type for an AgentShiftInterval record
        /// </summary>
        /// <param name="agentShift">Shift interval to classify</param>
        /// <returns>The event type</returns>
        protected int GetEventType(AgentShiftInterval agentShift)
        {
            int eventType;
            if (agentShift.ReportingType == AgentShift.ShiftReportingType.EventBased)
                eventType = 1;
            else
                eventType = 3;
            return eventType;
        }
        #endregion
    }
}
