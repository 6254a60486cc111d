/*
 * Implements IVoiceDeviceStatStream by discarding everything it is given, for runs where the
 * statistics should not be stored. Most Update and Delete methods return true without using their
 * arguments; the four per-agent and per-extension code methods return false instead. Every Flush
 * property reads false and ignores assignments, and the void insert, delete and trace methods,
 * BulkCopy and Close do nothing. UpdateCostingTrace is the only method that keeps anything: it
 * records the last costed record and the trace data built from it in two public properties.
 */
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.DataExport
{
  public class VoiceDeviceStatNullStream : IVoiceDeviceStatStream
  {
    #region Parsed

    /// <summary>
    /// The parsed SMDR record and all its fields are dropped; true is returned as if it had been
    /// stored.
    /// </summary>
    public bool UpdateSMDRParsed(System.Guid pkey, System.Guid mediaServer, jaltaRen.BAL.DataAnalysis.Devices.Device mediaDevice, string record, string longCallFlag,
      System.DateTime date, int totalDurationSecs, string callingParty, string attendantFlag, int timeToAns, string digitsDialed, string routingDigits,
      string callCompleationFlag, string speedCallForward, string calledParty, string transConf, string thirdParty,
      string accountCode, string routeOptimization, string systemID, string priorityLevel, string ani, string callingName,
      string dnis, string callID, string callIDSeq, string accocCallID, int parsedRC, int callType, int analyzedRC,
      int callCostingErrorType, int callCostingType, double numberOfCostUnits, int carrierPKey, int callCostingTollFraudType,
      System.DateTime midnightStartDate, int dayOfWeek, int interval, string UniqueID, int SequenceNum)
    {
      return true;
    }

    /// <summary>
    /// Reads false and discards any value set; each Flush property below follows this same pattern.
    /// </summary>
    public bool FlushAdvancedInspector { get { return false; } set { } }

    public bool UpdateACDParsedAgent(System.Guid pKey, System.Guid mediaServer, string record,
      int seqNum, int functionCode, System.DateTime recordDate,
      System.Guid queuePKey, string queueID, System.Guid agentPKey, string agentID, int lineNum,
      int idleModifier, string causedByIP, string causedByName, int returnCode,
      jaltaRen.BAL.DataAnalysis.Devices.MediaServer MediaServer)
    {
      return true;
    }

    public bool FlushDeviceByPeriod { get { return false; } set { } }
    public bool FlushDNISTrace { get { return false; } set { } }
    public bool FlushDeviceByDevice { get { return false; } set { } }
    public bool FlushLifeCycleTrace { get { return false; } set { } }
    public bool FlushAdherence { get { return false; } set { } }
    public bool FlushAdvancedTraceStatistics { get { return false; } set { } }
    public bool FlushCdrTrace { get { return false; } set { } }

    public bool UpdateAgentShiftStats(jaltaRen.BAL.DataAnalysis.Statistics.Agents.AgentShiftInterval agentShift)
    {
      return true;
    }

    public bool UpdateAccountCodeByPeriodStats(jaltaRen.BAL.DataAnalysis.Statistics.AccountCode.VoiceAccCodeInterval accountCodeData)
    {
      return true;
    }

    public bool UpdateAgentByPeriodStats(jaltaRen.BAL.DataAnalysis.Statistics.AgentInterval agentData)
    {
      return true;
    }

    public bool UpdateAgentShiftStats(jaltaRen.BAL.DataAnalysis.Statistics.Agents.AgentShift agentShift)
    {
      return true;
    }

    /// <summary>
    /// Written by UpdateCostingTrace and also settable from outside; holds the record last passed
    /// there when it was a CostedRecord, else null.
    /// </summary>
    public jaltaRen.BAL.DataAnalysis.CallAccounting.CostedRecord LastCostedRecord { get; set; }

    /// <summary>
    /// Kept in step with LastCostedRecord, so it never describes a record older than the last one
    /// passed in.
    /// </summary>
    public jaltaRen.BAL.DataAnalysis.CallAccounting.CostingTraceData LastCostingTraceData { get; set; }

    public VoiceDeviceStatNullStream()
    {
    }

    /// <summary>
    /// Nothing is buffered, so there is nothing to copy.
    /// </summary>
    public void BulkCopy()
    {
    }

    public bool UpdateSMDRAnalyzedElement(System.Guid analyzed, int deviceType, System.Guid deviceKey, bool pegCount,
      int pegDuration, int pegType, jaltaRen.BAL.DataAnalysis.Devices.MediaServer MediaServer)
    {
      return true;
    }

    public bool UpdateTrunkByPeriodStats(jaltaRen.BAL.DataAnalysis.Statistics.Trunks.VoiceTrunkByPeriodData trunkData)
    {
      return true;
    }

    /// <summary>
    /// Reports success without deleting anything; the overload below ignores its media list too.
    /// </summary>
    public bool DeleteStats(System.DateTime start, System.DateTime end)
    {
      return true;
    }

    public bool DeleteStats(System.DateTime start, System.DateTime end, System.Collections.Generic.List<System.Guid> medias)
    {
      return true;
    }

    /// <summary>
    /// Holds no connection or file, so there is nothing to release.
    /// </summary>
    public void Close()
    {
      return;
    }

    /// <summary>
    /// A record that is not a CostedRecord sets both properties to null, so a caller reading them
    /// afterwards gets no stale data. True is returned either way.
    /// </summary>
    public bool UpdateCostingTrace(IRecord costRecord)
    {
      LastCostedRecord = costRecord as CallAccounting.CostedRecord;
      if (LastCostedRecord != null)
      {
        // Built only from a non-null CostedRecord; the result depends on CostingTraceData's
        // constructor.
        LastCostingTraceData = new CallAccounting.CostingTraceData(LastCostedRecord);
      }
      else
      {
        LastCostingTraceData = null;
      }
      return true;
    }

    public bool UpdateQueueByPeriodStats(jaltaRen.BAL.DataAnalysis.Statistics.Queues.QueueByPeriodData byPeriodStats)
    {
      return true;
    }

    public bool UpdateMCCAgentByPeriodStats(jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData.MCCAgentByPeriodData byPeriodData)
    {
      return true;
    }

    public bool UpdateMCCQueueByPeriodStats(jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData.MCCQueueByPeriodData byPeriodData)
    {
      return true;
    }

    public bool UpdateMCCAgentEvents(jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData.MCCAgentShift agentShift)
    {
      return true;
    }

    public bool FlushAgentTrace { get { return false; } set { } }

    public bool UpdateDNISByPeriodStats(jaltaRen.BAL.DataAnalysis.Statistics.DNIS.DNISIntervalData byPeriodStats)
    {
      return true;
    }

    public bool UpdateIQDNISByPeriodStats(jaltaRen.BAL.DataAnalysis.Statistics.DNIS.DNISIntervalData byPeriodStats)
    {
      return true;
    }

    public bool UpdateIQPortByPeriodStats(jaltaRen.BAL.DataAnalysis.Statistics.IQ.Port.StatisticsIQPortIntervalData byPeriodStats)
    {
      return true;
    }

    public bool UpdateIQLayerByPeriodStats(jaltaRen.BAL.DataAnalysis.Statistics.IQ.Layer.StatisticsIQLayerIntervalData byPeriodStats)
    {
      return true;
    }

    public bool UpdateIQExitCodeByIQLayer(jaltaRen.BAL.DataAnalysis.Statistics.IQ.Layer.StatisticsIQExitCodeByIQLayerInterval data)
    {
      return true;
    }

    public bool UpdateDNISByCall(jaltaRen.BAL.DataAnalysis.Sequencer.Call call)
    {
      return true;
    }

    #endregion Parsed

    #region Analyzed

    public bool UpdateACDParsedDate(System.Guid pKey, System.Guid mediaServer, string record,
      int seqNum, int functionCode, System.DateTime recordDate,
      int returnCode, jaltaRen.BAL.DataAnalysis.Devices.MediaServer MediaServer)
    {
      return true;
    }

    public bool FlushCostingTrace { get { return false; } set { } }

    public bool UpdateAgentTraceEvent(System.DateTime start, System.DateTime end,
      System.Guid agentPkey, string line, int eventType, string makeBusyCode, System.Guid makeBusyPkey,
      string extnID, System.Guid extnPkey, string queueID, System.Guid queuePkey,
      jaltaRen.BAL.DataAnalysis.Devices.MediaServer MediaServer)
    {
      return true;
    }

    public bool FlushCostingByPeriod { get { return false; } set { } }

    public bool UpdateACDAnalyzed(System.Guid pKey, System.Guid parsed, System.Guid mediaServer,
      System.DateTime acdTime, int returnCode, jaltaRen.BAL.DataAnalysis.Devices.MediaServer MediaServer)
    {
      return true;
    }

    public bool UpdateExtnByPeriodStats(jaltaRen.BAL.DataAnalysis.Statistics.Extension.ExtnInterval data)
    {
      return true;
    }

    public bool UpdateACDAnalyzedElement(System.Guid analyzed, int deviceType, System.Guid devicePKey,
      jaltaRen.BAL.DataAnalysis.Devices.MediaServer MediaServer)
    {
      return true;
    }

    public bool UpdateQueueByDNISData(jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice.QueueByDNISData data)
    {
      return true;
    }

    public bool UpdateQueueByANIByDNISData(jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice.QueueByANIByDNISIntervalData data)
    {
      return true;
    }

    public bool UpdateANIByDNISData(jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice.ANIByDNISData data)
    {
      return true;
    }

    public bool UpdateEmployeeByDNISData(jaltaRen.BAL.DataAnalysis.Interfaces.IEmployeeByDNISData data)
    {
      return true;
    }

    public bool UpdateDeviceByDevice(jaltaRen.BAL.DataAnalysis.Interfaces.IStandardDeviceByDeviceData data)
    {
      return true;
    }

    public bool UpdateDeviceByQueue(jaltaRen.BAL.DataAnalysis.Interfaces.IDeviceByQueueData data)
    {
      return true;
    }

    /// <summary>
    /// Unlike the other Update methods, this one and the next three report false, so callers see
    /// these intervals as not written.
    /// </summary>
    public bool UpdateAccountCodeByAgent(jaltaRen.BAL.DataAnalysis.Interfaces.IAccountCodeByAgentInterval data)
    {
      return false;
    }

    public bool UpdateAccountCodeByExtn(jaltaRen.BAL.DataAnalysis.Interfaces.IAccountCodeByAgentInterval data)
    {
      return false;
    }

    public bool UpdateMakeBusyCodeByAgent(jaltaRen.BAL.DataAnalysis.Interfaces.IMakeBusyCodeByAgentInterval data)
    {
      return false;
    }

    public bool UpdateDNDCodeByAgent(jaltaRen.BAL.DataAnalysis.Interfaces.IDNDCodeByAgentInterval data)
    {
      return false;
    }

    public bool UpdateQueueSpectrum(jaltaRen.BAL.DataAnalysis.Statistics.Queues.QueueSpectrumData data)
    {
      return true;
    }

    /// <summary>
    /// The force flag is ignored as well; true is returned for outbound and inbound traces alike.
    /// </summary>
    public bool UpdateOutboundTrace(jaltaRen.BAL.DataAnalysis.Interfaces.ISMDRRecord record, bool force = false)
    {
      return true;
    }

    public bool UpdateInboundTrace(jaltaRen.BAL.DataAnalysis.Interfaces.ISMDRRecord record, bool force = false)
    {
      return true;
    }

    /// <summary>
    /// Both overloads drop their data and return true.
    /// </summary>
    public bool UpdateQueueAbandonByANI(Interfaces.ISMDRRecord record, bool isUnavailable)
    {
      return true;
    }

    public bool UpdateQueueAbandonByANI(jaltaRen.BAL.DataAnalysis.Statistics.Queues.StatisticsQueue queue, string ANI, int TTA, System.DateTime abandonTime, bool isUnavailable, string callerName)
    {
      return true;
    }

    public bool UpdateTrunkGroupBusyMinutes(jaltaRen.BAL.DataAnalysis.Statistics.Trunks.VoiceTrunkGrpBusyMinutesData data)
    {
      return true;
    }

    #endregion Analyzed

    #region MCC

    public bool UpdateMCCDeviceByDeviceStats(Interfaces.IMCCDeviceByDeviceIntervalData data)
    {
      return true;
    }

    #endregion

    #region CallLifeCycle

    public bool UpdateLifeCycleVoiceData(CallLifeCycle.CallEvents.VoiceCallEventData data)
    {
      return true;
    }

    #endregion

    #region ByDevice

    public bool UpdateAgentByDeviceStats(Statistics.DeviceByDevice.AgentByDeviceIntervalData data)
    {
      return true;
    }

    #endregion ByDevice

    #region Cdr

    /// <summary>
    /// Virtual, so a subclass can capture CDR segments; this version drops them and returns true.
    /// </summary>
    public virtual bool UpdateCdrTrace(System.Collections.Generic.List<jaltaRen.BAL.DataAnalysis.CallRecordLinking.ConversationDetailSegment> segments)
    {
      return true;
    }

    /// <summary>
    /// Both event trace overloads ignore the events and the conversation data and return true.
    /// </summary>
    public bool UpdateEventTrace(System.Collections.Generic.List<jaltaRen.BAL.DataAnalysis.CallRecordLinking.CallEventData> events,
    jaltaRen.BAL.DataAnalysis.CallRecordLinking.ConvMetadata conv)
    {
      return true;
    }

    public bool UpdateEventTrace(jaltaRen.BAL.DataAnalysis.CallRecordLinking.CallEventData data,
      jaltaRen.BAL.DataAnalysis.CallRecordLinking.ConvMetadata conv)
    {
      return true;
    }

    /// <summary>
    /// The void adherence methods here and below have no result to report, so they do nothing at
    /// all.
    /// </summary>
    public void InsertUpdateActualTimeEventRecord(System.Guid eventID, byte eventType, 
      System.DateTime actualStart, System.DateTime actualEnd)
    {
    }

    public void InsertUpdateOutOfAdherenceRecord(System.Guid eventID, byte eventType, 
      System.DateTime startTime, System.DateTime endTime, long outOfAdherenceTicks, 
      byte actualState, System.Guid reasonCode, 
      System.Guid employeeID)
    {
    }
    public void InsertUpdateOutOfAdherenceSummary(System.Guid shiftEventID, 
      long totalTimeTicks, 
      float adherencePercentage)
    {
    }

    /// <summary>
    /// The VWM port and condition trace requests are dropped without being read.
    /// </summary>
    public void UpdateVWMPortReportingTrace(VWMPort request)
    {
    }

    public void UpdateVWMConditionReportingTrace(VWMCondition request)
    {
        
    }

    /// <summary>
    /// The delete methods here and below do nothing and report nothing, whatever the IDs passed.
    /// </summary>
    public void DeleteActualTimeEventRecord(System.Guid eventID)
    {
    }

    public void DeleteOutOfAdherenceRecord(System.Guid eventID, System.Guid employeeID, System.DateTime startTime)
    {
    }

    public void DeleteOutOfAdherenceSummary(System.Guid shiftEventID)
    {  
    }
   
    #endregion
  }
}
