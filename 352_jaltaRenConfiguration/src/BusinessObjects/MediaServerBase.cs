/*
 * Models a media server as a row of tblEnterpriseConfig_Node, built on the CSLA-style Entity base.
 * The nested Properties class registers one descriptor per value, naming the database column and
 * the stored type. The static constructor registers converters between property types and those
 * stored types, such as enums to int and TimeSpan to seconds. LoadFields fills the backing fields
 * from a query result and decrypts stored passwords. InsertUpdateCommandSetup encrypts passwords
 * again and turns sentinel values into NULL parameters, and the post-save step reads NodeID back,
 * resets lookup caches and writes reply-template folders and ringtone files to disk. Validation
 * rules and can-write rules cover licensing, silent-monitor text, workflows, historical servers
 * and Cloudlink.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Csla;
using Csla.Data;
using Csla.Validation;
using jaltaRen.BAL;
using jaltaRen.BAL.Settings;
using jaltaRen.CallRecording;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Math;
using jaltaRen.Framework.Common.TimeServices;
using jaltaRen.Framework.IO;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Lookup;
using NodeTypes = jaltaRen.Lookup.NodeTypes;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;
using jaltaRen.Security.Cryptography;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using Csla.Core;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
using DeviceTypes = jaltaRen.Lookup.DeviceTypes;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// Media Server Configuration Business class.
    /// Business class implements IMediaServer interface and inherits from Entity class.
    /// </summary>
    [Serializable]
    public class MediaServerBase : Entity<MediaServerBase>, IMediaServer
    {
        /// <summary>
        /// Holds one descriptor per persisted or tracked value. Each descriptor gives the property
        /// name, a display name, a default, the database column (FieldName) and the stored column
        /// type (FieldType). FieldType can differ from the property type: enums and
        /// AgentRingingStateTime are stored as int, and CallRecorderType and
        /// CallRecorderConnectionInfo are stored as strings. Those pairs match the converters
        /// registered in the static constructor. Descriptors with an empty FieldName, the three
        /// workflow objects and their error and warning flags, have no column.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Lazily creates an instance through the protected constructor. GetAll uses that
            /// instance only to reach FieldManager and list the registered properties. Once
            /// created, the same instance is returned on later reads.
            /// </summary>
            private static MediaServerBase Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new MediaServerBase();
                        }
                    }

                    return local;
                }
            }

            private static MediaServerBase local;

            /// <summary>
            /// Each RegisterProperty call registers the descriptor against typeof(MediaServerBase).
            /// The column in FieldName can differ from the property name, for example ComputerRefID
            /// is stored in FKComputerName and MaxDigitsDialed in MaximumDigits.
            /// </summary>
            public static PropertyInfo<string> ReplyTemplateLocation = RegisterProperty<string>(typeof (MediaServerBase), new PropertyInfo<string>("ReplyTemplateLocation", "ReplyTemplateLocation", string.Empty) { FieldName = "ReplyTemplateLocation", FieldType = typeof (string) });
            public static PropertyInfo<bool> CloudlinkEnabled = RegisterProperty<bool>(typeof(MediaServerBase), new PropertyInfo<bool>("CloudlinkEnabled", "CloudlinkEnabled", false) { FieldName = "CloudlinkEnabled", FieldType = typeof(bool) });
            public static PropertyInfo<bool> EnableManualSummary = RegisterProperty<bool>(typeof(MediaServerBase), new PropertyInfo<bool>("EnableManualSummary", "EnableManualSummary", false) { FieldName = "EnableManualSummary", FieldType = typeof(bool) });
            public static PropertyInfo<bool> EnableMaintenanceSummary = RegisterProperty<bool>(typeof(MediaServerBase), new PropertyInfo<bool>("EnableMaintenanceSummary", "EnableMaintenanceSummary", false) { FieldName = "EnableMaintenanceSummary", FieldType = typeof(bool) });
            public static PropertyInfo<bool> EnabledForAlarms = RegisterProperty<bool>(typeof (MediaServerBase), new PropertyInfo<bool>("EnabledForAlarms", "EnabledForAlarms", false) { FieldName = "EnabledForAlarms", FieldType = typeof (bool) });
            public static PropertyInfo<Guid> ComputerRefID = RegisterProperty<Guid>(typeof (MediaServerBase), new PropertyInfo<Guid>("ComputerRefID", "ComputerRefID", Guid.Empty) { FieldName = "FKComputerName", FieldType = typeof (Guid) });
            public static PropertyInfo<int> IPPort = RegisterProperty<int>(typeof (MediaServerBase), new PropertyInfo<int>("IPPort", "IPPort", 0) { FieldName = "IPPort", FieldType = typeof (int) });
            public static PropertyInfo<string> IPAddress = RegisterProperty<string>(typeof (MediaServerBase), new PropertyInfo<string>("IPAddress", "IPAddress", string.Empty) { FieldName = "IPAddress", FieldType = typeof (string) });
            public static PropertyInfo<string> SubnetMask = RegisterProperty<string>(typeof (MediaServerBase), new PropertyInfo<string>("SubnetMask", "SubnetMask", string.Empty) { FieldName = "SubnetMask", FieldType = typeof (string) });
            /// <summary>
            /// MediaState is a PortState enum stored as an int column. The matching int/PortState
            /// converter is registered in the static constructor.
            /// </summary>
            public static PropertyInfo<PortState> MediaState = RegisterProperty<PortState>(typeof (MediaServerBase), new PropertyInfo<PortState>("MediaState", "MediaState", PortState.Nothing) { FieldName = "MediaState", FieldType = typeof (int) });
            /// <summary>
            /// The three audit settings are AuditTimeType values stored in int columns whose names
            /// begin with FK. On load they pass through ConvertToEnum, so negative stored numbers
            /// come back as AuditTimeType.None.
            /// </summary>
            public static PropertyInfo<AuditTimeType> AuditHoldingCalls = RegisterProperty<AuditTimeType>(typeof (MediaServerBase), new PropertyInfo<AuditTimeType>("AuditHoldingCalls", "AuditHoldingCalls", AuditTimeType.None) { FieldName = "FKAuditHoldingCallsAfterXXSecs", FieldType = typeof (int) });
            public static PropertyInfo<AuditTimeType> AuditSecondaryCalls = RegisterProperty<AuditTimeType>(typeof (MediaServerBase), new PropertyInfo<AuditTimeType>("AuditSecondaryCalls", "AuditSecondaryCalls", AuditTimeType.None) { FieldName = "FKAuditSecondaryLineCallsAfterXXSecs", FieldType = typeof (int) });
            public static PropertyInfo<AuditTimeType> AuditPrimeLineCalls = RegisterProperty<AuditTimeType>(typeof (MediaServerBase), new PropertyInfo<AuditTimeType>("AuditPrimeLineCalls", "AuditPrimeLineCalls", AuditTimeType.None) { FieldName = "FKAuditPrimeLineCallsAfterXXSecs", FieldType = typeof (int) });
            public static PropertyInfo<string> PostfixDigits = RegisterProperty<string>(typeof (MediaServerBase), new PropertyInfo<string>("PostfixDigits", "PostfixDigits", string.Empty) { FieldName = "PostfixDigits", FieldType = typeof (string) });
            public static PropertyInfo<string> PrefixDigits = RegisterProperty<string>(typeof (MediaServerBase), new PropertyInfo<string>("PrefixDigits", "PrefixDigits", string.Empty) { FieldName = "PrefixDigits", FieldType = typeof (string) });
            public static PropertyInfo<int> MaxDigitsDialed = RegisterProperty<int>(typeof(MediaServerBase), new PropertyInfo<int>("MaxDigitsDialed", "MaxDigitsDialed", 0) { FieldName = "MaximumDigits", FieldType = typeof(int) });
            public static PropertyInfo<int> MinDigitsDialed = RegisterProperty<int>(typeof(MediaServerBase), new PropertyInfo<int>("MinDigitsDialed", "MinDigitsDialed", 0) { FieldName = "MinimumDigits", FieldType = typeof(int) });
            public static PropertyInfo<Guid> CountryRefID = RegisterProperty<Guid>(typeof(MediaServerBase), new PropertyInfo<Guid>("CountryRefID", "CountryRefID", Guid.Empty) { FieldName = "FkCountry", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> AreaCodeID = RegisterProperty<Guid>(typeof (MediaServerBase), new PropertyInfo<Guid>("AreaCodeID", "AreaCodeID", Guid.Empty) { FieldName = "FkAreaCode", FieldType = typeof (Guid) });
            /// <summary>
            /// The property is a TimeSpan but the column is int. The converter stores whole
            /// seconds, so 45.8 seconds is written as 45 and read back as a 45-second TimeSpan.
            /// </summary>
            public static PropertyInfo<TimeSpan> AgentRingingStateTime = RegisterProperty<TimeSpan>(typeof (MediaServerBase), new PropertyInfo<TimeSpan>("AgentRingingStateTime", "AgentRingingStateTime", TimeSpan.Zero) { FieldName = "AgentRingingStateTime", FieldType = typeof (int) });
            public static PropertyInfo<bool> IsLicensedForVoice = RegisterProperty<bool>(typeof (MediaServerBase), new PropertyInfo<bool>("IsLicensedForVoice", "IsLicensedForVoice", false) { FieldName = "IsLicensedForVoice", FieldType = typeof (bool) });
            public static PropertyInfo<bool> IsLicensedForCallAccounting = RegisterProperty<bool>(typeof (MediaServerBase), new PropertyInfo<bool>("IsLicensedForCallAccounting", "IsLicensedForCallAccounting", false) { FieldName = "IsLicensedForCallAccounting", FieldType = typeof (bool) });
            /// <summary>
            /// Password and Username take their display names from Resources rather than literal
            /// text. The Password column holds encrypted text, and the property holds the decrypted
            /// value while the object is in memory.
            /// </summary>
            public static PropertyInfo<string> Password = RegisterProperty<string>(typeof (MediaServerBase), new PropertyInfo<string>("Password", Resources.Password, string.Empty) { FieldName = "Password", FieldType = typeof (string) });
            public static PropertyInfo<string> Username = RegisterProperty<string>(typeof (MediaServerBase), new PropertyInfo<string>("Username", Resources.Username, string.Empty) { FieldName = "UserName", FieldType = typeof (string) });
            public static PropertyInfo<int> DefaultCOR = RegisterProperty<int>(typeof (MediaServerBase), new PropertyInfo<int>("DefaultCOR", "DefaultCOR", 0) { FieldName = "DefaultCOR", FieldType = typeof (int) });
            public static PropertyInfo<Guid> ClusterNameRefId = RegisterProperty<Guid>(typeof (MediaServerBase), new PropertyInfo<Guid>("ClusterNameRefId", "ClusterNameRefId", Guid.Empty) { FieldName = "FKClusterName", FieldType = typeof (Guid) });
            public static PropertyInfo<Guid> FailOverMediaServerRefId = RegisterProperty<Guid>(typeof (MediaServerBase), new PropertyInfo<Guid>("FailOverMediaServerRefId", Resources.FailoverMediaServer, Guid.Empty) { FieldName = "FKFailOver", FieldType = typeof (Guid) });
            /// <summary>
            /// The property is a RecorderName but the column is a string. The converter writes the
            /// recorder's FullName and maps empty or unrecognised text back to
            /// RecorderName.Blank().
            /// </summary>
            public static PropertyInfo<RecorderName> CallRecorderType = RegisterProperty<RecorderName>(typeof (MediaServerBase), new PropertyInfo<RecorderName>("CallRecorderType", "CallRecorderType", null) { FieldName = "CallRecorderType", FieldType = typeof (string) });
            /// <summary>
            /// The table is stored as a string column. Its converter only works toward the
            /// database; LoadFields reads the raw text and parses it itself.
            /// </summary>
            public static PropertyInfo<DataTable> CallRecorderConnectionInfo = RegisterProperty<DataTable>(typeof (MediaServerBase), new PropertyInfo<DataTable>("CallRecorderConnectionInfo", "CallRecorderConnectionInfo", null) { FieldName = "CallRecorderConnectionInfo", FieldType = typeof (string) });
            public static PropertyInfo<string> OutboundDialingPrefix = RegisterProperty<string>(typeof (MediaServerBase), new PropertyInfo<string>("OutboundDialingPrefix", "OutboundDialingPrefix", string.Empty) { FieldName = "OutboundDialingPrefix", FieldType = typeof (string) });
            public static PropertyInfo<bool> IgnoreAllAgentSecondaryLines = RegisterProperty<bool>(typeof (MediaServerBase), new PropertyInfo<bool>("IgnoreAllAgentSecondaryLines", "IgnoreAllAgentSecondaryLines", false) { FieldName = "IgnoreAllAgentSecondaryLines", FieldType = typeof (bool) });
            /// <summary>
            /// The node family is not a column of the node table. LinkedProperty describes a join
            /// to tblLookup_NodeType where this row's FKNodeType equals that table's Pkey, and
            /// FKNodeFamily is read from the joined row.
            /// </summary>
            public static PropertyInfo<NodeFamilies> MediaServerFamilyType = RegisterProperty<NodeFamilies>(typeof (MediaServerBase), new PropertyInfo<NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType", NodeFamilies.SipLanDevices) { FieldName = "FKNodeFamily", FieldType = typeof (int), LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeFamily", "MediaServerFamilyType") { FieldName = "FKNodeFamily", FieldType = typeof (NodeFamilies), SecondaryTableName = "tblLookup_NodeType", PrimaryJoinFieldName = "FKNodeType", SecondaryJoinFieldName = "Pkey" } });
            public static PropertyInfo<MediaServerFunction> MediaServerFunctionType = RegisterProperty<MediaServerFunction>(typeof (MediaServerBase), new PropertyInfo<MediaServerFunction>("MediaServerFunctionType", "MediaServerFunctionType", MediaServerFunction.AgentExtensionGateway) { FieldName = "MediaServerController", FieldType = typeof (int) });
            public static PropertyInfo<bool> IsHistorical = RegisterProperty<bool>(typeof (MediaServerBase), new PropertyInfo<bool>("IsHistorical", Resources.IsHistorical, false) { FieldName = "IsHistorical", FieldType = typeof (bool) });
            public static PropertyInfo<string> SilentMonitor = RegisterProperty<string>(typeof (MediaServerBase), new PropertyInfo<string>("SilentMonitor", "SilentMonitor", string.Empty) { FieldName = "SilentMonitor", FieldType = typeof (string) });
            public static PropertyInfo<Guid> CarrierPlanRefID = RegisterProperty<Guid>(typeof (MediaServerBase), new PropertyInfo<Guid>("CarrierPlanRefID", "CarrierPlanRefID", Guid.Empty) { FieldName = "CallCosting_DefaultCarrierPlanID", FieldType = typeof (Guid) });
            public static PropertyInfo<bool> MisyncSkipSynchronization = RegisterProperty<bool>(typeof (MediaServerBase), new PropertyInfo<bool>("MisyncSkipSynchronization", "MisyncSkipSynchronization", false) { FieldName = "MisyncSkipSync", FieldType = typeof (bool) });
            public static PropertyInfo<DateTime> MisyncLastSyncTime = RegisterProperty<DateTime>(typeof (MediaServerBase), new PropertyInfo<DateTime>("MisyncLastSyncTime", "MisyncLastSyncTime", DateTime.MinValue) { FieldName = "MisyncLastSyncTime", FieldType = typeof (DateTime) });
            public static PropertyInfo<NodeTypes> MediaServerType = RegisterProperty<NodeTypes>(typeof (MediaServerBase), new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType", NodeTypes.Unknown) { FieldName = "FKNodeType", FieldType = typeof (int) });
            public static PropertyInfo<int> NodeID = RegisterProperty<int>(typeof (MediaServerBase), new PropertyInfo<int>("NodeID", "NodeID", 0) { FieldName = "NodeID", FieldType = typeof (int) });
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof (MediaServerBase), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty) { FieldName = "FKSite", FieldType = typeof (Guid) });
            public static PropertyInfo<int> DataAlarmTimeOutMinutes = RegisterProperty<int>(typeof (MediaServerBase), new PropertyInfo<int>("DataAlarmTimeOutMinutes", "DataAlarmTimeOutMinutes", 0) { FieldName = "DataAlarmTimeOutMinutes", FieldType = typeof (int) });
            public static PropertyInfo<Guid> FKSchedule = RegisterProperty<Guid>(typeof (MediaServerBase), new PropertyInfo<Guid>("FKSchedule", "FKSchedule", Guid.Empty) { FieldName = "FKSchedule", FieldType = typeof (Guid) });
            public static PropertyInfo<bool> AllowAgentPreview = RegisterProperty<bool>(typeof (MediaServerBase), new PropertyInfo<bool>("AllowAgentPreview", "AllowAgentPreview", false) { FieldName = "AllowAgentPreview", FieldType = typeof (bool) });
            public static PropertyInfo<Guid> InboundRoutingWorkflowRefID = RegisterProperty<Guid>(typeof (MediaServerBase), new PropertyInfo<Guid>("InboundRoutingWorkflowRefID", "InboundRoutingWorkflowRefID", Guid.Empty) { FieldName = "FKInboundRoutingWorkflow", FieldType = typeof (Guid) });
            public static PropertyInfo<Guid> OutboundRoutingWorkflowRefID = RegisterProperty<Guid>(typeof (MediaServerBase), new PropertyInfo<Guid>("OutboundRoutingWorkflowRefID", "OutboundRoutingWorkflowRefID", Guid.Empty) { FieldName = "FKOutboundRoutingWorkflow", FieldType = typeof (Guid) });
            public static PropertyInfo<Guid> AgentGreetingWorkflowRefID = RegisterProperty<Guid>(typeof (MediaServerBase), new PropertyInfo<Guid>("AgentGreetingWorkflowRefID", "AgentGreetingWorkflowRefID", Guid.Empty) { FieldName = "FKAgentGreetingWorkflow", FieldType = typeof (Guid) });
            public static PropertyInfo<Guid> FKMusicOnHoldPlaylist = RegisterProperty<Guid>(typeof (MediaServerBase), new PropertyInfo<Guid>("FKMusicOnHoldPlaylist", "FKMusicOnHoldPlaylist", Guid.Empty) { FieldName = "FKMusicOnHoldPlaylist", FieldType = typeof (Guid) });
            public static PropertyInfo<bool> IsTraceReportingEnabled = RegisterProperty<bool>(typeof (MediaServerBase), new PropertyInfo<bool>("IsTraceReportingEnabled", "IsTraceReportingEnabled", false) { FieldName = "IsTraceReportingEnabled", FieldType = typeof (bool) });
            public static PropertyInfo<bool> CreditUnansweredCalls = RegisterProperty<bool>(typeof (MediaServerBase), new PropertyInfo<bool>("CreditUnansweredCalls", "CreditUnansweredCalls", false) { FieldName = "DoCreditNonAnsOutboundCalls", FieldType = typeof (bool) });
            public static PropertyInfo<bool> EnterpriseOperates24hrs = RegisterProperty<bool>(typeof (MediaServerBase), new PropertyInfo<bool>("EnterpriseOperates24hrs", "EnterpriseOperates24hrs", false) { FieldName = "Is24HourEnabled", FieldType = typeof (bool) });
            public static PropertyInfo<bool> StartAwayTimerOnCallEnd = RegisterProperty<bool>(typeof (MediaServerBase), new PropertyInfo<bool>("StartAwayTimerOnCallEnd", "StartAwayTimerOnCallEnd", false) { FieldName = "MkbDndStartOnlyAfterCallIsOver", FieldType = typeof (bool) });
            public static PropertyInfo<string> RingtoneAudioFile = RegisterProperty<string>(typeof (MediaServerBase), new PropertyInfo<string>("RingtoneAudioFile", "RingtoneAudioFile", string.Empty) { FieldName = "RingtoneAudioFile", FieldType = typeof (string) });
            /// <summary>
            /// The default is one Callflow created by Activator.CreateInstance when the descriptor
            /// is registered. That single instance is held by the descriptor, not created afresh
            /// for each media server.
            /// </summary>
            public static PropertyInfo<Callflow> InboundWorkflow = RegisterProperty<Callflow>(typeof (MediaServerBase), new PropertyInfo<Callflow>("InboundWorkflow", "", Activator.CreateInstance(typeof(Callflow)) as Callflow) { FieldName = "", FieldType = typeof(Callflow) });
            public static PropertyInfo<Callflow> OutboundWorkflow = RegisterProperty<Callflow>(typeof (MediaServerBase), new PropertyInfo<Callflow>("OutboundWorkflow", "", Activator.CreateInstance(typeof(Callflow)) as Callflow) { FieldName = "", FieldType = typeof(Callflow) });
            public static PropertyInfo<Callflow> AgentGreetingWorkflow = RegisterProperty<Callflow>(typeof (MediaServerBase), new PropertyInfo<Callflow>("AgentGreetingWorkflow", "", Activator.CreateInstance(typeof(Callflow)) as Callflow) { FieldName = "", FieldType = typeof(Callflow) });
            /// <summary>
            /// These six flags have blank display names and no column. Their backing fields are
            /// [NonSerialized], so they are neither saved nor carried through serialization.
            /// </summary>
            public static PropertyInfo<bool> InboundRoutingWorkflowHasErrors = RegisterProperty<bool>(typeof (MediaServerBase), new PropertyInfo<bool>("InboundRoutingWorkflowHasErrors", "", false) { FieldName = "", FieldType = typeof (bool) });
            public static PropertyInfo<bool> OutboundRoutingWorkflowHasErrors = RegisterProperty<bool>(typeof (MediaServerBase), new PropertyInfo<bool>("OutboundRoutingWorkflowHasErrors", "", false) { FieldName = "", FieldType = typeof (bool) });
            public static PropertyInfo<bool> AgentGreetingWorkflowHasErrors = RegisterProperty<bool>(typeof (MediaServerBase), new PropertyInfo<bool>("AgentGreetingWorkflowHasErrors", "", false) { FieldName = "", FieldType = typeof (bool) });
            public static PropertyInfo<bool> InboundRoutingWorkflowHasWarnings = RegisterProperty<bool>(typeof (MediaServerBase), new PropertyInfo<bool>("InboundRoutingWorkflowHasWarnings", "", false) { FieldName = "", FieldType = typeof (bool) });
            public static PropertyInfo<bool> OutboundRoutingWorkflowHasWarnings = RegisterProperty<bool>(typeof (MediaServerBase), new PropertyInfo<bool>("OutboundRoutingWorkflowHasWarnings", "", false) { FieldName = "", FieldType = typeof (bool) });
            public static PropertyInfo<bool> AgentGreetingWorkflowHasWarnings = RegisterProperty<bool>(typeof (MediaServerBase), new PropertyInfo<bool>("AgentGreetingWorkflowHasWarnings", "", false) { FieldName = "", FieldType = typeof (bool) });

            /// <summary>
            /// These six descriptors mirror the base Entity members but carry this table's column
            /// names: Pkey, Name, CreatedOn, ModifiedOn, CreatedBy and ModifiedBy.
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(MediaServerBase), new PropertyInfo<Guid>("ID", "ID", Guid.Empty) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(MediaServerBase), new PropertyInfo<string>("Name", Resources.Name, string.Empty) { FieldName = "Name", FieldType = typeof(string) });
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(MediaServerBase), new PropertyInfo<DateTime>("Created", Resources.Created, DateTime.MinValue) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(MediaServerBase), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, DateTime.MinValue) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(MediaServerBase), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(MediaServerBase), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });

            /// <summary>
            /// Called from the static constructor. It copies this table's column names for Name and
            /// ID onto the base Entity descriptors, so base-class queries use "Name" and "Pkey" for
            /// this type.
            /// </summary>
            internal static void Initialize()
            {
                Entity<MediaServerBase>.Properties.Name.FieldName = Name.FieldName;
                Entity<MediaServerBase>.Properties.ID.FieldName = ID.FieldName;
            }

            private static object sync = new object();
            /// <summary>
            /// Cache of descriptors keyed by property name. It is built on the first GetAll call,
            /// under lLookupSync, and is not rebuilt afterwards.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            private static readonly object lLookupSync = new object();

            /// <summary>
            /// Looks the name up in the GetAll dictionary by exact, case-sensitive match. A name
            /// that was never registered makes the indexer throw KeyNotFoundException.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Builds the name-to-descriptor map once, from the registered properties of the Local
            /// instance, and returns the same dictionary on every call. If two registrations share
            /// a name, the later one overwrites the earlier entry.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                            mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                return mPropInfoLookup;
            }
        }

        /// <summary>
        /// Table name passed to SetTableName in the static constructor. SetupDeleteCommand also
        /// uses it directly in its DELETE text.
        /// </summary>
        internal static readonly string rootTable = "tblEnterpriseConfig_Node";

        private NodeTypes m_mediaServerType;
        /// <summary>
        /// Cached Sites object for SiteRefId, filled by GetSite or SetSite. [NotUndoable] keeps it
        /// out of CSLA undo snapshots.
        /// </summary>
        [NotUndoable]
        private Sites m_site;
        private NodeFamilies mMediaServerFamilyType;
        private int m_IPPort;
        private PortState mMediaState;
        private Guid m_ComputerRefID;
        private AuditTimeType m_auditPrimeLineCalls;
        private AuditTimeType m_auditSecondaryLineCalls;
        private AuditTimeType m_auditHoldingCalls;
        private Guid m_countryID;
        private Guid m_areaID;
        private int m_maxDigitsDialed;
        private int m_minDigitsDialed;
        private string m_postfixDigits;
        private string m_prefixDigits;
        private TimeSpan m_AgentRingingStateTime;
        private bool m_isLicensedForCallAccounting;
        /// <summary>
        /// Cached Cluster for m_clusterRefId. ClusterNameRefId clears it whenever the ID changes,
        /// and GetCluster reloads it on demand.
        /// </summary>
        [NotUndoable]
        protected Cluster m_cluster;
        [NotUndoable]
        private int m_defaultCOR;
        private DataTable mCallRecorderConnectionInfo;
        private string m_outboundDialingPrefix;
        private MediaServerFunction mMediaServerFunctionType;
        protected Guid mFailOverMediaServerRefId;
        private bool m_isHistorical;
        private Guid m_CarrierPlanRefID;
        private bool mMisyncSkipSync;
        private Guid m_FKSchedule;
        private Guid mFKMusicOnHoldPlaylist;
        private Guid mInboundWorkflowID;
        private Guid mOutboundWorkflowID;
        private Guid mAgentGreetingWorkflowRefID;
        private Callflow mInboundWorkflow;
        private Callflow mOutboundWorkflow;
        private Callflow mAgentGreetingWorkflow;
        private bool mIsTraceReportingEnabled;
        protected bool m_creditUnansweredCalls;
        protected bool m_entOperates24hrs;
        protected bool mStartAwayTimerOnCallEnd;
        private string mRingtoneAudioFile;
        /// <summary>
        /// Workflow error and warning flags. Because they are [NonSerialized], they read false
        /// again after the object is serialized and restored.
        /// </summary>
        [NonSerialized]
        private bool mInboundRoutingWorkflowHasErrors;
        [NonSerialized]
        private bool mOutboundRoutingWorkflowHasErrors;
        [NonSerialized]
        private bool mAgentGreetingWorkflowHasErrors;
        [NonSerialized]
        private bool mInboundRoutingWorkflowHasWarnings;
        [NonSerialized]
        private bool mOutboundRoutingWorkflowHasWarnings;
        [NonSerialized]
        private bool mAgentGreetingWorkflowHasWarnings;
        private bool mCloudlinkEnabled;
        /// <summary>
        /// Starts at -1 for a server that has not been saved. After each insert or update,
        /// InsertUpdateQueryPostOp reads the stored NodeID back from the table.
        /// </summary>
        private int m_nodeID = -1;
        protected string m_ipAddress = string.Empty;
        protected string m_SubnetMask = string.Empty;
        private bool m_isLicensedForVoice = true;
        private string m_confirmpassword = string.Empty;
        private string m_password = string.Empty;
        private string m_username = string.Empty;
        private Guid m_clusterRefId = Guid.Empty;
        /// <summary>
        /// RecorderName.Blank() stands for "no recorder". The save path turns it into a NULL
        /// CallRecorderType parameter.
        /// </summary>
        private RecorderName mCallRecorderType = RecorderName.Blank();
        private bool m_ignoreAllAgentSecondaryLines = true;
        private string mSilentMonitor = string.Empty;
        /// <summary>
        /// Starts at TimeUtil.SqlMinDate, while the descriptor's default is DateTime.MinValue.
        /// LoadFields raises any earlier stored time to SqlMinDate as well.
        /// </summary>
        private DateTime mMisyncLastSyncTime = TimeUtil.SqlMinDate;
        private bool mEnabledForAlarms = true;
        /// <summary>
        /// A new server starts with 5 minutes. On save a negative value is also written as 5.
        /// </summary>
        private int m_DataAlarmTimeOutMinutes = 5;
        private bool m_AllowAgentPreview = true;
        private string m_ReplyTemplateLocation = string.Empty;
        private bool mEnableManualSummary = true;
        private bool mEnableMaintenanceSummary = true;

        internal static void DummyMediaServerBaseInitialize()
        {
        }

        /// <summary>
        /// Runs once per type, before any instance is used. It binds the type to rootTable, sets
        /// the device type and copies the ID and Name column names into the base descriptors. It
        /// then registers, for each property whose stored type differs, a pair of functions:
        /// property value to stored value, and stored value back to property value.
        /// </summary>
        static MediaServerBase()
        {
            SetTableName(rootTable);
            mDeviceType = DeviceTypes.TelephonyServer;
            Properties.Initialize();

            var lConv = PropertyConverter.GetInstance();

            lConv.Register<NodeTypes, int>(Properties.MediaServerType, aType => (int)aType, aInt => (NodeTypes)aInt);
            lConv.Register<NodeFamilies, int>(Properties.MediaServerFamilyType, aType => (int)aType, aInt => (NodeFamilies)aInt);
            lConv.Register<MediaServerFunction, int>(Properties.MediaServerFunctionType, aType => (int)aType, aInt => (MediaServerFunction)aInt);
            // The audit converters use ConvertToEnum for reading, so a negative stored number
            // becomes AuditTimeType.None instead of an undefined enum value.
            lConv.Register<AuditTimeType, int>(Properties.AuditHoldingCalls, aType => (int)aType, ConvertToEnum);
            lConv.Register<AuditTimeType, int>(Properties.AuditPrimeLineCalls, aType => (int)aType, ConvertToEnum);
            lConv.Register<AuditTimeType, int>(Properties.AuditSecondaryCalls, aType => (int)aType, ConvertToEnum);
            // Casting TotalSeconds to int drops the fraction toward zero. For example, 1 minute
            // 30.9 seconds is stored as 90.
            lConv.Register<TimeSpan, int>(Properties.AgentRingingStateTime, aTimeSpan => (int)aTimeSpan.TotalSeconds, aInt => TimeSpan.FromSeconds(aInt));
            // Reading an empty or null string gives Blank. Reading a name that is not a key of
            // RecorderTypeFactory.GetRecorderTypes() also gives Blank, so an unknown stored
            // recorder loads as "no recorder" rather than failing.
            lConv.Register<RecorderName, string>(Properties.CallRecorderType, aRecorderName => aRecorderName.FullName, aString =>
            {
                if (string.IsNullOrEmpty(aString))
                {
                    return RecorderName.Blank();
                }

                var lRecorderTypes = RecorderTypeFactory.GetRecorderTypes();

                if (!lRecorderTypes.ContainsKey(aString)) return RecorderName.Blank();

                return lRecorderTypes[aString].Name;
            });

            // A null table is stored as null; otherwise DataSetUtil.ToString serialises it. The
            // reverse direction throws NotSupportedException, which is why LoadFields reads the
            // column as text and rebuilds the table itself.
            lConv.Register<DataTable, string>(Properties.CallRecorderConnectionInfo, aConnectionInfo =>
            {
                if (aConnectionInfo == null) return null;
                
                return DataSetUtil.ToString(aConnectionInfo);
            }, aString => { throw new NotSupportedException();});

            lConv.Register<PortState, int>(Properties.MediaState, aState => (int)aState, aInt => (PortState)aInt);
        }

        /// <summary>
        /// Parameterless and protected. It is used by Properties.Local and EmptyMediaServerBase,
        /// and by derived types.
        /// </summary>
        protected MediaServerBase()
        {
            /* require use of factory methods */
        }

        internal MediaServerBase(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Builds the entity from a query row. The base constructor takes the result and whether
        /// the object is a child.
        /// </summary>
        public MediaServerBase(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
        }

        /// <summary>
        /// Returns a new, unsaved instance on every read; nothing is cached.
        /// </summary>
        public static MediaServerBase EmptyMediaServerBase => new MediaServerBase();

        
        /// <summary>
        /// Gets the current reply template location for the Media Server. Checks to see if it has a value first, and fall back to Server Settings.
        /// </summary>
        /// <returns></returns>
        public virtual string GetCurrentReplyTemplateLocation()
        {
            // Null, empty or whitespace-only text falls back to the server-wide setting. The save
            // path nulls the column only for null or empty text, so a value of spaces is stored
            // but still reads through the fallback.
            if (String.IsNullOrWhiteSpace(ReplyTemplateLocation))
            {
                return jaltaRen.BAL.Settings.Server.ReplyTemplateLocation;
            }
            else
            {
                return ReplyTemplateLocation;
            }
        }

        #region Attributes / Properties

        [PropertyMetadata(nameof(Properties.ReplyTemplateLocation))]
        public string ReplyTemplateLocation
        {
            get => m_ReplyTemplateLocation;

            // These setters go through SetPropertyValue with the registered descriptor. Many
            // setters further down instead compare by hand and call PropertyHasChanged with a name
            // string.
            set => SetPropertyValue(ref m_ReplyTemplateLocation, value, Properties.ReplyTemplateLocation);
        }

        [PropertyMetadata(nameof(Properties.CloudlinkEnabled))]
        public bool CloudlinkEnabled
        {
            get => mCloudlinkEnabled;
            set => SetPropertyValue(ref mCloudlinkEnabled, value, Properties.CloudlinkEnabled);
        }

        [PropertyMetadata(nameof(Properties.EnabledForAlarms))]
        public bool EnabledForAlarms
        {
            get => mEnabledForAlarms;
            set => SetPropertyValue(ref mEnabledForAlarms, value, Properties.EnabledForAlarms);
        }

        [PropertyMetadata(nameof(Properties.EnableManualSummary))]
        public bool EnableManualSummary
        {
            get { return mEnableManualSummary; }
            set { SetPropertyValue(ref mEnableManualSummary, value, Properties.EnableManualSummary); }
        }

        [PropertyMetadata(nameof(Properties.EnableMaintenanceSummary))]
        public bool EnableMaintenanceSummary
        {
            get { return mEnableMaintenanceSummary; }
            set { SetPropertyValue(ref mEnableMaintenanceSummary, value, Properties.EnableMaintenanceSummary); }
        }

        [PropertyMetadata("FKComputerName")]
        public Guid ComputerRefID
        {
            get { return m_ComputerRefID; }
            // Raises a change only when the new ID differs from the current one.
            set
            {
                if (m_ComputerRefID != value)
                {
                    m_ComputerRefID = value;
                    PropertyHasChanged("ComputerRefID");
                }
            }
        }

        [PropertyMetadata("IPPort")]
        public int IPPort
        {
            get { return m_IPPort; }
            // Assigns and raises a change on every set, even when the port number is unchanged.
            set
            {
                m_IPPort = value;
                PropertyHasChanged("IPPort");
            }
        }

        [PropertyMetadata("IPAddress")]
        public string IPAddress
        {
            get { return m_ipAddress; }
            set
            {
                // A null backing field is replaced by an empty string first, because Equals is
                // then called on it. Setting null after an empty string stores null and raises a
                // change, since "".Equals(null) is false.
                if (m_ipAddress == null)
                {
                    m_ipAddress = string.Empty;
                }

                if (!m_ipAddress.Equals(value))
                {
                    m_ipAddress = value;
                    PropertyHasChanged("IPAddress");
                }
            }
        }

        [PropertyMetadata("SubnetMask")]
        public string SubnetMask
        {
            get
            {
                return m_SubnetMask;
            }

            set
            {
                if (m_SubnetMask == null)
                {
                    m_SubnetMask = String.Empty;
                }

                if (!m_SubnetMask.Equals(value))
                {
                    m_SubnetMask = value;
                    PropertyHasChanged("SubnetMask");
                }
            }
        }

        [PropertyMetadata("MediaState", FieldType = typeof(int))]
        public PortState MediaState
        {
            get => mMediaState;
            set => SetPropertyValue(ref mMediaState, value, Properties.MediaState );
        }

        /// <summary>
        /// Computed on every read from m_SubnetMask through NetworkAddressUtil. It is not stored,
        /// saved or cached.
        /// </summary>
        public int SubnetBitMask => jaltaRen.Framework.Common.Net.NetworkAddressUtil.GetHostBitLengthFromSubnetMask(m_SubnetMask);

        /// <summary>
        /// Uniqueness key for the server. The base class uses the IP address; derived types may
        /// override it.
        /// </summary>
        [Browsable(false)]
        public virtual string UniqueAddress
        {
            get { return IPAddress; }
        }

        [PropertyMetadata("FKAuditHoldingCallsAfterXXSecs", FieldType = typeof(int))]
        public AuditTimeType AuditHoldingCalls
        {
            get { return m_auditHoldingCalls; }
            set
            {
                // AuditTimeType values are compared with Equals, and a change is raised only for a
                // different value.
                if (!m_auditHoldingCalls.Equals(value))
                {
                    m_auditHoldingCalls = value;
                    PropertyHasChanged("AuditHoldingCalls");
                }
            }
        }

        [PropertyMetadata("FKAuditSecondaryLineCallsAfterXXSecs", FieldType = typeof(int))]
        public AuditTimeType AuditSecondaryCalls
        {
            get { return m_auditSecondaryLineCalls; }
            set
            {
                if (!m_auditSecondaryLineCalls.Equals(value))
                {
                    m_auditSecondaryLineCalls = value;
                    PropertyHasChanged("AuditSecondaryCalls");
                }
            }
        }

        [PropertyMetadata("FKAuditPrimeLineCallsAfterXXSecs", FieldType = typeof(int))]
        public AuditTimeType AuditPrimeLineCalls
        {
            get { return m_auditPrimeLineCalls; }
            set
            {
                if (!m_auditPrimeLineCalls.Equals(value))
                {
                    m_auditPrimeLineCalls = value;
                    PropertyHasChanged("AuditPrimeLineCalls");
                }
            }
        }

        [PropertyMetadata("PostfixDigits")]
        public string PostfixDigits
        {
            get { return m_postfixDigits; }
            set
            {
                // Strings compared with != use value equality, so assigning equal text raises no
                // change.
                if (m_postfixDigits != value)
                {
                    m_postfixDigits = value;
                    PropertyHasChanged("PostfixDigits");
                }
            }
        }

        [PropertyMetadata("PrefixDigits")]
        public string PrefixDigits
        {
            get { return m_prefixDigits; }
            set
            {
                if (m_prefixDigits != value)
                {
                    m_prefixDigits = value;
                    PropertyHasChanged("PrefixDigits");
                }
            }
        }

        [PropertyMetadata("MaximumDigits")]
        public int MaxDigitsDialed
        {
            get
            {
                // Negative stored values read as 0, but the setter compares against the raw field.
                // A loaded -1 therefore reads 0, and the save passes the getter value, so it is
                // written back as 0.
                if (m_maxDigitsDialed < 0)
                    return 0;
                return m_maxDigitsDialed;
            }
            set
            {
                if (m_maxDigitsDialed != value)
                {
                    m_maxDigitsDialed = value;
                    PropertyHasChanged("MaxDigitsDialed");
                }
            }
        }

        [PropertyMetadata("MinimumDigits")]
        public int MinDigitsDialed
        {
            get
            {
                // Same clamping as MaxDigitsDialed: a stored -2 reads and saves as 0.
                // IsNumberGreaterThanZero reads this getter, so negatives fail it.
                if (m_minDigitsDialed < 0)
                    return 0;
                return m_minDigitsDialed;
            }
            set
            {
                if (m_minDigitsDialed != value)
                {
                    m_minDigitsDialed = value;
                    PropertyHasChanged("MinDigitsDialed");
                }
            }
        }

        [PropertyMetadata("FkCountry")]
        public Guid CountryRefID
        {
            get { return m_countryID; }
            set
            {
                if (m_countryID != value)
                {
                    m_countryID = value;
                    PropertyHasChanged("CountryRefID");
                }
            }
        }

        [PropertyMetadata("FkAreaCode")]
        public Guid AreaCodeID
        {
            get { return m_areaID; }
            set
            {
                if (m_areaID != value)
                {
                    m_areaID = value;
                    PropertyHasChanged("AreaCodeID");
                }
            }
        }

        [PropertyMetadata("AgentRingingStateTime", FieldType = typeof(int))]
        public TimeSpan AgentRingingStateTime
        {
            get { return m_AgentRingingStateTime; }
            set
            {
                // Assigns and raises a change even when the same duration is set again.
                m_AgentRingingStateTime = value;
                PropertyHasChanged("AgentRingingStateTime");
            }
        }

        [PropertyMetadata("IsLicensedForVoice")]
        public bool IsLicensedForVoice
        {
            get => m_isLicensedForVoice;
            set => SetPropertyValue(ref m_isLicensedForVoice, value, Properties.IsLicensedForVoice);
        }

        [PropertyMetadata("IsLicensedForCallAccounting")]
        public bool IsLicensedForCallAccounting
        {
            get { return m_isLicensedForCallAccounting; }
            set
            {
                // Assigns and raises a change on every set. The licence rules
                // ValidateEnoughCALicenses and ValidateCAOnlyLicenseWithNonCAMediaServer both read
                // this flag.
                m_isLicensedForCallAccounting = value;
                PropertyHasChanged("IsLicensedForCallAccounting");
            }
        }

        [PropertyMetadata("Password")]
        public string Password
        {
            get { return m_password; }
            // Holds the password as plain text while the object is in memory.
            // InsertUpdateCommandSetup encrypts it with EncryptPassword only when building the
            // save parameter, and LoadFields decrypts it on load.
            set
            {
                if (m_password == null)
                {
                    m_password = string.Empty;
                }

                if (!m_password.Equals(value))
                {
                    m_password = value;
                    PropertyHasChanged("Password");
                }
            }
        }

        /// <summary>
        /// Has no descriptor and no column, so it is never saved. LoadFields sets it to the same
        /// decrypted value as Password.
        /// </summary>
        public string ConfirmPassword
        {
            get { return m_confirmpassword; }
            set
            {
                if (m_confirmpassword == null)
                {
                    m_confirmpassword = string.Empty;
                }

                if (!m_confirmpassword.Equals(value))
                {
                    m_confirmpassword = value;
                    PropertyHasChanged("ConfirmPassword");
                }
            }
        }

        [PropertyMetadata("UserName")]
        public string Username
        {
            get { return m_username; }
            set
            {
                if (m_username == null)
                {
                    m_username = string.Empty;
                }

                if (!m_username.Equals(value))
                {
                    m_username = value;
                    PropertyHasChanged("Username");
                }
            }
        }

        [PropertyMetadata("DefaultCOR")]
        public int DefaultCOR
        {
            // Assigns without calling PropertyHasChanged. A value of 0 is written as a NULL
            // parameter on save.
            get { return m_defaultCOR; }
            set { m_defaultCOR = value; }
        }

        [PropertyMetadata("FKClusterName")]
        public Guid ClusterNameRefId
        {
            get { return m_clusterRefId; }
            set
            {
                if (m_clusterRefId != value)
                {
                    // Clearing the cached cluster when the ID changes makes the next GetCluster
                    // call fetch the cluster for the new ID.
                    m_cluster = null;
                    m_clusterRefId = value;
                    PropertyHasChanged(Properties.ClusterNameRefId);
                }
            }
        }

        [PropertyMetadata("FKFailOver", "FailoverMediaServer")]
        public Guid FailOverMediaServerRefId
        {
            get { return mFailOverMediaServerRefId; }
            set
            {
                mFailOverMediaServerRefId = value;
                PropertyHasChanged("FailOverMediaServerRefId");
            }
        }

        [PropertyMetadata(nameof(Properties.CallRecorderType), FieldType = typeof(string), DefaultValue = "null")]
        public RecorderName CallRecorderType
        {
            get { return mCallRecorderType; }
            // After storing a new recorder type, this runs GetDefaultConnectionDataCommand for
            // that type through the data portal. It assigns the returned defaults to
            // CallRecorderConnectionInfo, so changing the recorder replaces any connection values
            // entered earlier. The type must be stored first because the command is built from
            // mCallRecorderType.
            set
            {
                if (mCallRecorderType == value)
                {
                    return;
                }

                mCallRecorderType = value;
                PropertyHasChanged(nameof(Properties.CallRecorderType));

                var lCommand = new GetDefaultConnectionDataCommand(mCallRecorderType);
                var lRetValue = DataPortal.Execute(lCommand);

                CallRecorderConnectionInfo = lRetValue.DefaultConnectionData;
            }
        }

        [Browsable(false), PropertyMetadata(nameof(Properties.CallRecorderConnectionInfo), FieldType = typeof(string), DefaultValue = "null")]
        public DataTable CallRecorderConnectionInfo
        { 
            get
            {
                return mCallRecorderConnectionInfo;
            }
            set
            {
                // Tables are compared by DataSetUtil.AreEqual rather than by reference, so an
                // equivalent table raises no change. Otherwise SetCallRecorderConnectionInfo hooks
                // row edits before the change is announced.
                if (DataSetUtil.AreEqual(mCallRecorderConnectionInfo, value))
                {
                    return;
                }

                SetCallRecorderConnectionInfo(value);
                PropertyHasChanged(Properties.CallRecorderConnectionInfo);
            }      
        }  

        [PropertyMetadata("OutboundDialingPrefix")]
        public string OutboundDialingPrefix
        {
            get { return m_outboundDialingPrefix; }
            set 
            { m_outboundDialingPrefix = value;
                // Assigns and raises a change on every set.
                PropertyHasChanged("OutboundDialingPrefix");
            }
        }
        
        [PropertyMetadata("IgnoreAllAgentSecondaryLines")]
        public bool IgnoreAllAgentSecondaryLines
        {
            get { return m_ignoreAllAgentSecondaryLines; }
            set
            {
                if (!m_ignoreAllAgentSecondaryLines.Equals(value))
                {
                    m_ignoreAllAgentSecondaryLines = value;
                    PropertyHasChanged("IgnoreAllAgentSecondaryLines");
                }
            }
        }

        [PropertyMetadata("FKNodeFamily", FieldType = typeof(int))]
        [LinkPropertyMetadata("FKNodeFamily", "tblLookup_NodeType", "Pkey", "FKNodeType")]
        public virtual NodeFamilies MediaServerFamilyType
        {
            get { return mMediaServerFamilyType; }
            set
            {
                mMediaServerFamilyType = value;
                PropertyHasChanged("MediaServerFamilyType");
            }
        }

        [PropertyMetadata("MediaServerController", FieldType = typeof(int))]
        public MediaServerFunction MediaServerFunctionType
        {
            get { return mMediaServerFunctionType; }
            set
            {
                mMediaServerFunctionType = value;
                PropertyHasChanged("MediaServerFunctionType");
            }
        }

        [PropertyMetadata("IsHistorical")]
        public bool IsHistorical
        {
            get { return m_isHistorical; }
            set
            {
                m_isHistorical = value;
                PropertyHasChanged("IsHistorical");
            }
        }

        [PropertyMetadata("SilentMonitor")]
        public string SilentMonitor
        {
            get => mSilentMonitor;
            set => SetPropertyValue(ref mSilentMonitor, value, Properties.SilentMonitor);
        }

        [Browsable(false), PropertyMetadata("CallCosting_DefaultCarrierPlanID")]
        public Guid CarrierPlanRefID
        {
            get { return m_CarrierPlanRefID; }
            set
            {
                if (!m_CarrierPlanRefID.Equals(value))
                {
                    m_CarrierPlanRefID = value;
                    PropertyHasChanged("CarrierPlanRefID");
                }
            }
        }

        [PropertyMetadata("MisyncSkipSync")]
        public bool MisyncSkipSynchronization
        {
            get => mMisyncSkipSync;
            set => SetPropertyValue(ref mMisyncSkipSync, value, Properties.MisyncSkipSynchronization);
        }

        [PropertyMetadata("MisyncLastSyncTime")]
        public DateTime MisyncLastSyncTime
        {
            get => mMisyncLastSyncTime;
            set => SetPropertyValue(ref mMisyncLastSyncTime, value, Properties.MisyncLastSyncTime);
        }

        /// <summary>
        /// Gets or sets the type of the media server.
        /// </summary>
        /// <value>The type of the media server.</value>
        [PropertyMetadata("FKNodeType", FieldType = typeof(int))]
        public NodeTypes MediaServerType
        {
            get => m_mediaServerType;
            set => SetPropertyValue(ref m_mediaServerType, value, Properties.MediaServerType);
        }

        /// <summary>
        /// Gets or sets the node ID assigned to the media server.
        /// </summary>
        /// <value>The node ID.</value>
        [PropertyMetadata("NodeID")]
        public int NodeID
        {
            get
            {
                // Has no change notification; the database assigns the value.
                // InsertUpdateQueryPostOp and OnAfterSave copy it back after a save.
                return m_nodeID;
            }
            set
            {
                m_nodeID = value;
            }
        }

        /// <summary>
        /// Gets or sets the site id the media server is a part of.
        /// </summary>
        /// <value>The site ref id.</value>
        [Browsable(true)]
        [PropertyMetadata("FKSite")]
        public override Guid SiteRefId
        {
            // The value lives in the base Entity. LoadFields assigns through this setter, so
            // PropertyHasChanged("SiteRefId") also runs while loading.
            get
            {
                return base.SiteRefId;
            }

            set
            {
                base.SiteRefId = value;
                PropertyHasChanged("SiteRefId");
            }
        }

        [PropertyMetadata(nameof(Properties.DataAlarmTimeOutMinutes))]
        [Browsable(false)]
        public int DataAlarmTimeOutMinutes
        {
            get
            {
                return m_DataAlarmTimeOutMinutes;
            }
            set
            {
                // Returns early for an equal value, so only a real change is announced.
                if (m_DataAlarmTimeOutMinutes.Equals(value))
                {
                    return;
                }

                m_DataAlarmTimeOutMinutes = value;
                PropertyHasChanged(Properties.DataAlarmTimeOutMinutes);
            }
        }

        [PropertyMetadata(nameof(Properties.FKSchedule))]
        [Browsable(false)]
        public Guid FKSchedule
        {
            get
            {
                return m_FKSchedule;
            }
            set
            {
                if (m_FKSchedule.Equals(value))
                {
                    return;
                }

                m_FKSchedule = value;
                PropertyHasChanged(Properties.FKSchedule);
            }
        }

        [PropertyMetadata(nameof(Properties.AllowAgentPreview))]
        [Browsable(false)]
        public bool AllowAgentPreview
        {
            get
            {
                return m_AllowAgentPreview;
            }
            set
            {
                // Assigns and raises a change on every set.
                m_AllowAgentPreview = value;
                PropertyHasChanged(Properties.AllowAgentPreview);
            }
        }

        [PropertyMetadata("FKInboundRoutingWorkflow")]
        public Guid InboundRoutingWorkflowRefID
        {
            // Setting the ID does not reload mInboundWorkflow. LoadInboundWorkflow does that, and
            // LoadFields does it for non-empty IDs.
            get { return mInboundWorkflowID; }
            set => SetPropertyValue(ref mInboundWorkflowID, value, Properties.InboundRoutingWorkflowRefID );
        }

        [PropertyMetadata("FKOutboundRoutingWorkflow")]
        public Guid OutboundRoutingWorkflowRefID
        {
            get { return mOutboundWorkflowID; }
            set => SetPropertyValue(ref mOutboundWorkflowID, value, Properties.OutboundRoutingWorkflowRefID );
        }

        [PropertyMetadata("FKAgentGreetingWorkflow")]
        public Guid AgentGreetingWorkflowRefID
        {
            get { return mAgentGreetingWorkflowRefID; }
            set => SetPropertyValue(ref mAgentGreetingWorkflowRefID, value, Properties.AgentGreetingWorkflowRefID );
        }


        /// <summary>
        /// FK of the current music playlist on the media server.
        /// </summary>
        [PropertyMetadata(nameof(Properties.FKMusicOnHoldPlaylist))]
        public Guid FKMusicOnHoldPlaylist
        {
            // Assigns and raises a change on every set, naming the property through its
            // descriptor's Name.
            set 
            { 
                mFKMusicOnHoldPlaylist = value;
                PropertyHasChanged( Properties.FKMusicOnHoldPlaylist.Name );
            }
            get { return mFKMusicOnHoldPlaylist; }
        }

        [PropertyMetadata(nameof(Properties.IsTraceReportingEnabled))] 
        public bool IsTraceReportingEnabled
        {
            get => mIsTraceReportingEnabled;
            set => SetPropertyValue(ref mIsTraceReportingEnabled, value, Properties.IsTraceReportingEnabled);
        }

        [PropertyMetadata("DoCreditNonAnsOutboundCalls")]
        [Browsable(false)]
        public bool CreditUnansweredCalls
        {
            get { return m_creditUnansweredCalls; }
            set
            {
                // The Equals check runs before SetPropertyValue, so an equal value skips that call
                // entirely.
                if (!m_creditUnansweredCalls.Equals(value))
                {
                    SetPropertyValue(ref m_creditUnansweredCalls, value, Properties.CreditUnansweredCalls);
                }
            }
        }

        [PropertyMetadata("Is24HourEnabled")]
        [Browsable(false)]
        public bool EnterpriseOperates24hrs
        {
            get { return m_entOperates24hrs; }
            set
            {
                if (!m_entOperates24hrs.Equals(value))
                {
                    SetPropertyValue(ref m_entOperates24hrs, value, Properties.EnterpriseOperates24hrs);
                }
            }
        }

        [PropertyMetadata("MkbDndStartOnlyAfterCallIsOver")]
        [Browsable(false)]
        public bool StartAwayTimerOnCallEnd
        {
            get => mStartAwayTimerOnCallEnd;
            set => SetPropertyValue(ref mStartAwayTimerOnCallEnd, value, Properties.StartAwayTimerOnCallEnd);
        }

        [PropertyMetadata(nameof(Properties.RingtoneAudioFile))]
        [Browsable(false)]
        public string RingtoneAudioFile
        {
            get => mRingtoneAudioFile;
            set => SetPropertyValue(ref mRingtoneAudioFile, value, Properties.RingtoneAudioFile);
        }

        /// <summary>
        /// Has no descriptor and no column, so the bytes are not stored in the table. SaveFile
        /// writes them to the ringtone path after a save, decompressing them first when that
        /// succeeds.
        /// </summary>
        public byte[] RingToneAudioFileData { get; set; }

        [Browsable(false), PropertyMetadata("")]
        public Callflow InboundWorkflow
        {
            get { return mInboundWorkflow; }
            set
            {
                mInboundWorkflow = value;
                // Setting the workflow object also sets its stored ID through the ID property, so
                // a changed ID marks the server dirty.
                InboundRoutingWorkflowRefID = value == null ? Guid.Empty : value.ID;
            }
        }
        [Browsable(false), PropertyMetadata("")]
        public Callflow OutboundWorkflow
        {
            get { return mOutboundWorkflow; }
            // As with InboundWorkflow, a null workflow stores Guid.Empty as the reference.
            set
            {
                mOutboundWorkflow = value;
                OutboundRoutingWorkflowRefID = value == null ? Guid.Empty : value.ID;
            }
        }
        [Browsable(false), PropertyMetadata("")]
        public Callflow AgentGreetingWorkflow
        {
            get { return mAgentGreetingWorkflow; }
            set
            {
                mAgentGreetingWorkflow = value;
                AgentGreetingWorkflowRefID = value == null ? Guid.Empty : value.ID;
            }
        }

        /// <summary>
        /// Written with SetPropertyValue but marked [NonSerialized] and without a column, so they
        /// last only for this in-memory object.
        /// </summary>
        [Browsable(false), PropertyMetadata("")]
        public bool InboundRoutingWorkflowHasErrors
        {
            get => mInboundRoutingWorkflowHasErrors;
            set => SetPropertyValue( ref mInboundRoutingWorkflowHasErrors, value, Properties.InboundRoutingWorkflowHasErrors );
        }

        [Browsable(false), PropertyMetadata("")]
        public bool OutboundRoutingWorkflowHasErrors
        {
            get => mOutboundRoutingWorkflowHasErrors;
            set => SetPropertyValue( ref mOutboundRoutingWorkflowHasErrors, value, Properties.OutboundRoutingWorkflowHasErrors );
        }

        [Browsable(false), PropertyMetadata("")]
        public bool AgentGreetingWorkflowHasErrors
        {
            get { return mAgentGreetingWorkflowHasErrors; }
            set => SetPropertyValue( ref mAgentGreetingWorkflowHasErrors, value, Properties.AgentGreetingWorkflowHasErrors );
        }

        [Browsable(false), PropertyMetadata("")]
        public bool InboundRoutingWorkflowHasWarnings
        {
            get { return mInboundRoutingWorkflowHasWarnings; }
            set => SetPropertyValue( ref mInboundRoutingWorkflowHasWarnings, value, Properties.InboundRoutingWorkflowHasWarnings );
        }

        [Browsable(false), PropertyMetadata("")]
        public bool OutboundRoutingWorkflowHasWarnings
        {
            get { return mOutboundRoutingWorkflowHasWarnings;}
            set => SetPropertyValue( ref mOutboundRoutingWorkflowHasWarnings, value, Properties.OutboundRoutingWorkflowHasWarnings );
        }

        [Browsable(false), PropertyMetadata("")]
        public bool AgentGreetingWorkflowHasWarnings
        {
            get { return mAgentGreetingWorkflowHasWarnings; }
            set => SetPropertyValue( ref mAgentGreetingWorkflowHasWarnings, value, Properties.AgentGreetingWorkflowHasWarnings );
        }

        [Browsable(false)]
        public virtual bool IsOffboardAcdCapable
        {
            // Always computed from MediaServerType through IsOffboardAcdCapableMediaServer. The
            // setter ignores the value given.
            get { return IsOffboardAcdCapableMediaServer(MediaServerType); }
            set { }
        }

        internal static bool IsOffboardAcdCapableMediaServer(NodeTypes mediaServer)
        {
            var bEnableMcdOffboardAcd = false;

            // The registry value is read from the 32-bit view on every call. A missing value gives
            // "false", and text that cannot be parsed leaves the flag false. A missing key also
            // leaves the flag false.
            bool.TryParse(jaltaRen.Framework.Common.Registry.RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Common")
                ?.GetValue("EnableMcdOffboardAcd", "false")?.ToString(), out bEnableMcdOffboardAcd);
            // HMS_MSG, Galdevia_CM, Galdevia_AES, HMS_CSR and HMS_VIRTUAL are always capable.
            // ElderixCommuniationsDirector is capable only when the registry value parses as true,
            // for example "True" or "true" under bool.TryParse; "false", "1" or a missing value
            // give false. Every other type is not capable.
            return
                mediaServer == NodeTypes.HMS_MSG ||
                mediaServer == NodeTypes.Galdevia_CM ||
                mediaServer == NodeTypes.Galdevia_AES ||
                mediaServer == NodeTypes.HMS_CSR ||
                mediaServer == NodeTypes.HMS_VIRTUAL ||

                (mediaServer == NodeTypes.ElderixCommuniationsDirector && bEnableMcdOffboardAcd);
        }
        #endregion

        #region Business Methods
        /// <summary>
        /// Returns if this media server supports cluster
        /// </summary>
        public virtual bool IsClustered
        {
            // The base type never reports clustering; derived types may override this.
            get { return false; }
       }

        public Cluster GetCluster()
        {
            // Empty ID: the cache is cleared and null returned. ID matching the cached cluster: no
            // fetch. Otherwise Cluster.GetByID loads the cluster and caches it.
            if (m_clusterRefId == Guid.Empty)
            {
                m_cluster = null;
            }
            else if (m_cluster == null || m_cluster.ID != m_clusterRefId)
            {
                m_cluster = Cluster.GetByID(m_clusterRefId);
            }

            return m_cluster;
        }
        
        public void SetCluster(Cluster value)
        {
            // The ID is set before the cache on purpose. When the ID changes, the ClusterNameRefId
            // setter clears m_cluster, so assigning m_cluster first would lose the object just
            // passed in.
            ClusterNameRefId = (value == null) ? Guid.Empty : value.ID;
            m_cluster = value;
        }

        /// <summary>
        /// Gets the Media Server Configuration given the ID which is of type Guid.
        /// </summary>
        /// <param name="id">The ID of the Media Server to load.</param>
        /// <returns></returns>
        public static MediaServerBase GetByID(Guid id)
        {
            // Loads the server through GetByIdCommand run on the data portal and returns the
            // command's MediaServer.
            var lCommand = new GetByIdCommand(id);
            var lRetValue = DataPortal.Execute(lCommand);

            return lRetValue.MediaServer;
        }

        public override void OnBeforeSave()
        {
            base.OnBeforeSave();

            // Only call-accounting servers run VerifyConnectionDataCommand, and only after the
            // base pre-save step. It checks the current recorder type and connection table.
            if (MediaServerFamilyType == NodeFamilies.TUI_CallAccounting)
            {
                var lCommand = new VerifyConnectionDataCommand(mCallRecorderType, mCallRecorderConnectionInfo);
                var lRetValue = DataPortal.Execute(lCommand);
            }
        }

        public static string HashPassword(Guid id, string password)
        {
            // Hashes with HashType.MD5 and passes the ID, as lower-case text, as the third
            // argument.
            return HashProvider.CreateHash(password, HashType.MD5, id.ToString().ToLower());
        }

        public static string EncryptPassword(Guid id, string password)
        {
            // The CryptoProvider is built from the server ID, so EncryptPassword and
            // DecryptPassword must get the same ID. LoadFields, InsertUpdateCommandSetup and
            // SecureCallRecordingPassword all pass the entity's own ID.
            var lCrypto = new CryptoProvider(id.ToString());
            return lCrypto.Encrypt(password);
        }

        public static string DecryptPassword(Guid id, string password)
        {
            var lCrypto = new CryptoProvider(id.ToString());
            return lCrypto.Decrypt(password);
        }

        public override void OnAfterSave(MediaServerBase updatedItem)
        {
            base.OnAfterSave(updatedItem);
            // Copies the NodeID that InsertUpdateQueryPostOp read from the database on the saved
            // copy back onto this instance.
            this.m_nodeID = updatedItem.m_nodeID;
        }

        public Sites GetSite()
        {
            // Same caching as GetCluster, keyed on SiteRefId. Empty ID gives null, a matching
            // cached site is reused, and otherwise Sites.GetByID is called.
            if (SiteRefId == Guid.Empty)
            {
                m_site = null;
            }
            else if (m_site == null || m_site.ID != SiteRefId)
            {
                m_site = Sites.GetByID(SiteRefId);
            }

            return m_site;
        }

        public void SetSite(Sites value)
        {
            // Acts only when a different Sites reference is passed. The cache is set before
            // SiteRefId; the SiteRefId setter does not clear m_site, so the order is harmless
            // here.
            if (m_site != value)
            {
                m_site = value;
                SiteRefId = (m_site == null) ? Guid.Empty : m_site.ID;
            }
        }

        public void MakeHistorical()
        {
            // Runs MakeHistoricalCommand for this ID through the data portal. The in-memory
            // IsHistorical flag is not changed by this call.
            var lCommand = new MakeHistoricalCommand(ID);
            DataPortal.Execute(lCommand);
        }

        public static void MakeMediaServerHistoricalByID(Guid id)
        {
            var lCommand = new MakeHistoricalCommand(id);
            DataPortal.Execute(lCommand);
        }

        public static bool IsMediaServerHistorical(Guid id)
        {
            var lEmptyGuid = Guid.Empty;

            // An empty ID returns false without querying. Otherwise it loads the collection
            // filtered on ID and reads IsHistorical from its first item.
            return !lEmptyGuid.Equals(id) && new MediaServerCollection().Where(Properties.ID, id).Load().First().IsHistorical;
        }

        public override EntityCriteria GetDeleteCriteria()
        {
            // Keeps the base criteria but turns off batch deletion. DeleteCommandPreOp further
            // down reads this instance's MediaServerType and CloudlinkEnabled.
            var lRetValue = base.GetDeleteCriteria();
            lRetValue.SupportsBatchDelete = false;
            return lRetValue;
        }

        public void LoadInboundWorkflow()
        {
            // Reloads unconditionally, even for Guid.Empty. LoadFields, in contrast, skips loading
            // when the ID is empty.
            mInboundWorkflow = Callflow.GetByID(mInboundWorkflowID);
        }

        public void LoadOutboundWorkflow()
        {
            mOutboundWorkflow = Callflow.GetByID(mOutboundWorkflowID);
        }
        public void LoadAgentGreetingWorkflow()
        {
            mAgentGreetingWorkflow = Callflow.GetByID(mAgentGreetingWorkflowRefID);
        }

        public IList<RecorderName> AvailableRecorders()
        {
            // Asks the data portal, through GetAvailableRecordersCommand, for the recorder names
            // offered for selection.
            var lCommand = new GetAvailableRecordersCommand();

            var lRetValue = DataPortal.Execute(lCommand);

            return lRetValue.AvailableRecorders;
        }

        #endregion

        #region Business Rules

        protected override void AddBusinessRules()
        {
            // The last argument to each AddRule is the rule's priority. Name must be non-empty and
            // at most 50 characters, and SiteRefId must not be Guid.Empty.
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("Name", RuleSeverity.Error, string.Format(Resources.Invalid_EmptyField, Resources.Name)), 1);
            ValidationRules.AddRule(CommonRules.StringMaxLength, new DecoratedRuleArgs(Properties.Name, RuleSeverity.Error, new Dictionary<string, object> { { "MaxLength", 50 } }) { Description = Resources.ErrorNameMaxLength50 }, 2);
            ValidationRules.AddRule(CommonRules.EmptyGuidValdation, new RuleArgs("SiteRefId", RuleSeverity.Error, string.Format(Resources.ErrorSiteRequired, Resources.Site)), 2);
            // SilentMonitor allows at most four characters. For example, "12345" fails this rule,
            // while "" passes every silent-monitor rule.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new DecoratedRuleArgs(Properties.SilentMonitor, RuleSeverity.Error, new Dictionary<string, object>{{"MaxLength", 4}}){ Description = Resources.ErrorSilentMonitorMaxLength }, 4);
            // An error when SilentMonitor has any character other than digits, * and #. For
            // example, "12#" passes, but "12a" fails.
            ValidationRules.AddRule<MediaServerBase, RuleArgs>(CheckSilentMonitorValidCharacters, new RuleArgs(Properties.SilentMonitor, RuleSeverity.Error) { Description = Resources.ErrorSilentMonitorInvalidEntry2 }, 5);
            // Only a warning: a value made solely of * and #, such as "*#", passes the character
            // rule but triggers this one.
            ValidationRules.AddRule<MediaServerBase, RuleArgs>(CheckSilentMonitorNotAllNonAlphaNumeric, new RuleArgs(Properties.SilentMonitor, RuleSeverity.Warning) { Description = Resources.ErrorSilentMonitorInvalidEntry }, 6);
            ValidationRules.AddRule<MediaServerBase, RuleArgs>(ValidateMediaServerType, new RuleArgs("MediaServerType", RuleSeverity.Error, Resources.ErrorMediaServerType), 6);
            // The three licensing rules pass resource strings, not property names, as the first
            // RuleArgs argument, and each sets a RuleIdentifier.
            ValidationRules.AddRule<MediaServerBase, RuleArgs>(ValidateEnoughCALicenses, new RuleArgs(Resources.ErrorCaMediaServerWithoutLicense, RuleSeverity.Error, Resources.CallAccountingWithoutCallAccountingLicense) { RuleIdentifier = "Media server can't be enabled for Call Accounting without a Call Accounting license" }, 7);
            ValidationRules.AddRule<MediaServerBase, RuleArgs>(ValidateCAOnlyLicenseWithNonCAMediaServer, new RuleArgs(Resources.ErrorVoiceMediaServerWithCaOnlyLicense, RuleSeverity.Error, Resources.VoiceWithCallAccountingOnlyLicense) { RuleIdentifier = "Not licensed for Call Accounting with a Call Accounting only license" }, 8);
            ValidationRules.AddRule<MediaServerBase, RuleArgs>(ValidateMediaServerIsEitherCAOrVoiceOrHistorical, new RuleArgs(Resources.ErrorMediaServerMustBeLicensedOrHistorical, RuleSeverity.Error, Resources.MediaServerMustBeHistoricalOrLicensed) { RuleIdentifier = "Neither historical nor licensed" }, 9);
            

            // Whether this rule is added depends on MediaServerType of the instance at the time
            // AddBusinessRules runs. Only types in All3300MediaServerTypes get the sync warning.
            if (MediaServerCollection.All3300MediaServerTypes.Contains(MediaServerType))
            {
                ValidationRules.AddRule<MediaServerBase, RuleArgs>(CheckIsSyncEnabled, new RuleArgs("ExistsOnMediaServer", RuleSeverity.Warning) { Description = Resources.ReadWriteAndFullNotEnabled }, 1);
            }

            // Warnings, keyed to the workflow descriptors' names. Each passes when its workflow is
            // null or has EnableValidationRule set.
            ValidationRules.AddRule<MediaServerBase, RuleArgs>(IsInboundWorkflowValidationEnabled, new RuleArgs(Properties.InboundWorkflow.Name, RuleSeverity.Warning) { Description = Resources.WorkflowInboundValidationEnabled}, 9);
            ValidationRules.AddRule<MediaServerBase, RuleArgs>(IsOutboundWorkflowValidationEnabled, new RuleArgs(Properties.OutboundWorkflow.Name, RuleSeverity.Warning) { Description = Resources.WorkflowOutboundValidationEnabled}, 10);
            ValidationRules.AddRule<MediaServerBase, RuleArgs>(IsAgentGreetingWorkflowValidationEnabled, new RuleArgs(Properties.AgentGreetingWorkflow.Name, RuleSeverity.Warning) { Description = Resources.WorkflowAgentValidationEnabled},11);
            // An error when CloudlinkEnabled is set while Enterprise.CloudlinkConfigured() reports
            // false.
            ValidationRules.AddRule<MediaServerBase, RuleArgs>(CloudlinkConfigured, new RuleArgs(Properties.CloudlinkEnabled.Name, RuleSeverity.Error) {Description = Resources.CloudlinkNotConnected }, 1);
        }

        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();
            // This rule has no property name, and it allows writing only while the server is not
            // historical.
            AddCanWriteRule((RuleHandler<MediaServerBase, RuleArgs>) DisableControlsForHistorical);
            // CloudlinkEnabled can be written only when CanEnableCloudlink passes.
            AddCanWriteRule(Properties.CloudlinkEnabled.Name, CanEnableCloudlink);
        }

        private static bool CloudlinkConfigured(MediaServerBase target, RuleArgs e)
        {
            return !target.CloudlinkEnabled || Enterprise.CloudlinkConfigured();
        }

        private static bool CanEnableCloudlink(MediaServerBase target, RuleArgs e)
        {
            // True only for a Galdevia_AES server that has not been saved yet. An existing AES
            // server, or a new server of any other type, cannot change the flag.
            return new[] {NodeTypes.Galdevia_AES}.Contains(target.MediaServerType) && target.IsNew;
        }

        #endregion

        #region Data Access - overrides

        protected override string[] ConstraintValues()
        {
            // Gives the table name and Name to the base class as the values used for its
            // constraint handling.
            return new string[] { TableName, Name };
        }

        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
        }

        protected override void LoadExtendedAttributesFromResult(IQueryResult queryResult)
        {
            base.LoadExtendedAttributesFromResult(queryResult);

            // Only with a SqlDataProvider are the three workflows fetched here. This fetch runs
            // even for empty IDs, and LoadFields has already fetched the non-empty ones.
            if (DataProviderManager.GetProvider() is SqlDataProvider)
            {
                mInboundWorkflow = Callflow.GetByID(mInboundWorkflowID);
                mOutboundWorkflow = Callflow.GetByID(mOutboundWorkflowID);
                mAgentGreetingWorkflow = Callflow.GetByID(mAgentGreetingWorkflowRefID);
            }
        }

        /// <summary>
        /// Writes straight to backing fields, so loading raises no change notifications; SiteRefId
        /// is the one exception because it goes through its setter. Enum, TimeSpan and RecorderName
        /// fields come through the converters registered in the static constructor.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            mEnabledForAlarms = aQueryResult.GetField<bool>(Properties.EnabledForAlarms);
            m_countryID = aQueryResult.GetField<Guid>(Properties.CountryRefID);
            m_areaID = aQueryResult.GetField<Guid>(Properties.AreaCodeID);
            m_nodeID = aQueryResult.GetField<int>(Properties.NodeID);
            m_mediaServerType = aQueryResult.GetField<NodeTypes>(Properties.MediaServerType);
            SiteRefId = aQueryResult.GetField<Guid>(Properties.SiteRefId);
            m_ComputerRefID = aQueryResult.GetField<Guid>(Properties.ComputerRefID);
            m_auditHoldingCalls = aQueryResult.GetField<AuditTimeType>(Properties.AuditHoldingCalls);
            m_auditPrimeLineCalls = aQueryResult.GetField<AuditTimeType>(Properties.AuditPrimeLineCalls);
            m_auditSecondaryLineCalls = aQueryResult.GetField<AuditTimeType>(Properties.AuditSecondaryCalls);
            m_minDigitsDialed = aQueryResult.GetField<int>(Properties.MinDigitsDialed);
            m_maxDigitsDialed = aQueryResult.GetField<int>(Properties.MaxDigitsDialed);
            m_prefixDigits = aQueryResult.GetField<string>(Properties.PrefixDigits);
            m_postfixDigits = aQueryResult.GetField<string>(Properties.PostfixDigits);
            m_AgentRingingStateTime = aQueryResult.GetField<TimeSpan>(Properties.AgentRingingStateTime);
            m_isLicensedForVoice = aQueryResult.GetField<bool>(Properties.IsLicensedForVoice);
            m_isLicensedForCallAccounting = aQueryResult.GetField<bool>(Properties.IsLicensedForCallAccounting);
            mMediaServerFamilyType = aQueryResult.GetField<NodeFamilies>(Properties.MediaServerFamilyType);
            m_username = aQueryResult.GetField<string>(Properties.Username);
            m_password = aQueryResult.GetField<string>(Properties.Password);
            // ConfirmPassword starts from the same stored text, so after loading both fields hold
            // the same value.
            m_confirmpassword = aQueryResult.GetField<string>(Properties.Password);

            if (!string.IsNullOrEmpty(m_password))
            {
                // The stored password is decrypted with this server's ID. If decryption throws,
                // the error is logged with the server name and both fields become empty, so
                // loading still completes.
                try
                {
                    m_confirmpassword = m_password = DecryptPassword(ID, m_password);
                }
                catch (Exception excep)
                {
                    Logger.Log(Level.Error, "There was an error trying to decrypt the password for mediaserver {0}. Please open YourSiteExplorer and update the credentials. {1}", Name, excep);
                    m_confirmpassword = m_password = string.Empty;
                }
            }

            m_clusterRefId = aQueryResult.GetField<Guid>(Properties.ClusterNameRefId);
            m_outboundDialingPrefix = aQueryResult.GetField<string>(Properties.OutboundDialingPrefix);
            mCallRecorderType = aQueryResult.GetField<RecorderName>(Properties.CallRecorderType);
            // The connection table is read as raw text by column name, because the registered
            // string-to-table converter throws.
            var lJSONConnectionInfo = aQueryResult.GetField<string>(Properties.CallRecorderConnectionInfo.Name);

            // The table is rebuilt only when a recorder is set and text was stored. Otherwise
            // mCallRecorderConnectionInfo keeps its current value, null on a new object.
            if (!mCallRecorderType.Equals(RecorderName.Blank()) && !string.IsNullOrEmpty(lJSONConnectionInfo))
            {
                var lRecorderTypes = RecorderTypeFactory.GetRecorderTypes();

                var lRecorder = lRecorderTypes[mCallRecorderType];
                // DataTable.Clone copies the recorder's default schema without rows. ReadXml then
                // fills the rows from the stored text, so the loaded table always has the
                // recorder's expected columns.
                var lDefaultConData = lRecorder.CreateInstance().DefaultConnectionData().Clone();

                lDefaultConData.ReadXml(new StringReader(lJSONConnectionInfo));
                
                // The password row is decrypted before the table is attached, so that edit fires
                // no RowChanged handler from this object.
                lDefaultConData = SecureCallRecordingPassword(lDefaultConData, ID, false);

                SetCallRecorderConnectionInfo(lDefaultConData);
            }

            m_defaultCOR = aQueryResult.GetField<int>(Properties.DefaultCOR);
            mMediaServerFunctionType = aQueryResult.GetField<MediaServerFunction>(Properties.MediaServerFunctionType);
            m_ignoreAllAgentSecondaryLines = aQueryResult.GetField<bool>(Properties.IgnoreAllAgentSecondaryLines);
            m_ipAddress = aQueryResult.GetField<string>(Properties.IPAddress);
            m_SubnetMask = aQueryResult.GetField<string>(Properties.SubnetMask);
            mMediaState = aQueryResult.GetField<PortState>(Properties.MediaState);
            m_IPPort = aQueryResult.GetField<int>(Properties.IPPort);
            m_isHistorical = aQueryResult.GetField<bool>(Properties.IsHistorical);
            mSilentMonitor = aQueryResult.GetField<string>(Properties.SilentMonitor);
            mMisyncSkipSync = aQueryResult.GetField<bool>(Properties.MisyncSkipSynchronization);
            // Any stored time earlier than TimeUtil.SqlMinDate, such as DateTime.MinValue, is
            // raised to SqlMinDate.
            mMisyncLastSyncTime = MathUtil.Max(TimeUtil.SqlMinDate, aQueryResult.GetField<DateTime>(Properties.MisyncLastSyncTime));
            m_DataAlarmTimeOutMinutes = aQueryResult.GetField<int>(Properties.DataAlarmTimeOutMinutes);
            m_FKSchedule = aQueryResult.GetField<Guid>(Properties.FKSchedule);
            m_AllowAgentPreview = aQueryResult.GetField<bool>(Properties.AllowAgentPreview);            
            m_ReplyTemplateLocation = aQueryResult.GetField<string>(Properties.ReplyTemplateLocation);
            mInboundWorkflowID = aQueryResult.GetField<Guid>(Properties.InboundRoutingWorkflowRefID);
            mOutboundWorkflowID = aQueryResult.GetField<Guid>(Properties.OutboundRoutingWorkflowRefID);
            mAgentGreetingWorkflowRefID = aQueryResult.GetField<Guid>(Properties.AgentGreetingWorkflowRefID);
            mFKMusicOnHoldPlaylist = aQueryResult.GetField<Guid>(Properties.FKMusicOnHoldPlaylist);
            // Workflows are fetched only for non-empty IDs. With an empty ID the field keeps its
            // previous value.
            if (mInboundWorkflowID != Guid.Empty) { mInboundWorkflow = Callflow.GetByID(mInboundWorkflowID); }
            if (mOutboundWorkflowID != Guid.Empty) { mOutboundWorkflow = Callflow.GetByID(mOutboundWorkflowID); }
            if (mAgentGreetingWorkflowRefID != Guid.Empty) { mAgentGreetingWorkflow = Callflow.GetByID(mAgentGreetingWorkflowRefID); }
            mIsTraceReportingEnabled = aQueryResult.GetField<bool>(Properties.IsTraceReportingEnabled);
            m_creditUnansweredCalls = aQueryResult.GetField<bool>(Properties.CreditUnansweredCalls);
            m_entOperates24hrs = aQueryResult.GetField<bool>(Properties.EnterpriseOperates24hrs);
            mStartAwayTimerOnCallEnd = aQueryResult.GetField<bool>(Properties.StartAwayTimerOnCallEnd);
            mRingtoneAudioFile = aQueryResult.GetField<string>(Properties.RingtoneAudioFile);
            mCloudlinkEnabled = aQueryResult.GetField<bool>(Properties.CloudlinkEnabled);
            mEnableManualSummary = aQueryResult.GetField<bool>(Properties.EnableManualSummary);
            mEnableMaintenanceSummary = aQueryResult.GetField<bool>(Properties.EnableMaintenanceSummary);
        }

        /// <summary>
        /// Before the parameters are built, Cloudlink servers are synchronised when the type is
        /// Galdevia_AES and CloudlinkEnabled is set. IsHistorical changed and now true: the remote
        /// server is deleted. Not historical and a writable property changed: the server is posted,
        /// plus nicknames when UseAgentNickname changed. A server that was already historical and
        /// changed something else makes no remote call.
        /// </summary>
        protected override void InsertUpdateCommandSetup(IDbCommand command)
        {
            if (CloudlinkEnabled && MediaServerType == NodeTypes.Galdevia_AES)
            {
                // This check looks for the upper-cased IsHistorical column name in
                // ChangedProperties.
                if (ChangedProperties.Contains(Properties.IsHistorical.FieldName.ToUpper()) && IsHistorical)
                {
                    CloudlinkConfigurationHelper.DeleteMediaServer(ID);
                }
                else if (!IsHistorical)
                {
                    if (CloudlinkConfigurationHelper.MediaServerWritableProperties.Any(ChangedProperties.Contains))
                    {
                        CloudlinkConfigurationHelper.PostMediaServer(this as ChatMediaServer);
                        // The nickname check compares names ignoring case, unlike the ordinal
                        // Contains used for the writable-property list above.
                        if(ChangedProperties.Contains(ChatMediaServer.Properties.UseAgentNickname.Name, StringComparer.OrdinalIgnoreCase))
                        {
                            CloudlinkConfigurationHelper.PostUserNicknames(this as ChatMediaServer);
                        }
                    }
                }
            }

            // Clears any parameters left from earlier use of the command, then targets the stored
            // procedure.
            command.Parameters.Clear();
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = "proc_InsertUpdate_BaseMediaServer";

            mDbWrapper.AddParamWithValue(command, "@ID", ID);
            mDbWrapper.AddParamWithValue(command, Properties.Name, Name);
            mDbWrapper.AddParamWithValue(command, Properties.SiteRefId, SiteRefId);
            mDbWrapper.AddParamWithValue(command, Properties.ComputerRefID, ComputerRefID);
            mDbWrapper.AddParamWithValue(command, Properties.NodeID, NodeID);
            mDbWrapper.AddParamWithValue(command, Properties.MediaServerType, MediaServerType);
            mDbWrapper.AddParamWithValue(command, Properties.IPPort, IPPort);
            mDbWrapper.AddParamWithValue(command, Properties.IPAddress, IPAddress);
            mDbWrapper.AddParamWithValue(command, "@AuditHoldingCalls", AuditHoldingCalls);
            mDbWrapper.AddParamWithValue(command, "@AuditPrimeLineCalls", AuditPrimeLineCalls);
            mDbWrapper.AddParamWithValue(command, "@AuditSecondaryCalls", AuditSecondaryCalls);
            mDbWrapper.AddParamWithValue(command, Properties.IgnoreAllAgentSecondaryLines, IgnoreAllAgentSecondaryLines);
            mDbWrapper.AddParamWithValue(command, Properties.MinDigitsDialed, MinDigitsDialed);
            mDbWrapper.AddParamWithValue(command, Properties.MaxDigitsDialed, MaxDigitsDialed);
            mDbWrapper.AddParamWithValue(command, Properties.PrefixDigits, PrefixDigits);
            mDbWrapper.AddParamWithValue(command, Properties.PostfixDigits, PostfixDigits);
            mDbWrapper.AddParamWithValue(command, Properties.CountryRefID, CountryRefID);
            mDbWrapper.AddParamWithValue(command, "@FKAreaCodeID", AreaCodeID);
            mDbWrapper.AddParamWithValue(command, Properties.DefaultCOR, DefaultCOR);
            mDbWrapper.AddParamWithValue(command, Properties.Username, Username);
            // A non-empty password is encrypted with this server's ID; an empty one is sent as an
            // empty string.
            mDbWrapper.AddParamWithValue(command, Properties.Password, !string.IsNullOrEmpty(Password) ? EncryptPassword(ID, this.Password) : string.Empty);
            mDbWrapper.AddParamWithValue(command, Properties.ClusterNameRefId, ClusterNameRefId);
            mDbWrapper.AddParamWithValue(command, Properties.CallRecorderType, CallRecorderType);

            if (CallRecorderConnectionInfo == null)
            {
                mDbWrapper.AddParamWithValue(command, Properties.CallRecorderConnectionInfo, CallRecorderConnectionInfo);
            }
            else
            {
                // The table is copied so that encrypting the password row changes only the saved
                // copy. The in-memory table keeps the plain password the user edits, and its
                // RowChanged handler is not triggered.
                var lDataToSave = CallRecorderConnectionInfo.Copy();

                SecureCallRecordingPassword(lDataToSave, ID, true);

                mDbWrapper.AddParamWithValue(command, Properties.CallRecorderConnectionInfo, lDataToSave);
            }

            mDbWrapper.AddParamWithValue(command, Properties.AgentRingingStateTime, AgentRingingStateTime);
            mDbWrapper.AddParamWithValue(command, Properties.OutboundDialingPrefix, OutboundDialingPrefix);
            mDbWrapper.AddParamWithValue(command, Properties.FailOverMediaServerRefId, FailOverMediaServerRefId);
            mDbWrapper.AddParamWithValue(command, Properties.MediaServerFunctionType, MediaServerFunctionType);
            // The voice-licence parameter is taken from !IsHistorical, not from the
            // IsLicensedForVoice property.
            mDbWrapper.AddParamWithValue(command, Properties.IsLicensedForVoice, !IsHistorical);
            mDbWrapper.AddParamWithValue(command, Properties.IsLicensedForCallAccounting, IsLicensedForCallAccounting);
            mDbWrapper.AddParamWithValue(command, Properties.Created, Created);
            mDbWrapper.AddParamWithValue(command, Properties.CreatedBy, CreatedBy);
            mDbWrapper.AddParamWithValue(command, Properties.LastModified, LastModified);
            mDbWrapper.AddParamWithValue(command, Properties.LastModifiedBy, LastModifiedBy);
            mDbWrapper.AddParamWithValue(command, Properties.IsHistorical, IsHistorical);
            mDbWrapper.AddParamWithValue(command, Properties.SilentMonitor, SilentMonitor);
            mDbWrapper.AddParamWithValue(command, Properties.MisyncSkipSynchronization, MisyncSkipSynchronization);
            mDbWrapper.AddParamWithValue(command, Properties.MisyncLastSyncTime, MisyncLastSyncTime);
            mDbWrapper.AddParamWithValue(command, Properties.EnabledForAlarms, EnabledForAlarms);
            // A negative timeout is written as 5; zero and positive values are written unchanged.
            // For example, -1 becomes 5 and 0 stays 0.
            mDbWrapper.AddParamWithValue(command, Properties.DataAlarmTimeOutMinutes, DataAlarmTimeOutMinutes < 0 ? 5 : DataAlarmTimeOutMinutes);
            mDbWrapper.AddParamWithValue(command, Properties.FKSchedule, FKSchedule);
            mDbWrapper.AddParamWithValue(command, Properties.AllowAgentPreview, AllowAgentPreview);
            mDbWrapper.AddParamWithValue(command, Properties.ReplyTemplateLocation, ReplyTemplateLocation);
            mDbWrapper.AddParamWithValue(command, Properties.InboundRoutingWorkflowRefID, InboundRoutingWorkflowRefID);
            mDbWrapper.AddParamWithValue(command, Properties.OutboundRoutingWorkflowRefID, OutboundRoutingWorkflowRefID);
            mDbWrapper.AddParamWithValue(command, Properties.AgentGreetingWorkflowRefID, AgentGreetingWorkflowRefID);

            mDbWrapper.AddParamWithValue(command, Properties.SubnetMask, SubnetMask);
            mDbWrapper.AddParamWithValue(command, Properties.MediaState, MediaState);
            mDbWrapper.AddParamWithValue(command, Properties.FKMusicOnHoldPlaylist, FKMusicOnHoldPlaylist);
            mDbWrapper.AddParamWithValue(command, Properties.IsTraceReportingEnabled, IsTraceReportingEnabled);
            mDbWrapper.AddParamWithValue(command, Properties.CreditUnansweredCalls, CreditUnansweredCalls);
            mDbWrapper.AddParamWithValue(command, Properties.EnterpriseOperates24hrs, EnterpriseOperates24hrs);
            mDbWrapper.AddParamWithValue(command, Properties.StartAwayTimerOnCallEnd, StartAwayTimerOnCallEnd);
            mDbWrapper.AddParamWithValue(command, Properties.RingtoneAudioFile, RingtoneAudioFile);
            mDbWrapper.AddParamWithValue(command, Properties.CloudlinkEnabled, CloudlinkEnabled);
            mDbWrapper.AddParamWithValue(command, Properties.EnableManualSummary, EnableManualSummary);
            mDbWrapper.AddParamWithValue(command, Properties.EnableMaintenanceSummary, EnableMaintenanceSummary);

            // Every parameter was added with a value first. These checks then switch sentinel
            // values to database NULL: empty SilentMonitor, audit values of 0 or int.MinValue,
            // DefaultCOR 0, a blank or null recorder, and empty ReplyTemplateLocation.
            if (string.IsNullOrEmpty(SilentMonitor))
            {
                mDbWrapper.SetParamNull(command, Properties.SilentMonitor);
            }

            if ((int)AuditHoldingCalls == 0 || AuditHoldingCalls == (AuditTimeType)int.MinValue)
            {
                mDbWrapper.SetParamNull(command, "@AuditHoldingCalls");
            }

            if ((int)AuditPrimeLineCalls == 0 || AuditPrimeLineCalls == (AuditTimeType)int.MinValue)
            {
                mDbWrapper.SetParamNull(command, "@AuditPrimeLineCalls");
            }

            if ((int)AuditSecondaryCalls == 0 || AuditSecondaryCalls == (AuditTimeType)int.MinValue)
            {
                mDbWrapper.SetParamNull(command, "@AuditSecondaryCalls");
            }

            if (DefaultCOR == 0)
            {
                mDbWrapper.SetParamNull(command, Properties.DefaultCOR);
            }

            if (CallRecorderType == null || CallRecorderType.Equals(RecorderName.Blank()))
            {
                mDbWrapper.SetParamNull(command, Properties.CallRecorderType);
            }

            if (string.IsNullOrEmpty(ReplyTemplateLocation))
            {
                mDbWrapper.SetParamNull(command, Properties.ReplyTemplateLocation);
            }

            // GetCluster may load the cluster. A cluster that is still new is committed with
            // ApplyEdit and saved through the data portal before this procedure runs, so the
            // stored cluster ID refers to a saved cluster.
            if (GetCluster() == null)
            {
                mDbWrapper.SetParamNull(command, Properties.ClusterNameRefId);
            }
            else
            {
                var lCluster = GetCluster();
                if (lCluster.IsNew)
                {
                    lCluster.ApplyEdit();
                    Csla.DataPortal.Update(lCluster);
                }
            }
            // SetupNullParameters runs after all values are set, and then the stored procedure is
            // executed.
            SetupNullParameters(command);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs as the pre-step of the insert or update. Each dirty workflow is saved before the
        /// procedure that stores its ID in this row.
        /// </summary>
        protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
        {
            base.InsertUpdateQueryPreOp(aCommand, aConnection);

            if (InboundWorkflow != null && InboundWorkflow.IsDirty)
            {
                InboundWorkflow.Save();
            }

            if (OutboundWorkflow != null && OutboundWorkflow.IsDirty)
            {
                OutboundWorkflow.Save();
            }

            if (AgentGreetingWorkflow != null && AgentGreetingWorkflow.IsDirty)
            {
                AgentGreetingWorkflow.Save();
            }
        }

        protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
        {
            using (IDbCommand lCmd = aConnection.CreateCommand())
            {
                // Reads NodeID back by primary key after the write. The (int) cast throws if the
                // query returns no row or a NULL NodeID.
                lCmd.CommandText = string.Format("select {0} from {1} where {2} = @ID", Properties.NodeID.FieldName, TableName, Properties.ID.FieldName);
                mDbWrapper.AddParamWithValue(lCmd, "@ID", ID);
                m_nodeID = (int)lCmd.ExecuteScalar();
            }

            base.InsertUpdateQueryPostOp(aConnection);

            // The lookup and media-server caches are reset only after the base post-step.
            // File-system work follows: the reply-template folder and the ringtone file.
            LookupManagerEx.Reset();
            LookUpManager.ResetMediaServerCollections();
            CreateReplyTemplatesDirectory();
            SaveFile();
        }

        protected override void OnDeserialized(StreamingContext aContext)
        {
            // Re-attaches the RowChanged subscription on the restored connection table, so edits
            // to its rows again mark CallRecorderConnectionInfo as changed.
            base.OnDeserialized(aContext);

            MonitorConnectionInfo();
        }


        protected override IDbCommand GetDeleteCommand(IDbConnection connection, EntityCriteria criteria)
        {
            // Returns a plain command from the connection; SetupDeleteCommand supplies its text
            // and parameter.
            return connection.CreateCommand();
        }

        protected override void SetupDeleteCommand(IDbCommand command, EntityCriteria criteria)
        {
            // Deletes only the row in rootTable whose pkey matches the criteria ID. The parameter
            // is named by the ID descriptor, whose column is Pkey.
            command.CommandText = string.Format("delete from {0} where pkey = @pkey", rootTable);
            mDbWrapper.AddParamWithValue(command, Properties.ID, criteria.ID);
        }

        protected override void DeleteCommandPreOp(EntityCriteria aCriteria, IDbCommand aCommand)
        {
            // For a Cloudlink-enabled Galdevia_AES server, the remote record is removed before the
            // base pre-delete step and the row deletion.
            if (MediaServerType == NodeTypes.Galdevia_AES && CloudlinkEnabled)
            {
                CloudlinkConfigurationHelper.DeleteMediaServer(ID);
            }

            base.DeleteCommandPreOp(aCriteria, aCommand);
        }

        /// <summary>
        /// Negative numbers map to AuditTimeType.None. Any non-negative number is cast as is,
        /// whether or not it names an enum member.
        /// </summary>
        protected static AuditTimeType ConvertToEnum(int aAuditTimeType)
        {
            if (aAuditTimeType < 0)
            {
                return AuditTimeType.None;
            }

            return (AuditTimeType)aAuditTimeType;
        }

        private void CreateReplyTemplatesDirectory()
        {
            // Only Galdevia_CM, Galdevia_AES and HMS_MSG servers get a PersonalReplyTemplates
            // folder under GetCurrentReplyTemplateLocation(), for example
            // "<location>\PersonalReplyTemplates".
            if (MediaServerType == NodeTypes.Galdevia_CM ||
                MediaServerType == NodeTypes.Galdevia_AES ||
                MediaServerType == NodeTypes.HMS_MSG
                )
            {

                // Any exception from resolving or creating the folder is logged, not thrown, so
                // the save that called this still completes.
                try
                {
                    var lDirectoryPath = Path.Combine(GetCurrentReplyTemplateLocation(), "PersonalReplyTemplates");
                    if (!Directory.Exists(lDirectoryPath))
                    {
                        Directory.CreateDirectory(lDirectoryPath);
                       
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "There was an error trying to create ReplytTemplate Path for MediaSeverType {0}", MediaServerType, ex);
                }
            }
        }

        private void SaveFile()
        {
            // Nothing happens when no ringtone name is set. Otherwise the full path comes from
            // Song.GetFullPath for this server's site, and the folder is created if needed.
            if (!string.IsNullOrEmpty(RingtoneAudioFile))
            {
                FileInfo lSourcePath = new FileInfo(Song.GetFullPath(RingtoneAudioFile, this.SiteRefId));

                if (!Directory.Exists(lSourcePath.DirectoryName))
                {
                    Directory.CreateDirectory(lSourcePath.DirectoryName);
                }

                // Data is written only when bytes were supplied. They are decompressed when
                // possible, and otherwise written as given. Exceptions from directory creation or
                // CreateFile are not caught here, so they propagate out of
                // InsertUpdateQueryPostOp.
                if (RingToneAudioFileData != null)
                {
                    byte[] lRingtone;
                    try
                    {
                        lRingtone = Compressor.Decompress(this.RingToneAudioFileData);
                    }
                    catch (Exception)
                    {
                        //not  a big deal, assume data was not compressed
                        lRingtone = this.RingToneAudioFileData;
                    }

                    jaltaRen.Common.Utils.CreateFile(lRingtone, lSourcePath.FullName);
                }
            }

        }

        /// <summary>
        /// Changes the given table in place and returns the same object, or null for null input. It
        /// needs both a Key and a Value column. Each row whose Key is "password" in any letter case
        /// and whose Value is non-empty is encrypted or decrypted with the server ID. For example,
        /// a row with Key "Password" and a non-empty Value is replaced by EncryptPassword(id,
        /// value) when encrypt is true.
        /// </summary>
        public static DataTable SecureCallRecordingPassword(DataTable aConnectionInfo, Guid mediaServerID, bool encrypt)
        {
            if (aConnectionInfo == null)
            {
                return aConnectionInfo;
            }

            var lKeyName = "Key";
            var lValueName = "Value";
            var lPasswordKey = "password";

            if (aConnectionInfo.Columns.Contains(lKeyName) && aConnectionInfo.Columns.Contains(lValueName))
            {
                foreach (DataRow lRow in aConnectionInfo.Rows)
                {
                    if (lRow[lKeyName].ToString().ToLower() == lPasswordKey)
                    {
                        var lPassword = lRow[lValueName].ToString();

                        if (!string.IsNullOrEmpty(lPassword))
                        {
                            if (encrypt) //Rows are Key, Value
                            {
                                try
                                {
                                    lRow[lValueName] = EncryptPassword(mediaServerID, lPassword);
                                    // AcceptChanges after each edit marks the table's rows
                                    // unchanged once the password value has been replaced.
                                    aConnectionInfo.AcceptChanges();
                                    Logger.Log(Level.Verbose, string.Format("MediaServerBase.SecureCallRecordingPassword Password Encrypted."));
                                }
                                catch (Exception aException)
                                {
                                    Logger.Log(Level.Warning, string.Format("MediaServerBase.SecureCallRecordingPassword Failed to Encrypt password. {0}", aException.ToString()));
                                }
                            }
                            else
                            {
                                try
                                {
                                    lRow[lValueName] = DecryptPassword(mediaServerID, lPassword);
                                    aConnectionInfo.AcceptChanges();
                                    Logger.Log(Level.Verbose, string.Format("MediaServerBase.SecureCallRecordingPassword Password Decrypted."));
                                }
                                catch (Exception aException)
                                {
                                    // If decryption fails, the value is left as it was and a
                                    // warning is logged, so a password stored without encryption
                                    // loads as plain text.
                                    Logger.Log(Level.Warning, string.Format("MediaServerBase.SecureCallRecordingPassword Failed to Decrypt password. Assuming it was not encrypted to begin with. {0}", aException.ToString()));
                                }
                            }
                        }
                    }
                }
            }

            return aConnectionInfo;
        }

        /// <summary>
        /// Sets the CallRecorderConnectionInfo. This method is used to set the connection data, without causing the 
        /// PropertyChanged messages to go out.
        /// </summary>
        /// <param name="aConnectionInfo">The new connection info.</param>
        private void SetCallRecorderConnectionInfo(DataTable aConnectionInfo)
        {
            mCallRecorderConnectionInfo = aConnectionInfo;
            MonitorConnectionInfo();
        }

        private void MonitorConnectionInfo()
        {
            // A null table has nothing to watch. Otherwise any row change in the table raises
            // PropertyHasChanged for CallRecorderConnectionInfo.
            if (mCallRecorderConnectionInfo == null)
            {
                return;
            }

            mCallRecorderConnectionInfo.RowChanged += (_, __) => PropertyHasChanged(Properties.CallRecorderConnectionInfo);
        }

        private static bool CheckIsSyncEnabled(MediaServerBase aTarget, RuleArgs aArgs)
        {
            // The sync warning passes or fails according to MediaSyncUtil.SyncEnabledFor for this
            // server.
            return MediaSyncUtil.SyncEnabledFor(aTarget);
        }
        #endregion

        #region Validation Rule Handlers
        private static bool ValidateMediaServerType(MediaServerBase aObj, RuleArgs aArgs)
        {
            // Fails only for NodeTypes.Unknown, the descriptor's default, so a server must be
            // given a concrete type.
            return (aObj.MediaServerType != NodeTypes.Unknown);
        }

        private static bool ValidateEnoughCALicenses(MediaServerBase aObj, RuleArgs aArgs)
        {
            var lIsValid = true;

            var lLicenseTracker = LicenseTracker.Get();
            var lLicenseInformation = lLicenseTracker.GetLicenseInformation();

            // Fails only when the server is flagged for call accounting and the licence grants
            // neither Business Reporter nor call accounting. For example, flag set with only call
            // accounting licensed passes; flag set with neither fails.
            if (aObj.IsLicensedForCallAccounting && !lLicenseInformation.IsLicensedForBusinessReporter && !lLicenseInformation.IsLicensedForCallAccounting)
            {
                lIsValid = false;
            }

            return lIsValid;
        }

        private static bool ValidateCAOnlyLicenseWithNonCAMediaServer(MediaServerBase aObj, RuleArgs aArgs)
        {
            var lIsValid = true;

            var lLicenseTracker = LicenseTracker.Get();
            var lLicenseInformation = lLicenseTracker.GetLicenseInformation();

            // Fails when the server is not flagged for call accounting but the licence is Business
            // Reporter and/or call-accounting only.
            if (!aObj.IsLicensedForCallAccounting && (lLicenseInformation.IsBusinessReporterAndOrCallAccountingOnly))
            {
                lIsValid = false;
            }

            return lIsValid;
        }

        private static bool ValidateMediaServerIsEitherCAOrVoiceOrHistorical(MediaServerBase aObj, RuleArgs aArgs)
        {
            bool lIsValid = false;

            // IVR and multimedia types pass unconditionally. Any other type needs at least one of
            // IsHistorical, IsLicensedForCallAccounting or IsLicensedForVoice. For example, a
            // non-historical server with both licence flags false fails.
            if (MediaSyncUtil.IsIVR(aObj.MediaServerType)
                || MediaSyncUtil.IsMultiMedia(aObj.MediaServerType))
            {
                //do nothing, always valid
                lIsValid = true;
            }
            else
            {
                lIsValid = (aObj.IsHistorical || aObj.IsLicensedForCallAccounting || aObj.IsLicensedForVoice);
            }

            return lIsValid;
        }

        private static bool CheckSilentMonitorValidCharacters(MediaServerBase aMediaServer, RuleArgs aArgs)
        {
            // Null or empty text passes. Otherwise the whole value must consist of digits, * and
            // #.
            return aMediaServer == null || string.IsNullOrEmpty(aMediaServer.SilentMonitor)
                || System.Text.RegularExpressions.Regex.IsMatch(aMediaServer.SilentMonitor, "^[*#\\d]*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        private static bool CheckSilentMonitorNotAllNonAlphaNumeric(MediaServerBase aMediaServer, RuleArgs aArgs)
        {
            // Null or empty text passes. Otherwise the value fails when every character is * or #.
            return aMediaServer == null || string.IsNullOrEmpty(aMediaServer.SilentMonitor)
                || !System.Text.RegularExpressions.Regex.IsMatch(aMediaServer.SilentMonitor, "^[*#]*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        private static bool DisableControlsForHistorical(MediaServerBase aMSB, RuleArgs aArgs)
        {
            // While the server is historical, this can-write rule blocks writing.
            return !aMSB.IsHistorical;
        }

        #endregion

        #region Business Rule Validation RuleHandlers

        public static bool IsInboundWorkflowValidationEnabled(MediaServerBase ms, RuleArgs aArgs)
        {
            // Passes for a null server or a null workflow. Otherwise the workflow's own
            // EnableValidationRule flag decides, and a failure is only a warning.
            return ms == null || ms.InboundWorkflow == null || ms.InboundWorkflow.EnableValidationRule;
        }

        public static bool IsOutboundWorkflowValidationEnabled(MediaServerBase ms, RuleArgs aArgs)
        {
            return ms == null || ms.OutboundWorkflow == null ||  ms.OutboundWorkflow.EnableValidationRule;
        }

        public static bool IsAgentGreetingWorkflowValidationEnabled(MediaServerBase ms, RuleArgs aArgs)
        {
            return ms == null || ms.AgentGreetingWorkflow == null || ms.AgentGreetingWorkflow.EnableValidationRule;
        }

        /// <summary>
        /// True only for a non-null server whose MinDigitsDialed getter is above zero. Because that
        /// getter clamps negatives, a stored -3 reads as 0 and fails.
        /// </summary>
        public static bool IsNumberGreaterThanZero(MediaServerBase ms, RuleArgs aArgs) => ms != null && ms.MinDigitsDialed > 0;
        #endregion
    }
}
