/*
 * Describes one row of the Callator 5000 media server view as an ordered set of values. A static
 * table template is built once from this type, and callers get empty copies of it through
 * GetDataTableTemplate. The constructor packs its arguments into one object array for
 * BaseViewData. The parameter list and the array literal name the same values in the same
 * sequence, so adding, removing or moving a column means editing both lists in step.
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
    /// Row data for the Callator 5000 media server view. It carries serial port settings, a
    /// connection string and the RunSimulation values.
    /// </summary>
    internal class Callator5000MediaServerViewData : BaseViewData
    {
        #region " Generated - do not modify "

        /// <summary>
        /// Built once, when the type is first initialized, by passing this class's own Type to
        /// GenerateDataTableTemplate, and then shared by every caller in the process. If this line
        /// is copied into another view class, the typeof argument must change as well, or that
        /// class would be given this view's template.
        /// </summary>
        private static readonly DataTable DataTableTemplate = GenerateDataTableTemplate((typeof(Callator5000MediaServerViewData)));

        /// <summary>
        /// Gives each caller its own table shaped like the shared template, so a caller can fill or
        /// alter it without touching the static instance.
        /// </summary>
        public static DataTable GetDataTableTemplate()
        {
            // DataTable.Clone copies the structure, schema and constraints but no rows, so the
            // result starts empty. Returning DataTableTemplate itself would let one caller's rows
            // or column edits show up in every later call.
            return (DataTableTemplate).Clone();
        }

        /// <summary>
        /// The array order must match the template column order. Here EnabledForAlarms comes before
        /// IsHistorical, the reverse of the mail, SMS and Elderix 3300 views, so do not copy the
        /// parameter order between these classes.
        /// </summary>
        public Callator5000MediaServerViewData(Guid Pkey, int NodeID, string Name, DateTime LastModified, string IPAddress, int FKAuditHoldingCallsAfterXXSecs, int FKAuditPrimeLineCallsAfterXXSecs, int FKAuditSecondaryLineCallsAfterXXSecs, bool IgnoreAllAgentSecondaryLines, int FKNodeType, Guid FKSite, Guid FKComputerName, DateTime DateAssigned, Guid CallCosting_DefaultCarrierPlanID, Guid FKClusterName, Guid FKFailOver, int MediaServerController, string UserName, string Password, DateTime CreatedOn, string CreatedBy, DateTime ModifiedOn, string ModifiedBy, int DefaultCOR, string PrefixDigits, string PostfixDigits, Guid FkCountry, Guid FkAreaCode, int MinimumDigits, int MaximumDigits, bool IsLicensedForVoice, bool IsLicensedForCallAccounting, string CallRecorderType, string CallRecorderConnectionInfo, int AgentRingingStateTime, string OutboundDialingPrefix, string SilentMonitor, int IPPort, bool EnabledForAlarms, bool IsHistorical, bool IsTraceEnabled, bool Is24HourEnabled, bool IsMDREnabled, bool IsTraceReportingEnabled, string TrafficComportSettings, string ACDComportSettings, string SMDRComportSettings, bool DoCreditNonAnsOutboundCalls, string ConnectionString, string GatewayID, bool FileAllACDStreamRedundantEvents, bool IgnoreStreamSequenceNumberErrors, Guid FKNode, int RunSimulationForThisManyPBXDays, int RunSimulationSpeedAtThisMultiplier, int RunSimulationStartTime, int RunSimulationEndTime, bool RunInSimulationMode, bool CalcRingState, bool MkbDndStartOnlyAfterCallIsOver, int DataAlarmTimeOutMinutes, Guid FKSchedule, bool AllowAgentPreview, bool CloudlinkEnabled)
            : base(new object[] { Pkey, NodeID, Name, LastModified, IPAddress, FKAuditHoldingCallsAfterXXSecs, FKAuditPrimeLineCallsAfterXXSecs, FKAuditSecondaryLineCallsAfterXXSecs, IgnoreAllAgentSecondaryLines, FKNodeType, FKSite, FKComputerName, DateAssigned, CallCosting_DefaultCarrierPlanID, FKClusterName, FKFailOver, MediaServerController, UserName, Password, CreatedOn, CreatedBy, ModifiedOn, ModifiedBy, DefaultCOR, PrefixDigits, PostfixDigits, FkCountry, FkAreaCode, MinimumDigits, MaximumDigits, IsLicensedForVoice, IsLicensedForCallAccounting, CallRecorderType, CallRecorderConnectionInfo, AgentRingingStateTime, OutboundDialingPrefix, SilentMonitor, IPPort, EnabledForAlarms, IsHistorical, IsTraceEnabled, Is24HourEnabled, IsMDREnabled, IsTraceReportingEnabled, TrafficComportSettings, ACDComportSettings, SMDRComportSettings, DoCreditNonAnsOutboundCalls, ConnectionString, GatewayID, FileAllACDStreamRedundantEvents, IgnoreStreamSequenceNumberErrors, FKNode, RunSimulationForThisManyPBXDays, RunSimulationSpeedAtThisMultiplier, RunSimulationStartTime, RunSimulationEndTime, RunInSimulationMode, CalcRingState, MkbDndStartOnlyAfterCallIsOver, DataAlarmTimeOutMinutes, FKSchedule, AllowAgentPreview, CloudlinkEnabled})
        {
        }

        #endregion
    }
}
