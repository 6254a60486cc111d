/*
 * Defines an email media server business object on CSLA. A nested static Properties registry maps
 * each property to a database column and field type, and the object reads its email-specific
 * columns from a view and writes them through a stored procedure. The static constructor runs the
 * property initializations and registers the ActiveMailServers list/string converters before any
 * instance is used. New objects come from the CSLA data portal and get a site. On save,
 * OnBeforeSave refuses a second email-only server, then InsertUpdateCommandSetup checks the reply
 * template directory, runs the base setup and reuses the same command for the email procedure.
 * Lookups of properties by name come from a lock-guarded dictionary built once from one cached
 * instance's field manager.
 */
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.ConfigExceptions;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Adds two email settings, ActiveMailServers and PreferredMakeBusyAgents, on top of
    /// MCCMediaServer. It overrides the load, save, reload and validation steps so those columns
    /// are read, written and checked.
    /// </summary>
    [Serializable]
    public class EmailMediaServer : MCCMediaServer, IMailEnabledMediaServer
    {
        #region Fields
        /// <summary>
        /// Backing field for ActiveMailServers. It is persisted as one string value, which is why
        /// FieldType is string in both the metadata attribute and the Properties registration.
        /// </summary>
        private List<string> m_activeMailServers;
        /// <summary>
        /// Backing field for PreferredMakeBusyAgents. Like the list, it is filled straight from the
        /// query result in LoadExtendedAttributesFromResult and written by the email stored
        /// procedure.
        /// </summary>
        private bool m_PreferredMakeBusyAgents;
        #endregion Fields

        #region Properties

        /// <summary>
        /// FieldType string here describes the stored form: the List&lt;string&gt; travels as a
        /// single string, matching the converters registered in the static constructor.
        /// </summary>
        [PropertyMetadata("ActiveMailServers", FieldType = typeof(string))]
        public List<string> ActiveMailServers
        {
            get { return m_activeMailServers; }
            // Writes go through SetPropertyValue keyed by the registered PropertyInfo, not a plain
            // assignment. Loading from the database writes m_activeMailServers directly and skips
            // this path.
            set { SetPropertyValue(ref m_activeMailServers, value, Properties.ActiveMailServers); }
        }

        [PropertyMetadata("PreferredMakeBusyAgents")]
        public bool PreferredMakeBusyAgents
        {
            get { return m_PreferredMakeBusyAgents; }
            set { SetPropertyValue(ref m_PreferredMakeBusyAgents, value, Properties.PreferredMakeBusyAgents); }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Runs once, before the type is first used. EmailMediaServer's Initialize points the
        /// shared Entity&lt;MediaServerBase&gt; Name and ID properties at this class's column
        /// names. Then MCCMediaServer's properties are initialized, and last the list-to-string and
        /// string-to-list converters are tied to ActiveMailServers so the list can be turned into
        /// its stored string form and back.
        /// </summary>
        static EmailMediaServer()
        {
            EmailMediaServer.Properties.Initialize();
            MCCMediaServer.Properties.Initialize();
            PropertyConverter.GetInstance().Register(Properties.ActiveMailServers, MCCMediaServer.ListToStringConverter, MCCMediaServer.StringToListConverter);
        }

        /// <summary>
        /// In this file it is reached through EmptyEmailMediaServer and Properties.Local. Neither
        /// of those goes through the data portal or site assignment.
        /// </summary>
        private EmailMediaServer()
        {
        }

        /// <summary>
        /// Builds an instance for a known id by passing it to the base constructor. No email fields
        /// are set here.
        /// </summary>
        internal EmailMediaServer(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Builds an instance from a query result. aIsChild is forwarded unchanged to the base,
        /// which handles both the result and the child flag.
        /// </summary>
        public EmailMediaServer(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
        }

        /// <summary>
        /// Each read makes a new, unsaved instance with the private constructor. Unlike New, it
        /// skips the data portal and AssignSiteIfTenanting.
        /// </summary>
        public static EmailMediaServer EmptyEmailMediaServer
        {
            get { return new EmailMediaServer(); }
        }

        /// <summary>
        /// Generates a fresh Guid and delegates to New(Guid), so every call gets a different id.
        /// </summary>
        public static EmailMediaServer New()
        {
            return New(Guid.NewGuid());
        }

        /// <summary>
        /// The id is only the create criteria passed to DataPortal.Create. After creation,
        /// AssignSiteIfTenanting gives the object a site when tenanting applies, before the caller
        /// sees it.
        /// </summary>
        public static EmailMediaServer New(Guid id)
        {
            var lResult = Csla.DataPortal.Create<EmailMediaServer>(id);
            Entity<MediaServerBase>.AssignSiteIfTenanting(lResult);
            return lResult;
        }
        #endregion Constructors

        #region Overrides
        /// <summary>
        /// An explicitly set ReplyTemplateLocation wins. When it is null, empty or whitespace, the
        /// base location gets an Email subfolder appended; for example, a base result of X becomes
        /// X\Email. InsertUpdateCommandSetup checks this same path before saving.
        /// </summary>
        public override string GetCurrentReplyTemplateLocation()
        {
            if (string.IsNullOrWhiteSpace(ReplyTemplateLocation))
            {
                return base.GetCurrentReplyTemplateLocation() + "\\Email";
            }

            return ReplyTemplateLocation;
        }
        /// <summary>
        /// Enforces a limit of one email-only media server, and only when the object is new.
        /// Updates to an existing server skip the query entirely.
        /// </summary>
        public override void OnBeforeSave()
        {
            if (IsNew)
            {
                // Loads every media server matching WhereIsEmailOnly. Any count above zero means
                // one already exists, so the save is aborted with MaxOneMediaServerException and
                // the resource message.
                var list = new MediaServerCollection().WhereIsEmailOnly().Load();
                if (list.Count > 0)
                    throw new MaxOneMediaServerException(jaltaRen.Configuration.BusinessObjects.Properties.Resources.MaxMediaServerLimitReached);
            }
            // Reached only if the limit check passed, so the base pre-save logic never runs for a
            // rejected new server.
            base.OnBeforeSave();
        }

        /// <summary>
        /// Returns a separate object fetched by this object's ID through MediaServerBase.GetByID,
        /// typed as the base class. This instance is not refreshed in place.
        /// </summary>
        public override MediaServerBase Reload()
        {
            return MediaServerBase.GetByID(ID);
        }
        #endregion Overrides

        #region Data retrieval method overrides
        /// <summary>
        /// Reads the email attributes from the vw_MCC_EmailMediaServer view. It requests every
        /// property in the Properties.GetAll lookup and filters to the row whose ID column equals
        /// this object's ID.
        /// </summary>
        protected override DataProviderCriteria GetExtendedAttributesCriteria()
        {
            return new DataProviderCriteria(this.GetType(), "vw_MCC_EmailMediaServer", EmailMediaServer.Properties.GetAll(),
                                            new WhereInfo(EmailMediaServer.Properties.ID, this.ID));
        }

        /// <summary>
        /// The base loads its attributes first, then the two email fields are read from the same
        /// result under their registered property infos.
        /// </summary>
        protected override void LoadExtendedAttributesFromResult(IQueryResult queryResult)
        {
            base.LoadExtendedAttributesFromResult(queryResult);
            // Assigning the backing fields directly skips SetPropertyValue. Loading therefore does
            // not go through the property setters.
            m_activeMailServers = queryResult.GetField<List<string>>(EmailMediaServer.Properties.ActiveMailServers);
            m_PreferredMakeBusyAgents = queryResult.GetField<bool>(EmailMediaServer.Properties.PreferredMakeBusyAgents);
        }
        #endregion Data retrieval method overrides

        #region Data Insert Update setups
        /// <summary>
        /// Prepares and runs the email save. The order matters: the directory check runs first,
        /// then the base setup, then the command is wiped and rebuilt for the email procedure.
        /// </summary>
        protected override void InsertUpdateCommandSetup(System.Data.IDbCommand command)
        {
            // Checks the effective reply template location, including the Email subfolder
            // fallback, before any database work for this object.
            Helper.CheckDirectoryAccessByEnterpriseServer(GetCurrentReplyTemplateLocation());
            // The base may fill this command for its own data. The Clear below means none of its
            // parameters reach the email procedure.
            base.InsertUpdateCommandSetup(command);
            // Drops parameters left by the base setup so that only @ID and the two email values
            // are sent to proc_InsertUpdate_MCC_EmailMediaServer.
            command.Parameters.Clear();
            command.CommandType = System.Data.CommandType.StoredProcedure;
            command.CommandText = "proc_InsertUpdate_MCC_EmailMediaServer";

            mDbWrapper.AddParamWithValue(command, "@ID", this.ID);
            // Parameter names come from the registered PropertyInfo objects. The list value is
            // passed as the property holds it, and mDbWrapper decides how it is bound.
            mDbWrapper.AddParamWithValue(command, Properties.ActiveMailServers, this.ActiveMailServers);
            mDbWrapper.AddParamWithValue(command, Properties.PreferredMakeBusyAgents, this.PreferredMakeBusyAgents);

            // Executes immediately, as part of this setup method, using the command's existing
            // connection and transaction settings.
            command.ExecuteNonQuery();
        }
        #endregion Data Insert Update setups

        /// <summary>
        /// Keeps the base rules and adds one rule asking for at least one active mail server.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // The rule is registered with Warning severity and priority 1. In CSLA, a broken
            // warning is reported against ActiveMailServers but does not make the object invalid,
            // so saving is not blocked.
            ValidationRules.AddRule(new Csla.Validation.RuleHandler((target, args) =>
            {
                var lServer = target as EmailMediaServer;
                // Fails when the target is not an EmailMediaServer, when the list is null, or when
                // it is empty. A list with one entry passes.
                return lServer != null && lServer.ActiveMailServers != null && lServer.ActiveMailServers.Any();
            }), new Csla.Validation.RuleArgs(Properties.ActiveMailServers.Name, Csla.Validation.RuleSeverity.Warning, jaltaRen.Configuration.BusinessObjects.Properties.Resources.WarningEmailServerRequired), 1);
        }

        #region Properties Class
        /// <summary>
        /// Registry of every CSLA PropertyInfo for this type: property name, display name, default,
        /// column name and stored field type. It also provides a cached lookup by name.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Lazily created instance, used only to read the registered properties from its
            /// FieldManager.
            /// </summary>
            static EmailMediaServer local = null;
            /// <summary>
            /// Name-to-PropertyInfo lookup, built on the first GetAll call and then reused.
            /// </summary>
            static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;

            /// <summary>
            /// Lock taken around creation of the cached Local instance.
            /// </summary>
            static object sync = new object();
            /// <summary>
            /// Separate lock guarding the one-time build of mPropInfoLookup.
            /// </summary>
            static object lLookupSync = new object();

            /// <summary>
            /// Column ActiveMailServers, stored as string. The default is one empty list created
            /// when this static field initializes.
            /// </summary>
            public static Csla.PropertyInfo<List<string>> ActiveMailServers = Register<List<string>>("ActiveMailServers", "ActiveMailServers", new List<string>(), "ActiveMailServers", typeof(string));
            public static Csla.PropertyInfo<bool> PreferredMakeBusyAgents = Register<bool>("PreferredMakeBusyAgents", "PreferredMakeBusyAgents", false, "PreferredMakeBusyAgents", typeof(bool));

            public static Csla.PropertyInfo<IntelligentQueue.Callflow> ResponseWorkflow = Register<IntelligentQueue.Callflow>("ResponseWorkflow", "", new IntelligentQueue.Callflow(), "", typeof(IntelligentQueue.Callflow));
            public static Csla.PropertyInfo<bool> ResponseRoutingWorkflowHasErrors = Register<bool>("ResponseRoutingWorkflowHasErrors", "", false, "", typeof(bool));
            public static Csla.PropertyInfo<bool> ResponseRoutingWorkflowHasWarnings = Register<bool>("ResponseRoutingWorkflowHasWarnings", "", false, "", typeof(bool));

            public static Csla.PropertyInfo<int> DeleteAgentSentOlderThan = Register<int>("DeleteAgentSentOlderThan", "DeleteAgentSentOlderThan", 0, "DeleteAgentSentOlderThan", typeof(int));
            /// <summary>
            /// Property name and column differ here: IsDeleteAgentState is stored in
            /// EnableDeleteAgentSent.
            /// </summary>
            public static Csla.PropertyInfo<bool> IsDeleteAgentState = Register<bool>("IsDeleteAgentState", "IsDeleteAgentState", false, "EnableDeleteAgentSent", typeof(bool));

            /// <summary>
            /// Guid references stored in FK-prefixed columns; the default Guid.Empty is used when
            /// no reference is set.
            /// </summary>
            public static Csla.PropertyInfo<Guid> ResponseRoutingWorkflowRefID = Register<Guid>("ResponseRoutingWorkflowRefID", "ResponseRoutingWorkflowRefID", Guid.Empty, "FKResponseRoutingWorkflow", typeof(Guid));
            public static Csla.PropertyInfo<int> QueueStatsInterval = Register<int>("QueueStatsInterval", "QueueStatsInterval", 0, "QueueStatsInterval", typeof(int));
            public static Csla.PropertyInfo<bool> TrnsfrMakeBusyAgents = Register<bool>("TrnsfrMakeBusyAgents", "TrnsfrMakeBusyAgents", false, "TrnsfrMakeBusyAgents", typeof(bool));
            public static Csla.PropertyInfo<string> MediaHandledServiceLevel = Register<string>("MediaHandledServiceLevel", "MediaHandledServiceLevel", string.Empty, "MediaHandledServiceLevel", typeof(string));
            public static Csla.PropertyInfo<string> MediaHandlingStartTime = Register<string>("MediaHandlingStartTime", "MediaHandlingStartTime", string.Empty, "MediaHandlingStartTime", typeof(string));

            public static Csla.PropertyInfo<bool> AutoCaseTicketNumberGeneration = Register<bool>("AutoCaseTicketNumberGeneration", "AutoCaseTicketNumberGeneration", false, "AutoCaseTicketNumberGeneration", typeof(bool));
            public static Csla.PropertyInfo<string> CaseNumberPrefix = Register<string>("CaseNumberPrefix", "CaseNumberPrefix", string.Empty, "CaseNumberPrefix", typeof(string));
            public static Csla.PropertyInfo<string> TicketNumberPrefix = Register<string>("TicketNumberPrefix", "TicketNumberPrefix", string.Empty, "TicketNumberPrefix", typeof(string));
            public static Csla.PropertyInfo<string> ReplyTemplateLocation = Register<string>("ReplyTemplateLocation", "ReplyTemplateLocation", string.Empty, "ReplyTemplateLocation", typeof(string));


            public static Csla.PropertyInfo<bool> EnabledForAlarms = Register<bool>("EnabledForAlarms", "EnabledForAlarms", false, "EnabledForAlarms", typeof(bool));

            public static Csla.PropertyInfo<Guid> ComputerRefID = Register<Guid>("ComputerRefID", "ComputerRefID", Guid.Empty, "FKComputerName", typeof(Guid));
            public static Csla.PropertyInfo<int> IPPort = Register<int>("IPPort", "IPPort", 0, "IPPort", typeof(int));

            public static Csla.PropertyInfo<string> IPAddress = Register<string>("IPAddress", "IPAddress", string.Empty, "IPAddress", typeof(string));
            public static Csla.PropertyInfo<string> SubnetMask = Register<string>("SubnetMask", "SubnetMask", string.Empty, "SubnetMask", typeof(string));
            /// <summary>
            /// The PortState enum is registered with FieldType int, so the stored column holds its
            /// numeric value.
            /// </summary>
            public static Csla.PropertyInfo<global::Elderix.Routing.Workflow.Common.Telephony.PortState> MediaState = Register<global::Elderix.Routing.Workflow.Common.Telephony.PortState>("MediaState", "MediaState", default(global::Elderix.Routing.Workflow.Common.Telephony.PortState), "MediaState", typeof(int));

            /// <summary>
            /// AuditTimeType values are stored as ints in FK columns, defaulting to
            /// AuditTimeType.None.
            /// </summary>
            public static Csla.PropertyInfo<AuditTimeType> AuditHoldingCalls = Register<AuditTimeType>("AuditHoldingCalls", "AuditHoldingCalls", AuditTimeType.None, "FKAuditHoldingCallsAfterXXSecs", typeof(int));
            public static Csla.PropertyInfo<AuditTimeType> AuditSecondaryCalls = Register<AuditTimeType>("AuditSecondaryCalls", "AuditSecondaryCalls", AuditTimeType.None, "FKAuditSecondaryLineCallsAfterXXSecs", typeof(int));
            public static Csla.PropertyInfo<AuditTimeType> AuditPrimeLineCalls = Register<AuditTimeType>("AuditPrimeLineCalls", "AuditPrimeLineCalls", AuditTimeType.None, "FKAuditPrimeLineCallsAfterXXSecs", typeof(int));
            public static Csla.PropertyInfo<string> PostfixDigits = Register<string>("PostfixDigits", "PostfixDigits", string.Empty, "PostfixDigits", typeof(string));
            public static Csla.PropertyInfo<string> PrefixDigits = Register<string>("PrefixDigits", "PrefixDigits", string.Empty, "PrefixDigits", typeof(string));
            public static Csla.PropertyInfo<int> MaxDigitsDialed = Register<int>("MaxDigitsDialed", "MaxDigitsDialed", 0, "MaximumDigits", typeof(int));
            public static Csla.PropertyInfo<int> MinDigitsDialed = Register<int>("MinDigitsDialed", "MinDigitsDialed", 0, "MinimumDigits", typeof(int));
            public static Csla.PropertyInfo<Guid> CountryRefID = Register<Guid>("CountryRefID", "CountryRefID", Guid.Empty, "FkCountry", typeof(Guid));
            public static Csla.PropertyInfo<Guid> AreaCodeID = Register<Guid>("AreaCodeID", "AreaCodeID", Guid.Empty, "FkAreaCode", typeof(Guid));

            /// <summary>
            /// A TimeSpan property registered with an int field type, so the stored column is
            /// numeric rather than a time value.
            /// </summary>
            public static Csla.PropertyInfo<TimeSpan> AgentRingingStateTime = Register<TimeSpan>("AgentRingingStateTime", "AgentRingingStateTime", TimeSpan.Zero, "AgentRingingStateTime", typeof(int));


            public static Csla.PropertyInfo<bool> IsLicensedForVoice = Register<bool>("IsLicensedForVoice", "IsLicensedForVoice", false, "IsLicensedForVoice", typeof(bool));
            public static Csla.PropertyInfo<bool> IsLicensedForCallAccounting = Register<bool>("IsLicensedForCallAccounting", "IsLicensedForCallAccounting", false, "IsLicensedForCallAccounting", typeof(bool));

            /// <summary>
            /// Display names for Password and Username come from resources; the column for Username
            /// is UserName.
            /// </summary>
            public static Csla.PropertyInfo<string> Password = Register<string>("Password", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Password, string.Empty, "Password", typeof(string));
            public static Csla.PropertyInfo<string> Username = Register<string>("Username", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Username, string.Empty, "UserName", typeof(string));

            public static Csla.PropertyInfo<int> DefaultCOR = Register<int>("DefaultCOR", "DefaultCOR", 0, "DefaultCOR", typeof(int));


            public static Csla.PropertyInfo<Guid> ClusterNameRefId = Register<Guid>("ClusterNameRefId", "ClusterNameRefId", Guid.Empty, "FKClusterName", typeof(Guid));
            public static Csla.PropertyInfo<Guid> FailOverMediaServerRefId = Register<Guid>("FailOverMediaServerRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.FailoverMediaServer, Guid.Empty, "FKFailOver", typeof(Guid));

            /// <summary>
            /// The recorder type and connection table are registered with FieldType string and
            /// default null.
            /// </summary>
            public static Csla.PropertyInfo<jaltaRen.CallRecording.RecorderName> CallRecorderType = Register<jaltaRen.CallRecording.RecorderName>("CallRecorderType", "CallRecorderType", null, "CallRecorderType", typeof(string));
            public static Csla.PropertyInfo<System.Data.DataTable> CallRecorderConnectionInfo = Register<System.Data.DataTable>("CallRecorderConnectionInfo", "CallRecorderConnectionInfo", null, "CallRecorderConnectionInfo", typeof(string));


            public static Csla.PropertyInfo<string> OutboundDialingPrefix = Register<string>("OutboundDialingPrefix", "OutboundDialingPrefix", string.Empty, "OutboundDialingPrefix", typeof(string));

            public static Csla.PropertyInfo<bool> IgnoreAllAgentSecondaryLines = Register<bool>("IgnoreAllAgentSecondaryLines", "IgnoreAllAgentSecondaryLines", false, "IgnoreAllAgentSecondaryLines", typeof(bool));

            /// <summary>
            /// Registered directly instead of through Register because it needs a LinkedProperty.
            /// The value is not a column of the main row: FKNodeFamily is taken from
            /// tblLookup_NodeType, joined where the primary FKNodeType equals the secondary Pkey.
            /// The outer info stores it as int, and the linked info types it as NodeFamilies.
            /// </summary>
            public static Csla.PropertyInfo<jaltaRen.Lookup.NodeFamilies> MediaServerFamilyType = Csla.Core.BusinessBase.RegisterProperty<jaltaRen.Lookup.NodeFamilies>(typeof(EmailMediaServer),
                new Csla.PropertyInfo<jaltaRen.Lookup.NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType", default(jaltaRen.Lookup.NodeFamilies), Csla.RelationshipTypes.PrivateField)
                {
                    FieldName = "FKNodeFamily",
                    FieldType = typeof(int),
                    LinkedProperty = new Csla.PropertyInfo<jaltaRen.Lookup.NodeFamilies>("FKNodeFamily", "MediaServerFamilyType", Csla.RelationshipTypes.PrivateField)
                    {
                        FieldName = "FKNodeFamily",
                        FieldType = typeof(jaltaRen.Lookup.NodeFamilies),
                        SecondaryTableName = "tblLookup_NodeType",
                        PrimaryJoinFieldName = "FKNodeType",
                        SecondaryJoinFieldName = "Pkey"
                    }
                });

            /// <summary>
            /// Defaults to AgentExtensionGateway and is stored as an int in the
            /// MediaServerController column.
            /// </summary>
            public static Csla.PropertyInfo<MediaServerFunction> MediaServerFunctionType = Register<MediaServerFunction>("MediaServerFunctionType", "MediaServerFunctionType", MediaServerFunction.AgentExtensionGateway, "MediaServerController", typeof(int));

            public static Csla.PropertyInfo<bool> IsHistorical = Register<bool>("IsHistorical", jaltaRen.Configuration.BusinessObjects.Properties.Resources.IsHistorical, false, "IsHistorical", typeof(bool));
            public static Csla.PropertyInfo<string> SilentMonitor = Register<string>("SilentMonitor", "SilentMonitor", string.Empty, "SilentMonitor", typeof(string));

            public static Csla.PropertyInfo<Guid> CarrierPlanRefID = Register<Guid>("CarrierPlanRefID", "CarrierPlanRefID", Guid.Empty, "CallCosting_DefaultCarrierPlanID", typeof(Guid));
            public static Csla.PropertyInfo<bool> MisyncSkipSynchronization = Register<bool>("MisyncSkipSynchronization", "MisyncSkipSynchronization", false, "MisyncSkipSync", typeof(bool));
            public static Csla.PropertyInfo<DateTime> MisyncLastSyncTime = Register<DateTime>("MisyncLastSyncTime", "MisyncLastSyncTime", default(DateTime), "MisyncLastSyncTime", typeof(DateTime));

            /// <summary>
            /// FKNodeType is also the primary join column used by MediaServerFamilyType's linked
            /// lookup.
            /// </summary>
            public static Csla.PropertyInfo<jaltaRen.Lookup.NodeTypes> MediaServerType = Register<jaltaRen.Lookup.NodeTypes>("MediaServerType", "MediaServerType", default(jaltaRen.Lookup.NodeTypes), "FKNodeType", typeof(int));

            public static Csla.PropertyInfo<int> NodeID = Register<int>("NodeID", "NodeID", 0, "NodeID", typeof(int));

            public static Csla.PropertyInfo<Guid> SiteRefId = Register<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, Guid.Empty, "FKSite", typeof(Guid));

            public static Csla.PropertyInfo<int> DataAlarmTimeOutMinutes = Register<int>("DataAlarmTimeOutMinutes", "DataAlarmTimeOutMinutes", 0, "DataAlarmTimeOutMinutes", typeof(int));
            public static Csla.PropertyInfo<Guid> FKSchedule = Register<Guid>("FKSchedule", "FKSchedule", Guid.Empty, "FKSchedule", typeof(Guid));

            public static Csla.PropertyInfo<bool> AllowAgentPreview = Register<bool>("AllowAgentPreview", "AllowAgentPreview", false, "AllowAgentPreview", typeof(bool));

            public static Csla.PropertyInfo<Guid> InboundRoutingWorkflowRefID = Register<Guid>("InboundRoutingWorkflowRefID", "InboundRoutingWorkflowRefID", Guid.Empty, "FKInboundRoutingWorkflow", typeof(Guid));
            public static Csla.PropertyInfo<Guid> OutboundRoutingWorkflowRefID = Register<Guid>("OutboundRoutingWorkflowRefID", "OutboundRoutingWorkflowRefID", Guid.Empty, "FKOutboundRoutingWorkflow", typeof(Guid));
            public static Csla.PropertyInfo<Guid> AgentGreetingWorkflowRefID = Register<Guid>("AgentGreetingWorkflowRefID", "AgentGreetingWorkflowRefID", Guid.Empty, "FKAgentGreetingWorkflow", typeof(Guid));
            public static Csla.PropertyInfo<Guid> FKMusicOnHoldPlaylist = Register<Guid>("FKMusicOnHoldPlaylist", "FKMusicOnHoldPlaylist", Guid.Empty, "FKMusicOnHoldPlaylist", typeof(Guid));

            public static Csla.PropertyInfo<bool> IsTraceReportingEnabled = Register<bool>("IsTraceReportingEnabled", "IsTraceReportingEnabled", false, "IsTraceReportingEnabled", typeof(bool));
            public static Csla.PropertyInfo<bool> CreditUnansweredCalls = Register<bool>("CreditUnansweredCalls", "CreditUnansweredCalls", false, "DoCreditNonAnsOutboundCalls", typeof(bool));
            public static Csla.PropertyInfo<bool> EnterpriseOperates24hrs = Register<bool>("EnterpriseOperates24hrs", "EnterpriseOperates24hrs", false, "Is24HourEnabled", typeof(bool));
            public static Csla.PropertyInfo<bool> StartAwayTimerOnCallEnd = Register<bool>("StartAwayTimerOnCallEnd", "StartAwayTimerOnCallEnd", false, "MkbDndStartOnlyAfterCallIsOver", typeof(bool));
            public static Csla.PropertyInfo<string> RingtoneAudioFile = Register<string>("RingtoneAudioFile", "RingtoneAudioFile", string.Empty, "RingtoneAudioFile", typeof(string));


            public static Csla.PropertyInfo<IntelligentQueue.Callflow> InboundWorkflow = Register<IntelligentQueue.Callflow>("InboundWorkflow", "", new IntelligentQueue.Callflow(), "", typeof(IntelligentQueue.Callflow));
            public static Csla.PropertyInfo<IntelligentQueue.Callflow> OutboundWorkflow = Register<IntelligentQueue.Callflow>("OutboundWorkflow", "", new IntelligentQueue.Callflow(), "", typeof(IntelligentQueue.Callflow));
            public static Csla.PropertyInfo<IntelligentQueue.Callflow> AgentGreetingWorkflow = Register<IntelligentQueue.Callflow>("AgentGreetingWorkflow", "", new IntelligentQueue.Callflow(), "", typeof(IntelligentQueue.Callflow));


            public static Csla.PropertyInfo<bool> InboundRoutingWorkflowHasErrors = Register<bool>("InboundRoutingWorkflowHasErrors", "", false, "", typeof(bool));
            public static Csla.PropertyInfo<bool> OutboundRoutingWorkflowHasErrors = Register<bool>("OutboundRoutingWorkflowHasErrors", "", false, "", typeof(bool));
            public static Csla.PropertyInfo<bool> AgentGreetingWorkflowHasErrors = Register<bool>("AgentGreetingWorkflowHasErrors", "", false, "", typeof(bool));

            public static Csla.PropertyInfo<bool> InboundRoutingWorkflowHasWarnings = Register<bool>("InboundRoutingWorkflowHasWarnings", "", false, "", typeof(bool));
            public static Csla.PropertyInfo<bool> OutboundRoutingWorkflowHasWarnings = Register<bool>("OutboundRoutingWorkflowHasWarnings", "", false, "", typeof(bool));
            public static Csla.PropertyInfo<bool> AgentGreetingWorkflowHasWarnings = Register<bool>("AgentGreetingWorkflowHasWarnings", "", false, "", typeof(bool));

            /// <summary>
            /// ID maps to the Pkey column. Initialize copies this column name onto the shared
            /// Entity&lt;MediaServerBase&gt; ID property.
            /// </summary>
            public static Csla.PropertyInfo<Guid> ID = Register<Guid>("ID", "ID", Guid.Empty, "Pkey", typeof(Guid));
            /// <summary>
            /// Name's column name is likewise copied onto Entity&lt;MediaServerBase&gt; by
            /// Initialize.
            /// </summary>
            public static Csla.PropertyInfo<string> Name = Register<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty, "Name", typeof(string));

            public static Csla.PropertyInfo<DateTime> Created = Register<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, default(DateTime), "CreatedOn", typeof(DateTime));
            public static Csla.PropertyInfo<DateTime> LastModified = Register<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, default(DateTime), "ModifiedOn", typeof(DateTime));

            public static Csla.PropertyInfo<string> CreatedBy = Register<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty, "CreatedBy", typeof(string));
            public static Csla.PropertyInfo<string> LastModifiedBy = Register<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, "ModifiedBy", typeof(string));

            /// <summary>
            /// Shared helper behind almost every registration. It creates a private-field
            /// PropertyInfo with the given column name and field type, and registers it against
            /// EmailMediaServer.
            /// </summary>
            static Csla.PropertyInfo<T> Register<T>(string name, string friendlyName, T defaultValue, string fieldName, Type fieldType)
            {
                return Csla.Core.BusinessBase.RegisterProperty<T>(typeof(EmailMediaServer),
                    new Csla.PropertyInfo<T>(name, friendlyName, defaultValue, Csla.RelationshipTypes.PrivateField) { FieldName = fieldName, FieldType = fieldType });
            }

            /// <summary>
            /// Returns the cached instance, creating it on first access. Creation happens inside
            /// the sync lock, and the null test sits before the lock.
            /// </summary>
            static EmailMediaServer Local
            {
                get
                {
                    if (local == null)
                        lock (sync)
                            local = new EmailMediaServer();
                    return local;
                }
            }

            /// <summary>
            /// Called from EmailMediaServer's static constructor. It makes the base entity's Name
            /// and ID use this registry's Name and Pkey column names.
            /// </summary>
            internal static void Initialize()
            {
                Entity<MediaServerBase>.Properties.Name.FieldName = Name.FieldName;
                Entity<MediaServerBase>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Looks the name up in GetAll's dictionary. The indexer throws KeyNotFoundException
            /// for a name that was never registered.
            /// </summary>
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Builds the lookup once, under lLookupSync. Later calls only see that it exists and
            /// return it.
            /// </summary>
            public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
                        // Keys are PropertyInfo.Name; if two registered properties share a name,
                        // the later one replaces the earlier.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                // Every caller receives the same dictionary instance, returned after the lock is
                // released.
                return mPropInfoLookup;
            }
        }
        #endregion Properties Class

    }
}
