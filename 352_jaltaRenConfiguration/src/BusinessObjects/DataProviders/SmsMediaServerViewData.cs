/*
 * Describes one row of the SMS media server view. A per-type table template is built once and
 * shared, GetDataTableTemplate returns empty copies, and the constructor forwards its arguments to
 * BaseViewData as one ordered object array. Up to EnableDeleteAgentSent it follows the mail view's
 * sequence. After that it has SMS-specific values.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Sql = Microsoft.SqlServer;

namespace jaltaRen.Configuration.BusinessObjects.DataProviders
{
    /// <summary>
    /// Compared with the mail view, this row has SmsProvider and SessionIdleTimer. It has no mail
    /// server list or case and ticket number settings.
    /// </summary>
    internal class SmsMediaServerViewData : BaseViewData
    {
        #region " Generated - do not modify "

        /// <summary>
        /// Created once from typeof(SmsMediaServerViewData). Copying this line elsewhere without
        /// changing the typeof argument would reuse this view's template.
        /// </summary>
        private static readonly DataTable DataTableTemplate = GenerateDataTableTemplate((typeof(SmsMediaServerViewData)));

        /// <summary>
        /// Returns a fresh, empty table shaped like the template.
        /// </summary>
        public static DataTable GetDataTableTemplate()
        {
            // Clone copies schema and constraints but no rows, so the shared template never gains
            // callers' data.
            return (DataTableTemplate).Clone();
        }

        /// <summary>
        /// The array literal mirrors the parameter sequence exactly. SmsProvider sits before the
        /// three routing workflow Guids, and SessionIdleTimer sits after them. A new column has to
        /// be placed at the same spot in both lists.
        /// </summary>
        public SmsMediaServerViewData(Guid Pkey, int NodeID, string Name, DateTime LastModified, string IPAddress, int FKAuditHoldingCallsAfterXXSecs, int FKAuditPrimeLineCallsAfterXXSecs, int FKAuditSecondaryLineCallsAfterXXSecs, bool IgnoreAllAgentSecondaryLines, int FKNodeType, Guid FKSite, Guid FKComputerName, DateTime DateAssigned, Guid CallCosting_DefaultCarrierPlanID, Guid FKClusterName, Guid FKFailOver, int MediaServerController, string UserName, string Password, DateTime CreatedOn, string CreatedBy, DateTime ModifiedOn, string ModifiedBy, int DefaultCOR, string PrefixDigits, string PostfixDigits, Guid FkCountry, Guid FkAreaCode, int MinimumDigits, int MaximumDigits, bool IsLicensedForVoice, bool IsLicensedForCallAccounting, string CallRecorderType, string CallRecorderConnectionInfo, int AgentRingingStateTime, string OutboundDialingPrefix, string SilentMonitor, int IPPort, bool IsHistorical, bool EnabledForAlarms, bool IsTraceReportingEnabled, bool Is24HourEnabled, bool MkbDndStartOnlyAfterCallIsOver, int DeleteAgentSentOlderThan, bool EnableDeleteAgentSent, string SmsProvider, Guid FKInboundRoutingWorkflow, Guid FKOutboundRoutingWorkflow, Guid FKResponseRoutingWorkflow, int SessionIdleTimer, bool AllowAgentPreview, string ReplyTemplateLocation, bool CloudlinkEnabled)
            : base(new object[] { Pkey, NodeID, Name, LastModified, IPAddress, FKAuditHoldingCallsAfterXXSecs, FKAuditPrimeLineCallsAfterXXSecs, FKAuditSecondaryLineCallsAfterXXSecs, IgnoreAllAgentSecondaryLines, FKNodeType, FKSite, FKComputerName, DateAssigned, CallCosting_DefaultCarrierPlanID, FKClusterName, FKFailOver, MediaServerController, UserName, Password, CreatedOn, CreatedBy, ModifiedOn, ModifiedBy, DefaultCOR, PrefixDigits, PostfixDigits, FkCountry, FkAreaCode, MinimumDigits, MaximumDigits, IsLicensedForVoice, IsLicensedForCallAccounting, CallRecorderType, CallRecorderConnectionInfo, AgentRingingStateTime, OutboundDialingPrefix, SilentMonitor, IPPort, IsHistorical, EnabledForAlarms, IsTraceReportingEnabled, Is24HourEnabled, MkbDndStartOnlyAfterCallIsOver, DeleteAgentSentOlderThan, EnableDeleteAgentSent, SmsProvider, FKInboundRoutingWorkflow, FKOutboundRoutingWorkflow, FKResponseRoutingWorkflow, SessionIdleTimer, AllowAgentPreview, ReplyTemplateLocation, CloudlinkEnabled})
        {
        }

        #endregion
    }
}
