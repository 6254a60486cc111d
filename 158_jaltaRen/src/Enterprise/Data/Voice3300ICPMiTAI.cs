/*
 * Stores the settings of one telephony node type and maps the base class's list, single-item and
 * delete requests to procedure names. AddNew and Update send the same field set in the same order
 * and turn each flag into 0 or 1. AddNew returns the Guid produced by
 * DataUtilities.ExecuteSprocAddNew, while Update returns nothing. Deletion goes through the
 * generic node delete procedure rather than one named for this type.
 */
using System;
using System.Data.SqlClient;
using Microsoft.VisualBasic;

namespace jaltaRen.Enterprise.Data
{
  public class Voice3300ICPMiTAI : Node
  {
    /// <summary>
    /// Passes the connection string to Node; this class keeps no state of its own.
    /// </summary>
    public Voice3300ICPMiTAI(string connectionString)
      : base(connectionString)
    {
    }

    /// <summary>
    /// Inserts the settings and returns the key as given by DataUtilities.ExecuteSprocAddNew; the
    /// parameters in the call follow the method's argument order.
    /// </summary>
    public Guid AddNew(bool bIsSMDRTraceEnabled, bool bIs24HourEnabled, bool bDoCreditNonAnsOutboundCalls, int iSecondsToDelayOpen, int iMaxMessagesPerSecond, int iAutoSyncMinutes, int iFKMiTAIRunTimeVersion, string sSMDRComportSettings, string sACDComportSettings, string sClusterID, bool bFileAllACDStreamRedundantEvents, bool bIgnoreACDRTSeqErrorsAsRecordErrors, Guid iBaseNodeKey, bool bIsMDREnabled, bool RunInSimulationMode, int SimStartTime, int SimEndTime, int PBXDays, int SimMultiplier, bool IsMiTaiLive, bool CalcRingState, int MiTAIPort, string TrafficConnectivityString, bool HasACDHotDesking
, string IPAddress_SCR1, string IPAddress_SCR2)
    {
      // Optional values use Interaction.IIf to send DBNull instead of a placeholder: an empty
      // ClusterID, a MiTAIPort of 0, and a null or empty traffic string or IP address all store
      // NULL. For example MiTAIPort = 0 sends DBNull, while 5000 sends 5000. sClusterID must not
      // be null because its Length is read. IIf returns object and evaluates both branches, which
      // has no effect here since neither branch has side effects.
      return DataUtilities.ExecuteSprocAddNew("proc_AddVoice3300ICPMiTAI", _CNN, new SqlParameter("@IsSMDRTraceEnabled", System.Math.Abs(bIsSMDRTraceEnabled ? 1 : 0)), new SqlParameter("@Is24HourEnabled", System.Math.Abs(bIs24HourEnabled ? 1 : 0)), new SqlParameter("@DoCreditNonAnsOutboundCalls", System.Math.Abs(bDoCreditNonAnsOutboundCalls ? 1 : 0)), new SqlParameter("@SecondsToDelayOpen", iSecondsToDelayOpen), new SqlParameter("@MaxMessagesPerSecond", iMaxMessagesPerSecond), new SqlParameter("@AutoSyncMinutes", iAutoSyncMinutes), new SqlParameter("@FKMitaiRuntimeVersion", iFKMiTAIRunTimeVersion), new SqlParameter("@SMDRComportSettings", sSMDRComportSettings), new SqlParameter("@ACDComportSettings", sACDComportSettings), new SqlParameter("@ClusterID", Interaction.IIf(sClusterID.Length == 0, DBNull.Value, sClusterID)), new SqlParameter("@FileAllACDStreamRedundantEvents", System.Math.Abs(bFileAllACDStreamRedundantEvents ? 1 : 0)), new SqlParameter("@IgnoreACDRTSeqErrorsAsRecordErrors", System.Math.Abs(bIgnoreACDRTSeqErrorsAsRecordErrors ? 1 : 0)), new SqlParameter("@BaseNodeKey", iBaseNodeKey), new SqlParameter("@IsMDREnabled", System.Math.Abs(bIsMDREnabled ? 1 : 0)), new SqlParameter("@RunInSimulationMode", System.Math.Abs(RunInSimulationMode ? 1 : 0)), new SqlParameter("@SimStartTime", SimStartTime), new SqlParameter("@SimEndTime", SimEndTime), new SqlParameter("@PBXDays", PBXDays), new SqlParameter("@SimMultiplier", SimMultiplier), new SqlParameter("@IsMiTAILive", System.Math.Abs(IsMiTaiLive ? 1 : 0)), new SqlParameter("@CalcRingState", System.Math.Abs(CalcRingState ? 1 : 0)), new SqlParameter("@MitaiPort", Interaction.IIf(MiTAIPort == 0, DBNull.Value, MiTAIPort)), new SqlParameter("@TrafficComportSettings", Interaction.IIf(string.IsNullOrEmpty(TrafficConnectivityString), DBNull.Value, TrafficConnectivityString)), new SqlParameter("@HasACDHotDesking", System.Math.Abs(HasACDHotDesking ? 1 : 0))
    ,new SqlParameter("@IPAddress_SCR1", Interaction.IIf(string.IsNullOrEmpty(IPAddress_SCR1), DBNull.Value, IPAddress_SCR1)), new SqlParameter("@IPAddress_SCR2", Interaction.IIf(string.IsNullOrEmpty(IPAddress_SCR2), DBNull.Value, IPAddress_SCR2)));
    }

