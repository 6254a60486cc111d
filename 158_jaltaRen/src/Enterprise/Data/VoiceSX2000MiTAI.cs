/*
 * Stores and updates the settings of a node type with twenty-seven values, covering comport
 * strings, a cluster ID, simulation timings, MiTAI address and port, redundancy and a VT100
 * connection. AddNew and Update hand the values to fixed stored procedures through DataUtilities
 * helpers on the shared _CNN connection. GetStoredProc names only the read and delete procedures.
 * Before each call, most booleans become 0 or 1, and several optional strings, as well as the
 * port, become database nulls when they are empty or zero.
 */
namespace jaltaRen.Enterprise.Data
{
    using System;
    using System.Data.SqlClient;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using jaltaRen;
    
    /// <summary>
    /// Derives directly from Node, like VoiceSX200, and defines its own insert and update with
    /// explicit procedure names.
    /// </summary>
    public class VoiceSX2000MiTAI : Node
    {
        
        /// <summary>
        /// Only forwards the connection string to Node; nothing else is set up here.
        /// </summary>
        public VoiceSX2000MiTAI(string connectionString) : 
                base(connectionString)
        {
        }
        
        /// <summary>
        /// Returns the Guid that DataUtilities.ExecuteSprocAddNew produces for
        /// proc_AddVoiceSX2000MiTAI. sClusterID and RedundantIP must be non-null because their
        /// Length is read before the call. The SMDR and ACD comport strings are passed as given,
        /// with no empty-to-null mapping.
        /// </summary>
        public System.Guid AddNew(bool bIsSMDRTraceEnabled, bool bIs24HourEnabled, bool bDoCreditNonAnsOutboundCalls, int iSecondsToDelayOpen, int iMaxMessagesPerSecond, int iAutoSyncMinutes, int iFKMiTAIRunTimeVersion, string sSMDRComportSettings, string sACDComportSettings, string sClusterID, bool bFileAllACDStreamRedundantEvents, bool bIgnoreACDRTSeqErrorsAsRecordErrors, System.Guid iBaseNodeKey, bool bIsMDREnabled, bool RunInSimulationMode, int SimStartTime, int SimEndTime, int PBXDays, int SimMultiplier, bool IsMiTaiLive, bool IsRedundant, string RedundantIP, bool CalcRingState, string MiTAI_IP, int MiTAI_Port, string TrafficConnectivityString, string VT100Connection)
        {
            // Three kinds of mapping apply. Most booleans become 1 or 0 through negate-then-Abs
            // (true gives 1, -1, 1), but IsMiTaiLive and IsRedundant are passed as raw booleans.
            // An empty cluster ID or redundant IP becomes DBNull, as do MiTAI IP, traffic and
            // VT100 strings that compare equal to empty under text comparison, which treats null
            // as empty. A port of 0 becomes DBNull, so a port of 1024 is stored as 1024 but 0 is
            // stored as null.
            return DataUtilities.ExecuteSprocAddNew("proc_AddVoiceSX2000MiTAI", _CNN,
                new System.Data.SqlClient.SqlParameter("@IsSMDRTraceEnabled", System.Math.Abs((-(bIsSMDRTraceEnabled ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@Is24HourEnabled", System.Math.Abs((-(bIs24HourEnabled ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@DoCreditNonAnsOutboundCalls", System.Math.Abs((-(bDoCreditNonAnsOutboundCalls ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@SecondsToDelayOpen", iSecondsToDelayOpen),
                new System.Data.SqlClient.SqlParameter("@MaxMessagesPerSecond", iMaxMessagesPerSecond),
                new System.Data.SqlClient.SqlParameter("@AutoSyncMinutes", iAutoSyncMinutes),
                new System.Data.SqlClient.SqlParameter("@FKMitaiRuntimeVersion", iFKMiTAIRunTimeVersion),
                new System.Data.SqlClient.SqlParameter("@SMDRComportSettings", sSMDRComportSettings),
                new System.Data.SqlClient.SqlParameter("@ACDComportSettings", sACDComportSettings),
                new System.Data.SqlClient.SqlParameter("@ClusterID", Interaction.IIf((sClusterID.Length == 0), ((object)(System.DBNull.Value)), sClusterID)),
                new System.Data.SqlClient.SqlParameter("@FileAllACDStreamRedundantEvents", System.Math.Abs((-(bFileAllACDStreamRedundantEvents ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@IgnoreACDRTSeqErrorsAsRecordErrors", System.Math.Abs((-(bIgnoreACDRTSeqErrorsAsRecordErrors ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@BaseNodeKey", iBaseNodeKey),
                new System.Data.SqlClient.SqlParameter("@IsMDREnabled", System.Math.Abs((-(bIsMDREnabled ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@RunInSimulationMode", System.Math.Abs((-(RunInSimulationMode ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@SimStartTime", SimStartTime),
                new System.Data.SqlClient.SqlParameter("@SimEndTime", SimEndTime),
                new System.Data.SqlClient.SqlParameter("@PBXDays", PBXDays),
                new System.Data.SqlClient.SqlParameter("@SimMultiplier", SimMultiplier),
                new System.Data.SqlClient.SqlParameter("@IsMiTAILive", IsMiTaiLive),
                new System.Data.SqlClient.SqlParameter("@IsRedundencyEnabled", IsRedundant),
                new System.Data.SqlClient.SqlParameter("@RedundantIP", Interaction.IIf((RedundantIP.Length == 0), ((object)(System.DBNull.Value)), RedundantIP)),
                new System.Data.SqlClient.SqlParameter("@CalcRingState", System.Math.Abs((-(CalcRingState ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@MitaiIP", Interaction.IIf(((Operators.CompareString(MiTAI_IP, string.Empty, true) == 0)), ((object)(System.DBNull.Value)), MiTAI_IP)),
                new System.Data.SqlClient.SqlParameter("@MitaiPort", Interaction.IIf((MiTAI_Port == 0), ((object)(System.DBNull.Value)), MiTAI_Port)),
                new System.Data.SqlClient.SqlParameter("@TrafficComportSettings", Interaction.IIf(((Operators.CompareString(TrafficConnectivityString, string.Empty, true) == 0)), ((object)(System.DBNull.Value)), TrafficConnectivityString)),
                new System.Data.SqlClient.SqlParameter("@VT100Connection", Interaction.IIf(((Operators.CompareString(VT100Connection, string.Empty, true) == 0)), ((object)(System.DBNull.Value)), VT100Connection)));
        }
        
        /// <summary>
        /// Takes the same twenty-seven values in the same order as AddNew and maps each one
        /// identically, sending them to proc_UpdateVoiceSX2000MiTAI with no return value.
        /// </summary>
        public void Update(bool bIsSMDRTraceEnabled, bool bIs24HourEnabled, bool bDoCreditNonAnsOutboundCalls, int iSecondsToDelayOpen, int iMaxMessagesPerSecond, int iAutoSyncMinutes, int iFKMiTAIRunTimeVersion, string sSMDRComportSettings, string sACDComportSettings, string sClusterID, bool bFileAllACDStreamRedundantEvents, bool bIgnoreACDRTSeqErrorsAsRecordErrors, System.Guid iBaseNodeKey, bool bIsMDREnabled, bool RunInSimulationMode, int SimStartTime, int SimEndTime, int PBXDays, int SimMultiplier, bool IsMiTaiLive, bool IsRedundant, string RedundantIP, bool CalcRingState, string MiTAI_IP, int MiTAI_Port, string TrafficConnectivityString, string VT100Connection)
        {
            // _CNN is passed by reference, so the helper may reassign the shared connection field.
            // Interaction.IIf is an ordinary function, so both of its branches are evaluated
            // before it picks one. Its result is always an object, which is why DBNull.Value is
            // cast to object.
            DataUtilities.ExecuteSprocNoReturn("proc_UpdateVoiceSX2000MiTAI", ref _CNN,
                new System.Data.SqlClient.SqlParameter("@IsSMDRTraceEnabled", System.Math.Abs((-(bIsSMDRTraceEnabled ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@Is24HourEnabled", System.Math.Abs((-(bIs24HourEnabled ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@DoCreditNonAnsOutboundCalls", System.Math.Abs((-(bDoCreditNonAnsOutboundCalls ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@SecondsToDelayOpen", iSecondsToDelayOpen),
                new System.Data.SqlClient.SqlParameter("@MaxMessagesPerSecond", iMaxMessagesPerSecond),
                new System.Data.SqlClient.SqlParameter("@AutoSyncMinutes", iAutoSyncMinutes),
                new System.Data.SqlClient.SqlParameter("@FKMitaiRuntimeVersion", iFKMiTAIRunTimeVersion),
                new System.Data.SqlClient.SqlParameter("@SMDRComportSettings", sSMDRComportSettings),
                new System.Data.SqlClient.SqlParameter("@ACDComportSettings", sACDComportSettings),
                new System.Data.SqlClient.SqlParameter("@ClusterID", Interaction.IIf((sClusterID.Length == 0), ((object)(System.DBNull.Value)), sClusterID)),
                new System.Data.SqlClient.SqlParameter("@FileAllACDStreamRedundantEvents", System.Math.Abs((-(bFileAllACDStreamRedundantEvents ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@IgnoreACDRTSeqErrorsAsRecordErrors", System.Math.Abs((-(bIgnoreACDRTSeqErrorsAsRecordErrors ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@BaseNodeKey", iBaseNodeKey),
                new System.Data.SqlClient.SqlParameter("@IsMDREnabled", System.Math.Abs((-(bIsMDREnabled ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@RunInSimulationMode", System.Math.Abs((-(RunInSimulationMode ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@SimStartTime", SimStartTime),
                new System.Data.SqlClient.SqlParameter("@SimEndTime", SimEndTime),
                new System.Data.SqlClient.SqlParameter("@PBXDays", PBXDays),
                new System.Data.SqlClient.SqlParameter("@SimMultiplier", SimMultiplier),
                new System.Data.SqlClient.SqlParameter("@IsMiTAILive", IsMiTaiLive),
                new System.Data.SqlClient.SqlParameter("@IsRedundencyEnabled", IsRedundant),
                new System.Data.SqlClient.SqlParameter("@RedundantIP", Interaction.IIf((RedundantIP.Length == 0), ((object)(System.DBNull.Value)), RedundantIP)),
                new System.Data.SqlClient.SqlParameter("@CalcRingState", System.Math.Abs((-(CalcRingState ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@MitaiIP", Interaction.IIf(((Operators.CompareString(MiTAI_IP, string.Empty, true) == 0)), ((object)(System.DBNull.Value)), MiTAI_IP)),
                new System.Data.SqlClient.SqlParameter("@MitaiPort", Interaction.IIf((MiTAI_Port == 0), ((object)(System.DBNull.Value)), MiTAI_Port)),
                new System.Data.SqlClient.SqlParameter("@TrafficComportSettings", Interaction.IIf(((Operators.CompareString(TrafficConnectivityString, string.Empty, true) == 0)), ((object)(System.DBNull.Value)), TrafficConnectivityString)),
                new System.Data.SqlClient.SqlParameter("@VT100Connection", Interaction.IIf(((Operators.CompareString(VT100Connection, string.Empty, true) == 0)), ((object)(System.DBNull.Value)), VT100Connection)));
        }
        
        /// <summary>
        /// Returns a name only for getAll, Delete and getIndividual. AddNew and Update fall through
        /// to the empty string, since neither method of this class looks its name up through this
        /// mapping.
        /// </summary>
        protected override string GetStoredProc(BaseEnterprise.StoredProcTypes eStoredProc)
        {
            // Empty string is the result for any kind left unmatched.
            string strSproc = "";
            switch (eStoredProc)
            {
                case BaseEnterprise.StoredProcTypes.getAll:
                    strSproc = "proc_getAllVoiceSX2000MiTAI";
                    break;
                // Delete maps to the same proc_DeleteNode procedure used by the other node types,
                // so removal needs no per-type procedure.
                case BaseEnterprise.StoredProcTypes.Delete:
                    strSproc = "proc_DeleteNode";
                    break;
                case BaseEnterprise.StoredProcTypes.getIndividual:
                    strSproc = "proc_getIndividualVoiceSX2000MiTAI";
                    break;
            }
            return strSproc;
        }
    }
}
