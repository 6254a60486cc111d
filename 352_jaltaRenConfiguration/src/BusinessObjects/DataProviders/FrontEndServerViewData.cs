/*
 * Describes one row of the front-end server view. It follows the same pattern as the media server
 * views: a per-type template built once, empty copies handed out, and constructor arguments passed
 * on as one ordered object array. Its column set differs from theirs, so none of their parameter
 * lists can be reused here.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Sql = Microsoft.SqlServer;

namespace jaltaRen.Configuration.BusinessObjects.DataProviders
{
    /// <summary>
    /// Unlike the media server views, this row has no IPAddress, IPPort, call recorder or comport
    /// columns. It has Port, DataStreamPort, ListenerPort and CommunicatorClientPort instead, along
    /// with the presence and routing settings.
    /// </summary>
    internal class FrontEndServerViewData : BaseViewData
    {
        #region " Generated - do not modify "

        /// <summary>
        /// Built once from this class's own Type and shared across all callers. The typeof argument
        /// is the only thing tying the template to this view.
        /// </summary>
        private static readonly DataTable DataTableTemplate = GenerateDataTableTemplate((typeof(FrontEndServerViewData)));

        /// <summary>
        /// Hands each caller a separate empty table with the template's columns.
        /// </summary>
        public static DataTable GetDataTableTemplate()
        {
            // DataTable.Clone copies structure and constraints without rows, so callers never
            // write into the shared template.
            return (DataTableTemplate).Clone();
        }

        /// <summary>
        /// The array literal repeats the parameters in the same sequence, and that sequence has to
        /// be kept. The presence settings come in pairs, a bool flag followed by its Guid code:
        /// Busy and DND come before CommunicatorClientPort, while Away and Transition come after
        /// ListenerPort. Adding a new column means inserting it at the same position in both lists.
        /// </summary>
        public FrontEndServerViewData(Guid Pkey, int NodeID, string Name, DateTime LastModified, int FKAuditHoldingCallsAfterXXSecs, int FKAuditPrimeLineCallsAfterXXSecs, int FKAuditSecondaryLineCallsAfterXXSecs, bool IgnoreAllAgentSecondaryLines, int FKNodeType, Guid FKSite, Guid FKComputerName, DateTime DateAssigned, Guid CallCosting_DefaultCarrierPlanID, Guid FKClusterName, Guid FKFailOver, int MediaServerController, string UserName, string Password, DateTime CreatedOn, string CreatedBy, DateTime ModifiedOn, string ModifiedBy, int DefaultCOR, string PrefixDigits, string PostfixDigits, Guid FkCountry, Guid FkAreaCode, int MinimumDigits, int MaximumDigits, bool IsLicensedForVoice, bool IsLicensedForCallAccounting, int AgentRingingStateTime, string OutboundDialingPrefix, bool IsHistorical, bool EnabledForAlarms, int DataAlarmTimeOutMinutes, Guid FKSchedule, bool AllowAgentPreview, bool Is24HourEnabled, bool DoCreditNonAnsOutboundCalls, bool FileAllACDStreamRedundantEvents, bool MkbDndStartOnlyAfterCallIsOver, int Port, bool Routable, string TrustedserviceDN, string TrustedServiceType, string ServerVersion, bool OCSPresenceBusyEnabled, Guid OCSPresenceBusyCode, bool OCSPresenceDNDEnabled, Guid OCSPresenceDNDCode, int CommunicatorClientPort, string CallContextURL, string PoolFQDN, string DomainFQDN, bool ApplicationEnabled, bool ApplicationMarkedCritical, bool IsTraceReportingEnabled, int DefaultQueueWorkTimer, int DefaultRequeueTimer, int UpdatesStartTime, int UpdatesEndTime, int MaximumNumberOfForwardHops, bool AutoLogAgentsWhenIdle, bool RecordUnknownDNIS, int DataStreamPort, int ListenerPort, bool OCSPresenceAwayEnabled, Guid OCSPresenceAwayCode, bool OCSPresenceTransitionEnabled, Guid OCSPresenceTransitionCode, int RingBackTimeout, Guid RecordedAnnouncement, bool EnableCustomRinging, bool IsAvailable, Guid FKResponseRoutingWorkflow, int MediaState)
            : base(new object[] { Pkey, NodeID, Name, LastModified, FKAuditHoldingCallsAfterXXSecs, FKAuditPrimeLineCallsAfterXXSecs, FKAuditSecondaryLineCallsAfterXXSecs, IgnoreAllAgentSecondaryLines, FKNodeType, FKSite, FKComputerName, DateAssigned, CallCosting_DefaultCarrierPlanID, FKClusterName, FKFailOver, MediaServerController, UserName, Password, CreatedOn, CreatedBy, ModifiedOn, ModifiedBy, DefaultCOR, PrefixDigits, PostfixDigits, FkCountry, FkAreaCode, MinimumDigits, MaximumDigits, IsLicensedForVoice, IsLicensedForCallAccounting, AgentRingingStateTime, OutboundDialingPrefix, IsHistorical, EnabledForAlarms, DataAlarmTimeOutMinutes, FKSchedule, AllowAgentPreview, Is24HourEnabled, DoCreditNonAnsOutboundCalls, FileAllACDStreamRedundantEvents, MkbDndStartOnlyAfterCallIsOver, Port, Routable, TrustedserviceDN, TrustedServiceType, ServerVersion, OCSPresenceBusyEnabled, OCSPresenceBusyCode, OCSPresenceDNDEnabled, OCSPresenceDNDCode, CommunicatorClientPort, CallContextURL, PoolFQDN, DomainFQDN, ApplicationEnabled, ApplicationMarkedCritical, IsTraceReportingEnabled, DefaultQueueWorkTimer, DefaultRequeueTimer, UpdatesStartTime, UpdatesEndTime, MaximumNumberOfForwardHops, AutoLogAgentsWhenIdle, RecordUnknownDNIS, DataStreamPort, ListenerPort, OCSPresenceAwayEnabled, OCSPresenceAwayCode, OCSPresenceTransitionEnabled, OCSPresenceTransitionCode, RingBackTimeout, RecordedAnnouncement, EnableCustomRinging, IsAvailable, FKResponseRoutingWorkflow, MediaState})
        {
        }

        #endregion
    }
}
