/*
 * Routes analysed telephony input to two writers that share one output folder. Agent ACD records
 * and agent state changes go to an AgentStateFactManager. SMDR and MCC records, analysed calls,
 * costed records and the CreditStarting/CreditFinished hooks go to a CallHistoryFactManager. The
 * two writers are linked by time: when the call history manager raises OnDateChanged, the engine
 * stores that date and tells the agent manager the day has finished, and SummaryComplete closes
 * the last day the same way. Close, also reached through Dispose, closes the agent manager before
 * the call history manager.
 */
using System;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.AdvancedInspection
{
    public class AdvancedInspectionEngine : IAdvancedInspectionEngine, IDisposable
    {
        /// <summary>
        /// Receives ACD records and agent state changes; the call history manager receives
        /// everything else.
        /// </summary>
        private AgentStateFactManager agentStateManager;
        private CallHistoryFactManager callHistoryManager;

        /// <summary>
        /// Latest day-change date reported by call history; it stays DateTime.MinValue until the
        /// first OnDateChanged.
        /// </summary>
        private DateTime smdrDate = DateTime.MinValue;

        public AdvancedInspectionEngine(string outputFilePath)
        {
            agentStateManager = new AgentStateFactManager(outputFilePath);
            callHistoryManager = new CallHistoryFactManager(outputFilePath);
            // With this subscription, call history dates decide when agent shifts are closed out
            // for a day, not the times on agent records.
            callHistoryManager.OnDateChanged += OnDateChanged;
        }

        protected void OnDateChanged(object sender, DateChangedEventArgs args)
        {
            // The date is stored before the day end is processed, so SummaryComplete can later
            // close the day after it.
            smdrDate = args.NewDate;
            NewDayStarted(args.NewDate);
        }

        public void OnCallAnalyzed(object sender, Call call)
        {
            callHistoryManager.OnCallAnalyzed(sender, call);
        }

        /// <summary>
        /// The agent manager credits agents still logged in up to one second before newDay's
        /// midnight, then flushes shifts that ended before that date.
        /// </summary>
        public void NewDayStarted(DateTime newDay)
        {
            agentStateManager.DayFinished(newDay);
        }

        /// <summary>
        /// smdrDate holds the new date of the latest day change seen in call history, so this
        /// passes that date plus one day.
        /// </summary>
        public void SummaryComplete()
        {
            // If no day change was ever raised, smdrDate is still DateTime.MinValue, so the agent
            // manager is told the day after MinValue.
            NewDayStarted(smdrDate.AddDays(1));
        }

        #region IAdvancedInspectionEngine Members

        /// <summary>
        /// Every crediting hook in this region only forwards to the call history manager, and the
        /// agent manager sees none of them.
        /// </summary>
        public void CreditStarting(Queue voiceQueue, QueueByPeriodData data)
        {
            callHistoryManager
                .CreditStarting(voiceQueue, data);
        }

        public void CreditFinished(Queue voiceQueue, QueueByPeriodData data)
        {
            callHistoryManager
                .CreditFinished(voiceQueue, data);
        }

        public void CreditStarting(Extn voiceExtn, ExtnInterval data)
        {
            callHistoryManager
                .CreditStarting(voiceExtn, data);
        }

        public void CreditFinished(Extn voiceExtn, ExtnInterval data)
        {
            callHistoryManager
                .CreditFinished(voiceExtn, data);
        }

        public void CreditStarting(AccCode accCode, VoiceAccCodeInterval data)
        {
            callHistoryManager
                .CreditStarting(accCode, data);
        }

        public void CreditFinished(AccCode accCode, VoiceAccCodeInterval data)
        {
            callHistoryManager
                .CreditFinished(accCode, data);
        }

        public void CreditStarting(DNISDigits dnis, DNISIntervalData data)
        {
            callHistoryManager
                .CreditStarting(dnis, data);
        }

        public void CreditFinished(DNISDigits dnis, DNISIntervalData data)
        {
            callHistoryManager
                .CreditFinished(dnis, data);
        }

        public void CreditStarting(Agent voiceAgent, VoiceAgentInterval data)
        {
            callHistoryManager
                .CreditStarting(voiceAgent, data);
        }

        public void CreditFinished(Agent voiceAgent, VoiceAgentInterval data)
        {
            callHistoryManager
                .CreditFinished(voiceAgent, data);
        }

        #endregion

        /// <summary>
        /// Passed straight through, with the location string and trace data unchanged.
        /// </summary>
        public void ProcessCostedRecord(CostedRecord costRecord, string determineLocation, CostingTraceData costingTraceData)
        {
            callHistoryManager
                .ProcessCostedRecord(costRecord, determineLocation, costingTraceData);
        }

        public void OnRecordAnalyzed(object sender, StateMachineEventArgs args)
        {
            // Null event arguments are ignored.
            if (args == null) return;

            // ACD records are tested first and stop the routing, so a record that qualifies as ACD
            // never reaches the SMDR or MCC branches. The as-cast test keeps out records that are
            // flagged as ACD but do not implement IACDRecord.
            if (RecordHelper.IsACD(args.Record) && args.Record as IACDRecord != null)
            {
                agentStateManager.ProcessRecord(args.Record as IACDRecord);
                return;
            }

            if (RecordHelper.IsSMDR(args.Record))
            {
                if (RecordHelper.SMDRCast(args.Record) != null)
                {
                    // Every SMDR record is passed an empty string as its second argument. If the
                    // SMDR cast yields null, control falls through to the MCC test below.
                    callHistoryManager.ProcessSmdrRecord(RecordHelper.SMDRCast(args.Record), "");
                    return;
                }
            }

            // MCC records that are not ALVOTORecord instances are dropped without any notice.
            if (RecordHelper.IsMCC(args.Record) && args.Record as ALVOTORecord != null)
            {
                callHistoryManager.ProcessMccRecord(args.Record as ALVOTORecord);
            }
        }

        public void OnAgentStateChanged(object sender, AgentStateChangedEventArgs args)
        {
            agentStateManager.OnAgentStateChanged(args);
        }

        public void Close()
        {
            // The agent manager closes first. If it throws, the exception is logged and rethrown,
            // and the call history manager is not closed.
            try
            {
                agentStateManager.Close();
                callHistoryManager.Close();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error during dispose of the CSVGenerator. {0}", ex);
                throw;
            }
        }

        /// <summary>
        /// Runs the same Close, so both a using block and an explicit Close go through the same
        /// shutdown order.
        /// </summary>
        public void Dispose()
        {
            Close();
        }
    }
}
