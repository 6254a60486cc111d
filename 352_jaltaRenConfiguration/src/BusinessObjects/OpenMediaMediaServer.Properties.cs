/*
 * Registers the CSLA property descriptors for the open-media media server and offers a lookup over
 * them by name. Each static field pairs a property name and display text with a data column name
 * (FieldName) and a storage type (FieldType), and the storage type can differ from the property
 * type: PortState, AuditTimeType, NodeTypes, NodeFamilies and MediaServerFunction are stored as
 * Int32, AgentRingingStateTime as int, and CallRecorderType and CallRecorderConnectionInfo as
 * String. The Callflow workflow objects and their error and warning flags are registered with an
 * empty FieldName. MediaServerFamilyType carries a linked descriptor that joins tblLookup_NodeType
 * on FKNodeType = Pkey to reach its FKNodeFamily column. GetAll builds its dictionary once from
 * the field manager of a lazily created instance, and Initialize, called from the outer type's
 * static constructor, copies the Name and ID column names onto the shared Entity<MediaServerBase>
 * descriptors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Csla;
using Csla.Core;
using jaltaRen.CallRecording;
using jaltaRen.Lookup;
using Elderix.Routing.Workflow.Common.Telephony;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    public partial class OpenMediaMediaServer : MCCMediaServer
    {
        #region Static

        #region Properties
        /// <summary>
        /// Holds the descriptors as static readonly fields, which C# initializes in textual order
        /// the first time the class is touched, together with the shared state for the lazy
        /// instance and the name lookup. The field names here, not the column names, are what the
        /// outer class passes to SetPropertyValue and validation rules, and what GetBy expects.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Cached instance whose only job in this class is to give GetAll a field manager to
            /// ask for the registered properties; it stays null until Local is first read and is
            /// reused afterwards.
            /// </summary>
            private static OpenMediaMediaServer local;

            /// <summary>
            /// Creates the instance on first read. Constructing it runs the outer type's static
            /// constructor first if it has not run yet, so Initialize and
            /// MCCMediaServer.Properties.Initialize have already set their column names before the
            /// instance exists.
            /// </summary>
            private static OpenMediaMediaServer Local
            {
                get
                {
                    // The null test sits outside the lock, so once the instance exists, later
                    // reads return it without taking the lock.
                    if (local == null)
                    {
                        // Locks on sync, a different object from lLookupSync; on the first build
                        // GetAll already holds lLookupSync when it reaches this point, so both
                        // locks are held together then.
                        lock (sync)
                        {
                            // Built with the private parameterless constructor rather than New(),
                            // so no data portal create, site assignment or default workflows are
                            // involved in getting this instance.
                            local = new OpenMediaMediaServer();
                        }
                    }
                    // Every call after the first returns this same object.
                    return local;
                }
            }

            /// <summary>
            /// Map from registered property name to descriptor, built once by GetAll and then
            /// shared by every caller; null means it has not been built yet.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            /// <summary>
            /// Guards the creation of local in Local.
            /// </summary>
            private static object sync = new object();
            /// <summary>
            /// Guards the one-time build of mPropInfoLookup in GetAll, kept separate from sync so
            /// the two pieces of lazy state are locked independently.
            /// </summary>
            private static object lLookupSync = new object();

            /// <summary>
            /// Points the generic Entity&lt;MediaServerBase&gt; Name and ID descriptors at this
            /// type's columns, "Name" and "Pkey". Reading Name.FieldName and ID.FieldName here
            /// forces this class's static field initializers to finish first, so both descriptors
            /// exist and carry their column names when they are copied.
            /// </summary>
            internal static void Initialize()
            {
                // This writes into a descriptor reached through the static
                // Entity<MediaServerBase>.Properties, not into any instance, so the change is
                // visible to all code that reads that descriptor afterwards.
                Entity<MediaServerBase>.Properties.Name.FieldName = Name.FieldName;
                // ID is registered with column "Pkey", so after this line the shared ID descriptor
                // reads the key from that column.
                Entity<MediaServerBase>.Properties.ID.FieldName = ID.FieldName;
            }


            #region SpecificProperties

            /// <summary>
            /// Registered with default false and column "PreferredMakeBusyAgents". The instance
            /// property keeps its value in its own backing field through SetPropertyValue, while
            /// the insert/update setup always passes false for the matching stored-procedure
            /// parameter, whatever that field holds.
            /// </summary>
            public static readonly PropertyInfo<bool> PreferredMakeBusyAgents = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("PreferredMakeBusyAgents", "PreferredMakeBusyAgents", false) { FieldName = "PreferredMakeBusyAgents", FieldType = typeof(bool) });

            #endregion
            #region Common Properties

            /// <summary>
            /// Gets the Response Workflow property.
            /// </summary>
            public static readonly PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow> ResponseWorkflow = RegisterProperty<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>(typeof(OpenMediaMediaServer), new PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>("ResponseWorkflow", "", new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow()) { FieldName = "", FieldType = typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow) });


            /// <summary>
            /// Gets the Response Workflow Has Errors? property.
            /// </summary>
            public static readonly PropertyInfo<bool> ResponseRoutingWorkflowHasErrors = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("ResponseRoutingWorkflowHasErrors", "", false) { FieldName = "", FieldType = typeof(bool) });


            /// <summary>
            /// Gets the Response Workflow Has Warnings? property.
            /// </summary>
            public static readonly PropertyInfo<bool> ResponseRoutingWorkflowHasWarnings = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("ResponseRoutingWorkflowHasWarnings", "", false) { FieldName = "", FieldType = typeof(bool) });

            /// <summary>
            /// Gets the DeleteAgentSentOlderThan property.
            /// </summary>
            public static readonly PropertyInfo<Int32> DeleteAgentSentOlderThan = RegisterProperty<int>(typeof(OpenMediaMediaServer), new PropertyInfo<Int32>("DeleteAgentSentOlderThan", "DeleteAgentSentOlderThan", 0) { FieldName = "DeleteAgentSentOlderThan", FieldType = typeof(int) });

            /// <summary>
            /// Gets the EnableDeleteAgentSent property.
            /// </summary>
            public static readonly PropertyInfo<bool> IsDeleteAgentState = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("IsDeleteAgentState", "IsDeleteAgentState", false) { FieldName = "EnableDeleteAgentSent", FieldType = typeof(bool) });

            /// <summary>
            /// Gets the Response Routing Workflow property.
            /// </summary>
            public static readonly PropertyInfo<Guid> ResponseRoutingWorkflowRefID = RegisterProperty<Guid>(typeof(OpenMediaMediaServer), new PropertyInfo<Guid>("ResponseRoutingWorkflowRefID", "ResponseRoutingWorkflowRefID") { FieldName = "FKResponseRoutingWorkflow", FieldType = typeof(Guid) });

            /// <summary>
            /// Gets the Queue Stats Interval (minutes) property.
            /// </summary>
            public static readonly PropertyInfo<Int32> QueueStatsInterval = RegisterProperty<int>(typeof(OpenMediaMediaServer), new PropertyInfo<Int32>("QueueStatsInterval", "QueueStatsInterval", 0) { FieldName = "QueueStatsInterval", FieldType = typeof(int) });

            /// <summary>
            /// Gets the TrnsfrMakeBusyAgents property.
            /// </summary>
            public static readonly PropertyInfo<bool> TrnsfrMakeBusyAgents = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("TrnsfrMakeBusyAgents", "TrnsfrMakeBusyAgents", false) { FieldName = "TrnsfrMakeBusyAgents", FieldType = typeof(bool) });

            /// <summary>
            /// Gets the Media Handled Service Level (seconds) property.
            /// </summary>
            public static readonly PropertyInfo<string> MediaHandledServiceLevel = RegisterProperty<string>(typeof(OpenMediaMediaServer), new PropertyInfo<string>("MediaHandledServiceLevel", "MediaHandledServiceLevel", String.Empty) { FieldName = "MediaHandledServiceLevel", FieldType = typeof(string) });
            /// <summary>
            /// Gets the Media Handling Start Time (minutes) property.
            /// </summary>
            public static readonly PropertyInfo<string> MediaHandlingStartTime = RegisterProperty<string>(typeof(OpenMediaMediaServer), new PropertyInfo<string>("MediaHandlingStartTime", "MediaHandlingStartTime", String.Empty) { FieldName = "MediaHandlingStartTime", FieldType = typeof(string) });
            /// <summary>
            /// Gets the Auto generate Case/Ticket Number property.
            /// </summary>
            public static readonly PropertyInfo<bool> AutoCaseTicketNumberGeneration = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("AutoCaseTicketNumberGeneration", "AutoCaseTicketNumberGeneration", false) { FieldName = "AutoCaseTicketNumberGeneration", FieldType = typeof(bool) });
            /// <summary>
            /// Gets the Case Number Prefix property.
            /// </summary>
            public static readonly PropertyInfo<string> CaseNumberPrefix = RegisterProperty<string>(typeof(OpenMediaMediaServer), new PropertyInfo<string>("CaseNumberPrefix", "CaseNumberPrefix", String.Empty) { FieldName = "CaseNumberPrefix", FieldType = typeof(string) });
            /// <summary>
            /// Gets the Ticket Number Prefix property.
            /// </summary>
            public static readonly PropertyInfo<string> TicketNumberPrefix = RegisterProperty<string>(typeof(OpenMediaMediaServer), new PropertyInfo<string>("TicketNumberPrefix", "TicketNumberPrefix", String.Empty) { FieldName = "TicketNumberPrefix", FieldType = typeof(string) });
            /// <summary>
            /// Gets the Reply Templates Location property.
            /// </summary>
            public static readonly PropertyInfo<string> ReplyTemplateLocation = RegisterProperty<string>(typeof(OpenMediaMediaServer), new PropertyInfo<string>("ReplyTemplateLocation", "ReplyTemplateLocation", String.Empty) { FieldName = "ReplyTemplateLocation", FieldType = typeof(string) });
            /// <summary>
            /// Gets the EnabledForAlarms property.
            /// </summary>
            public static readonly PropertyInfo<bool> EnabledForAlarms = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("EnabledForAlarms", "EnabledForAlarms", false) { FieldName = "EnabledForAlarms", FieldType = typeof(bool) });
            /// <summary>
            /// Gets the Computer Name property.
            /// </summary>
            public static readonly PropertyInfo<Guid> ComputerRefID = RegisterProperty<Guid>(typeof(OpenMediaMediaServer), new PropertyInfo<Guid>("ComputerRefID", "ComputerRefID") { FieldName = "FKComputerName", FieldType = typeof(Guid) });
            /// <summary>
            /// Gets the IP Port property.
            /// </summary>
            public static readonly PropertyInfo<Int32> IPPort = RegisterProperty<Int32>(typeof(OpenMediaMediaServer), new PropertyInfo<Int32>("IPPort", "IPPort", 0) { FieldName = "IPPort", FieldType = typeof(Int32) });
            /// <summary>
            /// Gets the IP Address property.
            /// </summary>
            public static readonly PropertyInfo<String> IPAddress = RegisterProperty<String>(typeof(OpenMediaMediaServer), new PropertyInfo<String>("IPAddress", "IPAddress", string.Empty) { FieldName = "IPAddress", FieldType = typeof(String) });
            /// <summary>
            /// Gets the Subnet Mask property.
            /// </summary>
            public static readonly PropertyInfo<String> SubnetMask = RegisterProperty<String>(typeof(OpenMediaMediaServer), new PropertyInfo<String>("SubnetMask", "SubnetMask", string.Empty) { FieldName = "SubnetMask", FieldType = typeof(String) });
            /// <summary>
            /// Gets the Media State property.
            /// </summary>
            public static readonly PropertyInfo<global::Elderix.Routing.Workflow.Common.Telephony.PortState> MediaState = RegisterProperty<global::Elderix.Routing.Workflow.Common.Telephony.PortState>(typeof(OpenMediaMediaServer), new PropertyInfo<global::Elderix.Routing.Workflow.Common.Telephony.PortState>("MediaState", "MediaState", global::Elderix.Routing.Workflow.Common.Telephony.PortState.UnInitialized) { FieldName = "MediaState", FieldType = typeof(int) });
            /// <summary>
            /// Gets the Audit Holding Calls property.
            /// </summary>
            public static readonly PropertyInfo<AuditTimeType> AuditHoldingCalls = RegisterProperty<AuditTimeType>(typeof(OpenMediaMediaServer), new PropertyInfo<AuditTimeType>("AuditHoldingCalls", "AuditHoldingCalls", AuditTimeType.None) { FieldName = "FKAuditHoldingCallsAfterXXSecs", FieldType = typeof(Int32) });
            /// <summary>
            /// Gets the Audit Secondary Calls property.
            /// </summary>
            public static readonly PropertyInfo<AuditTimeType> AuditSecondaryCalls = RegisterProperty<AuditTimeType>(typeof(OpenMediaMediaServer), new PropertyInfo<AuditTimeType>("AuditSecondaryCalls", "AuditSecondaryCalls", AuditTimeType.None) { FieldName = "FKAuditSecondaryLineCallsAfterXXSecs", FieldType = typeof(Int32) });
            /// <summary>
            /// Gets the Audit Prime Line Calls property.
            /// </summary>
            public static readonly PropertyInfo<AuditTimeType> AuditPrimeLineCalls = RegisterProperty<AuditTimeType>(typeof(OpenMediaMediaServer), new PropertyInfo<AuditTimeType>("AuditPrimeLineCalls", "AuditPrimeLineCalls", AuditTimeType.None) { FieldName = "FKAuditPrimeLineCallsAfterXXSecs", FieldType = typeof(Int32) });
            /// <summary>
            /// Gets the Postfix Digits property.
            /// </summary>
            public static readonly PropertyInfo<String> PostfixDigits = RegisterProperty<String>(typeof(OpenMediaMediaServer), new PropertyInfo<String>("PostfixDigits", "PostfixDigits", string.Empty) { FieldName = "PostfixDigits", FieldType = typeof(String) });
            /// <summary>
            /// Gets the Prefix Digits property.
            /// </summary>
            public static readonly PropertyInfo<String> PrefixDigits = RegisterProperty<String>(typeof(OpenMediaMediaServer), new PropertyInfo<String>("PrefixDigits", "PrefixDigits", string.Empty) { FieldName = "PrefixDigits", FieldType = typeof(String) });
            /// <summary>
            /// Gets the Max Digits Dialed property.
            /// </summary>
            public static readonly PropertyInfo<Int32> MaxDigitsDialed = RegisterProperty<Int32>(typeof(OpenMediaMediaServer), new PropertyInfo<Int32>("MaxDigitsDialed", "MaxDigitsDialed", 0) { FieldName = "MaximumDigits", FieldType = typeof(Int32) });
            /// <summary>
            /// Gets the Min Digits Dialed property.
            /// </summary>
            public static readonly PropertyInfo<Int32> MinDigitsDialed = RegisterProperty<Int32>(typeof(OpenMediaMediaServer), new PropertyInfo<Int32>("MinDigitsDialed", "MinDigitsDialed", 0) { FieldName = "MinimumDigits", FieldType = typeof(Int32) });
            /// <summary>
            /// Gets the Country property.
            /// </summary>
            public static readonly PropertyInfo<Guid> CountryRefID = RegisterProperty<Guid>(typeof(OpenMediaMediaServer), new PropertyInfo<Guid>("CountryRefID", "CountryRefID") { FieldName = "FkCountry", FieldType = typeof(Guid) });
            /// <summary>
            /// Gets the Area Code property.
            /// </summary>
            public static readonly PropertyInfo<Guid> AreaCodeID = RegisterProperty<Guid>(typeof(OpenMediaMediaServer), new PropertyInfo<Guid>("AreaCodeID", "AreaCodeID") { FieldName = "FkAreaCode", FieldType = typeof(Guid) });
            /// <summary>
            /// Gets the Agent Ringing State Time property.
            /// </summary>
            public static readonly PropertyInfo<TimeSpan> AgentRingingStateTime = RegisterProperty<TimeSpan>(typeof(OpenMediaMediaServer), new PropertyInfo<TimeSpan>("AgentRingingStateTime", "AgentRingingStateTime") { FieldName = "AgentRingingStateTime", FieldType = typeof(int) });
            /// <summary>
            /// Gets the Is Licensed For Voice property.
            /// </summary>
            public static readonly PropertyInfo<bool> IsLicensedForVoice = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("IsLicensedForVoice", "IsLicensedForVoice", false) { FieldName = "IsLicensedForVoice", FieldType = typeof(bool) });
            /// <summary>
            /// Gets the IsLicensedForCallAccounting property.
            /// </summary>
            public static readonly PropertyInfo<bool> IsLicensedForCallAccounting = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("IsLicensedForCallAccounting", "IsLicensedForCallAccounting", false) { FieldName = "IsLicensedForCallAccounting", FieldType = typeof(bool) });
            /// <summary>
            /// Gets the Password property.
            /// </summary>
            public static readonly PropertyInfo<String> Password = RegisterProperty<String>(typeof(OpenMediaMediaServer), new PropertyInfo<String>("Password", Resources.Password, String.Empty) { FieldName = "Password", FieldType = typeof(String) });
            /// <summary>
            /// Gets the Username property.
            /// </summary>
            public static readonly PropertyInfo<String> Username = RegisterProperty<String>(typeof(OpenMediaMediaServer), new PropertyInfo<String>("Username", Resources.Username, String.Empty) { FieldName = "UserName", FieldType = typeof(String) });
            /// <summary>
            /// Gets the Default COR property.
            /// </summary>
            public static readonly PropertyInfo<Int32> DefaultCOR = RegisterProperty<Int32>(typeof(OpenMediaMediaServer), new PropertyInfo<Int32>("DefaultCOR", "DefaultCOR", 0) { FieldName = "DefaultCOR", FieldType = typeof(Int32) });
            /// <summary>
            /// Gets the ClusterNameRefId property.
            /// </summary>
            public static readonly PropertyInfo<Guid> ClusterNameRefId = RegisterProperty<Guid>(typeof(OpenMediaMediaServer), new PropertyInfo<Guid>("ClusterNameRefId", "ClusterNameRefId") { FieldName = "FKClusterName", FieldType = typeof(Guid) });
            /// <summary>
            /// Gets the FailOver Media Server property.
            /// </summary>
            public static readonly PropertyInfo<Guid> FailOverMediaServerRefId = RegisterProperty<Guid>(typeof(OpenMediaMediaServer), new PropertyInfo<Guid>("FailOverMediaServerRefId", Resources.FailoverMediaServer) { FieldName = "FKFailOver", FieldType = typeof(Guid) });
            /// <summary>
            /// Gets the Call Recorder Type property.
            /// </summary>
            public static readonly PropertyInfo<RecorderName> CallRecorderType = RegisterProperty<RecorderName>(typeof(OpenMediaMediaServer), new PropertyInfo<RecorderName>("CallRecorderType", "CallRecorderType", null) { FieldName = "CallRecorderType", FieldType = typeof(String) });
            /// <summary>
            /// Gets the CallRecorderConnectionInfo property.
            /// </summary>
            public static readonly PropertyInfo<DataTable> CallRecorderConnectionInfo = RegisterProperty<DataTable>(typeof(OpenMediaMediaServer), new PropertyInfo<DataTable>("CallRecorderConnectionInfo", "CallRecorderConnectionInfo", null) { FieldName = "CallRecorderConnectionInfo", FieldType = typeof(String) });
            /// <summary>
            /// Gets the Outbound Dialling Prefix property.
            /// </summary>
            public static readonly PropertyInfo<String> OutboundDialingPrefix = RegisterProperty<String>(typeof(OpenMediaMediaServer), new PropertyInfo<String>("OutboundDialingPrefix", "OutboundDialingPrefix", string.Empty) { FieldName = "OutboundDialingPrefix", FieldType = typeof(String) });
            /// <summary>
            /// Gets the Exclude host Agent Secondary Lines property.
            /// </summary>
            public static readonly PropertyInfo<bool> IgnoreAllAgentSecondaryLines = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("IgnoreAllAgentSecondaryLines", "IgnoreAllAgentSecondaryLines", false) { FieldName = "IgnoreAllAgentSecondaryLines", FieldType = typeof(bool) });


            /// <summary>
            /// Gets the MediaServerFamilyType property.
            /// </summary>
            public static readonly PropertyInfo<NodeFamilies> MediaServerFamilyType = RegisterProperty<NodeFamilies>(typeof(OpenMediaMediaServer), new PropertyInfo<NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType", NodeFamilies.Unknown) { FieldName = "FKNodeFamily", FieldType = typeof(Int32), LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeFamily", "MediaServerFamilyType") { FieldName = "FKNodeFamily", FieldType = typeof(NodeFamilies), SecondaryTableName = "tblLookup_NodeType", PrimaryJoinFieldName = "FKNodeType", SecondaryJoinFieldName = "Pkey" } });


            /// <summary>
            /// Gets the MediaServerFunctionType property.
            /// </summary>
            public static readonly PropertyInfo<MediaServerFunction> MediaServerFunctionType = RegisterProperty<MediaServerFunction>(typeof(OpenMediaMediaServer), new PropertyInfo<MediaServerFunction>("MediaServerFunctionType", "MediaServerFunctionType", MediaServerFunction.AgentExtensionGateway) { FieldName = "MediaServerController", FieldType = typeof(Int32) });


            /// <summary>
            /// Gets the IsHistorical property.
            /// </summary>
            public static readonly PropertyInfo<bool> IsHistorical = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("IsHistorical", Resources.IsHistorical, false) { FieldName = "IsHistorical", FieldType = typeof(Boolean) });


            /// <summary>
            /// Gets the SilentMonitor property.
            /// </summary>
            public static readonly PropertyInfo<String> SilentMonitor = RegisterProperty<String>(typeof(OpenMediaMediaServer), new PropertyInfo<String>("SilentMonitor", "SilentMonitor", string.Empty) { FieldName = "SilentMonitor", FieldType = typeof(String) });
            /// <summary>
            /// Gets the CarrierPlanRefID property.
            /// </summary>
            public static readonly PropertyInfo<Guid> CarrierPlanRefID = RegisterProperty<Guid>(typeof(OpenMediaMediaServer), new PropertyInfo<Guid>("CarrierPlanRefID", "CarrierPlanRefID") { FieldName = "CallCosting_DefaultCarrierPlanID", FieldType = typeof(Guid) });

            #endregion

            #region Property for IMediaServerSynchronizer

            /// <summary>
            /// Gets the MisyncSkipSynchronization property.
            /// </summary>
            public static readonly PropertyInfo<bool> MisyncSkipSynchronization = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("MisyncSkipSynchronization", "MisyncSkipSynchronization", false) { FieldName = "MisyncSkipSync", FieldType = typeof(bool) });


            /// <summary>
            /// Gets the MisyncLastSyncTime property.
            /// </summary>
            public static readonly PropertyInfo<DateTime> MisyncLastSyncTime = RegisterProperty<DateTime>(typeof(OpenMediaMediaServer), new PropertyInfo<DateTime>("MisyncLastSyncTime", "MisyncLastSyncTime", DateTime.MinValue) { FieldName = "MisyncLastSyncTime", FieldType = typeof(DateTime) });

            #endregion

            #region Common Properties

            /// <summary>
            /// Gets the MediaServerType property.
            /// </summary>
            public static readonly PropertyInfo<NodeTypes> MediaServerType = RegisterProperty<NodeTypes>(typeof(OpenMediaMediaServer), new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType", NodeTypes.Unknown) { FieldName = "FKNodeType", FieldType = typeof(Int32) });



            /// <summary>
            /// Gets the NodeID property.
            /// </summary>

            public static readonly PropertyInfo<Int32> NodeID = RegisterProperty<Int32>(typeof(OpenMediaMediaServer), new PropertyInfo<Int32>("NodeID", "NodeID", 0) { FieldName = "NodeID", FieldType = typeof(Int32) });


            /// <summary>
            /// Gets the Site property.
            /// </summary>
            public static readonly PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(OpenMediaMediaServer), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId) { FieldName = "FKSite", FieldType = typeof(Guid) });


            /// <summary>
            /// Gets the DataAlarmTimeOutMinutes property.
            /// </summary>
            public static readonly PropertyInfo<Int32> DataAlarmTimeOutMinutes = RegisterProperty<Int32>(typeof(OpenMediaMediaServer), new PropertyInfo<Int32>("DataAlarmTimeOutMinutes", "DataAlarmTimeOutMinutes") { FieldName = "DataAlarmTimeOutMinutes", FieldType = typeof(Int32) });

            /// <summary>
            /// Gets the Schedule property.
            /// </summary>
            public static readonly PropertyInfo<Guid> FKSchedule = RegisterProperty<Guid>(typeof(OpenMediaMediaServer), new PropertyInfo<Guid>("FKSchedule", "FKSchedule") { FieldName = "FKSchedule", FieldType = typeof(Guid) });

            /// <summary>
            /// Gets the Allow agents to Preview Calls property.
            /// </summary>
            public static readonly PropertyInfo<bool> AllowAgentPreview = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("AllowAgentPreview", "AllowAgentPreview", false) { FieldName = "AllowAgentPreview", FieldType = typeof(bool) });



            /// <summary>
            /// Gets the Inbound Routing Workflow property.
            /// </summary>
            public static readonly PropertyInfo<Guid> InboundRoutingWorkflowRefID = RegisterProperty<Guid>(typeof(OpenMediaMediaServer), new PropertyInfo<Guid>("InboundRoutingWorkflowRefID", "InboundRoutingWorkflowRefID") { FieldName = "FKInboundRoutingWorkflow", FieldType = typeof(Guid) });


            /// <summary>
            /// Gets the Outbound Routing Workflow property.
            /// </summary>
            public static readonly PropertyInfo<Guid> OutboundRoutingWorkflowRefID = RegisterProperty<Guid>(typeof(OpenMediaMediaServer), new PropertyInfo<Guid>("OutboundRoutingWorkflowRefID", "OutboundRoutingWorkflowRefID") { FieldName = "FKOutboundRoutingWorkflow", FieldType = typeof(Guid) });



            /// <summary>
            /// Gets the Agent Greeting Workflow property.
            /// </summary>
            public static readonly PropertyInfo<Guid> AgentGreetingWorkflowRefID = RegisterProperty<Guid>(typeof(OpenMediaMediaServer), new PropertyInfo<Guid>("AgentGreetingWorkflowRefID", "AgentGreetingWorkflowRefID") { FieldName = "FKAgentGreetingWorkflow", FieldType = typeof(Guid) });

            /// <summary>
            /// Gets the Music On Hold property.
            /// </summary>
            public static readonly PropertyInfo<Guid> FKMusicOnHoldPlaylist = RegisterProperty<Guid>(typeof(OpenMediaMediaServer), new PropertyInfo<Guid>("FKMusicOnHoldPlaylist", "FKMusicOnHoldPlaylist") { FieldName = "FKMusicOnHoldPlaylist", FieldType = typeof(Guid) });


            /// <summary>
            /// Gets the Add XML Trace Reporting to Logs property.
            /// </summary>
            public static readonly PropertyInfo<bool> IsTraceReportingEnabled = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("IsTraceReportingEnabled", "IsTraceReportingEnabled", false) { FieldName = "IsTraceReportingEnabled", FieldType = typeof(bool) });


            /// <summary>
            /// Gets the Credit unanswered outbound calls to First Attempted Agent property.
            /// </summary>
            public static readonly PropertyInfo<bool> CreditUnansweredCalls = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("CreditUnansweredCalls", "CreditUnansweredCalls", false) { FieldName = "DoCreditNonAnsOutboundCalls", FieldType = typeof(bool) });


            /// <summary>
            /// Gets the Does this Enterprise remain open 24 hours a day? property.
            /// </summary>
            public static readonly PropertyInfo<bool> EnterpriseOperates24hrs = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("EnterpriseOperates24hrs", "EnterpriseOperates24hrs", false) { FieldName = "Is24HourEnabled", FieldType = typeof(bool) });


            /// <summary>
            /// Gets the Start DnD/Away Timer after the a ringing call has ended property.
            /// </summary>
            public static readonly PropertyInfo<bool> StartAwayTimerOnCallEnd = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("StartAwayTimerOnCallEnd", "StartAwayTimerOnCallEnd", false) { FieldName = "MkbDndStartOnlyAfterCallIsOver", FieldType = typeof(bool) });


            /// <summary>
            /// Gets the RingtoneAudioFile property.
            /// </summary>
            public static readonly PropertyInfo<String> RingtoneAudioFile = RegisterProperty<String>(typeof(OpenMediaMediaServer), new PropertyInfo<String>("RingtoneAudioFile", "RingtoneAudioFile", string.Empty) { FieldName = "RingtoneAudioFile", FieldType = typeof(string) });


            /// <summary>
            /// Gets the Contact Routing Workflow property.
            /// </summary>
            public static readonly PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow> InboundWorkflow = RegisterProperty<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>(typeof(OpenMediaMediaServer), new PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>("InboundWorkflow", "", new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow()) { FieldName = "", FieldType = typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow) });


            /// <summary>
            /// Gets the Outbound Routing Workflow property.
            /// </summary>
            public static readonly PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow> OutboundWorkflow = RegisterProperty<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>(typeof(OpenMediaMediaServer), new PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>("OutboundWorkflow", "", new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow()) { FieldName = "", FieldType = typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow) });


            /// <summary>
            /// Gets the Agent Greeting Workflow property.
            /// </summary>
            public static readonly PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow> AgentGreetingWorkflow = RegisterProperty<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>(typeof(OpenMediaMediaServer), new PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>("AgentGreetingWorkflow", "", new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow()) { FieldName = "", FieldType = typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow) });


            /// <summary>
            /// Gets the Normal Routing Workflow Has Errors? property.
            /// </summary>
            public static readonly PropertyInfo<bool> InboundRoutingWorkflowHasErrors = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("InboundRoutingWorkflowHasErrors", "", false) { FieldName = "", FieldType = typeof(bool) });


            /// <summary>
            /// Gets the Outbound Routing Workflow Has Errors? property.
            /// </summary>
            public static readonly PropertyInfo<bool> OutboundRoutingWorkflowHasErrors = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("OutboundRoutingWorkflowHasErrors", "", false) { FieldName = "", FieldType = typeof(bool) });


            /// <summary>
            /// Gets the Agent Greeting Workflow Has Errors? property.
            /// </summary>
            public static readonly PropertyInfo<bool> AgentGreetingWorkflowHasErrors = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("AgentGreetingWorkflowHasErrors", "", false) { FieldName = "", FieldType = typeof(bool) });


            /// <summary>
            /// Gets the Normal Routing Workflow Has Warnings? property.
            /// </summary>
            public static readonly PropertyInfo<bool> InboundRoutingWorkflowHasWarnings = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("InboundRoutingWorkflowHasWarnings", "", false) { FieldName = "", FieldType = typeof(bool) });


            /// <summary>
            /// Gets the Outbound Routing Workflow Has Warnings? property.
            /// </summary>
            public static readonly PropertyInfo<bool> OutboundRoutingWorkflowHasWarnings = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("OutboundRoutingWorkflowHasWarnings", "", false) { FieldName = "", FieldType = typeof(bool) });


            /// <summary>
            /// Gets the Agent Greeting Workflow Has Warnings? property.
            /// </summary>
            public static readonly PropertyInfo<bool> AgentGreetingWorkflowHasWarnings = RegisterProperty<bool>(typeof(OpenMediaMediaServer), new PropertyInfo<bool>("AgentGreetingWorkflowHasWarnings", "", false) { FieldName = "", FieldType = typeof(bool) });
            /// <summary>
            /// Gets the ID property.
            /// </summary>

            public static readonly PropertyInfo<System.Guid> ID = RegisterProperty<Guid>(typeof(OpenMediaMediaServer), new PropertyInfo<System.Guid>("ID", "ID") { FieldName = "Pkey", FieldType = typeof(System.Guid) });


            /// <summary>
            /// Gets the Name property.
            /// </summary>
            public static readonly PropertyInfo<System.String> Name = RegisterProperty<String>(typeof(OpenMediaMediaServer), new PropertyInfo<System.String>("Name", Resources.Name, string.Empty) { FieldName = "Name", FieldType = typeof(String) });


            /// <summary>
            /// Gets the Created property.
            /// </summary>
            public static readonly PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(OpenMediaMediaServer), new PropertyInfo<DateTime>("Created", Resources.Created) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });


            /// <summary>
            /// Gets the LastModified property.
            /// </summary>
            public static readonly PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(OpenMediaMediaServer), new PropertyInfo<DateTime>("LastModified", Resources.LastModified) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });


            /// <summary>
            /// Gets the CreatedBy property.
            /// </summary>
            public static readonly PropertyInfo<System.String> CreatedBy = RegisterProperty<String>(typeof(OpenMediaMediaServer), new PropertyInfo<System.String>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(String) });


            /// <summary>
            /// Gets the LastModifiedBy property.
            /// </summary>
            public static readonly PropertyInfo<System.String> LastModifiedBy = RegisterProperty<String>(typeof(OpenMediaMediaServer), new PropertyInfo<System.String>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(String) });

            #endregion
            /// <summary>
            /// Looks a descriptor up by its registered property name, not by its column:
            /// GetBy("IPPort") returns the descriptor whose column is also IPPort, while
            /// GetBy("MinDigitsDialed") returns the one mapped to column MinimumDigits.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // The Dictionary indexer throws KeyNotFoundException for an unknown name, or for
                // one that differs only in case, instead of returning null; the first call also
                // triggers the one-time build in GetAll.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Returns the map from property name to descriptor, building it on the first call and
            /// reusing it on every later one.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // Serializes the first build so two threads cannot both create and fill the map at
                // the same time.
                lock (lLookupSync)
                {
                    // Only the first caller builds the map; later callers skip straight to
                    // returning the cached one.
                    if (mPropInfoLookup == null)
                    {
                        // The dictionary uses the default string comparer, so keys are matched by
                        // exact, case-sensitive, ordinal comparison.
                        mPropInfoLookup = new Dictionary<String, IPropertyInfo>();
                        // Fills the map from the properties the instance's field manager reports
                        // as registered. Assigning through the indexer instead of Add means a name
                        // reported twice keeps the later descriptor rather than throwing. Reading
                        // Local here can create the instance, and run the outer static
                        // constructor, while lLookupSync is still held.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                // Returns the cached dictionary itself, not a copy, so every caller shares one
                // mutable object; an entry changed or removed through any reference is what later
                // GetAll and GetBy calls see.
                return mPropInfoLookup;
            }
        }
        #endregion
        #endregion
    }
}