    public void Update(bool bIsSMDRTraceEnabled, bool bIs24HourEnabled, bool bDoCreditNonAnsOutboundCalls, int iSecondsToDelayOpen, int iMaxMessagesPerSecond, int iAutoSyncMinutes, int iFKMiTAIRunTimeVersion, string sSMDRComportSettings, string sACDComportSettings, string sClusterID, bool bFileAllACDStreamRedundantEvents, bool bIgnoreACDRTSeqErrorsAsRecordErrors, Guid iBaseNodeKey, bool bIsMDREnabled, bool RunInSimulationMode, int SimStartTime, int SimEndTime, int PBXDays, int SimMultiplier, bool IsMiTaiLive, bool CalcRingState, int mitaiPort, string TrafficConnectivityString, bool HasACDHotDesking,
    string IPAddress_SCR1, string IPAddress_SCR2)
    {
      // Sends the same fields with the same null mapping for ClusterID, MitaiPort and the traffic
      // string; the two IP addresses at the end go as given, without the empty-to-DBNull check
      // AddNew applies. The connection is passed by ref, so DataUtilities works on this object's
      // own _CNN.
      DataUtilities.ExecuteSprocNoReturn("proc_UpdateVoice3300ICPMiTAI", ref _CNN,
      new SqlParameter("@IsSMDRTraceEnabled", System.Math.Abs(bIsSMDRTraceEnabled ? 1 : 0)),
      new SqlParameter("@Is24HourEnabled", System.Math.Abs(bIs24HourEnabled ? 1 : 0)),
      new SqlParameter("@DoCreditNonAnsOutboundCalls", System.Math.Abs(bDoCreditNonAnsOutboundCalls ? 1 : 0)),
      new SqlParameter("@SecondsToDelayOpen", iSecondsToDelayOpen),
      new SqlParameter("@MaxMessagesPerSecond", iMaxMessagesPerSecond),
      new SqlParameter("@AutoSyncMinutes", iAutoSyncMinutes),
      new SqlParameter("@FKMitaiRuntimeVersion", iFKMiTAIRunTimeVersion),
      new SqlParameter("@SMDRComportSettings", sSMDRComportSettings),
      new SqlParameter("@ACDComportSettings", sACDComportSettings),
      new SqlParameter("@ClusterID", Interaction.IIf(sClusterID.Length == 0, DBNull.Value, sClusterID)),
      new SqlParameter("@FileAllACDStreamRedundantEvents", System.Math.Abs(bFileAllACDStreamRedundantEvents ? 1 : 0)),
      new SqlParameter("@IgnoreACDRTSeqErrorsAsRecordErrors", System.Math.Abs(bIgnoreACDRTSeqErrorsAsRecordErrors ? 1 : 0)),
      new SqlParameter("@BaseNodeKey", iBaseNodeKey),
      new SqlParameter("@IsMDREnabled", System.Math.Abs(bIsMDREnabled ? 1 : 0)),
      new SqlParameter("@RunInSimulationMode", System.Math.Abs(RunInSimulationMode ? 1 : 0)),
      new SqlParameter("@SimStartTime", SimStartTime),
      new SqlParameter("@SimEndTime", SimEndTime),
      new SqlParameter("@PBXDays", PBXDays),
      new SqlParameter("@SimMultiplier", SimMultiplier),
      new SqlParameter("@IsMiTAILive", System.Math.Abs(IsMiTaiLive ? 1 : 0)),
      new SqlParameter("@CalcRingState", System.Math.Abs(CalcRingState ? 1 : 0)),
      new SqlParameter("@MitaiPort", Interaction.IIf(mitaiPort == 0, DBNull.Value, mitaiPort)),
      new SqlParameter("@TrafficComportSettings", Interaction.IIf(string.IsNullOrEmpty(TrafficConnectivityString), DBNull.Value, TrafficConnectivityString)),
      new SqlParameter("@HasACDHotDesking", System.Math.Abs(HasACDHotDesking ? 1 : 0)),
      new SqlParameter("@IPAddress_SCR1", IPAddress_SCR1), new SqlParameter("@IPAddress_SCR2", IPAddress_SCR2));
    }

    /// <summary>
    /// Only the list and single-item procedures are specific to this node type; Delete maps to the
    /// generic proc_DeleteNode, and any other kind returns null.
    /// </summary>
    protected override string GetStoredProc(BaseEnterprise.StoredProcTypes eStoredProc)
    {
  string GetStoredProcRet = default;
      switch (eStoredProc)
      {
        case BaseEnterprise.StoredProcTypes.getAll:
          GetStoredProcRet = "proc_getAllVoice3300ICPMiTAI";
          break;
        case BaseEnterprise.StoredProcTypes.Delete:
          GetStoredProcRet = "proc_DeleteNode";
          break;
        case BaseEnterprise.StoredProcTypes.getIndividual:
          GetStoredProcRet = "proc_getIndividualVoice3300ICPMiTAI";
          break;
      }
  return GetStoredProcRet;
    }
  }
}
