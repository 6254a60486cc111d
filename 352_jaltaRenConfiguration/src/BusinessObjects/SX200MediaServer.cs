/*
 * Defines a CSLA editable business object for the SX200 type of media server, with its persisted
 * fields described as registered property metadata. The nested Properties class registers one
 * PropertyInfo per field, each naming a database column and the type the value is stored as. It
 * also builds a name-keyed lookup of those registrations, on first request, from a lazily created
 * instance. The static constructor copies the Name and ID column names onto the generic
 * MediaServerBase entity metadata before the type is used. A validation rule that always fails
 * keeps every instance invalid on its Name property, and Reload fetches a new copy by ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Csla;
using Csla.Core;
using Csla.Security;
using Csla.Validation;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Lookup;
using jaltaRen.CallRecording;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// CSLA business objects must be binary serializable, because the data portal and n-level undo
    /// copy whole object graphs by serialization.
    /// </summary>
    [Serializable()]
    public class SX200MediaServer : MediaServerBase, MediaServers.IWorkFlowMediaServer
    {
        #region Business Methods

        /// <summary>
        /// Plain backing field for the response routing workflow reference, held outside the CSLA
        /// field manager. The registered ResponseRoutingWorkflowRefID PropertyInfo in Properties
        /// maps the same column name.
        /// </summary>
        private System.Guid m_ResponseRoutingWorkflowRefID;

        /// <summary>
        /// Ties the property to the FKResponseRoutingWorkflow column, which is the same FieldName
        /// as the matching registration in Properties.
        /// </summary>
        [PropertyMetadata("FKResponseRoutingWorkflow")]
        public System.Guid ResponseRoutingWorkflowRefID
        {
            get { return m_ResponseRoutingWorkflowRefID; }
            set
            {
                // Assigning the value already held does nothing, so the object is not marked dirty
                // and no change notification is raised for a no-op write.
                if (m_ResponseRoutingWorkflowRefID != value)
                {
                    m_ResponseRoutingWorkflowRefID = value;
                    // Raises the CSLA change notification for this property after the field is
                    // updated. In CSLA this also marks the object dirty and re-runs the rules for
                    // the property.
                    PropertyHasChanged("ResponseRoutingWorkflowRefID");
                }
            }
        }

        #region Reloading

        /// <summary>
        /// Reloads the object from the underlying database associated with the Id
        /// </summary>
        /// <returns>MediaServerBase</returns>
        public override MediaServerBase Reload()
        {
            // Does not refresh this instance in place. It returns whatever GetByID yields for the
            // current ID, so callers must use the returned object in place of the old one.
            return GetByID(ID);
        }
        #endregion

        #region Rules

        protected override void AddBusinessRules()
        {
            // Attaches the deprecation rule to the property called "Name", with Error severity,
            // the DeprecatedMediaServer resource text as its message, and priority 1. Because the
            // rule never passes, every SX200MediaServer reports a broken Error rule on Name, so
            // IsValid stays false and CSLA will refuse to save it.
            ValidationRules.AddRule<SX200MediaServer, RuleArgs>(DeprecatedMediaServerError, new RuleArgs(Properties.Name.Name, RuleSeverity.Error, BusinessObjects.Properties.Resources.DeprecatedMediaServer), 1);
        }

        #endregion

        #region Deprecated Media Server Rule

        /// <summary>
        /// Matches the CSLA rule-handler signature. Returning false tells ValidationRules the rule
        /// is broken, and neither argument is read.
        /// </summary>
        private static bool DeprecatedMediaServerError(SX200MediaServer mediaserver, RuleArgs aArgs)
        {
            return false; // always claim that there is an error
        }

        #endregion


        #endregion

        #region Properties

        /// <summary>
        /// Static registry of every CSLA property for this type. Each entry pairs a property name
        /// and friendly name with a default value, the database column in FieldName, and the type
        /// the column holds in FieldType.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Instance created only so its FieldManager can list the registered properties. It is
            /// never edited or saved.
            /// </summary>
            private static SX200MediaServer local = null;

            /// <summary>
            /// Cache built on the first GetAll call, keyed by PropertyInfo.Name. It stays null
            /// until then.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;

            /// <summary>
            /// Guards creation of the local instance.
            /// </summary>
            private static object sync = new object();

            /// <summary>
            /// Separate lock that serializes building the lookup dictionary in GetAll.
            /// </summary>
            private static object lLookupSync = new object();

            /// <summary>
            /// Lazily creates the instance with the protected constructor on first access. Later
            /// calls return the same object.
            /// </summary>
            private static SX200MediaServer Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new SX200MediaServer();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// Each registration follows one pattern: property name, friendly name, optional
            /// default, then FieldName for the table column and FieldType for the column's storage
            /// type. When FieldType differs from the property type, the value is converted between
            /// the two.
            /// </summary>
            public static PropertyInfo<System.Guid> ResponseRoutingWorkflowRefID = RegisterProperty<System.Guid>(typeof(SX200MediaServer), new PropertyInfo<System.Guid>("ResponseRoutingWorkflowRefID", "ResponseRoutingWorkflowRefID"){FieldName = "FKResponseRoutingWorkflow", FieldType = typeof(System.Guid)});
            public static PropertyInfo<string> ReplyTemplateLocation = RegisterProperty<string>(typeof(SX200MediaServer), new PropertyInfo<string>("ReplyTemplateLocation", "ReplyTemplateLocation", string.Empty){FieldName = "ReplyTemplateLocation", FieldType = typeof(string)});
            public static PropertyInfo<bool> EnabledForAlarms = RegisterProperty<bool>(typeof(SX200MediaServer), new PropertyInfo<bool>("EnabledForAlarms", "EnabledForAlarms", false){FieldName = "EnabledForAlarms", FieldType = typeof(bool)});
            public static PropertyInfo<System.Guid> ComputerRefID = RegisterProperty<System.Guid>(typeof(SX200MediaServer), new PropertyInfo<System.Guid>("ComputerRefID", "ComputerRefID"){FieldName = "FKComputerName", FieldType = typeof(System.Guid)});
            public static PropertyInfo<int> IPPort = RegisterProperty<int>(typeof(SX200MediaServer), new PropertyInfo<int>("IPPort", "IPPort", 0){FieldName = "IPPort", FieldType = typeof(int)});
            public static PropertyInfo<string> IPAddress = RegisterProperty<string>(typeof(SX200MediaServer), new PropertyInfo<string>("IPAddress", "IPAddress", string.Empty){FieldName = "IPAddress", FieldType = typeof(string)});
            public static PropertyInfo<string> SubnetMask = RegisterProperty<string>(typeof(SX200MediaServer), new PropertyInfo<string>("SubnetMask", "SubnetMask", string.Empty){FieldName = "SubnetMask", FieldType = typeof(string)});
            /// <summary>
            /// The PortState enum is exposed as a property but stored in an int column.
            /// </summary>
            public static PropertyInfo<global::Elderix.Routing.Workflow.Common.Telephony.PortState> MediaState = RegisterProperty<global::Elderix.Routing.Workflow.Common.Telephony.PortState>(typeof(SX200MediaServer), new PropertyInfo<global::Elderix.Routing.Workflow.Common.Telephony.PortState>("MediaState", "MediaState", default(global::Elderix.Routing.Workflow.Common.Telephony.PortState)){FieldName = "MediaState", FieldType = typeof(int)});
            /// <summary>
            /// Enum properties default to AuditTimeType.None and are stored as ints in columns
            /// whose names differ from the property names.
            /// </summary>
            public static PropertyInfo<AuditTimeType> AuditHoldingCalls = RegisterProperty<AuditTimeType>(typeof(SX200MediaServer), new PropertyInfo<AuditTimeType>("AuditHoldingCalls", "AuditHoldingCalls", AuditTimeType.None){FieldName = "FKAuditHoldingCallsAfterXXSecs", FieldType = typeof(int)});
            public static PropertyInfo<AuditTimeType> AuditSecondaryCalls = RegisterProperty<AuditTimeType>(typeof(SX200MediaServer), new PropertyInfo<AuditTimeType>("AuditSecondaryCalls", "AuditSecondaryCalls", AuditTimeType.None){FieldName = "FKAuditSecondaryLineCallsAfterXXSecs", FieldType = typeof(int)});
            public static PropertyInfo<AuditTimeType> AuditPrimeLineCalls = RegisterProperty<AuditTimeType>(typeof(SX200MediaServer), new PropertyInfo<AuditTimeType>("AuditPrimeLineCalls", "AuditPrimeLineCalls", AuditTimeType.None){FieldName = "FKAuditPrimeLineCallsAfterXXSecs", FieldType = typeof(int)});
            public static PropertyInfo<string> PostfixDigits = RegisterProperty<string>(typeof(SX200MediaServer), new PropertyInfo<string>("PostfixDigits", "PostfixDigits", string.Empty){FieldName = "PostfixDigits", FieldType = typeof(string)});
            public static PropertyInfo<string> PrefixDigits = RegisterProperty<string>(typeof(SX200MediaServer), new PropertyInfo<string>("PrefixDigits", "PrefixDigits", string.Empty){FieldName = "PrefixDigits", FieldType = typeof(string)});
            public static PropertyInfo<int> MaxDigitsDialed = RegisterProperty<int>(typeof(SX200MediaServer), new PropertyInfo<int>("MaxDigitsDialed", "MaxDigitsDialed", 0){FieldName = "MaximumDigits", FieldType = typeof(int)});
            public static PropertyInfo<int> MinDigitsDialed = RegisterProperty<int>(typeof(SX200MediaServer), new PropertyInfo<int>("MinDigitsDialed", "MinDigitsDialed", 0){FieldName = "MinimumDigits", FieldType = typeof(int)});
            public static PropertyInfo<System.Guid> CountryRefID = RegisterProperty<System.Guid>(typeof(SX200MediaServer), new PropertyInfo<System.Guid>("CountryRefID", "CountryRefID"){FieldName = "FkCountry", FieldType = typeof(System.Guid)});
            public static PropertyInfo<System.Guid> AreaCodeID = RegisterProperty<System.Guid>(typeof(SX200MediaServer), new PropertyInfo<System.Guid>("AreaCodeID", "AreaCodeID"){FieldName = "FkAreaCode", FieldType = typeof(System.Guid)});
            /// <summary>
            /// The TimeSpan property is stored in an int column, so only the converted whole number
            /// reaches the database.
            /// </summary>
            public static PropertyInfo<System.TimeSpan> AgentRingingStateTime = RegisterProperty<System.TimeSpan>(typeof(SX200MediaServer), new PropertyInfo<System.TimeSpan>("AgentRingingStateTime", "AgentRingingStateTime"){FieldName = "AgentRingingStateTime", FieldType = typeof(int)});
            public static PropertyInfo<bool> IsLicensedForVoice = RegisterProperty<bool>(typeof(SX200MediaServer), new PropertyInfo<bool>("IsLicensedForVoice", "IsLicensedForVoice", false){FieldName = "IsLicensedForVoice", FieldType = typeof(bool)});
            public static PropertyInfo<bool> IsLicensedForCallAccounting = RegisterProperty<bool>(typeof(SX200MediaServer), new PropertyInfo<bool>("IsLicensedForCallAccounting", "IsLicensedForCallAccounting", false){FieldName = "IsLicensedForCallAccounting", FieldType = typeof(bool)});
            /// <summary>
            /// The friendly name comes from the Resources table, so displayed names and rule
            /// messages follow the resource text instead of the literal property name.
            /// </summary>
            public static PropertyInfo<string> Password = RegisterProperty<string>(typeof(SX200MediaServer), new PropertyInfo<string>("Password", BusinessObjects.Properties.Resources.Password, string.Empty){FieldName = "Password", FieldType = typeof(string)});
            public static PropertyInfo<string> Username = RegisterProperty<string>(typeof(SX200MediaServer), new PropertyInfo<string>("Username", BusinessObjects.Properties.Resources.Username, string.Empty){FieldName = "UserName", FieldType = typeof(string)});
            public static PropertyInfo<int> DefaultCOR = RegisterProperty<int>(typeof(SX200MediaServer), new PropertyInfo<int>("DefaultCOR", "DefaultCOR", 0){FieldName = "DefaultCOR", FieldType = typeof(int)});
            public static PropertyInfo<System.Guid> ClusterNameRefId = RegisterProperty<System.Guid>(typeof(SX200MediaServer), new PropertyInfo<System.Guid>("ClusterNameRefId", "ClusterNameRefId"){FieldName = "FKClusterName", FieldType = typeof(System.Guid)});
            public static PropertyInfo<System.Guid> FailOverMediaServerRefId = RegisterProperty<System.Guid>(typeof(SX200MediaServer), new PropertyInfo<System.Guid>("FailOverMediaServerRefId", BusinessObjects.Properties.Resources.FailoverMediaServer){FieldName = "FKFailOver", FieldType = typeof(System.Guid)});
            /// <summary>
            /// The RecorderName value is stored as a string column and defaults to null.
            /// </summary>
            public static PropertyInfo<RecorderName> CallRecorderType = RegisterProperty<RecorderName>(typeof(SX200MediaServer), new PropertyInfo<RecorderName>("CallRecorderType", "CallRecorderType", null){FieldName = "CallRecorderType", FieldType = typeof(string)});
            /// <summary>
            /// A DataTable is stored in a string column, so the table has to be converted to and
            /// from text on load and save.
            /// </summary>
            public static PropertyInfo<System.Data.DataTable> CallRecorderConnectionInfo = RegisterProperty<System.Data.DataTable>(typeof(SX200MediaServer), new PropertyInfo<System.Data.DataTable>("CallRecorderConnectionInfo", "CallRecorderConnectionInfo", null){FieldName = "CallRecorderConnectionInfo", FieldType = typeof(string)});
            public static PropertyInfo<string> OutboundDialingPrefix = RegisterProperty<string>(typeof(SX200MediaServer), new PropertyInfo<string>("OutboundDialingPrefix", "OutboundDialingPrefix", string.Empty){FieldName = "OutboundDialingPrefix", FieldType = typeof(string)});
            public static PropertyInfo<bool> IgnoreAllAgentSecondaryLines = RegisterProperty<bool>(typeof(SX200MediaServer), new PropertyInfo<bool>("IgnoreAllAgentSecondaryLines", "IgnoreAllAgentSecondaryLines", false){FieldName = "IgnoreAllAgentSecondaryLines", FieldType = typeof(bool)});
            /// <summary>
            /// Besides its own int column FKNodeFamily, this registration carries a linked property
            /// that joins tblLookup_NodeType on FKNodeType = Pkey, to read the family from that
            /// lookup table.
            /// </summary>
            public static PropertyInfo<NodeFamilies> MediaServerFamilyType = RegisterProperty<NodeFamilies>(typeof(SX200MediaServer), new PropertyInfo<NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType", default(NodeFamilies)){FieldName = "FKNodeFamily", FieldType = typeof(int), LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeFamily", "MediaServerFamilyType"){FieldName = "FKNodeFamily", FieldType = typeof(NodeFamilies), SecondaryTableName = "tblLookup_NodeType", PrimaryJoinFieldName = "FKNodeType", SecondaryJoinFieldName = "Pkey"}});
            /// <summary>
            /// Unlike the other enum properties, the default is AgentExtensionGateway and not the
            /// enum's zero value.
            /// </summary>
            public static PropertyInfo<MediaServerFunction> MediaServerFunctionType = RegisterProperty<MediaServerFunction>(typeof(SX200MediaServer), new PropertyInfo<MediaServerFunction>("MediaServerFunctionType", "MediaServerFunctionType", MediaServerFunction.AgentExtensionGateway){FieldName = "MediaServerController", FieldType = typeof(int)});
            public static PropertyInfo<bool> IsHistorical = RegisterProperty<bool>(typeof(SX200MediaServer), new PropertyInfo<bool>("IsHistorical", BusinessObjects.Properties.Resources.IsHistorical, false){FieldName = "IsHistorical", FieldType = typeof(bool)});
            public static PropertyInfo<string> SilentMonitor = RegisterProperty<string>(typeof(SX200MediaServer), new PropertyInfo<string>("SilentMonitor", "SilentMonitor", string.Empty){FieldName = "SilentMonitor", FieldType = typeof(string)});
            public static PropertyInfo<System.Guid> CarrierPlanRefID = RegisterProperty<System.Guid>(typeof(SX200MediaServer), new PropertyInfo<System.Guid>("CarrierPlanRefID", "CarrierPlanRefID"){FieldName = "CallCosting_DefaultCarrierPlanID", FieldType = typeof(System.Guid)});
            public static PropertyInfo<bool> MisyncSkipSynchronization = RegisterProperty<bool>(typeof(SX200MediaServer), new PropertyInfo<bool>("MisyncSkipSynchronization", "MisyncSkipSynchronization", false){FieldName = "MisyncSkipSync", FieldType = typeof(bool)});
            public static PropertyInfo<System.DateTime> MisyncLastSyncTime = RegisterProperty<System.DateTime>(typeof(SX200MediaServer), new PropertyInfo<System.DateTime>("MisyncLastSyncTime", "MisyncLastSyncTime"){FieldName = "MisyncLastSyncTime", FieldType = typeof(System.DateTime)});
            public static PropertyInfo<NodeTypes> MediaServerType = RegisterProperty<NodeTypes>(typeof(SX200MediaServer), new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType", default(NodeTypes)){FieldName = "FKNodeType", FieldType = typeof(int)});
            public static PropertyInfo<int> NodeID = RegisterProperty<int>(typeof(SX200MediaServer), new PropertyInfo<int>("NodeID", "NodeID", 0){FieldName = "NodeID", FieldType = typeof(int)});
            public static PropertyInfo<System.Guid> SiteRefId = RegisterProperty<System.Guid>(typeof(SX200MediaServer), new PropertyInfo<System.Guid>("SiteRefId", BusinessObjects.Properties.Resources.SiteRefId){FieldName = "FKSite", FieldType = typeof(System.Guid)});
            public static PropertyInfo<int> DataAlarmTimeOutMinutes = RegisterProperty<int>(typeof(SX200MediaServer), new PropertyInfo<int>("DataAlarmTimeOutMinutes", "DataAlarmTimeOutMinutes", 0){FieldName = "DataAlarmTimeOutMinutes", FieldType = typeof(int)});
            public static PropertyInfo<System.Guid> FKSchedule = RegisterProperty<System.Guid>(typeof(SX200MediaServer), new PropertyInfo<System.Guid>("FKSchedule", "FKSchedule"){FieldName = "FKSchedule", FieldType = typeof(System.Guid)});
            public static PropertyInfo<bool> AllowAgentPreview = RegisterProperty<bool>(typeof(SX200MediaServer), new PropertyInfo<bool>("AllowAgentPreview", "AllowAgentPreview", false){FieldName = "AllowAgentPreview", FieldType = typeof(bool)});
            public static PropertyInfo<System.Guid> InboundRoutingWorkflowRefID = RegisterProperty<System.Guid>(typeof(SX200MediaServer), new PropertyInfo<System.Guid>("InboundRoutingWorkflowRefID", "InboundRoutingWorkflowRefID"){FieldName = "FKInboundRoutingWorkflow", FieldType = typeof(System.Guid)});
            public static PropertyInfo<System.Guid> OutboundRoutingWorkflowRefID = RegisterProperty<System.Guid>(typeof(SX200MediaServer), new PropertyInfo<System.Guid>("OutboundRoutingWorkflowRefID", "OutboundRoutingWorkflowRefID"){FieldName = "FKOutboundRoutingWorkflow", FieldType = typeof(System.Guid)});
            public static PropertyInfo<System.Guid> AgentGreetingWorkflowRefID = RegisterProperty<System.Guid>(typeof(SX200MediaServer), new PropertyInfo<System.Guid>("AgentGreetingWorkflowRefID", "AgentGreetingWorkflowRefID"){FieldName = "FKAgentGreetingWorkflow", FieldType = typeof(System.Guid)});
            public static PropertyInfo<System.Guid> FKMusicOnHoldPlaylist = RegisterProperty<System.Guid>(typeof(SX200MediaServer), new PropertyInfo<System.Guid>("FKMusicOnHoldPlaylist", "FKMusicOnHoldPlaylist"){FieldName = "FKMusicOnHoldPlaylist", FieldType = typeof(System.Guid)});
            public static PropertyInfo<bool> IsTraceReportingEnabled = RegisterProperty<bool>(typeof(SX200MediaServer), new PropertyInfo<bool>("IsTraceReportingEnabled", "IsTraceReportingEnabled", false){FieldName = "IsTraceReportingEnabled", FieldType = typeof(bool)});
            public static PropertyInfo<bool> CreditUnansweredCalls = RegisterProperty<bool>(typeof(SX200MediaServer), new PropertyInfo<bool>("CreditUnansweredCalls", "CreditUnansweredCalls", false){FieldName = "DoCreditNonAnsOutboundCalls", FieldType = typeof(bool)});
            public static PropertyInfo<bool> EnterpriseOperates24hrs = RegisterProperty<bool>(typeof(SX200MediaServer), new PropertyInfo<bool>("EnterpriseOperates24hrs", "EnterpriseOperates24hrs", false){FieldName = "Is24HourEnabled", FieldType = typeof(bool)});
            public static PropertyInfo<bool> StartAwayTimerOnCallEnd = RegisterProperty<bool>(typeof(SX200MediaServer), new PropertyInfo<bool>("StartAwayTimerOnCallEnd", "StartAwayTimerOnCallEnd", false){FieldName = "MkbDndStartOnlyAfterCallIsOver", FieldType = typeof(bool)});
            public static PropertyInfo<string> RingtoneAudioFile = RegisterProperty<string>(typeof(SX200MediaServer), new PropertyInfo<string>("RingtoneAudioFile", "RingtoneAudioFile", string.Empty){FieldName = "RingtoneAudioFile", FieldType = typeof(string)});
            /// <summary>
            /// An empty FieldName means no column is mapped. Workflow objects are not persisted
            /// through this registration, and the default is a Callflow instance created once when
            /// the registration runs.
            /// </summary>
            public static PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow> InboundWorkflow = RegisterProperty<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>(typeof(SX200MediaServer), new PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>("InboundWorkflow", "", new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow()){FieldName = "", FieldType = typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow)});
            public static PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow> OutboundWorkflow = RegisterProperty<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>(typeof(SX200MediaServer), new PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>("OutboundWorkflow", "", new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow()){FieldName = "", FieldType = typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow)});
            public static PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow> AgentGreetingWorkflow = RegisterProperty<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>(typeof(SX200MediaServer), new PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>("AgentGreetingWorkflow", "", new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow()){FieldName = "", FieldType = typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow)});
            /// <summary>
            /// The error and warning flags for the three workflows also have no column and default
            /// to false.
            /// </summary>
            public static PropertyInfo<bool> InboundRoutingWorkflowHasErrors = RegisterProperty<bool>(typeof(SX200MediaServer), new PropertyInfo<bool>("InboundRoutingWorkflowHasErrors", "", false){FieldName = "", FieldType = typeof(bool)});
            public static PropertyInfo<bool> OutboundRoutingWorkflowHasErrors = RegisterProperty<bool>(typeof(SX200MediaServer), new PropertyInfo<bool>("OutboundRoutingWorkflowHasErrors", "", false){FieldName = "", FieldType = typeof(bool)});
            public static PropertyInfo<bool> AgentGreetingWorkflowHasErrors = RegisterProperty<bool>(typeof(SX200MediaServer), new PropertyInfo<bool>("AgentGreetingWorkflowHasErrors", "", false){FieldName = "", FieldType = typeof(bool)});
            public static PropertyInfo<bool> InboundRoutingWorkflowHasWarnings = RegisterProperty<bool>(typeof(SX200MediaServer), new PropertyInfo<bool>("InboundRoutingWorkflowHasWarnings", "", false){FieldName = "", FieldType = typeof(bool)});
            public static PropertyInfo<bool> OutboundRoutingWorkflowHasWarnings = RegisterProperty<bool>(typeof(SX200MediaServer), new PropertyInfo<bool>("OutboundRoutingWorkflowHasWarnings", "", false){FieldName = "", FieldType = typeof(bool)});
            public static PropertyInfo<bool> AgentGreetingWorkflowHasWarnings = RegisterProperty<bool>(typeof(SX200MediaServer), new PropertyInfo<bool>("AgentGreetingWorkflowHasWarnings", "", false){FieldName = "", FieldType = typeof(bool)});
            /// <summary>
            /// Maps ID to the Pkey column. Initialize copies this column name onto the base entity
            /// metadata.
            /// </summary>
            public static PropertyInfo<System.Guid> ID = RegisterProperty<System.Guid>(typeof(SX200MediaServer), new PropertyInfo<System.Guid>("ID", "ID"){FieldName = "Pkey", FieldType = typeof(System.Guid)});
            public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(SX200MediaServer), new PropertyInfo<string>("Name", BusinessObjects.Properties.Resources.Name, string.Empty){FieldName = "Name", FieldType = typeof(string)});
            /// <summary>
            /// The audit fields map to columns whose names differ from the property names:
            /// CreatedOn, ModifiedOn, CreatedBy and ModifiedBy.
            /// </summary>
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(SX200MediaServer), new PropertyInfo<DateTime>("Created", BusinessObjects.Properties.Resources.Created){FieldName = "CreatedOn", FieldType = typeof(DateTime)});
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(SX200MediaServer), new PropertyInfo<DateTime>("LastModified", BusinessObjects.Properties.Resources.LastModified){FieldName = "ModifiedOn", FieldType = typeof(DateTime)});
            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(SX200MediaServer), new PropertyInfo<string>("CreatedBy", BusinessObjects.Properties.Resources.CreatedBy, string.Empty){FieldName = "CreatedBy", FieldType = typeof(string)});
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(SX200MediaServer), new PropertyInfo<string>("LastModifiedBy", BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty){FieldName = "ModifiedBy", FieldType = typeof(string)});

            /// <summary>
            /// Points the generic MediaServerBase metadata for Name and ID at this type's columns.
            /// For example, Entity&lt;MediaServerBase&gt;.Properties.ID.FieldName becomes "Pkey",
            /// so base-level queries use the same columns as this class.
            /// </summary>
            internal static void Initialize()
            {
                Entity<MediaServerBase>.Properties.Name.FieldName = Properties.Name.FieldName;
                Entity<MediaServerBase>.Properties.ID.FieldName = Properties.ID.FieldName;

            }

            public static IPropertyInfo GetBy(string propertyName)
            {
                // Uses the Dictionary indexer, so an unregistered name throws KeyNotFoundException
                // and a null name throws ArgumentNullException, not returning null.
                return GetAll()[propertyName];
            }

            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // The check and fill run under lLookupSync, so two first callers cannot fill the
                // dictionary at the same time.
                lock (lLookupSync)
                {
                    // Built only once. Later calls skip straight to returning the cached
                    // dictionary.
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Copies every property registered for this type into the dictionary by
                        // name. If two had the same name, the indexer assignment would keep the
                        // later one.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);

                    }
                }
                // Returns the same cached instance on every call, so any change a caller makes to
                // it is seen by all later callers.
                return mPropInfoLookup;

            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Empty on purpose: calling any static member makes the runtime run the static constructor
        /// first, so calling this forces the property registration and Initialize.
        /// </summary>
        internal static void DummyMCCMediaServerInitialize() { }

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used. The
        /// MediaServerBase initializer is called first, then the column names are copied onto the
        /// base metadata.
        /// </summary>
        static SX200MediaServer()
        {
            DummyMediaServerBaseInitialize();

            // Accessing Properties here also runs all of its static field registrations before
            // Initialize reads Name.FieldName and ID.FieldName.
            SX200MediaServer.Properties.Initialize();
        }

        /// <summary>
        /// Kept non-public so callers go through the factory methods. The Local instance in
        /// Properties is made with this constructor.
        /// </summary>
        protected SX200MediaServer() { /* require use of factory method */ }
        /// <summary>
        /// Create a new instance of the object using the property id to initialize the ID of the new object.
        /// </summary>
        internal SX200MediaServer(System.Guid id)
            : base(id) { }
        #endregion
        #region ! Business Data Serialization !
        /// <summary>
        /// Used by the LoadProperty function to initialize the object
        /// </summary>
        /// <param name="aResult">The result of a stored procedure casted to the IQueryResult interface</param>
        /// <param name="aIsChild">Boolean to indicate if the object loaded is a child</param>
        public SX200MediaServer(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild) { }

        #endregion
    }
}
