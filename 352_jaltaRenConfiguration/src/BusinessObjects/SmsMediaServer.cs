/*
 * Represents an SMS media server as a CSLA business object layered on MCCMediaServer, with
 * property metadata that maps each value to a database column. New servers are created with a
 * random password and default inbound and response workflows. A save checks that no other SMS-only
 * server exists, writes the SMS-specific columns through a stored procedure, and then runs an SMS
 * provider update command. Deletes run the same update command, and a static flag shared by every
 * instance can switch that update off. Provider IDs are held as a GUID list but stored as a
 * comma-separated string, using converters registered in the static constructor, which also sets
 * up this class's property metadata before the base class's.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Validation;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.CallRecording;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.ConfigExceptions;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Lookup;

#endregion

namespace jaltaRen.Configuration.BusinessObjects
{
    using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;
    /// <summary>
    /// Adds SMS-specific state to the base media server: the provider reference list and the
    /// session idle timer. It also adds a one-server limit on insert and hooks that tell the SMS
    /// service about provider changes.
    /// </summary>
    [Serializable]
    public class SmsMediaServer : MCCMediaServer
    {
        #region Static Constructor

        /// <summary>
        /// The order matters here. Calling Properties.Initialize reads Properties.Name and
        /// Properties.ID, which forces the nested static constructor to register every property
        /// first. Only then can the converter be attached to SmsProviderRefIds, and the base
        /// class's Initialize runs last.
        /// </summary>
        static SmsMediaServer()
        {
            Properties.Initialize();
            // The first function turns the list into text when writing and the second turns text
            // back into a list when reading. For example, a list of two GUIDs becomes "g1,g2", and
            // reading "g1,g2" gives the same two GUIDs back.
            PropertyConverter.GetInstance()
                .Register(Properties.SmsProviderRefIds, GuidListToCommaSeparatedString(),
                    CommaSeparatedStringsToGuidList());

            MCCMediaServer.Properties.Initialize();
        }

        #endregion

        #region Private Variables

        /// <summary>
        /// Cache for GetSmsProviders. It stays null until the first call. Once filled it is
        /// returned as is, so assigning a new SmsProviderRefIds later does not rebuild it within
        /// this class.
        /// </summary>
        private List<SmsProvider> mSmsProviders;
        /// <summary>
        /// Static, so one flag is shared by every SmsMediaServer in the process. It is true unless
        /// DisableSmsServiceUpdate has been called. UpdateSmsService reads it on every save and
        /// delete.
        /// </summary>
        private static bool mSmsServiceUpdateEnabled = true;
        /// <summary>
        /// Starts as an empty list, so GetSmsProviders and the parameter setup never see null on a
        /// fresh object. LoadExtendedAttributesFromResult replaces it with whatever the query
        /// result holds.
        /// </summary>
        private List<Guid> mSmsProviderRefIdIds = new List<Guid>();
        /// <summary>
        /// An in-memory object starts at 360, which passes the rule requiring at least 5. The
        /// registered PropertyInfo default is 0, which would fail that rule.
        /// </summary>
        private int mSessionIdleTimer = 360;

        #endregion

        #region Constructors

        /// <summary>
        /// Used by EmptySmsMediaServer and by Properties.Local, both of which need an instance
        /// without an ID.
        /// </summary>
        private SmsMediaServer()
        {
        }

        /// <summary>
        /// Passes the given ID to the base constructor; nothing SMS-specific is set here, so the
        /// fields keep their initializer values.
        /// </summary>
        internal SmsMediaServer(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Builds the object from a query result and a child flag, both handed straight to the base
        /// constructor.
        /// </summary>
        public SmsMediaServer(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
        {
        }

        #endregion

        #region Static Props

        /// <summary>
        /// This property is used to set defaults when there is no current ID to look up.
        /// </summary>
        public static SmsMediaServer EmptySmsMediaServer
        {
            // Each read constructs a fresh instance, so changes made to one returned object are
            // not seen on the next read.
            get { return new SmsMediaServer(); }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Creates a server with a freshly generated GUID as its ID and otherwise behaves exactly
        /// like New(Guid).
        /// </summary>
        public static SmsMediaServer New()
        {
            return New(Guid.NewGuid());
        }

        /// <summary>
        /// Hides the base New(Guid) so the caller gets an SmsMediaServer. The steps run in order:
        /// create through the data portal, set a random password, apply site assignment, then
        /// attach the two default workflows.
        /// </summary>
        public static new SmsMediaServer New(Guid id)
        {
            SmsMediaServer result = DataPortal.Create<SmsMediaServer>(id);

            // A new server's password starts as 32 random hex digits ("N" format), not as its ID.
            byte[] passwordBytes = new byte[16];
            // The generator is cryptographic and is disposed once the 16 bytes are filled. The
            // Guid is used only as a way to format those bytes as hex.
            using (var rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                rng.GetBytes(passwordBytes);
            }
            result.Password = new Guid(passwordBytes).ToString("N");

            // Applied to the created object before any workflow is attached.
            AssignSiteIfTenanting(result);

            // Inbound uses the SmsInbound named default. EnableValidationRule is switched off on
            // the returned workflow object before the server is handed back.
            result.InboundWorkflow = DefaultWorkflowProvider.GetDefaultWorkFlow(
                DefaultWorkflowProvider.DefaultWorkflow.SmsInbound);
            result.InboundWorkflow.EnableValidationRule = false;

            // The response workflow comes from the SMS platform's response default rather than
            // from the named default used for inbound.
            result.ResponseWorkflow =
                DefaultWorkflowProvider.GetDefaultWorkFlow(PlatformType.SMS, WorkflowType.SMSResponse);
            // Switched off the same way as on the inbound workflow, so both default workflows
            // leave New in the same state.
            result.ResponseWorkflow.EnableValidationRule = false;

            return result;
        }

        #endregion

        #region Properties
        
        /// <summary>
        /// The metadata names the "SmsProvider" column and a string field type, because the GUID
        /// list is persisted in its comma-separated form.
        /// </summary>
        [PropertyMetadata("SmsProvider", FieldType = typeof (string))]
        public List<Guid> SmsProviderRefIds
        {
            // Returns the live list. Adding to it or removing from it in place bypasses
            // SetPropertyValue, so the object is not marked changed and the cached provider list
            // is not refreshed.
            get { return mSmsProviderRefIdIds; }
            set { SetPropertyValue(ref mSmsProviderRefIdIds, value, Properties.SmsProviderRefIds); }
        }

        /// <summary>
        /// Valid values are 5 and up, enforced by the rule added in AddBusinessRules rather than by
        /// this setter.
        /// </summary>
        [PropertyMetadata("SessionIdleTimer")]
        public Int32 SessionIdleTimer
        {
            get { return mSessionIdleTimer; }
            // Stores any int and marks the property changed on every assignment, including when
            // the value is unchanged. The range check happens later, through validation.
            set
            {
                mSessionIdleTimer = value;
                PropertyHasChanged("SessionIdleTimer");
            }
        }

        #endregion

        #region SMS service methods

        /// <summary>
        /// Builds the provider list only once, resolving each ID in SmsProviderRefIds order and
        /// skipping IDs that resolve to null. For example, three IDs where one has no matching
        /// entity give a two-item list. An empty ID list gives an empty list, which is also cached.
        /// </summary>
        public List<SmsProvider> GetSmsProviders()
        {
            if (mSmsProviders == null)
            {
                mSmsProviders = new List<SmsProvider>();

                foreach (var smsProviderRefId in SmsProviderRefIds)
                {
                    var item = Entity<SmsProvider>.GetByID(smsProviderRefId);
                    if (item != null)
                    {
                        mSmsProviders.Add(item);
                    }
                }
            }

            return mSmsProviders;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// A null, empty or whitespace ReplyTemplateLocation falls back to the base location with
        /// "\Sms" appended. For example, a base of C:\Templates gives C:\Templates\Sms. Any other
        /// value is returned unchanged.
        /// </summary>
        public override string GetCurrentReplyTemplateLocation()
        {
            if (string.IsNullOrWhiteSpace(ReplyTemplateLocation))
            {
                return base.GetCurrentReplyTemplateLocation() + @"\Sms";
            }
            return ReplyTemplateLocation;
        }

        /// <summary>
        /// The check runs only for new objects. It loads the SMS-only media servers and refuses the
        /// insert when any exist, so at most one can be created this way. Updates to an existing
        /// server skip the check. When it throws, the base OnBeforeSave is not reached.
        /// </summary>
        public override void OnBeforeSave()
        {
            if (IsNew)
            {
                var count = new MediaServerCollection().WhereIsSmsOnly().Load().Count;
                if (count > 0)
                {
                    throw new ConfigExceptions.MaxOneMediaServerException(
                        Resources.MaxMediaServerLimitReached);
                }
            }
            base.OnBeforeSave();
        }

        /// <summary>
        /// Returns whatever GetByID gives for the current ID. This instance's own fields are not
        /// refreshed by this method.
        /// </summary>
        public override MediaServerBase Reload()
        {
            return GetByID(ID);
        }

        /// <summary>
        /// Sets the shared flag, so from now on saves and deletes of every SmsMediaServer skip the
        /// provider update command until EnableSmsServiceUpdate is called.
        /// </summary>
        public static void DisableSmsServiceUpdate()
        {
            mSmsServiceUpdateEnabled = false;
        }

        /// <summary>
        /// Restores the shared flag so that saves and deletes again run the provider update
        /// command.
        /// </summary>
        public static void EnableSmsServiceUpdate()
        {
            mSmsServiceUpdateEnabled = true;
        }

        /// <summary>
        /// Gets all the Sms service provider Types i.e name of Processors of Smsservice in Workflow dll
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<string> GetAllSmsProviderTypes()
        {
            // Runs the command through the data portal and returns its Result collection directly.
            var getSmsProvidersCommand =
                DataPortal.Execute(new GetAllSmsServiceProviderNamesCommand());

            return getSmsProvidersCommand.Result;
        }

        /// <summary>
        /// This method returns DataTable by name of Vendor
        /// </summary>        
        /// <returns></returns>
        public static DataTable GetProviderDataTableByName(string providerName)
        {
            // Runs the lookup command for the given provider name through the data portal and
            // returns the DataTable the command produced.
            var getProvidersCommand =
                DataPortal.Execute(new GetSmsServiceProviderDataTableByNameCommand(providerName));

            return getProvidersCommand.Result;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Add additional rules for user interface validation
        /// </summary>
        protected override void AddBusinessRules()
        {
            // The base rules are added first. The SMS rule is then attached to SessionIdleTimer
            // with Error severity and priority 1, so a value below 5 makes the object invalid.
            base.AddBusinessRules();

            ValidationRules.AddRule<SmsMediaServer, RuleArgs>(IsGreaterThanFive,
                new RuleArgs(Properties.SessionIdleTimer.Name, RuleSeverity.Error,
                    Resources.ErrorSMSSessionTimeoutMinimumValue), 1);
        }

        /// <summary>
        /// This is the where clause that is used when selecting related extended attributes
        /// for this object.  
        /// </summary>
        /// <returns></returns>
        protected override DataProviderCriteria GetExtendedAttributesCriteria()
        {
            // Selects from vw_MCC_SmsMediaServer, filtering on the ID column ("Pkey") equal to
            // this object's ID and reading every property in Properties.GetAll.
            var whereInfos = new WhereInfo(Properties.ID, ID);

            var criteria = new DataProviderCriteria(GetType(), "vw_MCC_SmsMediaServer", Properties.GetAll(),
                whereInfos);

            return criteria;
        }

        /// <summary>
        /// This method is used to set properties based on a query result
        /// </summary>
        /// <param name="queryResult"></param>
        protected override void LoadExtendedAttributesFromResult(IQueryResult queryResult)
        {
            // Writes the backing fields directly instead of going through the setters, so loading
            // does not mark the object changed. The stored provider text is the value the
            // converter registered in the static constructor is attached to. The SMS fields are
            // read before the base fields.
            mSmsProviderRefIdIds = queryResult.GetField<List<Guid>>(Properties.SmsProviderRefIds);
            mSessionIdleTimer = queryResult.GetField<Int32>(Properties.SessionIdleTimer);
            
            base.LoadExtendedAttributesFromResult(queryResult);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// After the base pre-step, notifies the SMS service through UpdateSmsService. The static
        /// flag can skip this.
        /// </summary>
        protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
        {
            base.InsertUpdateQueryPreOp(aCommand, aConnection);
            UpdateSmsService();
        }

        /// <summary>
        /// Runs after the base post-delete step, so the provider update follows every delete unless
        /// the static flag is off.
        /// </summary>
        protected override void DeleteCommandPostOp(IDbConnection connection)
        {
            base.DeleteCommandPostOp(connection);
            UpdateSmsService();
        }

        /// <summary>
        /// Sequence: check directory access for the effective reply template location, let the base
        /// set up the command, then reuse the same command object for the SMS stored procedure.
        /// Parameters.Clear removes everything added before it, including the provider parameter
        /// added ahead of the base call. The stored procedure therefore receives only the three
        /// parameters added after the clear.
        /// </summary>
        protected override void InsertUpdateCommandSetup(IDbCommand command)
        {
            Helper.CheckDirectoryAccessByEnterpriseServer(GetCurrentReplyTemplateLocation());
            mDbWrapper.AddParamWithValue(command, Properties.SmsProviderRefIds, SmsProviderRefIds);

            base.InsertUpdateCommandSetup(command);

            // Must come after the base setup, because clearing earlier would leave the base's own
            // parameters on the command when the SMS procedure runs.
            command.Parameters.Clear();
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = "proc_InsertUpdate_MCC_SmsMediaServer";
           
            
            mDbWrapper.AddParamWithValue(command, "@ID", ID);
            mDbWrapper.AddParamWithValue(command, Properties.SmsProviderRefIds, SmsProviderRefIds);
            mDbWrapper.AddParamWithValue(command, Properties.SessionIdleTimer, SessionIdleTimer);

            // Runs the SMS stored procedure here, inside the setup method. The command object is
            // left configured for that procedure afterwards.
            command.ExecuteNonQuery();
        }

        #endregion

        #region Business Rules

        /// <summary>
        /// Check that Session timer Value is at least five
        /// </summary>
        /// <param name="target"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private static bool IsGreaterThanFive(SmsMediaServer target, RuleArgs e)
        {
            // The comparison is > 4, so the minimum accepted value is 5. For example, 5 passes
            // while 4 and 0 fail, and a null target also fails.
            return target != null && target.SessionIdleTimer > 4;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Shared by both data hooks. It executes the provider update command only while the static
        /// flag is true, and does nothing otherwise.
        /// </summary>
        private static void UpdateSmsService()
        {
            if (mSmsServiceUpdateEnabled)
            {
                DataPortal.Execute(new UpdateSmsServiceProvidersCommand());
            }
        }

        #endregion

        #region Property Converters
        /// <summary>
        /// Null, empty or whitespace input gives an empty list. Otherwise the text is split on
        /// commas and each piece is parsed, so "g1,g2" gives two GUIDs. An empty piece such as in
        /// "g1,,g2", or a trailing comma, makes Guid.Parse throw.
        /// </summary>
        static Func<string, List<Guid>> CommaSeparatedStringsToGuidList()
        {
            return str =>
                string.IsNullOrWhiteSpace(str)
                    ? new List<Guid>()
                    : str.Split(new[] {','}).Select<string, Guid>(Guid.Parse).ToList();
        }

        /// <summary>
        /// Joins the GUIDs in their default hyphenated form, so two GUIDs become "g1,g2". An empty
        /// list gives "", which the reverse converter turns back into an empty list. A null list
        /// throws in Select.
        /// </summary>
        static Func<List<Guid>, string> GuidListToCommaSeparatedString()
        {
            return guidList => string.Join(",", guidList.Select(guid => guid.ToString()));
        }
        #endregion

        #region Property Infos

        /// <summary>
        /// Hides the base class's Properties. Its static constructor registers every property of
        /// this type with CSLA along with its database column, and GetAll gives name-based lookup
        /// over the registrations.
        /// </summary>
        public new static class Properties
        {
            /// <summary>
            /// Instance created only so that its FieldManager can list the registered properties
            /// for GetAll.
            /// </summary>
            private static SmsMediaServer local;
            /// <summary>
            /// Built once, on the first GetAll call, and shared by every caller afterwards.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            /// <summary>
            /// Guards creation of the Local instance.
            /// </summary>
            private static readonly object sync = new object();
            /// <summary>
            /// Guards the first build of the lookup dictionary; it is separate from the lock that
            /// guards Local.
            /// </summary>
            private static readonly object lLookupSync = new object();

            /// <summary>
            /// Each of these fields is assigned exactly once, in the static constructor below, and
            /// is read by the outer class for field access, query criteria and parameter names.
            /// </summary>
            public static PropertyInfo<List<Guid>> SmsProviderRefIds;
            public static PropertyInfo<int> SessionIdleTimer;
            public static PropertyInfo<Callflow> ResponseWorkflow;
            public static PropertyInfo<bool> ResponseRoutingWorkflowHasErrors;
            public static PropertyInfo<bool> ResponseRoutingWorkflowHasWarnings;
            public static PropertyInfo<int> DeleteAgentSentOlderThan;
            public static PropertyInfo<bool> IsDeleteAgentState;
            public static PropertyInfo<Guid> ResponseRoutingWorkflowRefID;
            public static PropertyInfo<int> QueueStatsInterval;
            public static PropertyInfo<bool> TrnsfrMakeBusyAgents;
            public static PropertyInfo<string> MediaHandledServiceLevel;
            public static PropertyInfo<string> MediaHandlingStartTime;
            public static PropertyInfo<bool> AutoCaseTicketNumberGeneration;
            public static PropertyInfo<string> CaseNumberPrefix;
            public static PropertyInfo<string> TicketNumberPrefix;
            public static PropertyInfo<string> ReplyTemplateLocation;
            public static PropertyInfo<bool> EnabledForAlarms;
            public static PropertyInfo<Guid> ComputerRefID;
            public static PropertyInfo<int> IPPort;
            public static PropertyInfo<string> IPAddress;
            public static PropertyInfo<string> SubnetMask;
            public static PropertyInfo<PortState> MediaState;
            public static PropertyInfo<AuditTimeType> AuditHoldingCalls;
            public static PropertyInfo<AuditTimeType> AuditSecondaryCalls;
            public static PropertyInfo<AuditTimeType> AuditPrimeLineCalls;
            public static PropertyInfo<string> PostfixDigits;
            public static PropertyInfo<string> PrefixDigits;
            public static PropertyInfo<int> MaxDigitsDialed;
            public static PropertyInfo<int> MinDigitsDialed;
            public static PropertyInfo<Guid> CountryRefID;
            public static PropertyInfo<Guid> AreaCodeID;
            public static PropertyInfo<TimeSpan> AgentRingingStateTime;
            public static PropertyInfo<bool> IsLicensedForVoice;
            public static PropertyInfo<bool> IsLicensedForCallAccounting;
            public static PropertyInfo<string> Password;
            public static PropertyInfo<string> Username;
            public static PropertyInfo<int> DefaultCOR;
            public static PropertyInfo<Guid> ClusterNameRefId;
            public static PropertyInfo<Guid> FailOverMediaServerRefId;
            public static PropertyInfo<RecorderName> CallRecorderType;
            public static PropertyInfo<DataTable> CallRecorderConnectionInfo;
            public static PropertyInfo<string> OutboundDialingPrefix;
            public static PropertyInfo<bool> IgnoreAllAgentSecondaryLines;
            public static PropertyInfo<NodeFamilies> MediaServerFamilyType;
            public static PropertyInfo<MediaServerFunction> MediaServerFunctionType;
            public static PropertyInfo<bool> IsHistorical;
            public static PropertyInfo<string> SilentMonitor;
            public static PropertyInfo<Guid> CarrierPlanRefID;
            public static PropertyInfo<bool> MisyncSkipSynchronization;
            public static PropertyInfo<DateTime> MisyncLastSyncTime;
            public static PropertyInfo<NodeTypes> MediaServerType;
            public static PropertyInfo<int> NodeID;
            public static PropertyInfo<Guid> SiteRefId;
            public static PropertyInfo<int> DataAlarmTimeOutMinutes;
            public static PropertyInfo<Guid> FKSchedule;
            public static PropertyInfo<bool> AllowAgentPreview;
            public static PropertyInfo<Guid> InboundRoutingWorkflowRefID;
            public static PropertyInfo<Guid> OutboundRoutingWorkflowRefID;
            public static PropertyInfo<Guid> AgentGreetingWorkflowRefID;
            public static PropertyInfo<Guid> FKMusicOnHoldPlaylist;
            public static PropertyInfo<bool> IsTraceReportingEnabled;
            public static PropertyInfo<bool> CreditUnansweredCalls;
            public static PropertyInfo<bool> EnterpriseOperates24hrs;
            public static PropertyInfo<bool> StartAwayTimerOnCallEnd;
            public static PropertyInfo<string> RingtoneAudioFile;
            public static PropertyInfo<Callflow> InboundWorkflow;
            public static PropertyInfo<Callflow> OutboundWorkflow;
            public static PropertyInfo<Callflow> AgentGreetingWorkflow;
            public static PropertyInfo<bool> InboundRoutingWorkflowHasErrors;
            public static PropertyInfo<bool> OutboundRoutingWorkflowHasErrors;
            public static PropertyInfo<bool> AgentGreetingWorkflowHasErrors;
            public static PropertyInfo<bool> InboundRoutingWorkflowHasWarnings;
            public static PropertyInfo<bool> OutboundRoutingWorkflowHasWarnings;
            public static PropertyInfo<bool> AgentGreetingWorkflowHasWarnings;
            public static PropertyInfo<Guid> ID;
            public static PropertyInfo<string> Name;
            public static PropertyInfo<DateTime> Created;
            public static PropertyInfo<DateTime> LastModified;
            public static PropertyInfo<string> CreatedBy;
            public static PropertyInfo<string> LastModifiedBy;

            /// <summary>
            /// Created on first access through the private constructor. The null check happens
            /// outside the lock, and there is no second check once the lock is taken.
            /// </summary>
            private static SmsMediaServer Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new SmsMediaServer();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// Copies this class's Name and ID column names ("Name" and "Pkey") onto the shared
            /// MediaServerBase entity metadata. Reading Name and ID here also forces this class's
            /// static constructor to have run.
            /// </summary>
            internal static void Initialize()
            {
                Entity<MediaServerBase>.Properties.Name.FieldName = Name.FieldName;
                Entity<MediaServerBase>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Each registration sets a property name, a display name, a default value and a column
            /// name with its type. Properties with an empty column name, such as the workflow
            /// objects and their error and warning flags, are registered without a database column.
            /// </summary>
            static Properties()
            {
                // The column is "SmsProvider" with a string field type, matching the attribute on
                // SmsProviderRefIds and the comma-separated form the converter produces.
                SmsProviderRefIds = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<List<Guid>>("SmsProviderRefIds", "SmsProviderRefIds", new List<Guid>(), RelationshipTypes.Child)
                        {FieldName = "SmsProvider", FieldType = typeof(string)});
                // Registered with a default of 0, while the backing field starts at 360.
                SessionIdleTimer = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<int>("SessionIdleTimer", "SessionIdleTimer", 0, RelationshipTypes.Child)
                        {FieldName = "SessionIdleTimer", FieldType = typeof(int)});
                // A new Callflow object is created as the registered default. The empty column
                // name means the workflow object itself is not a column.
                ResponseWorkflow = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<Callflow>("ResponseWorkflow", "", new Callflow(), RelationshipTypes.Child)
                        {FieldName = "", FieldType = typeof(Callflow)});
                ResponseRoutingWorkflowHasErrors = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("ResponseRoutingWorkflowHasErrors", "", false, RelationshipTypes.Child)
                        {FieldName = "", FieldType = typeof(bool)});
                ResponseRoutingWorkflowHasWarnings = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("ResponseRoutingWorkflowHasWarnings", "", false, RelationshipTypes.Child)
                        {FieldName = "", FieldType = typeof(bool)});
                DeleteAgentSentOlderThan = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<int>("DeleteAgentSentOlderThan", "DeleteAgentSentOlderThan", 0, RelationshipTypes.Child)
                        {FieldName = "DeleteAgentSentOlderThan", FieldType = typeof(int)});
                IsDeleteAgentState = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("IsDeleteAgentState", "IsDeleteAgentState", false, RelationshipTypes.Child)
                        {FieldName = "EnableDeleteAgentSent", FieldType = typeof(bool)});
                // The response workflow's GUID is stored in FKResponseRoutingWorkflow; the
                // workflow object registered above has no column of its own.
                ResponseRoutingWorkflowRefID = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<Guid>("ResponseRoutingWorkflowRefID", "ResponseRoutingWorkflowRefID", default(Guid), RelationshipTypes.Child)
                        {FieldName = "FKResponseRoutingWorkflow", FieldType = typeof(Guid)});
                QueueStatsInterval = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<int>("QueueStatsInterval", "QueueStatsInterval", 0, RelationshipTypes.Child)
                        {FieldName = "QueueStatsInterval", FieldType = typeof(int)});
                TrnsfrMakeBusyAgents = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("TrnsfrMakeBusyAgents", "TrnsfrMakeBusyAgents", false, RelationshipTypes.Child)
                        {FieldName = "TrnsfrMakeBusyAgents", FieldType = typeof(bool)});
                MediaHandledServiceLevel = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<string>("MediaHandledServiceLevel", "MediaHandledServiceLevel", string.Empty, RelationshipTypes.Child)
                        {FieldName = "MediaHandledServiceLevel", FieldType = typeof(string)});
                MediaHandlingStartTime = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<string>("MediaHandlingStartTime", "MediaHandlingStartTime", string.Empty, RelationshipTypes.Child)
                        {FieldName = "MediaHandlingStartTime", FieldType = typeof(string)});
                AutoCaseTicketNumberGeneration = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("AutoCaseTicketNumberGeneration", "AutoCaseTicketNumberGeneration", false, RelationshipTypes.Child)
                        {FieldName = "AutoCaseTicketNumberGeneration", FieldType = typeof(bool)});
                CaseNumberPrefix = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<string>("CaseNumberPrefix", "CaseNumberPrefix", string.Empty, RelationshipTypes.Child)
                        {FieldName = "CaseNumberPrefix", FieldType = typeof(string)});
                TicketNumberPrefix = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<string>("TicketNumberPrefix", "TicketNumberPrefix", string.Empty, RelationshipTypes.Child)
                        {FieldName = "TicketNumberPrefix", FieldType = typeof(string)});
                ReplyTemplateLocation = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<string>("ReplyTemplateLocation", "ReplyTemplateLocation", string.Empty, RelationshipTypes.Child)
                        {FieldName = "ReplyTemplateLocation", FieldType = typeof(string)});
                EnabledForAlarms = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("EnabledForAlarms", "EnabledForAlarms", false, RelationshipTypes.Child)
                        {FieldName = "EnabledForAlarms", FieldType = typeof(bool)});
                ComputerRefID = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<Guid>("ComputerRefID", "ComputerRefID", default(Guid), RelationshipTypes.Child)
                        {FieldName = "FKComputerName", FieldType = typeof(Guid)});
                IPPort = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<int>("IPPort", "IPPort", 0, RelationshipTypes.Child)
                        {FieldName = "IPPort", FieldType = typeof(int)});
                IPAddress = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<string>("IPAddress", "IPAddress", string.Empty, RelationshipTypes.Child)
                        {FieldName = "IPAddress", FieldType = typeof(string)});
                SubnetMask = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<string>("SubnetMask", "SubnetMask", string.Empty, RelationshipTypes.Child)
                        {FieldName = "SubnetMask", FieldType = typeof(string)});
                // This enum-typed property and the three audit properties below it are stored in
                // int columns.
                MediaState = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<PortState>("MediaState", "MediaState", default(PortState), RelationshipTypes.Child)
                        {FieldName = "MediaState", FieldType = typeof(int)});
                AuditHoldingCalls = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<AuditTimeType>("AuditHoldingCalls", "AuditHoldingCalls", AuditTimeType.None, RelationshipTypes.Child)
                        {FieldName = "FKAuditHoldingCallsAfterXXSecs", FieldType = typeof(int)});
                AuditSecondaryCalls = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<AuditTimeType>("AuditSecondaryCalls", "AuditSecondaryCalls", AuditTimeType.None, RelationshipTypes.Child)
                        {FieldName = "FKAuditSecondaryLineCallsAfterXXSecs", FieldType = typeof(int)});
                AuditPrimeLineCalls = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<AuditTimeType>("AuditPrimeLineCalls", "AuditPrimeLineCalls", AuditTimeType.None, RelationshipTypes.Child)
                        {FieldName = "FKAuditPrimeLineCallsAfterXXSecs", FieldType = typeof(int)});
                PostfixDigits = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<string>("PostfixDigits", "PostfixDigits", string.Empty, RelationshipTypes.Child)
                        {FieldName = "PostfixDigits", FieldType = typeof(string)});
                PrefixDigits = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<string>("PrefixDigits", "PrefixDigits", string.Empty, RelationshipTypes.Child)
                        {FieldName = "PrefixDigits", FieldType = typeof(string)});
                MaxDigitsDialed = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<int>("MaxDigitsDialed", "MaxDigitsDialed", 0, RelationshipTypes.Child)
                        {FieldName = "MaximumDigits", FieldType = typeof(int)});
                MinDigitsDialed = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<int>("MinDigitsDialed", "MinDigitsDialed", 0, RelationshipTypes.Child)
                        {FieldName = "MinimumDigits", FieldType = typeof(int)});
                CountryRefID = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<Guid>("CountryRefID", "CountryRefID", default(Guid), RelationshipTypes.Child)
                        {FieldName = "FkCountry", FieldType = typeof(Guid)});
                AreaCodeID = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<Guid>("AreaCodeID", "AreaCodeID", default(Guid), RelationshipTypes.Child)
                        {FieldName = "FkAreaCode", FieldType = typeof(Guid)});
                // A TimeSpan property is stored in an int column, so the column holds a number
                // rather than a time value.
                AgentRingingStateTime = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<TimeSpan>("AgentRingingStateTime", "AgentRingingStateTime", default(TimeSpan), RelationshipTypes.Child)
                        {FieldName = "AgentRingingStateTime", FieldType = typeof(int)});
                IsLicensedForVoice = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("IsLicensedForVoice", "IsLicensedForVoice", false, RelationshipTypes.Child)
                        {FieldName = "IsLicensedForVoice", FieldType = typeof(bool)});
                IsLicensedForCallAccounting = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("IsLicensedForCallAccounting", "IsLicensedForCallAccounting", false, RelationshipTypes.Child)
                        {FieldName = "IsLicensedForCallAccounting", FieldType = typeof(bool)});
                Password = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<string>("Password", Resources.Password, string.Empty, RelationshipTypes.Child)
                        {FieldName = "Password", FieldType = typeof(string)});
                Username = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<string>("Username", Resources.Username, string.Empty, RelationshipTypes.Child)
                        {FieldName = "UserName", FieldType = typeof(string)});
                DefaultCOR = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<int>("DefaultCOR", "DefaultCOR", 0, RelationshipTypes.Child)
                        {FieldName = "DefaultCOR", FieldType = typeof(int)});
                ClusterNameRefId = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<Guid>("ClusterNameRefId", "ClusterNameRefId", default(Guid), RelationshipTypes.Child)
                        {FieldName = "FKClusterName", FieldType = typeof(Guid)});
                FailOverMediaServerRefId = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<Guid>("FailOverMediaServerRefId", Resources.FailoverMediaServer, default(Guid), RelationshipTypes.Child)
                        {FieldName = "FKFailOver", FieldType = typeof(Guid)});
                // The recorder type enum is stored as a string, and the next property's DataTable
                // is stored in a string column too.
                CallRecorderType = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<RecorderName>("CallRecorderType", "CallRecorderType", default(RecorderName), RelationshipTypes.Child)
                        {FieldName = "CallRecorderType", FieldType = typeof(string)});
                CallRecorderConnectionInfo = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<DataTable>("CallRecorderConnectionInfo", "CallRecorderConnectionInfo", default(DataTable), RelationshipTypes.Child)
                        {FieldName = "CallRecorderConnectionInfo", FieldType = typeof(string)});
                OutboundDialingPrefix = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<string>("OutboundDialingPrefix", "OutboundDialingPrefix", string.Empty, RelationshipTypes.Child)
                        {FieldName = "OutboundDialingPrefix", FieldType = typeof(string)});
                IgnoreAllAgentSecondaryLines = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("IgnoreAllAgentSecondaryLines", "IgnoreAllAgentSecondaryLines", false, RelationshipTypes.Child)
                        {FieldName = "IgnoreAllAgentSecondaryLines", FieldType = typeof(bool)});
                // Family type has its own column, FKNodeFamily. It also carries a linked property
                // configured to join tblLookup_NodeType, matching FKNodeType to that table's Pkey.
                MediaServerFamilyType = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType", default(NodeFamilies), RelationshipTypes.Child)
                    {
                        FieldName = "FKNodeFamily",
                        FieldType = typeof(int),
                        LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeFamily", "MediaServerFamilyType", RelationshipTypes.Child)
                        {
                            FieldName = "FKNodeFamily",
                            FieldType = typeof(NodeFamilies),
                            SecondaryTableName = "tblLookup_NodeType",
                            PrimaryJoinFieldName = "FKNodeType",
                            SecondaryJoinFieldName = "Pkey"
                        }
                    });
                // Defaults to AgentExtensionGateway rather than to the enum's zero value.
                MediaServerFunctionType = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<MediaServerFunction>("MediaServerFunctionType", "MediaServerFunctionType", MediaServerFunction.AgentExtensionGateway, RelationshipTypes.Child)
                        {FieldName = "MediaServerController", FieldType = typeof(int)});
                IsHistorical = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("IsHistorical", Resources.IsHistorical, false, RelationshipTypes.Child)
                        {FieldName = "IsHistorical", FieldType = typeof(bool)});
                SilentMonitor = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<string>("SilentMonitor", "SilentMonitor", string.Empty, RelationshipTypes.Child)
                        {FieldName = "SilentMonitor", FieldType = typeof(string)});
                CarrierPlanRefID = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<Guid>("CarrierPlanRefID", "CarrierPlanRefID", default(Guid), RelationshipTypes.Child)
                        {FieldName = "CallCosting_DefaultCarrierPlanID", FieldType = typeof(Guid)});
                MisyncSkipSynchronization = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("MisyncSkipSynchronization", "MisyncSkipSynchronization", false, RelationshipTypes.Child)
                        {FieldName = "MisyncSkipSync", FieldType = typeof(bool)});
                MisyncLastSyncTime = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<DateTime>("MisyncLastSyncTime", "MisyncLastSyncTime", default(DateTime), RelationshipTypes.Child)
                        {FieldName = "MisyncLastSyncTime", FieldType = typeof(DateTime)});
                MediaServerType = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType", default(NodeTypes), RelationshipTypes.Child)
                        {FieldName = "FKNodeType", FieldType = typeof(int)});
                NodeID = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<int>("NodeID", "NodeID", 0, RelationshipTypes.Child)
                        {FieldName = "NodeID", FieldType = typeof(int)});
                SiteRefId = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, default(Guid), RelationshipTypes.Child)
                        {FieldName = "FKSite", FieldType = typeof(Guid)});
                DataAlarmTimeOutMinutes = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<int>("DataAlarmTimeOutMinutes", "DataAlarmTimeOutMinutes", 0, RelationshipTypes.Child)
                        {FieldName = "DataAlarmTimeOutMinutes", FieldType = typeof(int)});
                FKSchedule = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<Guid>("FKSchedule", "FKSchedule", default(Guid), RelationshipTypes.Child)
                        {FieldName = "FKSchedule", FieldType = typeof(Guid)});
                AllowAgentPreview = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("AllowAgentPreview", "AllowAgentPreview", false, RelationshipTypes.Child)
                        {FieldName = "AllowAgentPreview", FieldType = typeof(bool)});
                InboundRoutingWorkflowRefID = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<Guid>("InboundRoutingWorkflowRefID", "InboundRoutingWorkflowRefID", default(Guid), RelationshipTypes.Child)
                        {FieldName = "FKInboundRoutingWorkflow", FieldType = typeof(Guid)});
                OutboundRoutingWorkflowRefID = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<Guid>("OutboundRoutingWorkflowRefID", "OutboundRoutingWorkflowRefID", default(Guid), RelationshipTypes.Child)
                        {FieldName = "FKOutboundRoutingWorkflow", FieldType = typeof(Guid)});
                AgentGreetingWorkflowRefID = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<Guid>("AgentGreetingWorkflowRefID", "AgentGreetingWorkflowRefID", default(Guid), RelationshipTypes.Child)
                        {FieldName = "FKAgentGreetingWorkflow", FieldType = typeof(Guid)});
                FKMusicOnHoldPlaylist = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<Guid>("FKMusicOnHoldPlaylist", "FKMusicOnHoldPlaylist", default(Guid), RelationshipTypes.Child)
                        {FieldName = "FKMusicOnHoldPlaylist", FieldType = typeof(Guid)});
                IsTraceReportingEnabled = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("IsTraceReportingEnabled", "IsTraceReportingEnabled", false, RelationshipTypes.Child)
                        {FieldName = "IsTraceReportingEnabled", FieldType = typeof(bool)});
                CreditUnansweredCalls = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("CreditUnansweredCalls", "CreditUnansweredCalls", false, RelationshipTypes.Child)
                        {FieldName = "DoCreditNonAnsOutboundCalls", FieldType = typeof(bool)});
                EnterpriseOperates24hrs = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("EnterpriseOperates24hrs", "EnterpriseOperates24hrs", false, RelationshipTypes.Child)
                        {FieldName = "Is24HourEnabled", FieldType = typeof(bool)});
                StartAwayTimerOnCallEnd = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("StartAwayTimerOnCallEnd", "StartAwayTimerOnCallEnd", false, RelationshipTypes.Child)
                        {FieldName = "MkbDndStartOnlyAfterCallIsOver", FieldType = typeof(bool)});
                RingtoneAudioFile = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<string>("RingtoneAudioFile", "RingtoneAudioFile", string.Empty, RelationshipTypes.Child)
                        {FieldName = "RingtoneAudioFile", FieldType = typeof(string)});
                InboundWorkflow = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<Callflow>("InboundWorkflow", "", new Callflow(), RelationshipTypes.Child)
                        {FieldName = "", FieldType = typeof(Callflow)});
                OutboundWorkflow = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<Callflow>("OutboundWorkflow", "", new Callflow(), RelationshipTypes.Child)
                        {FieldName = "", FieldType = typeof(Callflow)});
                AgentGreetingWorkflow = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<Callflow>("AgentGreetingWorkflow", "", new Callflow(), RelationshipTypes.Child)
                        {FieldName = "", FieldType = typeof(Callflow)});
                InboundRoutingWorkflowHasErrors = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("InboundRoutingWorkflowHasErrors", "", false, RelationshipTypes.Child)
                        {FieldName = "", FieldType = typeof(bool)});
                OutboundRoutingWorkflowHasErrors = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("OutboundRoutingWorkflowHasErrors", "", false, RelationshipTypes.Child)
                        {FieldName = "", FieldType = typeof(bool)});
                AgentGreetingWorkflowHasErrors = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("AgentGreetingWorkflowHasErrors", "", false, RelationshipTypes.Child)
                        {FieldName = "", FieldType = typeof(bool)});
                InboundRoutingWorkflowHasWarnings = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("InboundRoutingWorkflowHasWarnings", "", false, RelationshipTypes.Child)
                        {FieldName = "", FieldType = typeof(bool)});
                OutboundRoutingWorkflowHasWarnings = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("OutboundRoutingWorkflowHasWarnings", "", false, RelationshipTypes.Child)
                        {FieldName = "", FieldType = typeof(bool)});
                AgentGreetingWorkflowHasWarnings = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<bool>("AgentGreetingWorkflowHasWarnings", "", false, RelationshipTypes.Child)
                        {FieldName = "", FieldType = typeof(bool)});
                // ID is stored in the Pkey column. Initialize and GetExtendedAttributesCriteria
                // rely on this mapping.
                ID = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.Child)
                        {FieldName = "Pkey", FieldType = typeof(Guid)});
                Name = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.Child)
                        {FieldName = "Name", FieldType = typeof(string)});
                Created = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime), RelationshipTypes.Child)
                        {FieldName = "CreatedOn", FieldType = typeof(DateTime)});
                LastModified = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime), RelationshipTypes.Child)
                        {FieldName = "ModifiedOn", FieldType = typeof(DateTime)});
                CreatedBy = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child)
                        {FieldName = "CreatedBy", FieldType = typeof(string)});
                LastModifiedBy = BusinessBase.RegisterProperty(typeof(SmsMediaServer),
                    new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child)
                        {FieldName = "ModifiedBy", FieldType = typeof(string)});
            }

            /// <summary>
            /// Uses the dictionary indexer, so a name that was never registered throws
            /// KeyNotFoundException instead of returning null.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Fills the dictionary once under the lock, keyed by property name. A later entry with
            /// a duplicate name overwrites an earlier one. Every caller receives the same shared
            /// dictionary instance, so any change a caller makes to it is seen by all later
            /// lookups.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Reads the registrations from the Local instance's field manager, which
                        // creates Local if it does not exist yet.
                        Local.FieldManager.GetRegisteredProperties()
                            .ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                return mPropInfoLookup;
            }
        }

        #endregion
    }
}
