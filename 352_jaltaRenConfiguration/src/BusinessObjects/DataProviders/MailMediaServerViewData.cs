/*
 * Describes one row of the mail media server view. A per-type table template is built once and
 * shared, GetDataTableTemplate returns empty copies, and the constructor forwards its arguments to
 * BaseViewData as one ordered object array. Its leading values follow the SMS view up to
 * DeleteAgentSentOlderThan and EnableDeleteAgentSent. After that come the mail-specific ones.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Sql = Microsoft.SqlServer;

namespace jaltaRen.Configuration.BusinessObjects.DataProviders
{
    /// <summary>
    /// Compared with the SMS view, this row has ActiveMailServers, CaseNumberPrefix,
    /// TicketNumberPrefix and AutoCaseTicketNumberGeneration. It has no SmsProvider or
    /// SessionIdleTimer.
    /// </summary>
    internal class MailMediaServerViewData : BaseViewData
    {
        #region " Generated - do not modify "

        /// <summary>
        /// Created once from typeof(MailMediaServerViewData) and reused by every caller. A copy of
        /// this line in another class needs its typeof argument changed.
        /// </summary>
        private static readonly DataTable DataTableTemplate = GenerateDataTableTemplate((typeof(MailMediaServerViewData)));

        /// <summary>
        /// Returns a new empty table with the template's columns for the caller to fill.
        /// </summary>
        public static DataTable GetDataTableTemplate()
        {
            // Clone copies schema and constraints but not rows, which keeps the static template
            // unchanged whatever callers do with the copy.
            return (DataTableTemplate).Clone();
        }

        /// <summary>
        /// The parameters and the array literal list the same values in the same sequence. The
        /// three routing workflow Guids stay together, and CloudlinkEnabled is last. Keep the two
        /// lists aligned when adding a column.
        /// </summary>
        public MailMediaServerViewData(Guid Pkey, int NodeID, string Name, DateTime LastModified, string IPAddress, int FKAuditHoldingCallsAfterXXSecs, int FKAuditPrimeLineCallsAfterXXSecs, int FKAuditSecondaryLineCallsAfterXXSecs, bool IgnoreAllAgentSecondaryLines, int FKNodeType, Guid FKSite, Guid FKComputerName, DateTime DateAssigned, Guid CallCosting_DefaultCarrierPlanID, Guid FKClusterName, Guid FKFailOver, int MediaServerController, string UserName, string Password, DateTime CreatedOn, string CreatedBy, DateTime ModifiedOn, string ModifiedBy, int DefaultCOR, string PrefixDigits, string PostfixDigits, Guid FkCountry, Guid FkAreaCode, int MinimumDigits, int MaximumDigits, bool IsLicensedForVoice, bool IsLicensedForCallAccounting, string CallRecorderType, string CallRecorderConnectionInfo, int AgentRingingStateTime, string OutboundDialingPrefix, string SilentMonitor, int IPPort, bool IsHistorical, bool EnabledForAlarms, bool IsTraceReportingEnabled, bool Is24HourEnabled, bool MkbDndStartOnlyAfterCallIsOver, int DeleteAgentSentOlderThan, bool EnableDeleteAgentSent, string ActiveMailServers, Guid FKInboundRoutingWorkflow, Guid FKOutboundRoutingWorkflow, Guid FKResponseRoutingWorkflow, string CaseNumberPrefix, string TicketNumberPrefix, bool AllowAgentPreview, string ReplyTemplateLocation, bool AutoCaseTicketNumberGeneration, bool CloudlinkEnabled)
            : base(new object[] { Pkey, NodeID, Name, LastModified, IPAddress, FKAuditHoldingCallsAfterXXSecs, FKAuditPrimeLineCallsAfterXXSecs, FKAuditSecondaryLineCallsAfterXXSecs, IgnoreAllAgentSecondaryLines, FKNodeType, FKSite, FKComputerName, DateAssigned, CallCosting_DefaultCarrierPlanID, FKClusterName, FKFailOver, MediaServerController, UserName, Password, CreatedOn, CreatedBy, ModifiedOn, ModifiedBy, DefaultCOR, PrefixDigits, PostfixDigits, FkCountry, FkAreaCode, MinimumDigits, MaximumDigits, IsLicensedForVoice, IsLicensedForCallAccounting, CallRecorderType, CallRecorderConnectionInfo, AgentRingingStateTime, OutboundDialingPrefix, SilentMonitor, IPPort, IsHistorical, EnabledForAlarms, IsTraceReportingEnabled, Is24HourEnabled, MkbDndStartOnlyAfterCallIsOver, DeleteAgentSentOlderThan, EnableDeleteAgentSent, ActiveMailServers, FKInboundRoutingWorkflow, FKOutboundRoutingWorkflow, FKResponseRoutingWorkflow, CaseNumberPrefix, TicketNumberPrefix, AllowAgentPreview, ReplyTemplateLocation, AutoCaseTicketNumberGeneration, CloudlinkEnabled})
        {
        }

        #endregion
    }
}
