/*
 * Defines the configuration business object for one media server of this kind, adding
 * response-workflow links, agent-message cleanup, queue statistics, service-level and case/ticket
 * numbering settings to the members inherited from MediaServerBase. The nested Properties class
 * registers a descriptor for each persisted or bound value, with the database column it maps to,
 * and serves them by name to data-provider queries. Loading runs the base load, then reads these
 * columns straight into backing fields and, under the SQL provider, fetches the response workflow
 * by its reference ID. Saving writes the attributes through a stored procedure and saves the
 * inbound, outbound and response workflows, before the main write for new objects and after it for
 * existing ones. After a save, MarkOld marks this object and its workflows old and clean, so that
 * IsDirty, which also checks the workflows, reads false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Data;
using System.Data;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using XmlDocument = System.Xml.XmlDocument;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.CallRecording;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using Elderix.Routing.Workflow.Common.Telephony;
using Csla.Validation;
using DbWrapper = jaltaRen.Configuration.BusinessObjects.DataProviders.DataProviderManager;
namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Serializable so the object can be copied between tiers; the two validation flags below are
    /// NonSerialized and come back false after deserialization.
    /// </summary>
    [Serializable]
    public class MCCMediaServer : MediaServerBase, IWorkFlowMediaServer
    {
        /// <summary>
        /// Holds one PropertyInfo per member, each naming the property, its display text, its
        /// default, and through FieldName the column it is read from; a blank FieldName marks a
        /// value that has no column of its own. GetAll and GetBy hand these descriptors to the data
        /// layer.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Set on the first read of Local and then reused; its only use here is to reach
            /// FieldManager when GetAll builds the lookup.
            /// </summary>
            private static MCCMediaServer local = null;
            private static object sync = new object();
            private static object lLookupSync = new object();
            /// <summary>
            /// The instance is created inside a lock on sync, and only while local is still null
            /// when the getter starts.
            /// </summary>
            private static MCCMediaServer Local
            {
                get
                {
                    if (local == null)
                        lock (sync)
                        {
                            local = new MCCMediaServer();
                        }

                    return local;
                }
            }

            /// <summary>
            /// Called once from the static constructor, so that code working through
            /// Entity&lt;MediaServerBase&gt; reads the name and key from the columns registered
            /// below, "Name" and "Pkey".
            /// </summary>
            internal static void Initialize()
            {
                Entity<MediaServerBase>.Properties.Name.FieldName = Name.FieldName;
                Entity<MediaServerBase>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Null until the first GetAll call fills it; from then on every caller receives this
            /// same dictionary instance.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;


            /// <summary>
            /// The default is one Callflow created through Activator.CreateInstance when the
            /// descriptor is registered, not a new one per server. FieldName is blank because the
            /// workflow is loaded by its own reference ID, not from a column.
            /// </summary>
            public static PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow> ResponseWorkflow = RegisterProperty<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>(typeof(MCCMediaServer), new PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>("ResponseWorkflow", "", (jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow)Activator.CreateInstance(typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow)), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow) });
            public static PropertyInfo<bool> ResponseRoutingWorkflowHasErrors = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("ResponseRoutingWorkflowHasErrors", "", false, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<bool> ResponseRoutingWorkflowHasWarnings = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("ResponseRoutingWorkflowHasWarnings", "", false, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<int> DeleteAgentSentOlderThan = RegisterProperty<int>(typeof(MCCMediaServer), new PropertyInfo<int>("DeleteAgentSentOlderThan", "DeleteAgentSentOlderThan", 0, RelationshipTypes.Child) { FieldName = "DeleteAgentSentOlderThan", FieldType = typeof(int) });
            /// <summary>
            /// The property name and the column differ: the value comes from the
            /// EnableDeleteAgentSent column.
            /// </summary>
            public static PropertyInfo<bool> IsDeleteAgentState = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("IsDeleteAgentState", "IsDeleteAgentState", false, RelationshipTypes.Child) { FieldName = "EnableDeleteAgentSent", FieldType = typeof(bool) });
            /// <summary>
            /// The key that LoadExtendedAttributesFromResult passes to Callflow.GetByID to fetch
            /// ResponseWorkflow; Guid.Empty means no response workflow is linked.
            /// </summary>
            public static PropertyInfo<System.Guid> ResponseRoutingWorkflowRefID = RegisterProperty<System.Guid>(typeof(MCCMediaServer), new PropertyInfo<System.Guid>("ResponseRoutingWorkflowRefID", "ResponseRoutingWorkflowRefID", System.Guid.Empty, RelationshipTypes.Child) { FieldName = "FKResponseRoutingWorkflow", FieldType = typeof(System.Guid) });
            public static PropertyInfo<int> QueueStatsInterval = RegisterProperty<int>(typeof(MCCMediaServer), new PropertyInfo<int>("QueueStatsInterval", "QueueStatsInterval", 0, RelationshipTypes.Child) { FieldName = "QueueStatsInterval", FieldType = typeof(int) });
            public static PropertyInfo<bool> TrnsfrMakeBusyAgents = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("TrnsfrMakeBusyAgents", "TrnsfrMakeBusyAgents", false, RelationshipTypes.Child) { FieldName = "TrnsfrMakeBusyAgents", FieldType = typeof(bool) });
            public static PropertyInfo<string> MediaHandledServiceLevel = RegisterProperty<string>(typeof(MCCMediaServer), new PropertyInfo<string>("MediaHandledServiceLevel", "MediaHandledServiceLevel", string.Empty, RelationshipTypes.Child) { FieldName = "MediaHandledServiceLevel", FieldType = typeof(string) });
            public static PropertyInfo<string> MediaHandlingStartTime = RegisterProperty<string>(typeof(MCCMediaServer), new PropertyInfo<string>("MediaHandlingStartTime", "MediaHandlingStartTime", string.Empty, RelationshipTypes.Child) { FieldName = "MediaHandlingStartTime", FieldType = typeof(string) });
            public static PropertyInfo<bool> AutoCaseTicketNumberGeneration = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("AutoCaseTicketNumberGeneration", "AutoCaseTicketNumberGeneration", false, RelationshipTypes.Child) { FieldName = "AutoCaseTicketNumberGeneration", FieldType = typeof(bool) });
            public static PropertyInfo<string> CaseNumberPrefix = RegisterProperty<string>(typeof(MCCMediaServer), new PropertyInfo<string>("CaseNumberPrefix", "CaseNumberPrefix", string.Empty, RelationshipTypes.Child) { FieldName = "CaseNumberPrefix", FieldType = typeof(string) });
            public static PropertyInfo<string> TicketNumberPrefix = RegisterProperty<string>(typeof(MCCMediaServer), new PropertyInfo<string>("TicketNumberPrefix", "TicketNumberPrefix", string.Empty, RelationshipTypes.Child) { FieldName = "TicketNumberPrefix", FieldType = typeof(string) });
            public static PropertyInfo<string> ReplyTemplateLocation = RegisterProperty<string>(typeof(MCCMediaServer), new PropertyInfo<string>("ReplyTemplateLocation", "ReplyTemplateLocation", string.Empty, RelationshipTypes.Child) { FieldName = "ReplyTemplateLocation", FieldType = typeof(string) });
            public static PropertyInfo<bool> EnabledForAlarms = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("EnabledForAlarms", "EnabledForAlarms", false, RelationshipTypes.Child) { FieldName = "EnabledForAlarms", FieldType = typeof(bool) });
            public static PropertyInfo<System.Guid> ComputerRefID = RegisterProperty<System.Guid>(typeof(MCCMediaServer), new PropertyInfo<System.Guid>("ComputerRefID", "ComputerRefID", System.Guid.Empty, RelationshipTypes.Child) { FieldName = "FKComputerName", FieldType = typeof(System.Guid) });
            //Node Event Monitoring
            public static PropertyInfo<int> IPPort = RegisterProperty<int>(typeof(MCCMediaServer), new PropertyInfo<int>("IPPort", "IPPort", 0, RelationshipTypes.Child) { FieldName = "IPPort", FieldType = typeof(int) });
            public static PropertyInfo<string> IPAddress = RegisterProperty<string>(typeof(MCCMediaServer), new PropertyInfo<string>("IPAddress", "IPAddress", string.Empty, RelationshipTypes.Child) { FieldName = "IPAddress", FieldType = typeof(string) });
            public static PropertyInfo<string> SubnetMask = RegisterProperty<string>(typeof(MCCMediaServer), new PropertyInfo<string>("SubnetMask", "SubnetMask", string.Empty, RelationshipTypes.Child) { FieldName = "SubnetMask", FieldType = typeof(string) });
            /// <summary>
            /// Typed as PortState but with FieldType int, so the column holds the enumeration's
            /// integer value; the default is PortState.Unknown.
            /// </summary>
            public static PropertyInfo<global::Elderix.Routing.Workflow.Common.Telephony.PortState> MediaState = RegisterProperty<global::Elderix.Routing.Workflow.Common.Telephony.PortState>(typeof(MCCMediaServer), new PropertyInfo<global::Elderix.Routing.Workflow.Common.Telephony.PortState>("MediaState", "MediaState", global::Elderix.Routing.Workflow.Common.Telephony.PortState.Unknown, RelationshipTypes.Child) { FieldName = "MediaState", FieldType = typeof(int) });
            //Agent Audit Time
            public static PropertyInfo<AuditTimeType> AuditHoldingCalls = RegisterProperty<AuditTimeType>(typeof(MCCMediaServer), new PropertyInfo<AuditTimeType>("AuditHoldingCalls", "AuditHoldingCalls", jaltaRen.Configuration.BusinessObjects.AuditTimeType.None, RelationshipTypes.Child) { FieldName = "FKAuditHoldingCallsAfterXXSecs", FieldType = typeof(int) });
            /// <summary>
            /// Like the other two audit settings, this is an AuditTimeType held in an integer
            /// foreign-key column, with None as the default.
            /// </summary>
            public static PropertyInfo<AuditTimeType> AuditSecondaryCalls = RegisterProperty<AuditTimeType>(typeof(MCCMediaServer), new PropertyInfo<AuditTimeType>("AuditSecondaryCalls", "AuditSecondaryCalls", jaltaRen.Configuration.BusinessObjects.AuditTimeType.None, RelationshipTypes.Child) { FieldName = "FKAuditSecondaryLineCallsAfterXXSecs", FieldType = typeof(int) });
            public static PropertyInfo<AuditTimeType> AuditPrimeLineCalls = RegisterProperty<AuditTimeType>(typeof(MCCMediaServer), new PropertyInfo<AuditTimeType>("AuditPrimeLineCalls", "AuditPrimeLineCalls", jaltaRen.Configuration.BusinessObjects.AuditTimeType.None, RelationshipTypes.Child) { FieldName = "FKAuditPrimeLineCallsAfterXXSecs", FieldType = typeof(int) });
            
            public static PropertyInfo<string> PostfixDigits = RegisterProperty<string>(typeof(MCCMediaServer), new PropertyInfo<string>("PostfixDigits", "PostfixDigits", string.Empty, RelationshipTypes.Child) { FieldName = "PostfixDigits", FieldType = typeof(string) });
            public static PropertyInfo<string> PrefixDigits = RegisterProperty<string>(typeof(MCCMediaServer), new PropertyInfo<string>("PrefixDigits", "PrefixDigits", string.Empty, RelationshipTypes.Child) { FieldName = "PrefixDigits", FieldType = typeof(string) });
            public static PropertyInfo<int> MaxDigitsDialed = RegisterProperty<int>(typeof(MCCMediaServer), new PropertyInfo<int>("MaxDigitsDialed", "MaxDigitsDialed", 0, RelationshipTypes.Child) { FieldName = "MaximumDigits", FieldType = typeof(int) });
            public static PropertyInfo<int> MinDigitsDialed = RegisterProperty<int>(typeof(MCCMediaServer), new PropertyInfo<int>("MinDigitsDialed", "MinDigitsDialed", 0, RelationshipTypes.Child) { FieldName = "MinimumDigits", FieldType = typeof(int) });
            public static PropertyInfo<System.Guid> CountryRefID = RegisterProperty<System.Guid>(typeof(MCCMediaServer), new PropertyInfo<System.Guid>("CountryRefID", "CountryRefID", System.Guid.Empty, RelationshipTypes.Child) { FieldName = "FkCountry", FieldType = typeof(System.Guid) });
            public static PropertyInfo<System.Guid> AreaCodeID = RegisterProperty<System.Guid>(typeof(MCCMediaServer), new PropertyInfo<System.Guid>("AreaCodeID", "AreaCodeID", System.Guid.Empty, RelationshipTypes.Child) { FieldName = "FkAreaCode", FieldType = typeof(System.Guid) });
            /// <summary>
            /// A TimeSpan stored in an integer column, so the data layer has to convert between the
            /// two types; the default is a zero TimeSpan.
            /// </summary>
            public static PropertyInfo<TimeSpan> AgentRingingStateTime = RegisterProperty<TimeSpan>(typeof(MCCMediaServer), new PropertyInfo<TimeSpan>("AgentRingingStateTime", "AgentRingingStateTime", default(TimeSpan), RelationshipTypes.Child) { FieldName = "AgentRingingStateTime", FieldType = typeof(int) });
            public static PropertyInfo<bool> IsLicensedForVoice = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("IsLicensedForVoice", "IsLicensedForVoice", false, RelationshipTypes.Child) { FieldName = "IsLicensedForVoice", FieldType = typeof(bool) });
            public static PropertyInfo<bool> IsLicensedForCallAccounting = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("IsLicensedForCallAccounting", "IsLicensedForCallAccounting", false, RelationshipTypes.Child) { FieldName = "IsLicensedForCallAccounting", FieldType = typeof(bool) });
            /// <summary>
            /// The display name comes from the resource file rather than from a literal, as for
            /// Username, Name and the audit fields.
            /// </summary>
            public static PropertyInfo<string> Password = RegisterProperty<string>(typeof(MCCMediaServer), new PropertyInfo<string>("Password", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Password, string.Empty, RelationshipTypes.Child) { FieldName = "Password", FieldType = typeof(string) });
            public static PropertyInfo<string> Username = RegisterProperty<string>(typeof(MCCMediaServer), new PropertyInfo<string>("Username", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Username, string.Empty, RelationshipTypes.Child) { FieldName = "UserName", FieldType = typeof(string) });
            public static PropertyInfo<int> DefaultCOR = RegisterProperty<int>(typeof(MCCMediaServer), new PropertyInfo<int>("DefaultCOR", "DefaultCOR", 0, RelationshipTypes.Child) { FieldName = "DefaultCOR", FieldType = typeof(int) });
            public static PropertyInfo<System.Guid> ClusterNameRefId = RegisterProperty<System.Guid>(typeof(MCCMediaServer), new PropertyInfo<System.Guid>("ClusterNameRefId", "ClusterNameRefId", System.Guid.Empty, RelationshipTypes.Child) { FieldName = "FKClusterName", FieldType = typeof(System.Guid) });
            public static PropertyInfo<System.Guid> FailOverMediaServerRefId = RegisterProperty<System.Guid>(typeof(MCCMediaServer), new PropertyInfo<System.Guid>("FailOverMediaServerRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.FailoverMediaServer, System.Guid.Empty, RelationshipTypes.Child) { FieldName = "FKFailOver", FieldType = typeof(System.Guid) });
            
            /// <summary>
            /// Defaults to null rather than a value, and its column is a string, so a conversion to
            /// RecorderName is needed on read.
            /// </summary>
            public static PropertyInfo<RecorderName> CallRecorderType = RegisterProperty<RecorderName>(typeof(MCCMediaServer), new PropertyInfo<RecorderName>("CallRecorderType", "CallRecorderType", null, RelationshipTypes.Child) { FieldName = "CallRecorderType", FieldType = typeof(string) });
            /// <summary>
            /// A DataTable whose column is declared as a string; the default is null.
            /// </summary>
            public static PropertyInfo<DataTable> CallRecorderConnectionInfo = RegisterProperty<DataTable>(typeof(MCCMediaServer), new PropertyInfo<DataTable>("CallRecorderConnectionInfo", "CallRecorderConnectionInfo", null, RelationshipTypes.Child) { FieldName = "CallRecorderConnectionInfo", FieldType = typeof(string) });
            public static PropertyInfo<string> OutboundDialingPrefix = RegisterProperty<string>(typeof(MCCMediaServer), new PropertyInfo<string>("OutboundDialingPrefix", "OutboundDialingPrefix", string.Empty, RelationshipTypes.Child) { FieldName = "OutboundDialingPrefix", FieldType = typeof(string) });
            public static PropertyInfo<bool> IgnoreAllAgentSecondaryLines = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("IgnoreAllAgentSecondaryLines", "IgnoreAllAgentSecondaryLines", false, RelationshipTypes.Child) { FieldName = "IgnoreAllAgentSecondaryLines", FieldType = typeof(bool) });
            /// <summary>
            /// Reads FKNodeFamily from the joined table tblLookup_NodeType, matching this view's
            /// FKNodeType to that table's Pkey; the default is NodeFamilies.Admin.
            /// </summary>
            public static PropertyInfo<NodeFamilies> MediaServerFamilyType = RegisterProperty<NodeFamilies>(typeof(MCCMediaServer), new PropertyInfo<NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType", NodeFamilies.Admin, RelationshipTypes.Child) { FieldName = "FKNodeFamily", FieldType = typeof(int), LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeFamily", "MediaServerFamilyType", RelationshipTypes.Child) { FieldName = "FKNodeFamily", FieldType = typeof(NodeFamilies), SecondaryTableName = "tblLookup_NodeType", PrimaryJoinFieldName = "FKNodeType", SecondaryJoinFieldName = "Pkey" } });
            public static PropertyInfo<MediaServerFunction> MediaServerFunctionType = RegisterProperty<MediaServerFunction>(typeof(MCCMediaServer), new PropertyInfo<MediaServerFunction>("MediaServerFunctionType", "MediaServerFunctionType", MediaServerFunction.AgentExtensionGateway, RelationshipTypes.Child) { FieldName = "MediaServerController", FieldType = typeof(int) });
            public static PropertyInfo<bool> IsHistorical = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("IsHistorical", jaltaRen.Configuration.BusinessObjects.Properties.Resources.IsHistorical, false, RelationshipTypes.Child) { FieldName = "IsHistorical", FieldType = typeof(bool) });
            public static PropertyInfo<string> SilentMonitor = RegisterProperty<string>(typeof(MCCMediaServer), new PropertyInfo<string>("SilentMonitor", "SilentMonitor", string.Empty, RelationshipTypes.Child) { FieldName = "SilentMonitor", FieldType = typeof(string) });
            public static PropertyInfo<System.Guid> CarrierPlanRefID = RegisterProperty<System.Guid>(typeof(MCCMediaServer), new PropertyInfo<System.Guid>("CarrierPlanRefID", "CarrierPlanRefID", System.Guid.Empty, RelationshipTypes.Child) { FieldName = "CallCosting_DefaultCarrierPlanID", FieldType = typeof(System.Guid) });
            public static PropertyInfo<bool> MisyncSkipSynchronization = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("MisyncSkipSynchronization", "MisyncSkipSynchronization", false, RelationshipTypes.Child) { FieldName = "MisyncSkipSync", FieldType = typeof(bool) });
            public static PropertyInfo<DateTime> MisyncLastSyncTime = RegisterProperty<DateTime>(typeof(MCCMediaServer), new PropertyInfo<DateTime>("MisyncLastSyncTime", "MisyncLastSyncTime", default(DateTime), RelationshipTypes.Child) { FieldName = "MisyncLastSyncTime", FieldType = typeof(DateTime) });
            /// <summary>
            /// Reads FKNodeType, the same column the join above uses to find the node family; the
            /// default is NodeTypes.AvayaAES.
            /// </summary>
            public static PropertyInfo<NodeTypes> MediaServerType = RegisterProperty<NodeTypes>(typeof(MCCMediaServer), new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType", NodeTypes.AvayaAES, RelationshipTypes.Child) { FieldName = "FKNodeType", FieldType = typeof(int) });
            public static PropertyInfo<int> NodeID = RegisterProperty<int>(typeof(MCCMediaServer), new PropertyInfo<int>("NodeID", "NodeID", 0, RelationshipTypes.Child) { FieldName = "NodeID", FieldType = typeof(int) });
            public static PropertyInfo<System.Guid> SiteRefId = RegisterProperty<System.Guid>(typeof(MCCMediaServer), new PropertyInfo<System.Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, System.Guid.Empty, RelationshipTypes.Child) { FieldName = "FKSite", FieldType = typeof(System.Guid) });
            public static PropertyInfo<int> DataAlarmTimeOutMinutes = RegisterProperty<int>(typeof(MCCMediaServer), new PropertyInfo<int>("DataAlarmTimeOutMinutes", "DataAlarmTimeOutMinutes", 0, RelationshipTypes.Child) { FieldName = "DataAlarmTimeOutMinutes", FieldType = typeof(int) });
            public static PropertyInfo<System.Guid> FKSchedule = RegisterProperty<System.Guid>(typeof(MCCMediaServer), new PropertyInfo<System.Guid>("FKSchedule", "FKSchedule", System.Guid.Empty, RelationshipTypes.Child) { FieldName = "FKSchedule", FieldType = typeof(System.Guid) });
            public static PropertyInfo<bool> AllowAgentPreview = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("AllowAgentPreview", "AllowAgentPreview", false, RelationshipTypes.Child) { FieldName = "AllowAgentPreview", FieldType = typeof(bool) });
            public static PropertyInfo<System.Guid> InboundRoutingWorkflowRefID = RegisterProperty<System.Guid>(typeof(MCCMediaServer), new PropertyInfo<System.Guid>("InboundRoutingWorkflowRefID", "InboundRoutingWorkflowRefID", System.Guid.Empty, RelationshipTypes.Child) { FieldName = "FKInboundRoutingWorkflow", FieldType = typeof(System.Guid) });
            public static PropertyInfo<System.Guid> OutboundRoutingWorkflowRefID = RegisterProperty<System.Guid>(typeof(MCCMediaServer), new PropertyInfo<System.Guid>("OutboundRoutingWorkflowRefID", "OutboundRoutingWorkflowRefID", System.Guid.Empty, RelationshipTypes.Child) { FieldName = "FKOutboundRoutingWorkflow", FieldType = typeof(System.Guid) });
            public static PropertyInfo<System.Guid> AgentGreetingWorkflowRefID = RegisterProperty<System.Guid>(typeof(MCCMediaServer), new PropertyInfo<System.Guid>("AgentGreetingWorkflowRefID", "AgentGreetingWorkflowRefID", System.Guid.Empty, RelationshipTypes.Child) { FieldName = "FKAgentGreetingWorkflow", FieldType = typeof(System.Guid) });
            public static PropertyInfo<System.Guid> FKMusicOnHoldPlaylist = RegisterProperty<System.Guid>(typeof(MCCMediaServer), new PropertyInfo<System.Guid>("FKMusicOnHoldPlaylist", "FKMusicOnHoldPlaylist", System.Guid.Empty, RelationshipTypes.Child) { FieldName = "FKMusicOnHoldPlaylist", FieldType = typeof(System.Guid) });
            public static PropertyInfo<bool> IsTraceReportingEnabled = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("IsTraceReportingEnabled", "IsTraceReportingEnabled", false, RelationshipTypes.Child) { FieldName = "IsTraceReportingEnabled", FieldType = typeof(bool) });
            public static PropertyInfo<bool> CreditUnansweredCalls = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("CreditUnansweredCalls", "CreditUnansweredCalls", false, RelationshipTypes.Child) { FieldName = "DoCreditNonAnsOutboundCalls", FieldType = typeof(bool) });
            public static PropertyInfo<bool> EnterpriseOperates24hrs = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("EnterpriseOperates24hrs", "EnterpriseOperates24hrs", false, RelationshipTypes.Child) { FieldName = "Is24HourEnabled", FieldType = typeof(bool) });
            public static PropertyInfo<bool> StartAwayTimerOnCallEnd = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("StartAwayTimerOnCallEnd", "StartAwayTimerOnCallEnd", false, RelationshipTypes.Child) { FieldName = "MkbDndStartOnlyAfterCallIsOver", FieldType = typeof(bool) });
            public static PropertyInfo<string> RingtoneAudioFile = RegisterProperty<string>(typeof(MCCMediaServer), new PropertyInfo<string>("RingtoneAudioFile", "RingtoneAudioFile", string.Empty, RelationshipTypes.Child) { FieldName = "RingtoneAudioFile", FieldType = typeof(string) });
            /// <summary>
            /// InboundWorkflow, OutboundWorkflow and AgentGreetingWorkflow, like ResponseWorkflow,
            /// each get one Callflow made at registration as the default, and a blank FieldName.
            /// </summary>
            public static PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow> InboundWorkflow = RegisterProperty<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>(typeof(MCCMediaServer), new PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>("InboundWorkflow", "", (jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow)Activator.CreateInstance(typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow)), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow) });
            public static PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow> OutboundWorkflow = RegisterProperty<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>(typeof(MCCMediaServer), new PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>("OutboundWorkflow", "", (jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow)Activator.CreateInstance(typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow)), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow) });
            public static PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow> AgentGreetingWorkflow = RegisterProperty<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>(typeof(MCCMediaServer), new PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>("AgentGreetingWorkflow", "", (jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow)Activator.CreateInstance(typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow)), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow) });
            /// <summary>
            /// These six flags have no column; each is the target of one validation rule added in
            /// AddBusinessRules.
            /// </summary>
            public static PropertyInfo<bool> InboundRoutingWorkflowHasErrors = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("InboundRoutingWorkflowHasErrors", "", false, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<bool> OutboundRoutingWorkflowHasErrors = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("OutboundRoutingWorkflowHasErrors", "", false, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<bool> AgentGreetingWorkflowHasErrors = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("AgentGreetingWorkflowHasErrors", "", false, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<bool> InboundRoutingWorkflowHasWarnings = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("InboundRoutingWorkflowHasWarnings", "", false, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<bool> OutboundRoutingWorkflowHasWarnings = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("OutboundRoutingWorkflowHasWarnings", "", false, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<bool> AgentGreetingWorkflowHasWarnings = RegisterProperty<bool>(typeof(MCCMediaServer), new PropertyInfo<bool>("AgentGreetingWorkflowHasWarnings", "", false, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(bool) });
            /// <summary>
            /// The primary key, read from Pkey; Initialize copies this column name to the base
            /// entity's ID descriptor.
            /// </summary>
            public static PropertyInfo<System.Guid> ID = RegisterProperty<System.Guid>(typeof(MCCMediaServer), new PropertyInfo<System.Guid>("ID", "ID", System.Guid.Empty, RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(System.Guid) });
            public static PropertyInfo<System.String> Name = RegisterProperty<System.String>(typeof(MCCMediaServer), new PropertyInfo<System.String>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "Name", FieldType = typeof(string) });
            /// <summary>
            /// The audit columns are named CreatedOn, ModifiedOn and ModifiedBy, while the
            /// properties are Created, LastModified and LastModifiedBy; date defaults are
            /// DateTime.MinValue.
            /// </summary>
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(MCCMediaServer), new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, DateTime.MinValue, RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(MCCMediaServer), new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, DateTime.MinValue, RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<String> CreatedBy = RegisterProperty<String>(typeof(MCCMediaServer), new PropertyInfo<String>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static PropertyInfo<String> LastModifiedBy = RegisterProperty<String>(typeof(MCCMediaServer), new PropertyInfo<String>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });

            /// <summary>
            /// Uses the dictionary indexer, so a name that was never registered throws
            /// KeyNotFoundException. Names are matched with the default, case-sensitive string
            /// comparison.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// The lookup is built once, under lLookupSync, and then returned from outside the
            /// lock.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    // Only the first caller fills the dictionary; later callers skip straight to
                    // the return.
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();

                        // Reading Local here creates the shared instance on first use, and through
                        // it the field manager's list of registered properties is reached.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                        {
                            // The name is the key, so when two registered properties share a name,
                            // the one that comes later replaces the earlier one.
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }

                return mPropInfoLookup;
            }
        }
        /// <summary>
        /// Lower-cases each entry with invariant culture and joins them with commas; a null list
        /// gives an empty string. Example: ["Sales","EU"] becomes "sales,eu". A null entry inside
        /// the list throws when ToLowerInvariant is called on it.
        /// </summary>
        protected static string ListToStringConverter(List<string> aList)
        {
            if (aList != null)
            {
                return string.Join(",", aList.Select(s => s.ToLowerInvariant()).ToArray());
            }

            return string.Empty;
        }

        /// <summary>
        /// The reverse of ListToStringConverter. It lower-cases the whole string, splits it on
        /// commas and drops empty pieces, but does not trim spaces. Example: "A,,b , C" gives ["a",
        /// "b ", " c"]. A null string gives an empty list.
        /// </summary>
        protected static List<string> StringToListConverter(string aString)
        {
            if (aString != null)
            {
                return aString.ToLowerInvariant().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }

            return new List<string>();
        }

        /// <summary>
        /// Runs once, before the type is first used. It fixes this class's column names first and
        /// then initializes MediaServerBase's descriptors.
        /// </summary>
        static MCCMediaServer()
        {
            Properties.Initialize();
            MediaServerBase.Properties.Initialize();
        }

        /// <summary>
        /// Backing fields for the attributes this class adds. They are read and written directly by
        /// the load code and through the property setters.
        /// </summary>
        private bool mDeleteAgentState = false;
        private int mDeleteAgentSentOlderThan = 0;
        private Guid m_ResponseWorkflowRefID = Guid.Empty;
        private jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow m_ResponseWorkflow = null;
        private int mQueueStatsInterval = 0;
        private bool mTrnsfrMakeBusyAgents = false;
        private string mMediaHandledServiceLevel = "";
        private string mMediaHandlingStartTime = "";
        private bool mAutoCaseTicketNumberGeneration = false;
        /// <summary>
        /// "CSE" and "TKT" apply only to objects not yet loaded; LoadExtendedAttributesFromResult
        /// replaces both prefixes with the stored values.
        /// </summary>
        private string mCaseNumberPrefix = "CSE";
        private string mTicketNumberPrefix = "TKT";


        /// <summary>
        /// The validation flags are not serialized, so a copy of this object always starts with
        /// both flags false.
        /// </summary>
        [NonSerialized()]
        private bool mResponseWorkflowHasErrors = false;
        [NonSerialized()]
        private bool mResponseWorkflowHasWarnings = false;
        //*************************End Local Variables ***************************//



        #region Initialize
        protected MCCMediaServer()
        {

        }

        /// <summary>
        /// Builds an object for a known key by passing the id to the base constructor; no
        /// attributes are loaded here.
        /// </summary>
        internal MCCMediaServer(Guid id) : base(id) { }
        #endregion

        //*************************Start Constructor *****************************//
        protected MCCMediaServer(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {

        }

        /// <summary>
        /// Hidden from property grids. The getter returns the loaded or assigned Callflow, which
        /// may be null.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("")]
        public Callflow ResponseWorkflow
        {
            get
            {
                return m_ResponseWorkflow;
            }
            set
            {
                // The object is set first, and then its ID is copied into the reference ID, so the
                // object and its key stay in step; a null value stores Guid.Empty.
                SetPropertyValue(ref m_ResponseWorkflow, value, Properties.ResponseWorkflow);
                SetPropertyValue(ref m_ResponseWorkflowRefID, value == null ? Guid.Empty : value.ID, Properties.ResponseRoutingWorkflowRefID);
            }
        }

        /// <summary>
        /// Not persisted: the flag exists only so that its validation rule, added in
        /// AddBusinessRules, can mark the server invalid. It is also one of the three flags that
        /// block SaveRoutingWorkflows.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("")]
        public bool ResponseRoutingWorkflowHasErrors
        {
            get
            {
                return mResponseWorkflowHasErrors;
            }
            set
            {
                // Raises the change notification by name only when the value really changes, so
                // setting the same value again neither re-runs rules nor marks anything.
                if (!mResponseWorkflowHasErrors.Equals(value))
                {
                    mResponseWorkflowHasErrors = value;
                    PropertyHasChanged(Properties.ResponseRoutingWorkflowHasErrors.Name);
                }
            }
        }


        /// <summary>
        /// The warnings counterpart of the errors flag above. It has its own rule but does not
        /// block SaveRoutingWorkflows.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("")]
        public bool ResponseRoutingWorkflowHasWarnings
        {
            get
            {
                return mResponseWorkflowHasWarnings;
            }
            set
            {
                if (!mResponseWorkflowHasWarnings.Equals(value))
                {
                    mResponseWorkflowHasWarnings = value;
                    PropertyHasChanged(Properties.ResponseRoutingWorkflowHasWarnings.Name);
                }
            }
        }



        /// <summary>
        /// The column name is given both here and in the Properties descriptor; if the column is
        /// renamed, both places must change.
        /// </summary>
        [PropertyMetadata("DeleteAgentSentOlderThan")]
        public int DeleteAgentSentOlderThan
        {
            get
            {
                return mDeleteAgentSentOlderThan;
            }
            set
            {
                // As in every setter below, an unchanged value is ignored, so only a real change
                // marks the object dirty and re-runs its rules.
                if (mDeleteAgentSentOlderThan != value)
                {
                    mDeleteAgentSentOlderThan = value;
                    PropertyHasChanged();

                }
            }
        }

        /// <summary>
        /// When false, the save sends 0 as the day count, whatever DeleteAgentSentOlderThan holds.
        /// </summary>
        [PropertyMetadata("EnableDeleteAgentSent")]
        public bool IsDeleteAgentState
        {
            get
            {
                return mDeleteAgentState;
            }
            set
            {
                if (mDeleteAgentState != value)
                {
                    mDeleteAgentState = value;
                    PropertyHasChanged();

                }
            }
        }

        /// <summary>
        /// Changing this ID does not reload or clear the ResponseWorkflow object; only the
        /// ResponseWorkflow setter keeps the two matched.
        /// </summary>
        [PropertyMetadata("FKResponseRoutingWorkflow")]
        public Guid ResponseRoutingWorkflowRefID
        {
            get
            {
                return m_ResponseWorkflowRefID;
            }
            set
            {
                // Guid comparison by value; assigning the same key again changes nothing.
                if (m_ResponseWorkflowRefID != value)
                {
                    m_ResponseWorkflowRefID = value;
                    PropertyHasChanged();
                }
            }
        }

        /// <summary>
        /// Stored as a plain integer. No range or unit is enforced here or in AddBusinessRules.
        /// </summary>
        [PropertyMetadata("QueueStatsInterval")]
        public int QueueStatsInterval
        {
            get
            {
                return mQueueStatsInterval;
            }
            set
            {
                if (mQueueStatsInterval != value)
                {
                    mQueueStatsInterval = value;
                    PropertyHasChanged();
                }

            }
        }

        [PropertyMetadata("TrnsfrMakeBusyAgents")]
        public bool TrnsfrMakeBusyAgents
        {
            get
            {
                return mTrnsfrMakeBusyAgents;
            }
            set
            {
                if (mTrnsfrMakeBusyAgents != value)
                {
                    mTrnsfrMakeBusyAgents = value;
                    PropertyHasChanged();
                }

            }
        }

        /// <summary>
        /// A free-form string with no format check. The != comparison is ordinal, so a change in
        /// case alone counts as a change.
        /// </summary>
        [PropertyMetadata("MediaHandledServiceLevel")]
        public string MediaHandledServiceLevel
        {
            get
            {
                return mMediaHandledServiceLevel;
            }
            set
            {
                // Null and the empty string differ under this comparison, so switching between
                // them raises a change.
                if (mMediaHandledServiceLevel != value)
                {
                    mMediaHandledServiceLevel = value;
                    PropertyHasChanged();

                }
            }
        }

        [PropertyMetadata("MediaHandlingStartTime")]
        public string MediaHandlingStartTime
        {
            get
            {
                return mMediaHandlingStartTime;
            }
            set
            {
                if (mMediaHandlingStartTime != value)
                {
                    mMediaHandlingStartTime = value;
                    PropertyHasChanged();

                }
            }
        }

        /// <summary>
        /// Persisted as its own column; the prefixes below are saved whatever this flag is set to.
        /// </summary>
        [PropertyMetadata("AutoCaseTicketNumberGeneration")]

        public bool AutoCaseTicketNumberGeneration
        {
            get
            {
                return mAutoCaseTicketNumberGeneration;
            }
            set
            {
                if (mAutoCaseTicketNumberGeneration != value)
                {
                    mAutoCaseTicketNumberGeneration = value;
                    PropertyHasChanged();

                }
            }
        }

        /// <summary>
        /// Loaded from the database over the "CSE" default and saved unchanged. No validation is
        /// attached.
        /// </summary>
        [PropertyMetadata("CaseNumberPrefix")]
        public string CaseNumberPrefix
        {
            get
            {
                return mCaseNumberPrefix;
            }
            set
            {
                if (mCaseNumberPrefix != value)
                {
                    mCaseNumberPrefix = value;
                    PropertyHasChanged();

                }
            }
        }

        /// <summary>
        /// Treated the same way as CaseNumberPrefix, starting from "TKT".
        /// </summary>
        [PropertyMetadata("TicketNumberPrefix")]
        public string TicketNumberPrefix
        {
            get
            {
                return mTicketNumberPrefix;
            }
            set
            {
                if (mTicketNumberPrefix != value)
                {
                    mTicketNumberPrefix = value;
                    PropertyHasChanged();

                }
            }
        }

        /// <summary>
        /// It reloads the object to its last saved state.
        /// </summary>
        /// <returns></returns>
        public override MediaServerBase Reload()
        {
            // Fetches a fresh copy by this object's ID and returns it; this instance is not
            // changed, so the caller must use the returned object.
            MediaServerBase aMS = MediaServerBase.GetByID(this.ID);
            return aMS;

        }

        /// <summary>
        /// Extends the base check to the workflows, because a change to a workflow alone must still
        /// count as an unsaved change on the server.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                // Dirty when the base object, or any of the inbound, outbound or response
                // workflows that is non-null, is dirty. Example: with no changes on the server but
                // an edited outbound workflow, this returns true.
                return base.IsDirty || (InboundWorkflow != null && InboundWorkflow.IsDirty) || (OutboundWorkflow != null && OutboundWorkflow.IsDirty) || (ResponseWorkflow != null && ResponseWorkflow.IsDirty);
            }
        }

        /// <summary>
        /// Rule method for the warning added in AddBusinessRules; returning false breaks the rule.
        /// </summary>
        public static bool IsWorkflowValidationEnabled(MCCMediaServer ms, RuleArgs aArgs)
        {
            bool retVal = true;

            // With no server there is nothing to check, so the rule passes.
            if (ms == null)
            {
                return true;
            }

            // Each workflow present must have EnableValidationRule set; a null workflow is
            // skipped. Example: inbound enabled and response disabled gives false, and the
            // "WorkflowValidationEnabled" warning is raised.
            if (ms.InboundWorkflow != null)
                retVal = retVal && ms.InboundWorkflow.EnableValidationRule;
            if (ms.ResponseWorkflow != null)
                retVal = retVal && ms.ResponseWorkflow.EnableValidationRule;

            return retVal;
        }
        /// <summary>
        /// Adds this class's rules to those of the base: six flag rules at priority 1, the reply
        /// template path check at 2, and the workflow-validation warning at 3.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // Each HasErrors and HasWarnings flag gets the TrueValueValidation rule, with its own
            // resource message.
            ValidationRules.AddRule(Util.CommonRules.TrueValueValidation, new RuleArgs(Properties.InboundRoutingWorkflowHasErrors.Name, RuleSeverity.Error, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorInboundRoutingWorkflowHasValidationErrors), 1);
            ValidationRules.AddRule(Util.CommonRules.TrueValueValidation, new RuleArgs(Properties.OutboundRoutingWorkflowHasErrors.Name, RuleSeverity.Error, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorOutboundRoutingWorkflowHasValidationErrors), 1);
            ValidationRules.AddRule(Util.CommonRules.TrueValueValidation, new RuleArgs(Properties.ResponseRoutingWorkflowHasErrors.Name, RuleSeverity.Error, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorResponseRoutingWorkflowHasValidationErrors), 1);
            // The three warnings flags are also registered with RuleSeverity.Error, the same
            // severity as the errors flags.
            ValidationRules.AddRule(Util.CommonRules.TrueValueValidation, new RuleArgs(Properties.InboundRoutingWorkflowHasWarnings.Name, RuleSeverity.Error, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorInboundRoutingWorkflowHasValidationWarnings), 1);
            ValidationRules.AddRule(Util.CommonRules.TrueValueValidation, new RuleArgs(Properties.OutboundRoutingWorkflowHasWarnings.Name, RuleSeverity.Error, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorOutboundRoutingWorkflowHasValidationWarnings), 1);
            ValidationRules.AddRule(Util.CommonRules.TrueValueValidation, new RuleArgs(Properties.ResponseRoutingWorkflowHasWarnings.Name, RuleSeverity.Error, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorResponseRoutingWorkflowHasValidationWarnings), 1);
            // Attached to ReplyTemplateLocation at Error severity, so a path that fails
            // CheckValidReplyTemplalteLocation makes the object invalid.
            ValidationRules.AddRule<MCCMediaServer, RuleArgs>(CheckValidReplyTemplalteLocation, new RuleArgs(Properties.ReplyTemplateLocation, RuleSeverity.Error) { Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorWrongReplyTemplateLocation }, 2);
            // "WorkflowValidationEnabled" is not a registered property; the name only labels this
            // warning. Its message and severity come from the rule arguments.
            ValidationRules.AddRule<MCCMediaServer, RuleArgs>(IsWorkflowValidationEnabled, new RuleArgs("WorkflowValidationEnabled", RuleSeverity.Warning) { Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.WorkflowResponseAndInboundValidationNotEnabled }, 3);
        }


        /// <summary>
        /// Forwards every named change to the base without extra work; per-property reactions would
        /// be added here.
        /// </summary>
        protected override void PropertyHasChanged(string propertyName)
        {
            base.PropertyHasChanged(propertyName);
        }

        /// <summary>
        /// Describes the query for the added attributes: the view vw_ExchangeMediaServer, every
        /// property from Properties.GetAll, and a filter on Pkey equal to this object's ID.
        /// </summary>
        protected override DataProviderCriteria GetExtendedAttributesCriteria()
        {
            // this.GetType() is passed rather than a fixed type, so a derived type is reported as
            // itself.
            return new DataProviderCriteria(this.GetType(), "vw_ExchangeMediaServer", Properties.GetAll(), new WhereInfo(Properties.ID, this.ID));
        }

        /// <summary>
        /// Reads the added attributes into backing fields after the base load.
        /// </summary>
        protected override void LoadExtendedAttributesFromResult(IQueryResult aQueryResult)
        {
            // The base fields are loaded first, because the workflow lookup below needs this.ID.
            base.LoadExtendedAttributesFromResult(aQueryResult);
            // Each value is read through its descriptor's FieldName into the backing field, not
            // through the setter, so loading raises no change notices and leaves nothing dirty.
            mDeleteAgentSentOlderThan = aQueryResult.GetField<int>(Properties.DeleteAgentSentOlderThan);
            mDeleteAgentState = aQueryResult.GetField<bool>(Properties.IsDeleteAgentState);
            m_ResponseWorkflowRefID = aQueryResult.GetField<Guid>(Properties.ResponseRoutingWorkflowRefID);
            mQueueStatsInterval = aQueryResult.GetField<int>(Properties.QueueStatsInterval);
            mTrnsfrMakeBusyAgents = aQueryResult.GetField<bool>(Properties.TrnsfrMakeBusyAgents);
            mMediaHandledServiceLevel = aQueryResult.GetField<string>(Properties.MediaHandledServiceLevel);
            mMediaHandlingStartTime = aQueryResult.GetField<string>(Properties.MediaHandlingStartTime);
            mAutoCaseTicketNumberGeneration = aQueryResult.GetField<bool>(Properties.AutoCaseTicketNumberGeneration);
            mCaseNumberPrefix = aQueryResult.GetField<string>(Properties.CaseNumberPrefix);
            mTicketNumberPrefix = aQueryResult.GetField<string>(Properties.TicketNumberPrefix);
          
            ////Aggregating the Routing Workflow objects
            if (DbWrapper.GetProvider() is SqlDataProvider)
            {
                // Only under SqlDataProvider is the response workflow fetched, by the ID just
                // read. Under any other provider, m_ResponseWorkflow keeps the value it already
                // had, which is null on a new instance.
                m_ResponseWorkflow = Callflow.GetByID(this.m_ResponseWorkflowRefID);
            }
        }


        /// <summary>
        /// Marks each workflow that is present as old; a null workflow is skipped.
        /// </summary>
        private void RoutingWorkflowsMarkOld()
        {
            if (InboundWorkflow != null)
                InboundWorkflow.MarkOld();
            if (OutboundWorkflow != null)
                OutboundWorkflow.MarkOld();
            if (ResponseWorkflow != null)
                ResponseWorkflow.MarkOld();
        }

        /// <summary>
        /// Clears the dirty state of each workflow that is present, so that IsDirty no longer sees
        /// its changes.
        /// </summary>
        private void RoutingWorkflowsMarkClean()
        {
            if (InboundWorkflow != null)
                InboundWorkflow.MarkClean();
            if (OutboundWorkflow != null)
                OutboundWorkflow.MarkClean();
            if (ResponseWorkflow != null)
                ResponseWorkflow.MarkClean();
        }

        /// <summary>
        /// Called after a save, and through OnAfterSave.
        /// </summary>
        internal override void MarkOld()
        {
            base.MarkOld();
            this.RoutingWorkflowsMarkOld();
            // The workflows are marked old first and then clean, because IsDirty ORs in their
            // state; a workflow left dirty would keep the whole server dirty.
            this.RoutingWorkflowsMarkClean();
            // This object is marked clean last, after its workflows.
            this.MarkClean();
        }

        /// <summary>
        /// Runs the base handling for the saved item first, then marks this instance and its
        /// workflows old and clean.
        /// </summary>
        public override void OnAfterSave(MediaServerBase updatedItem)
        {
            base.OnAfterSave(updatedItem);
            // Acts on this instance, not on updatedItem, so it only helps callers that keep using
            // this object after the save.
            this.MarkOld();
        }


        /// <summary>
        /// Writes this class's attributes with a stored procedure of its own after the base setup,
        /// and runs it here.
        /// </summary>
        protected override void InsertUpdateCommandSetup(IDbCommand aCommand)
        {
            base.InsertUpdateCommandSetup(aCommand);
            // The base may have added parameters to the same command; they are removed so that
            // only the procedure's own parameters are sent.
            aCommand.Parameters.Clear();

            aCommand.CommandType = CommandType.StoredProcedure;
            // The command text and type are replaced, so this command now calls
            // proc_InsertUpdate_ExchangeMediaServer_Attributes.
            aCommand.CommandText = "proc_InsertUpdate_ExchangeMediaServer_Attributes";

            mDbWrapper.AddParamWithValue(aCommand, "@ID", this.ID);
            mDbWrapper.AddParamWithValue(aCommand, "@DeleteMessages", this.IsDeleteAgentState);
            // The day count is sent only when deletion is on. Example: with IsDeleteAgentState
            // false and DeleteAgentSentOlderThan 30, @NumberOfDays is 0.
            mDbWrapper.AddParamWithValue(aCommand, "@NumberOfDays", IsDeleteAgentState ? DeleteAgentSentOlderThan : 0);
            mDbWrapper.AddParamWithValue(aCommand, "@Created", this.Created);
            // Some parameters are named by literals such as "@ID", while others pass a descriptor,
            // which mDbWrapper turns into a parameter name.
            mDbWrapper.AddParamWithValue(aCommand, Properties.CreatedBy, this.CreatedBy);
            mDbWrapper.AddParamWithValue(aCommand, "@LastModified", this.LastModified);
            mDbWrapper.AddParamWithValue(aCommand, "@LastModifiedBy", this.LastModifiedBy);
            mDbWrapper.AddParamWithValue(aCommand, Properties.InboundRoutingWorkflowRefID, this.InboundRoutingWorkflowRefID);
            mDbWrapper.AddParamWithValue(aCommand, Properties.OutboundRoutingWorkflowRefID, this.OutboundRoutingWorkflowRefID);
            mDbWrapper.AddParamWithValue(aCommand, Properties.QueueStatsInterval, this.QueueStatsInterval);
            mDbWrapper.AddParamWithValue(aCommand, Properties.TrnsfrMakeBusyAgents, this.TrnsfrMakeBusyAgents);
            mDbWrapper.AddParamWithValue(aCommand, Properties.MediaHandledServiceLevel, this.MediaHandledServiceLevel);
            mDbWrapper.AddParamWithValue(aCommand, Properties.MediaHandlingStartTime, this.MediaHandlingStartTime);
            mDbWrapper.AddParamWithValue(aCommand, Properties.AutoCaseTicketNumberGeneration, this.AutoCaseTicketNumberGeneration);
            mDbWrapper.AddParamWithValue(aCommand, Properties.CaseNumberPrefix, this.CaseNumberPrefix);
            mDbWrapper.AddParamWithValue(aCommand, Properties.TicketNumberPrefix, this.TicketNumberPrefix);
            mDbWrapper.AddParamWithValue(aCommand, Properties.ResponseRoutingWorkflowRefID, this.ResponseRoutingWorkflowRefID);
            // The procedure runs at once, inside this setup call, on the command and connection
            // the base supplied.
            aCommand.ExecuteNonQuery();
        }
        

        /// <summary>
        /// For a new server, the workflows are saved before the server row itself is written.
        /// </summary>
        protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
        {
            base.InsertUpdateQueryPreOp(aCommand, aConnection);
            // The IsNew checks here and in InsertUpdateQueryPostOp are opposite, so one save calls
            // SaveRoutingWorkflows only once, as long as IsNew does not change between the two
            // hooks.
            if (IsNew)
                this.SaveRoutingWorkflows();
        }

        /// <summary>
        /// For an existing server, the workflows are saved after the server row is written.
        /// </summary>
        protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
        {
            base.InsertUpdateQueryPostOp(aConnection);
            // Only existing objects pass; new ones already saved their workflows in the
            // pre-operation hook.
            if (!IsNew)
                this.SaveRoutingWorkflows();
        }

        /// <summary>
        /// Saves the Routing Work Flows Inbound,Outbound and Response 
        /// </summary>
        public void SaveRoutingWorkflows()
        {
            // If any of the three errors flags is set, no workflow is saved at all. Warnings flags
            // do not block the save.
            if (!InboundRoutingWorkflowHasErrors
                &&
                !OutboundRoutingWorkflowHasErrors
                &&
                !ResponseRoutingWorkflowHasErrors)
            {
                // A workflow whose ID is Guid.Empty, such as one never assigned, is skipped. Each
                // saved workflow is stamped with MarkModifiedLast first, and the order is inbound,
                // outbound, then response.
                if (InboundWorkflow != null && InboundWorkflow.ID != Guid.Empty)
                {
                    this.InboundWorkflow.MarkModifiedLast();
                    InboundWorkflow.Save();
                }
                if (OutboundWorkflow != null && OutboundWorkflow.ID != Guid.Empty)
                {
                    this.OutboundWorkflow.MarkModifiedLast();
                    OutboundWorkflow.Save();
                }

                if (ResponseWorkflow != null && ResponseWorkflow.ID != Guid.Empty)
                {
                    // The response workflow gets the same stamp and save as the other two.
                    ResponseWorkflow.MarkModifiedLast();
                    ResponseWorkflow.Save();
                }

            }
        }

        /// <summary>
        /// Rule method for ReplyTemplateLocation, added in AddBusinessRules at priority 2.
        /// </summary>
        private static bool CheckValidReplyTemplalteLocation(MCCMediaServer aMediaServer, RuleArgs aArgs)
        {
            // Passes when the location is null or empty, or when it starts with one backslash.
            // Example: "\\host\templates" passes and "C:\templates" fails, which raises
            // ErrorWrongReplyTemplateLocation.
            return string.IsNullOrEmpty(aMediaServer.ReplyTemplateLocation) || aMediaServer.ReplyTemplateLocation.StartsWith(@"\");
        }
    }

}
