/*
 * Describes one row of the Elderix 3300 media server view. A per-type table template is built
 * once, callers get empty copies of it, and the constructor passes its arguments to BaseViewData
 * as one object array. The start of the list matches the other media server views up to IPPort.
 * After that it has its own sequence of MiTAI, SCR address, cluster, sync and simulation values,
 * so its tail cannot be copied from another view.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Microsoft.SqlServer.Server;
using Sql = Microsoft.SqlServer;
using SqlClient = Microsoft.SqlServer;

namespace jaltaRen.Configuration.BusinessObjects.DataProviders
{
    /// <summary>
    /// Row data for the Elderix 3300 media server view. It has the most columns of these views,
    /// including MiTAI, SCR address, cluster and sync values.
    /// </summary>
    internal class Elderix3300MediaServerViewData : BaseViewData
    {
        #region " Generated - do not modify "

        /// <summary>
        /// Computed once per type from typeof(Elderix3300MediaServerViewData) and shared by all
        /// callers. Copying this line to another class without changing the typeof argument would
        /// give that class this view's columns.
        /// </summary>
        private static readonly DataTable DataTableTemplate = GenerateDataTableTemplate((typeof(Elderix3300MediaServerViewData)));

        /// <summary>
        /// Returns a fresh table with the template's shape, so callers can add rows without
        /// changing the shared one.
        /// </summary>
        public static DataTable GetDataTableTemplate()
        {
            // Clone copies columns, schema and constraints but no rows, so every call gets an
            // empty table.
            return (DataTableTemplate).Clone();
        }

        /// <summary>
        /// The parameter list and the array literal must stay in the same sequence. Here
        /// IsHistorical comes before EnabledForAlarms, IPAddress_SCR2 comes before IPAddress_SCR1,
        /// and IsTraceReportingEnabled sits near the end. Keep these positions as written rather
        /// than reordering them by name or to match a sibling view. Value types such as Guid, int,
        /// bool and DateTime are boxed as they go into the object array.
        /// </summary>
        public Elderix3300MediaServerViewData(Guid Pkey, int NodeID, string Name, DateTime LastModified, string IPAddress, int FKAuditHoldingCallsAfterXXSecs, int FKAuditPrimeLineCallsAfterXXSecs, int FKAuditSecondaryLineCallsAfterXXSecs, bool IgnoreAllAgentSecondaryLines, int FKNodeType, Guid FKSite, Guid FKComputerName, DateTime DateAssigned, Guid CallCosting_DefaultCarrierPlanID, Guid FKClusterName, Guid FKFailOver, int MediaServerController, string UserName, string Password, DateTime CreatedOn, string CreatedBy, DateTime ModifiedOn, string ModifiedBy, int DefaultCOR, string PrefixDigits, string PostfixDigits, Guid FkCountry, Guid FkAreaCode, int MinimumDigits, int MaximumDigits, bool IsLicensedForVoice, bool IsLicensedForCallAccounting, string CallRecorderType, string CallRecorderConnectionInfo, int AgentRingingStateTime, string OutboundDialingPrefix, string SilentMonitor, int IPPort, bool IsHistorical, bool EnabledForAlarms, bool Is24HourEnabled, bool IsMDREnabled, bool DoCreditNonAnsOutboundCalls, int SecondsToDelayOpen, int MaxMessagePerSecond, int FKAutoSyncMinutes, int FKMiTAIRunTimeVersion, string SMDRComportSettings, string ACDComportSettings, string ClusterID, bool FileAllACDStreamRedundantEvents, bool IgnoreACDRTSeqErrorsAsRecordErrors, Guid FKNode, bool RunSimulationMiTAIIsConnected, int RunSimulationForThisManyPBXDays, int RunSimulationSpeedAtThisMultiplier, int RunSimulationStartTime, int RunSimulationEndTime, bool RunInSimulationMode, bool CalcRingState, int MiTAIPort, string TrafficComportSettings, bool HasACDHotDesking, string IPAddress_SCR2, string IPAddress_SCR1, int MaxMitaiMonitors, string ClusterIdDigits, bool MkbDndStartOnlyAfterCallIsOver, int FKNodeFamily, bool IsInGdmMode, string PbxVersion, bool MisyncSkipSync, DateTime MisyncLastSyncTime, int DataAlarmTimeOutMinutes, Guid FKSchedule, int MaxWorkTimerSeconds, bool IsTraceReportingEnabled, bool AllowAgentPreview, bool CloudlinkEnabled)
            : base(new object[] { Pkey, NodeID, Name, LastModified, IPAddress, FKAuditHoldingCallsAfterXXSecs, FKAuditPrimeLineCallsAfterXXSecs, FKAuditSecondaryLineCallsAfterXXSecs, IgnoreAllAgentSecondaryLines, FKNodeType, FKSite, FKComputerName, DateAssigned, CallCosting_DefaultCarrierPlanID, FKClusterName, FKFailOver, MediaServerController, UserName, Password, CreatedOn, CreatedBy, ModifiedOn, ModifiedBy, DefaultCOR, PrefixDigits, PostfixDigits, FkCountry, FkAreaCode, MinimumDigits, MaximumDigits, IsLicensedForVoice, IsLicensedForCallAccounting, CallRecorderType, CallRecorderConnectionInfo, AgentRingingStateTime, OutboundDialingPrefix, SilentMonitor, IPPort, IsHistorical, EnabledForAlarms, Is24HourEnabled, IsMDREnabled, DoCreditNonAnsOutboundCalls, SecondsToDelayOpen, MaxMessagePerSecond, FKAutoSyncMinutes, FKMiTAIRunTimeVersion, SMDRComportSettings, ACDComportSettings, ClusterID, FileAllACDStreamRedundantEvents, IgnoreACDRTSeqErrorsAsRecordErrors, FKNode, RunSimulationMiTAIIsConnected, RunSimulationForThisManyPBXDays, RunSimulationSpeedAtThisMultiplier, RunSimulationStartTime, RunSimulationEndTime, RunInSimulationMode, CalcRingState, MiTAIPort, TrafficComportSettings, HasACDHotDesking, IPAddress_SCR2, IPAddress_SCR1, MaxMitaiMonitors, ClusterIdDigits, MkbDndStartOnlyAfterCallIsOver, FKNodeFamily, IsInGdmMode, PbxVersion, MisyncSkipSync, MisyncLastSyncTime, DataAlarmTimeOutMinutes, FKSchedule, MaxWorkTimerSeconds, IsTraceReportingEnabled, AllowAgentPreview, CloudlinkEnabled})
        {
        }

        #endregion
    }
}
