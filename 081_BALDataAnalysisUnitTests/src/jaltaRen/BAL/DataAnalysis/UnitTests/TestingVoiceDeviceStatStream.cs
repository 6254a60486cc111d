/*
 * Implements IVoiceDeviceStatStream for unit tests so that statistics code can be handed a stream
 * object that records nothing. Only UpdateCostingTrace and the nine Flush flag properties with
 * backing fields do any work. The method returns true, and each flag stores and returns whatever
 * was last set. Every other member, FlushAdvancedTraceStatistics included, throws
 * NotImplementedException, so a test that drives data into any other statistics path fails at that
 * call. No state is shared between members apart from the flag fields, and no call order is
 * required.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using CallEventData = jaltaRen.BAL.DataAnalysis.CallRecordLinking.CallEventData;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
    /// <summary>
    /// Each interface member below either returns a fixed value, keeps a flag, or throws. None of
    /// the methods reads its arguments, so null, empty or out-of-range inputs never change the
    /// outcome.
    /// </summary>
    public class TestingVoiceDeviceStatStream : IVoiceDeviceStatStream
    {

        #region IVoiceDeviceStatStream Members

        /// <summary>
        /// Both DeleteStats overloads throw before looking at the range or the media list, so this
        /// class cannot be used to exercise deletion, whatever start, end or medias hold.
        /// </summary>
        public bool DeleteStats(DateTime start, DateTime end, List<Guid> medias)
        {
            throw new NotImplementedException();
        }

        public bool DeleteStats(DateTime start, DateTime end)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The shift overload and the interval overload both throw, so it makes no difference which
        /// one the caller's argument type resolves to.
        /// </summary>
        public bool UpdateAgentShiftStats(AgentShift agentShift)
        {
            throw new NotImplementedException();
        }

        public bool UpdateAgentShiftStats(AgentShiftInterval agentShift)
        {
            throw new NotImplementedException();
        }

        public bool UpdateDNISByCall(Call call)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Every by-period update method from here to UpdateIQExitCodeByIQLayer throws. Any
        /// aggregation path that flushes interval data into this stream therefore ends in
        /// NotImplementedException.
        /// </summary>
        public bool UpdateAgentByPeriodStats(AgentInterval agentData)
        {
            throw new NotImplementedException();
        }

        public bool UpdateAccountCodeByPeriodStats(VoiceAccCodeInterval accountCodeData)
        {
            throw new NotImplementedException();
        }

        public bool UpdateExtnByPeriodStats(ExtnInterval data)
        {
            throw new NotImplementedException();
        }

        public bool UpdateTrunkByPeriodStats(VoiceTrunkByPeriodData trunkData)
        {
            throw new NotImplementedException();
        }

        public bool UpdateQueueByPeriodStats(QueueByPeriodData byPeriodStats)
        {
            throw new NotImplementedException();
        }

        public bool UpdateDNISByPeriodStats(DNISIntervalData byPeriodStats)
        {
            throw new NotImplementedException();
        }

        public bool UpdateIQDNISByPeriodStats(DNISIntervalData byPeriodStats)
        {
            throw new NotImplementedException();
        }

        public bool UpdateIQPortByPeriodStats(jaltaRen.BAL.DataAnalysis.Statistics.IQ.Port.StatisticsIQPortIntervalData byPeriodStats)
        {
            throw new NotImplementedException();
        }

        public bool UpdateIQLayerByPeriodStats(jaltaRen.BAL.DataAnalysis.Statistics.IQ.Layer.StatisticsIQLayerIntervalData byPeriodStats)
        {
            throw new NotImplementedException();
        }

        public bool UpdateIQExitCodeByIQLayer(jaltaRen.BAL.DataAnalysis.Statistics.IQ.Layer.StatisticsIQExitCodeByIQLayerInterval data)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// This is the one update method that succeeds. It returns true without touching
        /// costRecord, so a caller sees every costing record as written, even a null one. Nothing
        /// is kept for a test to inspect afterwards.
        /// </summary>
        public bool UpdateCostingTrace(IRecord costRecord)
        {
            return true;
        }

        /// <summary>
        /// Throws before any of its twelve arguments is read.
        /// </summary>
        public bool UpdateAgentTraceEvent(DateTime start, DateTime end, Guid agentPkey, string line, int eventType, string makeBusyCode, Guid makeBusyPkey, string extnID, Guid extnPkey, string queueID, Guid queuePkey, MediaServer Media)
        {

            throw new NotImplementedException();
        }

        /// <summary>
        /// The DNIS, device-by-device and account-code breakdown updates from here on throw as
        /// well, whichever data object is passed.
        /// </summary>
        public bool UpdateQueueByDNISData(QueueByDNISData data)
        {
            throw new NotImplementedException();
        }

        public bool UpdateQueueByANIByDNISData(QueueByANIByDNISIntervalData data)
        {
            throw new NotImplementedException();
        }

        public bool UpdateANIByDNISData(ANIByDNISData data)
        {
            throw new NotImplementedException();
        }

        public bool UpdateEmployeeByDNISData(IEmployeeByDNISData data)
        {
            throw new NotImplementedException();
        }

        public bool UpdateDeviceByDevice(IStandardDeviceByDeviceData data)
        {
            throw new NotImplementedException();
        }

        public bool UpdateDeviceByQueue(IDeviceByQueueData data)
        {
            throw new NotImplementedException();
        }

        public bool UpdateAccountCodeByAgent(IAccountCodeByAgentInterval data)
        {
            throw new NotImplementedException();
        }

        public bool UpdateAccountCodeByExtn(IAccountCodeByAgentInterval data)
        {
            throw new NotImplementedException();
        }

        public bool UpdateMakeBusyCodeByAgent(IMakeBusyCodeByAgentInterval data)
        {
            throw new NotImplementedException();
        }

        public bool UpdateDNDCodeByAgent(IDNDCodeByAgentInterval data)
        {
            throw new NotImplementedException();
        }

        public bool UpdateQueueSpectrum(QueueSpectrumData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Calling with or without force gives the same result, because the optional flag is never
        /// reached before the throw.
        /// </summary>
        public bool UpdateOutboundTrace(ISMDRRecord record, bool force = false)
        {
            throw new NotImplementedException();
        }

        public bool UpdateInboundTrace(ISMDRRecord record, bool force = false)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Neither UpdateQueueAbandonByANI overload records an abandon; both throw, whether they
        /// are given an SMDR record or separate queue, ANI and timing values.
        /// </summary>
        public bool UpdateQueueAbandonByANI(ISMDRRecord record, bool isUnavailable)
        {
            throw new NotImplementedException();
        }

        public bool UpdateQueueAbandonByANI(StatisticsQueue queue, string ANI, int TTA, DateTime abandonTime, bool available, string caller)
        {
            throw new NotImplementedException();
        }
        public bool UpdateTrunkGroupBusyMinutes(VoiceTrunkGrpBusyMinutesData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The MCC agent, queue, event and device-by-device updates throw like the non-MCC versions
        /// above.
        /// </summary>
        public bool UpdateMCCAgentByPeriodStats(MCCAgentByPeriodData byPeriodData)
        {
            throw new NotImplementedException();
        }

        public bool UpdateMCCQueueByPeriodStats(MCCQueueByPeriodData byPeriodData)
        {
            throw new NotImplementedException();
        }

        public bool UpdateMCCAgentEvents(MCCAgentShift agentShift)
        {
            throw new NotImplementedException();
        }

        public bool UpdateMCCDeviceByDeviceStats(IMCCDeviceByDeviceIntervalData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The life-cycle, agent-by-device and trace updates below also throw. This includes both
        /// UpdateEventTrace overloads, the one taking a list of events and the one taking a single
        /// event.
        /// </summary>
        public bool UpdateLifeCycleVoiceData(VoiceCallEventData data)
        {
            throw new NotImplementedException();
        }

        public bool UpdateAgentByDeviceStats(AgentByDeviceIntervalData data)
        {
            throw new NotImplementedException();
        }

        public bool UpdateEventTrace(List<CallEventData> events, ConvMetadata conv)
        {
            throw new NotImplementedException();
        }

        public bool UpdateCdrTrace(List<ConversationDetailSegment> segments)
        {
            throw new NotImplementedException();
        }

        public bool UpdateEventTrace(CallEventData data, ConvMetadata conv)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// BulkCopy has no return value to report failure, so the exception is the only signal a
        /// caller gets.
        /// </summary>
        public void BulkCopy()
        {
            throw new NotImplementedException();
        }



        /// <summary>
        /// The adherence and VWM reporting methods from here to DeleteOutOfAdherenceSummary return
        /// void and all throw, so none of them can act as a silent no-op.
        /// </summary>
        public void InsertUpdateActualTimeEventRecord(Guid eventID, byte eventType, DateTime actualStart, DateTime actualEnd)
        {
            throw new NotImplementedException();
        }

        public void InsertUpdateOutOfAdherenceRecord(Guid eventID, byte eventType, DateTime startTime, DateTime endTime, long outOfAdherenceTicks, byte actualState, Guid reasonCode, Guid employeeID)
        {
            throw new NotImplementedException();
        }

        public void InsertUpdateOutOfAdherenceSummary(Guid shiftEventID, long totalTimeTicks, float adherencePercentage)
        {
            throw new NotImplementedException();
        }

        public void UpdateVWMMenuReportingTrace(VWMCondition request)
        {
            throw new NotImplementedException();
        }

        public void UpdateVWMPortReportingTrace(VWMPort request)
        {
            throw new NotImplementedException();
        }

        public void UpdateVWMConditionReportingTrace(VWMCondition request)
        {
            throw new NotImplementedException();
        }

        public void UpdateVWMCallbackQueueReportingTrace(VWMQueue request)
        {
            throw new NotImplementedException();
        }

        public void DeleteActualTimeEventRecord(Guid eventID)
        {
            throw new NotImplementedException();
        }

        public void DeleteOutOfAdherenceRecord(Guid eventID, Guid employeeID, DateTime startTime)
        {
            throw new NotImplementedException();
        }

        public void DeleteOutOfAdherenceSummary(Guid shiftEventID)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Backing field for FlushCostingByPeriod. Like the other eight flag fields, it starts
        /// false and changes only through its setter, which has no side effect.
        /// </summary>
        bool m_FlushCostingByPeriod;
        public bool FlushCostingByPeriod
        {
            get
            {
                return m_FlushCostingByPeriod;
            }
            set
            {
                m_FlushCostingByPeriod = value;
            }
        }

        bool m_FlushDeviceByPeriod;
        public bool FlushDeviceByPeriod
        {
            get
            {
                return m_FlushDeviceByPeriod;
            }
            set
            {
                m_FlushDeviceByPeriod = value;
            }
        }

        /// <summary>
        /// Holds the costing-trace flag. The class never reads it itself, so UpdateCostingTrace
        /// returns true whatever value it holds.
        /// </summary>
        bool m_FlushCostingTrace;
        public bool FlushCostingTrace
        {
            get
            {
                return m_FlushCostingTrace;
            }
            set
            {
                m_FlushCostingTrace = value;
            }
        }

        /// <summary>
        /// FlushAdvancedInspector and the flags after it follow the same plain get and set pattern,
        /// and setting one flag never changes another.
        /// </summary>
        bool m_FlushAdvancedInspector;
        public bool FlushAdvancedInspector
        {
            get
            {
                return m_FlushAdvancedInspector;
            }
            set
            {
                m_FlushAdvancedInspector = value;
            }
        }

        bool m_FlushAgentTrace;
        public bool FlushAgentTrace
        {
            get
            {
                return m_FlushAgentTrace;
            }
            set
            {
                m_FlushAgentTrace = value;
            }
        }

        bool m_FlushDeviceByDevice;
        public bool FlushDeviceByDevice
        {
            get
            {
                return m_FlushDeviceByDevice;
            }
            set
            {
                m_FlushDeviceByDevice = value;
            }
        }

        bool m_FlushDNISTrace;
        public bool FlushDNISTrace
        {
            get
            {
                return m_FlushDNISTrace;
            }
            set
            {
                m_FlushDNISTrace = value;
            }
        }

        /// <summary>
        /// The life-cycle flag is independent of UpdateLifeCycleVoiceData, which throws whatever
        /// this field holds.
        /// </summary>
        bool m_FlushLifeCycleTrace;
        public bool FlushLifeCycleTrace
        {
            get
            {
                return m_FlushLifeCycleTrace;
            }
            set
            {
                m_FlushLifeCycleTrace = value;
            }
        }

        /// <summary>
        /// This is the last of the stored flags; a test can set it and read the same value back.
        /// </summary>
        bool m_FlushAdherence;
        public bool FlushAdherence
        {
            get
            {
                return m_FlushAdherence;
            }
            set
            {
                m_FlushAdherence = value;
            }
        }
        /// <summary>
        /// Unlike the nine stored flags, this property throws on both get and set. Code that reads
        /// or writes every flush flag in turn fails here.
        /// </summary>
        public bool FlushAdvancedTraceStatistics { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        /// <summary>
        /// Close throws, so a caller that closes the stream when its work is done ends with
        /// NotImplementedException at that point.
        /// </summary>
        public void Close()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
