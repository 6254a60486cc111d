/*
 * Declares the sink that analysis results are written to. Most Update methods take one kind of
 * per-period, per-device, trace or lifecycle data and return bool, while the adherence and VWM
 * reporting methods return void. Two DeleteStats overloads remove statistics for a time range. Ten
 * settable Flush flags, BulkCopy and Close complete the contract. The interface attaches no
 * ordering between these calls, so that is left to implementations and their callers.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common;
using Guid = System.Guid;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;




using CallEventData = jaltaRen.BAL.DataAnalysis.CallRecordLinking.CallEventData;
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    public interface IVoiceDeviceStatStream
    {
         /// <summary>
         /// One overload also takes a list of media Guids; the other takes only the start and end
         /// of the range.
         /// </summary>
         bool DeleteStats(DateTime start, DateTime end, List<Guid> medias);
         bool DeleteStats(DateTime start, DateTime end);
        /// <summary>
        /// Overloaded on AgentShift and AgentShiftInterval, so the compile-time type of the
        /// argument picks which method runs.
        /// </summary>
        bool UpdateAgentShiftStats(AgentShift agentShift);
        bool UpdateAgentShiftStats(AgentShiftInterval agentShift);
        bool UpdateDNISByCall(Call call);
        bool UpdateAgentByPeriodStats(AgentInterval agentData);
        bool UpdateAccountCodeByPeriodStats(VoiceAccCodeInterval accountCodeData);
        bool UpdateExtnByPeriodStats(ExtnInterval data);
        bool UpdateTrunkByPeriodStats(VoiceTrunkByPeriodData trunkData);
        bool UpdateQueueByPeriodStats(QueueByPeriodData byPeriodStats);
        bool UpdateDNISByPeriodStats(DNISIntervalData byPeriodStats);
        bool UpdateIQDNISByPeriodStats(DNISIntervalData byPeriodStats);
        bool UpdateIQPortByPeriodStats(jaltaRen.BAL.DataAnalysis.Statistics.IQ.Port.StatisticsIQPortIntervalData byPeriodStats);
        bool UpdateIQLayerByPeriodStats(jaltaRen.BAL.DataAnalysis.Statistics.IQ.Layer.StatisticsIQLayerIntervalData byPeriodStats);
        bool UpdateIQExitCodeByIQLayer(jaltaRen.BAL.DataAnalysis.Statistics.IQ.Layer.StatisticsIQExitCodeByIQLayerInterval data);
        bool UpdateCostingTrace(IRecord costRecord);
        
        /// <summary>
        /// Takes every field of an agent trace event as a separate argument. These include paired
        /// text IDs and Guid keys for extension, queue and make-busy code, plus the agent key and
        /// the media server.
        /// </summary>
        bool UpdateAgentTraceEvent(DateTime start, DateTime end, Guid agentPkey, string line, int eventType, string makeBusyCode, Guid makeBusyPkey, string extnID, Guid extnPkey, string queueID, Guid queuePkey, MediaServer Media); 
        bool UpdateQueueByDNISData(QueueByDNISData data);
        bool UpdateQueueByANIByDNISData(QueueByANIByDNISIntervalData data);
        bool UpdateANIByDNISData(ANIByDNISData data);
        bool UpdateEmployeeByDNISData(IEmployeeByDNISData data);
        bool UpdateDeviceByDevice(IStandardDeviceByDeviceData data);
        bool UpdateDeviceByQueue(IDeviceByQueueData data);
        bool UpdateAccountCodeByAgent(IAccountCodeByAgentInterval data);
        bool UpdateAccountCodeByExtn(IAccountCodeByAgentInterval data);
        bool UpdateMakeBusyCodeByAgent(IMakeBusyCodeByAgentInterval data);
        bool UpdateDNDCodeByAgent(IDNDCodeByAgentInterval data);
        bool UpdateQueueSpectrum(QueueSpectrumData data);
        /// <summary>
        /// force is optional and defaults to false. C# takes that default from the interface
        /// declaration when the caller holds this interface type, so omitting it passes false even
        /// if an implementation declares another default.
        /// </summary>
        bool UpdateOutboundTrace(ISMDRRecord record, bool force = false);
        bool UpdateInboundTrace(ISMDRRecord record, bool force = false);
        /// <summary>
        /// One form reads everything from an SMDR record. The other takes queue, ANI, time to
        /// answer, abandon time and caller name directly. Both carry the isUnavailable flag.
        /// </summary>
        bool UpdateQueueAbandonByANI(ISMDRRecord record, bool isUnavailable);
        bool UpdateQueueAbandonByANI(StatisticsQueue queue, string ANI, int TTA, DateTime abandonTime, bool isUnavailable, string callerName);
        bool UpdateTrunkGroupBusyMinutes(VoiceTrunkGrpBusyMinutesData data);
        /// <summary>
        /// Ten settable booleans, one per output area named. The interface gives them no behavior,
        /// so their effect depends entirely on the implementation.
        /// </summary>
        bool FlushCostingByPeriod { get; set; }
        bool FlushDeviceByPeriod { get; set; }
        bool FlushCostingTrace { get; set; }
        bool FlushAdvancedInspector { get; set; }
        bool FlushAgentTrace { get; set; }
        bool FlushDeviceByDevice { get; set; }
        bool FlushDNISTrace { get; set; }
        bool FlushLifeCycleTrace { get; set; }
        bool FlushAdherence { get; set; }
        bool FlushAdvancedTraceStatistics { get; set; }
        bool UpdateMCCAgentByPeriodStats(MCCAgentByPeriodData byPeriodData);
        bool UpdateMCCQueueByPeriodStats(MCCQueueByPeriodData byPeriodData);
        bool UpdateMCCAgentEvents(MCCAgentShift agentShift);
        bool UpdateMCCDeviceByDeviceStats(IMCCDeviceByDeviceIntervalData data);
        bool UpdateLifeCycleVoiceData(VoiceCallEventData data);

        void BulkCopy();

        /// <summary>
        /// Adherence records are keyed by event ID with a byte event type. Out-of-adherence time is
        /// passed as an Int64 tick count, and the summary carries a float percentage.
        /// </summary>
        void InsertUpdateActualTimeEventRecord(Guid eventID, byte eventType, DateTime actualStart, DateTime actualEnd);

        void InsertUpdateOutOfAdherenceRecord(Guid eventID, byte eventType, 
                                              DateTime startTime, DateTime endTime,
                                              Int64 outOfAdherenceTicks,
                                              byte actualState, Guid reasonCode, Guid employeeID);

        void InsertUpdateOutOfAdherenceSummary(Guid shiftEventID, Int64 totalTimeTicks, 
                                               float adherencePercentage);

        void UpdateVWMPortReportingTrace(VWMPort request);
        void UpdateVWMConditionReportingTrace(VWMCondition request);
        void DeleteActualTimeEventRecord(Guid eventID);
        /// <summary>
        /// Deleting an out-of-adherence record needs the employee and start time as well as the
        /// event ID, unlike the other two deletes, which take one Guid each.
        /// </summary>
        void DeleteOutOfAdherenceRecord(Guid eventID, Guid employeeID, DateTime startTime);
        void DeleteOutOfAdherenceSummary(Guid shiftEventID);

        bool UpdateAgentByDeviceStats(AgentByDeviceIntervalData data);
        bool UpdateCdrTrace(List<ConversationDetailSegment> segments);
        /// <summary>
        /// Batch and single-event forms; both also take a ConvMetadata.
        /// </summary>
        bool UpdateEventTrace(List<CallEventData> events, ConvMetadata conv);
        bool UpdateEventTrace(CallEventData data, ConvMetadata conv);
        void Close();
    }
}
