/*
 * Stores and updates the settings of one node type by passing fifteen values to fixed stored
 * procedures through DataUtilities helpers, instead of the command-building code Sixty150MCC uses.
 * Booleans are turned into 0 or 1, and certain empty strings are turned into database nulls before
 * the call. GetStoredProc maps only the read and delete kinds. The insert and update procedure
 * names are written directly into AddNew and Update.
 */
namespace jaltaRen.Enterprise.Data
{
    using System;
    using System.Data.SqlClient;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using jaltaRen;
    
    /// <summary>
    /// Derives straight from Node, so it inherits no AddNew or Update from Sixty150MCC and defines
    /// its own.
    /// </summary>
    public class VoiceSX200 : Node
    {
        
        public VoiceSX200(string connectionString) : 
                base(connectionString)
        {
        }
        
        /// <summary>
        /// Returns whatever Guid DataUtilities.ExecuteSprocAddNew yields for proc_AddVoiceSX200 on
        /// the shared _CNN connection. sClusterID must not be null because its Length is read, and
        /// an empty cluster ID is stored as a database null. The traffic string is sent as given,
        /// even when empty.
        /// </summary>
        public System.Guid AddNew(bool bIsSMDRTraceEnabled, bool bIs24HourEnabled, bool bDoCreditNonAnsOutboundCalls, bool bIsMDREnabled, string sSMDRComportSettings, System.Guid iBaseNodeKey, bool RunInSimulationMode, int SimStartTime, int SimEndTime, int PBXDays, int SimMultiplier, bool CalcRingState, string TrafficConnectivityString, string sClusterID, bool bIs24HourClockFormat)
        {
            // Each boolean becomes 1 or 0 through the negate-then-Abs pattern; for example, true
            // gives 1, then -1, then 1. Integers and the key pass through unchanged.
            return DataUtilities.ExecuteSprocAddNew("proc_AddVoiceSX200", _CNN,
                new System.Data.SqlClient.SqlParameter("@IsSMDRTraceEnabled", System.Math.Abs((-(bIsSMDRTraceEnabled ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@Is24HourEnabled", System.Math.Abs((-(bIs24HourEnabled ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@DoCreditNonAnsOutboundCalls", System.Math.Abs((-(bDoCreditNonAnsOutboundCalls ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@IsMDREnabled", System.Math.Abs((-(bIsMDREnabled ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@SMDRComportSettings", sSMDRComportSettings),
                new System.Data.SqlClient.SqlParameter("@BaseNodeKey", iBaseNodeKey),
                new System.Data.SqlClient.SqlParameter("@RunInSimulationMode", System.Math.Abs((-(RunInSimulationMode ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@SimStartTime", SimStartTime),
                new System.Data.SqlClient.SqlParameter("@SimEndTime", SimEndTime),
                new System.Data.SqlClient.SqlParameter("@PBXDays", PBXDays),
                new System.Data.SqlClient.SqlParameter("@SimMultiplier", SimMultiplier),
                new System.Data.SqlClient.SqlParameter("@CalcRingState", System.Math.Abs((-(CalcRingState ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@TrafficComportSettings", (TrafficConnectivityString)),
                new System.Data.SqlClient.SqlParameter("@ClusterID", Interaction.IIf((sClusterID.Length == 0), ((object)(System.DBNull.Value)), sClusterID)),
                new System.Data.SqlClient.SqlParameter("@Is24HourClockFormat", System.Math.Abs((-(bIs24HourClockFormat ? 1 : 0)))));
        }
        
        /// <summary>
        /// Takes the same fifteen values as AddNew, in the same order, and returns nothing.
        /// </summary>
        public void Update(bool bIsSMDRTraceEnabled, bool bIs24HourEnabled, bool bDoCreditNonAnsOutboundCalls, bool bIsMDREnabled, string sSMDRComportSettings, System.Guid iBaseNodeKey, bool RunInSimulationMode, int SimStartTime, int SimEndTime, int PBXDays, int SimMultiplier, bool CalcRingState, string TrafficConnectivityString, string sClusterID, bool bIs24HourClockFormat)
        {
            // _CNN is passed by reference, so the helper can reassign the shared connection field.
            // Unlike AddNew, an empty traffic string is stored as a database null here.
            // CompareString with text comparison treats a null string as empty too, so a null
            // traffic string also becomes a database null.
            DataUtilities.ExecuteSprocNoReturn("proc_UpdateVoiceSX200", ref _CNN,
                new System.Data.SqlClient.SqlParameter("@IsSMDRTraceEnabled", System.Math.Abs((-(bIsSMDRTraceEnabled ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@Is24HourEnabled", System.Math.Abs((-(bIs24HourEnabled ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@DoCreditNonAnsOutboundCalls", System.Math.Abs((-(bDoCreditNonAnsOutboundCalls ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@IsMDREnabled", System.Math.Abs((-(bIsMDREnabled ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@SMDRComportSettings", (sSMDRComportSettings)),
                new System.Data.SqlClient.SqlParameter("@BaseNodeKey", (iBaseNodeKey)),
                new System.Data.SqlClient.SqlParameter("@RunInSimulationMode", System.Math.Abs((-(RunInSimulationMode ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@SimStartTime", SimStartTime),
                new System.Data.SqlClient.SqlParameter("@SimEndTime", SimEndTime),
                new System.Data.SqlClient.SqlParameter("@PBXDays", PBXDays),
                new System.Data.SqlClient.SqlParameter("@SimMultiplier", SimMultiplier),
                new System.Data.SqlClient.SqlParameter("@CalcRingState", System.Math.Abs((-(CalcRingState ? 1 : 0)))),
                new System.Data.SqlClient.SqlParameter("@TrafficComportSettings", Interaction.IIf(((Operators.CompareString(TrafficConnectivityString, string.Empty, true) == 0)), ((object)(System.DBNull.Value)), TrafficConnectivityString)),
                new System.Data.SqlClient.SqlParameter("@ClusterID", Interaction.IIf((sClusterID.Length == 0), ((object)(System.DBNull.Value)), sClusterID)),
                new System.Data.SqlClient.SqlParameter("@Is24HourClockFormat", System.Math.Abs((-(bIs24HourClockFormat ? 1 : 0)))));
        }
        
        /// <summary>
        /// Has no AddNew or Update case, so it returns the empty string for those kinds. AddNew and
        /// Update in this class do not consult it.
        /// </summary>
        protected override string GetStoredProc(BaseEnterprise.StoredProcTypes eStoredProc)
        {
            // Default for any kind without a case.
            string strSproc = "";
            switch (eStoredProc)
            {
                case BaseEnterprise.StoredProcTypes.getAll:
                    strSproc = "proc_getAllVoiceSX200";
                    break;
                case BaseEnterprise.StoredProcTypes.Delete:
                    strSproc = "proc_DeleteNode";
                    break;
                case BaseEnterprise.StoredProcTypes.getIndividual:
                    strSproc = "proc_getIndividualSX200";
                    break;
            }
            return strSproc;
        }
    }
}
