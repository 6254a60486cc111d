/*
 * Defines the SIP queue business object, which is created, fetched, validated and saved through
 * CSLA, and whose Dialable value is checked against the type of its media server. New sets the SIP
 * queue type and picks a media server only when exactly one eligible server exists. GetByID
 * fetches through the data portal, loads extended attributes and validates before it returns the
 * object or null. Saving runs the base pre-insert/update step and then writes the entity through
 * one media sync controller shared by all instances. The nested Properties class registers every
 * field with its display text, default, column name and stored type, and keeps a name-keyed lookup
 * built once from a throwaway instance.
 */
using System;
using System.Reflection;
using Csla;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Csla.Validation;
using Csla.Core;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using System.Linq;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    /// <summary>
    /// Domain business object for SIPQueue entity
    /// </summary>
    [Serializable]
    public class SIPQueue: QueueBase
    {
        /// <summary>
        /// One controller, built by the type initializer and shared by every SIPQueue;
        /// InsertUpdateQueryPreOp passes it to MediaSyncUtil.WriteEntity on each save.
        /// </summary>
        static readonly IMediaSyncController mMediaSyncController;
        /// <summary>
        /// Runs once, before SIPQueue is first used. Touching Properties here runs its static
        /// constructor first, so all property registrations exist before Initialize copies the Name
        /// and ID column names onto Entity&lt;QueueBase&gt;.Properties. The MultimediaQueueBase and
        /// QueueBase Initialize calls follow in that order, so if either writes the same settings,
        /// the later write is the one that stays.
        /// </summary>
        static SIPQueue()
        {
            // The controller is built from a new MediaSyncFactory before the property setup below,
            // and both steps happen once per application domain.
            mMediaSyncController =
                new MediaSyncController(new MediaSyncFactory());
            //This is needed if the CSLA lazy initilizer
            //isnt managed properly
            Properties.Initialize();
            MultimediaQueueBase.Properties.Initialize();
            QueueBase.Properties.Initialize();
        }
        #region Constructor
        /// <summary>
        /// Kept private. The Local property of Properties uses it to get an instance whose
        /// FieldManager lists the registered properties.
        /// </summary>
        private SIPQueue()
        {
        }

        /// <summary>
        /// Both arguments go straight to QueueBase; nothing SIP-specific is set here.
        /// </summary>
        public SIPQueue(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {            
        }
        /// <summary>
        /// Builds an object for the given ID through QueueBase. Unlike New, it neither sets
        /// QueueType nor chooses a media server.
        /// </summary>
        public SIPQueue(Guid aId)
            :base(aId)
        {            
        }
        #endregion

        #region New

        /// <summary>
        /// Generates a fresh Guid and delegates to New(Guid), which applies the SIP defaults.
        /// </summary>
        public static SIPQueue New()
        {
            return New(Guid.NewGuid());
        }

        /// <summary>
        /// Creates the object through DataPortal.Create, with aId as the criteria, and then fills
        /// in the SIP-specific defaults below.
        /// </summary>
        public static SIPQueue New(Guid aId)
        {
            SIPQueue lQueue = DataPortal.Create<SIPQueue>(aId);
            // QueueType must be set after Create, because the registered default is
            // default(QueueType) and Create is not told the type.
            lQueue.QueueType = QueueType.SIP;
            // A server is eligible when it is not marked historical and its MediaServerType is in
            // MediaServerCollection.OffboardVoiceNodeTypes.
            var lMediaServers =
                LookupManagerEx.GetMediaServerBaseLookupList().Where(
                    ms => !ms.IsHistorical && MediaServerCollection.OffboardVoiceNodeTypes.Contains(ms.MediaServerType));
            // A server is preselected only when exactly one is eligible. With zero candidates, or
            // with two or more, lMediaServer is null and MediaServerRefId keeps its default empty
            // Guid, so the user must choose. The query is enumerated once by Count and again by
            // First.
            var lMediaServer = lMediaServers.Count() == 1 ? lMediaServers.First() : null;
            // MediaServerRefId maps to column FKNode, the field that the linked MediaServerName,
            // MediaServerType and MediaServerFamilyType properties join on.
            if (lMediaServer != null)
                lQueue.MediaServerRefId = lMediaServer.ID;

            return lQueue;
        }
        #endregion

        #region Get

        /// <summary>
        /// The Browsable(false) attribute hides the method from property browsers.
        /// </summary>
        [Browsable(false)]
        public static SIPQueue GetByID(Guid id)
        {
            // The criteria pass the ID with true and -1 as they stand.
            SIPQueue lQueue =
                DataPortal.Fetch<SIPQueue>(
                    new EntityMembershipCriteria(id, true, -1));
            // Extended attributes are loaded and the rules run before the null check, so a
            // returned object already has its broken rules computed.
            lQueue.LoadExtendedAttributes();
            lQueue.Validate();
            // Returns null when the fetch found no row or the loaded ID is Guid.Empty, so callers
            // must handle a null result.
            return (lQueue.mFetchWithNoResults || lQueue.ID == Guid.Empty) ? null : lQueue;
        }

        /// <summary>
        /// Does not refresh this instance. It fetches a new copy by ID, so the result is a
        /// different object and is null if the queue no longer loads.
        /// </summary>
        public override QueueBase Reload()
        {
            return GetByID(this.ID);
        }
        #endregion

        #region Data Access

        /// <summary>
        /// The base prepares the insert or update first, and this queue is then written through the
        /// shared media sync controller. The command and connection are not passed to WriteEntity,
        /// and an exception from WriteEntity propagates out of this method.
        /// </summary>
        protected override void InsertUpdateQueryPreOp(
            System.Data.IDbCommand aCommand, System.Data.IDbConnection aConnection)
        {
            base.InsertUpdateQueryPreOp(aCommand, aConnection);
            // The static controller is used, so every SIPQueue writes through the same
            // MediaSyncController built on one MediaSyncFactory.
            MediaSyncUtil.WriteEntity(mMediaSyncController, this);
        }
        #endregion

        #region Common rules

        /// <summary>
        /// Base write rules are added first. Dialable then gets
        /// CommonRules.WriteOnce&lt;QueueBase&gt; as its write rule, with the Dialable property
        /// info as its argument.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            //Add properties with access rules here.
            base.AddCanWriteRules();
            AddCanWriteRule(Properties.Dialable.Name,
                   CommonRules.WriteOnce<QueueBase>, new RuleArgs(Properties.Dialable));
        }

        /// <summary>
        /// Base rules are added first, and the two Dialable rules then follow, both with error
        /// severity and priority 2.
        /// </summary>
        protected override void AddBusinessRules()
        {
            //This method is called from Csla when the object is initialized
            //Add validation rules here
            base.AddBusinessRules();
            // StringRequired rejects an empty Dialable, using the resource-formatted description
            // and code dialable_number_required. The emptiness check is kept here, separate from
            // the format check in CheckDialable.
            ValidationRules.AddRule(CommonRules.StringRequired,
                    new RuleArgs(Properties.Dialable.Name, RuleSeverity.Error)
                    {
                        Description = string.Format(BusinessObjects.Properties.Resources.Invalid_EmptyField,
                                                    BusinessObjects.Properties.Resources.Dialable),
                        ErrorMessageCode = "dialable_number_required"
                    }, 2);
            //for saving, dialable number is valid on sip media server or not.
            ValidationRules.AddRule<SIPQueue, RuleArgs>(
                CheckDialable, new RuleArgs(Properties.Dialable, RuleSeverity.Error), 2);
        }

        /// <summary>
        /// Reads the enterprise from LookUpManager.Enterprise and falls back to Enterprise.Get when
        /// that is null. Returns false when no enterprise is found, and otherwise returns its
        /// MisyncIsWriteBackEnabled flag. Neither argument is read.
        /// </summary>
        protected static bool CheckIsWritebackEnabled(SIPQueue target, RuleArgs e)
        {
            Enterprise lEnterprise = LookUpManager.Enterprise ?? Enterprise.Get();
            return lEnterprise != null && lEnterprise.MisyncIsWriteBackEnabled;

        }

        /// <summary>
        /// Validation rule for Dialable, whose pattern is chosen by the type of the queue's media
        /// server. A Cisco_Voice_SIP server needs a match for the pattern named
        /// E164DialableNumberOrEmpty, and any other server type needs a match for
        /// SipAddressOrEmptySip. On failure the rule writes the matching description and error code
        /// into e and returns false.
        /// </summary>
        public static bool CheckDialable(SIPQueue target, RuleArgs e)
        {
            // isValid starts true, and only a failed match sets it to false, so at most one
            // pattern decides the result.
            bool isValid = true;

            // The result depends on the server that GetMediaServer currently resolves, so changing
            // the media server can turn the same Dialable from valid to invalid.
            IMediaServer mediaServer = target.GetMediaServer();
            if (mediaServer != null)
            {
                // Only the exact Cisco_Voice_SIP node type takes the E.164 branch, and every other
                // type goes to the SIP address branch.
                if (mediaServer.MediaServerType == NodeTypes.Cisco_Voice_SIP)
                {
                    // The Regex is built from the named pattern on every call, and nothing is
                    // cached here.
                    var ciscoRegex = new Regex(CommonRules.RegExRuleArgs.GetPattern(CommonRules.RegExPatterns.E164DialableNumberOrEmpty));

                    if (!ciscoRegex.IsMatch(target.Dialable))
                    {
                        e.Description = BusinessObjects.Properties.Resources.ErrorDialableDigits;
                        e.ErrorMessageCode = "invalid_dialable_number";
                        isValid = false;
                    }
                }
                else
                {
                    // Every media server type other than Cisco_Voice_SIP reaches this branch.
                    var regex =
                        new Regex(CommonRules.RegExRuleArgs.GetPattern(CommonRules.RegExPatterns.SipAddressOrEmptySip));
                    if (!regex.IsMatch(target.Dialable))
                    {
                        e.Description = BusinessObjects.Properties.Resources.ErrorInvalidSipAddress;
                        e.ErrorMessageCode = "invalid_sip_address";
                        isValid = false;
                    }
                }
            }
            // When GetMediaServer gives null, this is still true, so a queue without a server
            // passes the rule whatever Dialable holds.
            return isValid;
        }

        #endregion

        #region Static properties

        /// <summary>
        /// Holds the static PropertyInfo registrations for SIPQueue and a name-keyed lookup of
        /// them. Reading any member runs the static constructor first, so Initialize, GetBy and
        /// GetAll always see every property registered.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Created on the first read of Local. Only its FieldManager is used, by GetAll.
            /// </summary>
            private static SIPQueue local;
            /// <summary>
            /// Map from property name to info. GetAll builds it once and then hands every caller
            /// the same object.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            /// <summary>
            /// Lock taken by Local while it creates the instance.
            /// </summary>
            private static object sync;
            /// <summary>
            /// Lock taken by GetAll while it builds mPropInfoLookup.
            /// </summary>
            private static object lLookupSync;

            /// <summary>
            /// Registered with an empty FieldName, like the other workflow flags, the Callflow
            /// entities, Members and SiteRefId, so these have no column mapping here.
            /// </summary>
            public static PropertyInfo<bool> InqueueWorkflowHasErrors;
            public static PropertyInfo<Callflow> InqueueRoutingWorkflowEntity;
            public static PropertyInfo<bool> InqueueWorkflowHasWarnings;
            public static PropertyInfo<bool> InqueueWorkflowNoUpiqPortsWarning;
            public static PropertyInfo<bool> AgentWorkflowHasErrors;
            public static PropertyInfo<bool> MediaWorkflowHasErrors;
            public static PropertyInfo<Guid> FKMusicOnHoldPlaylist;
            public static PropertyInfo<Guid> FKAgentWorkflow;
            public static PropertyInfo<Guid> FKMediaWorkflow;
            public static PropertyInfo<Callflow> AgentWorkflow;
            public static PropertyInfo<Callflow> MediaWorkflow;
            public static PropertyInfo<bool> AgentWorkflowHasWarnings;
            public static PropertyInfo<bool> MediaWorkflowHasWarnings;
            public static PropertyInfo<QueueMemberCollection> Members;
            /// <summary>
            /// These TimeSpan properties are registered with FieldType int, so the stored value is
            /// an integer and not a TimeSpan.
            /// </summary>
            public static PropertyInfo<TimeSpan> ShortAbandon;
            public static PropertyInfo<TimeSpan> ShortTalk;
            public static PropertyInfo<TimeSpan> ServiceLevel;
            /// <summary>
            /// QueueType is an enum stored with FieldType int, and New sets it to QueueType.SIP.
            /// </summary>
            public static PropertyInfo<QueueType> QueueType;
            /// <summary>
            /// Dialable has the WriteOnce write rule, the StringRequired rule and the CheckDialable
            /// format rule attached in this class.
            /// </summary>
            public static PropertyInfo<string> Dialable;
            public static PropertyInfo<int> ServiceLevelGoalPercentage;
            public static PropertyInfo<Guid> BusinessHoursRefId;
            public static PropertyInfo<bool> GenerateStatsDuringBusinessHoursOnly;
            public static PropertyInfo<int> Priority;
            public static PropertyInfo<TimeSpan> InterflowTimer;
            public static PropertyInfo<bool> InterflowEnabled;
            public static PropertyInfo<bool> IsWorkTimerCancelable;
            public static PropertyInfo<bool> IsClassificationCodeEnabled;
            public static PropertyInfo<bool> IsWrapUpTimeEnabled;
            public static PropertyInfo<TimeSpan> WrapUpTimerValue;
            public static PropertyInfo<bool> InterflowToThisQueueUsesThisQueuesPriority;
            public static PropertyInfo<string> InterflowDirectoryNumber;
            public static PropertyInfo<bool> AllowOverflowToInterflowBeforeTimeOut;
            public static PropertyInfo<string> UnavailableAnswerPointDirectoryNumber;
            public static PropertyInfo<bool> RealTimeEventsEnabled;
            public static PropertyInfo<bool> IsMitaiEnabled;
            public static PropertyInfo<bool> IsWorkTimerIncluded;
            public static PropertyInfo<Guid> OutboundCallbackWorkflowAbandonId;
            public static PropertyInfo<Guid> CallbackAbandonDestination;
            public static PropertyInfo<Guid> CallbackQueueConditionId;
            public static PropertyInfo<string> CallbackQueueConditionData;
            public static PropertyInfo<bool> EnableQueueForWebCallbacks;
            public static PropertyInfo<bool> EnableQueueControl;
            public static PropertyInfo<Guid> QueueControlPlanRefId;
            public static PropertyInfo<Guid> QueueControlScheduleRefId;
            public static PropertyInfo<string> Recording1Dialable;
            public static PropertyInfo<Guid> FKInQueueRoutingWorkflow;
            public static PropertyInfo<bool> IsReseizeTimeEnabled;
            public static PropertyInfo<TimeSpan> ReseizeTimerValue;
            /// <summary>
            /// MediaServerName, MediaServerType and MediaServerFamilyType each carry a
            /// LinkedProperty that names a column in another table and the join fields used to
            /// reach it.
            /// </summary>
            public static PropertyInfo<string> MediaServerName;
            public static PropertyInfo<Guid> MediaServerRefId;
            public static PropertyInfo<bool> IsActive;
            public static PropertyInfo<Guid> SiteRefId;
            public static PropertyInfo<bool> IsRealTime;
            public static PropertyInfo<string> Reporting;
            public static PropertyInfo<bool> ExistsOnMediaServer;
            public static PropertyInfo<NodeTypes> MediaServerType;
            public static PropertyInfo<NodeFamilies> MediaServerFamilyType;
            /// <summary>
            /// ID maps to column Pkey. Initialize copies this column name, and Name's, onto
            /// Entity&lt;QueueBase&gt;.
            /// </summary>
            public static PropertyInfo<Guid> ID;
            public static PropertyInfo<string> Name;
            public static PropertyInfo<DateTime> Created;
            public static PropertyInfo<DateTime> LastModified;
            public static PropertyInfo<string> CreatedBy;
            public static PropertyInfo<string> LastModifiedBy;

            /// <summary>
            /// Creates the instance inside sync on the first read and returns the same instance
            /// afterwards.
            /// </summary>
            static SIPQueue Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            // Uses the private parameterless constructor of SIPQueue.
                            local = new SIPQueue();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// Copies this class's Name and ID column names to the shared Entity&lt;QueueBase&gt;
            /// registrations, so those base entries carry the same column names as the ones
            /// registered here.
            /// </summary>
            internal static void Initialize()
            {
                // As registered below, Name.FieldName is "Name" and ID.FieldName is "Pkey".
                Entity<QueueBase>.Properties.Name.FieldName = Name.FieldName;
                Entity<QueueBase>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Each call registers one property for SIPQueue with its name, its display text (a
            /// resource string or the name itself), a default, RelationshipTypes.Child, a FieldName
            /// and a FieldType. FieldName is the column the value maps to and often differs from
            /// the property name, so renaming a property leaves its column unchanged. For example,
            /// ExistsOnMediaServer maps to ExistsOnPBX.
            /// </summary>
            static Properties()
            {
                // The locks are created before any registration, because Local and GetAll lock on
                // them.
                sync = new object();
                lLookupSync = new object();

                InqueueWorkflowHasErrors = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("InqueueWorkflowHasErrors", "", false, RelationshipTypes.Child)
                    { FieldName = "", FieldType = typeof(bool) });
                // The default Callflow is created once, here, by Activator.CreateInstance and
                // passed in as the registered default.
                InqueueRoutingWorkflowEntity = BusinessBase.RegisterProperty<Callflow>(typeof(SIPQueue),
                    new PropertyInfo<Callflow>("InqueueRoutingWorkflowEntity", "",
                        (Callflow)Activator.CreateInstance(typeof(Callflow)), RelationshipTypes.Child)
                    { FieldName = "", FieldType = typeof(Callflow) });
                InqueueWorkflowHasWarnings = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("InqueueWorkflowHasWarnings", "", false, RelationshipTypes.Child)
                    { FieldName = "", FieldType = typeof(bool) });
                // This is the only workflow flag that takes its display text from a resource, and
                // its FieldName is empty like the others.
                InqueueWorkflowNoUpiqPortsWarning = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("InqueueWorkflowNoUpiqPortsWarning",
                        BusinessObjects.Properties.Resources.InqueueWorkflowNoUpiqPortsWarning, false, RelationshipTypes.Child)
                    { FieldName = "", FieldType = typeof(bool) });
                AgentWorkflowHasErrors = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("AgentWorkflowHasErrors", "", false, RelationshipTypes.Child)
                    { FieldName = "", FieldType = typeof(bool) });
                MediaWorkflowHasErrors = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("MediaWorkflowHasErrors", "", false, RelationshipTypes.Child)
                    { FieldName = "", FieldType = typeof(bool) });
                FKMusicOnHoldPlaylist = BusinessBase.RegisterProperty<Guid>(typeof(SIPQueue),
                    new PropertyInfo<Guid>("FKMusicOnHoldPlaylist", "FKMusicOnHoldPlaylist", default(Guid), RelationshipTypes.Child)
                    { FieldName = "FKMusicOnHoldPlaylist", FieldType = typeof(Guid) });
                FKAgentWorkflow = BusinessBase.RegisterProperty<Guid>(typeof(SIPQueue),
                    new PropertyInfo<Guid>("FKAgentWorkflow", "FKAgentWorkflow", default(Guid), RelationshipTypes.Child)
                    { FieldName = "FKAgentWorkflow", FieldType = typeof(Guid) });
                FKMediaWorkflow = BusinessBase.RegisterProperty<Guid>(typeof(SIPQueue),
                    new PropertyInfo<Guid>("FKMediaWorkflow", "FKMediaWorkflow", default(Guid), RelationshipTypes.Child)
                    { FieldName = "FKMediaWorkflow", FieldType = typeof(Guid) });
                AgentWorkflow = BusinessBase.RegisterProperty<Callflow>(typeof(SIPQueue),
                    new PropertyInfo<Callflow>("AgentWorkflow", "",
                        (Callflow)Activator.CreateInstance(typeof(Callflow)), RelationshipTypes.Child)
                    { FieldName = "", FieldType = typeof(Callflow) });
                MediaWorkflow = BusinessBase.RegisterProperty<Callflow>(typeof(SIPQueue),
                    new PropertyInfo<Callflow>("MediaWorkflow", "",
                        (Callflow)Activator.CreateInstance(typeof(Callflow)), RelationshipTypes.Child)
                    { FieldName = "", FieldType = typeof(Callflow) });
                AgentWorkflowHasWarnings = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("AgentWorkflowHasWarnings", "", false, RelationshipTypes.Child)
                    { FieldName = "", FieldType = typeof(bool) });
                MediaWorkflowHasWarnings = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("MediaWorkflowHasWarnings", "", false, RelationshipTypes.Child)
                    { FieldName = "", FieldType = typeof(bool) });
                // The Members default is likewise a single QueueMemberCollection created when the
                // property is registered.
                Members = BusinessBase.RegisterProperty<QueueMemberCollection>(typeof(SIPQueue),
                    new PropertyInfo<QueueMemberCollection>("Members", "",
                        (QueueMemberCollection)Activator.CreateInstance(typeof(QueueMemberCollection)), RelationshipTypes.Child)
                    { FieldName = "", FieldType = typeof(QueueMemberCollection) });
                // ShortAbandon, ShortTalk and ServiceLevel take their display text from resources
                // and map to Short_Abd, Short_Talk and Service_Level.
                ShortAbandon = BusinessBase.RegisterProperty<TimeSpan>(typeof(SIPQueue),
                    new PropertyInfo<TimeSpan>("ShortAbandon", BusinessObjects.Properties.Resources.ShortAbandon,
                        default(TimeSpan), RelationshipTypes.Child)
                    { FieldName = "Short_Abd", FieldType = typeof(int) });
                ShortTalk = BusinessBase.RegisterProperty<TimeSpan>(typeof(SIPQueue),
                    new PropertyInfo<TimeSpan>("ShortTalk", BusinessObjects.Properties.Resources.ShortTalk,
                        default(TimeSpan), RelationshipTypes.Child)
                    { FieldName = "Short_Talk", FieldType = typeof(int) });
                ServiceLevel = BusinessBase.RegisterProperty<TimeSpan>(typeof(SIPQueue),
                    new PropertyInfo<TimeSpan>("ServiceLevel", BusinessObjects.Properties.Resources.ServiceLevel,
                        default(TimeSpan), RelationshipTypes.Child)
                    { FieldName = "Service_Level", FieldType = typeof(int) });
                QueueType = BusinessBase.RegisterProperty<QueueType>(typeof(SIPQueue),
                    new PropertyInfo<QueueType>("QueueType", "QueueType", default(QueueType), RelationshipTypes.Child)
                    { FieldName = "QueueType", FieldType = typeof(int) });
                Dialable = BusinessBase.RegisterProperty<string>(typeof(SIPQueue),
                    new PropertyInfo<string>("Dialable", BusinessObjects.Properties.Resources.Dialable,
                        string.Empty, RelationshipTypes.Child)
                    { FieldName = "Dialable", FieldType = typeof(string) });
                // ServiceLevelGoalPercentage is an int property with FieldType short.
                ServiceLevelGoalPercentage = BusinessBase.RegisterProperty<int>(typeof(SIPQueue),
                    new PropertyInfo<int>("ServiceLevelGoalPercentage",
                        BusinessObjects.Properties.Resources.ServiceLevelGoalPercentage, 0, RelationshipTypes.Child)
                    { FieldName = "ServiceLevelGoalPercentage", FieldType = typeof(short) });
                // BusinessHoursRefId maps to column FKBusinessHourProfileForRealTimeAndReporting,
                // so search by that column name when tracing it in storage.
                BusinessHoursRefId = BusinessBase.RegisterProperty<Guid>(typeof(SIPQueue),
                    new PropertyInfo<Guid>("BusinessHoursRefId", "BusinessHoursRefId", default(Guid), RelationshipTypes.Child)
                    { FieldName = "FKBusinessHourProfileForRealTimeAndReporting", FieldType = typeof(Guid) });
                GenerateStatsDuringBusinessHoursOnly = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("GenerateStatsDuringBusinessHoursOnly", "GenerateStatsDuringBusinessHoursOnly",
                        false, RelationshipTypes.Child)
                    { FieldName = "GenerateRealTimeStatsDuringBusHoursOnly", FieldType = typeof(bool) });
                Priority = BusinessBase.RegisterProperty<int>(typeof(SIPQueue),
                    new PropertyInfo<int>("Priority", "Priority", 0, RelationshipTypes.Child)
                    { FieldName = "Priority", FieldType = typeof(int) });
                // InterflowTimer is a TimeSpan stored with FieldType int in column
                // InterflowTimeSeconds.
                InterflowTimer = BusinessBase.RegisterProperty<TimeSpan>(typeof(SIPQueue),
                    new PropertyInfo<TimeSpan>("InterflowTimer", "InterflowTimer", default(TimeSpan), RelationshipTypes.Child)
                    { FieldName = "InterflowTimeSeconds", FieldType = typeof(int) });
                InterflowEnabled = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("InterflowEnabled", "InterflowEnabled", false, RelationshipTypes.Child)
                    { FieldName = "InterflowEnabled", FieldType = typeof(bool) });
                // IsWorkTimerCancelable maps to ClassificationCodeCancelsWorkTimer, and
                // IsClassificationCodeEnabled maps to IsClassificationCodeMandatory. The column
                // names do not match the property names, so go by FieldName when tracing storage.
                IsWorkTimerCancelable = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("IsWorkTimerCancelable", "IsWorkTimerCancelable", false, RelationshipTypes.Child)
                    { FieldName = "ClassificationCodeCancelsWorkTimer", FieldType = typeof(bool) });
                IsClassificationCodeEnabled = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("IsClassificationCodeEnabled", "IsClassificationCodeEnabled", false, RelationshipTypes.Child)
                    { FieldName = "IsClassificationCodeMandatory", FieldType = typeof(bool) });
                IsWrapUpTimeEnabled = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("IsWrapUpTimeEnabled", "IsWrapUpTimeEnabled", false, RelationshipTypes.Child)
                    { FieldName = "IsWrapUpTimeEnabled", FieldType = typeof(bool) });
                // WrapUpTimerValue, like ReseizeTimerValue further down, is a TimeSpan with
                // FieldType int.
                WrapUpTimerValue = BusinessBase.RegisterProperty<TimeSpan>(typeof(SIPQueue),
                    new PropertyInfo<TimeSpan>("WrapUpTimerValue", "WrapUpTimerValue", default(TimeSpan), RelationshipTypes.Child)
                    { FieldName = "WrapUpTimerValue", FieldType = typeof(int) });
                // This long-named flag maps to the short column Interflow.
                InterflowToThisQueueUsesThisQueuesPriority = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("InterflowToThisQueueUsesThisQueuesPriority",
                        "InterflowToThisQueueUsesThisQueuesPriority", false, RelationshipTypes.Child)
                    { FieldName = "Interflow", FieldType = typeof(bool) });
                InterflowDirectoryNumber = BusinessBase.RegisterProperty<string>(typeof(SIPQueue),
                    new PropertyInfo<string>("InterflowDirectoryNumber", "InterflowDirectoryNumber", string.Empty, RelationshipTypes.Child)
                    { FieldName = "InterflowDirectoryNumber", FieldType = typeof(string) });
                AllowOverflowToInterflowBeforeTimeOut = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("AllowOverflowToInterflowBeforeTimeOut", "AllowOverflowToInterflowBeforeTimeOut",
                        false, RelationshipTypes.Child)
                    { FieldName = "AllowOverflowToInterflowBeforeTimeOut", FieldType = typeof(bool) });
                UnavailableAnswerPointDirectoryNumber = BusinessBase.RegisterProperty<string>(typeof(SIPQueue),
                    new PropertyInfo<string>("UnavailableAnswerPointDirectoryNumber", "UnavailableAnswerPointDirectoryNumber",
                        string.Empty, RelationshipTypes.Child)
                    { FieldName = "UnavailableAnswerPointDirectoryNumber", FieldType = typeof(string) });
                RealTimeEventsEnabled = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("RealTimeEventsEnabled", "RealTimeEventsEnabled", false, RelationshipTypes.Child)
                    { FieldName = "RealTimeEventsEnabled", FieldType = typeof(bool) });
                IsMitaiEnabled = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("IsMitaiEnabled", "IsMitaiEnabled", false, RelationshipTypes.Child)
                    { FieldName = "IsEnabledForMitai", FieldType = typeof(bool) });
                IsWorkTimerIncluded = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("IsWorkTimerIncluded", "IsWorkTimerIncluded", false, RelationshipTypes.Child)
                    { FieldName = "IncludeWorkTimer", FieldType = typeof(bool) });
                // OutboundCallbackWorkflowAbandonId and CallbackAbandonDestination map to
                // FKOutboundCallbackWorkflowAbandon and FKQueueDestinationAbandon, and like the
                // other Guid references here they default to Guid.Empty.
                OutboundCallbackWorkflowAbandonId = BusinessBase.RegisterProperty<Guid>(typeof(SIPQueue),
                    new PropertyInfo<Guid>("OutboundCallbackWorkflowAbandonId", "OutboundCallbackWorkflowAbandonId",
                        default(Guid), RelationshipTypes.Child)
                    { FieldName = "FKOutboundCallbackWorkflowAbandon", FieldType = typeof(Guid) });
                CallbackAbandonDestination = BusinessBase.RegisterProperty<Guid>(typeof(SIPQueue),
                    new PropertyInfo<Guid>("CallbackAbandonDestination", "CallbackAbandonDestination", default(Guid), RelationshipTypes.Child)
                    { FieldName = "FKQueueDestinationAbandon", FieldType = typeof(Guid) });
                CallbackQueueConditionId = BusinessBase.RegisterProperty<Guid>(typeof(SIPQueue),
                    new PropertyInfo<Guid>("CallbackQueueConditionId", "CallbackQueueConditionId", default(Guid), RelationshipTypes.Child)
                    { FieldName = "FKCallbackQueueCondition", FieldType = typeof(Guid) });
                CallbackQueueConditionData = BusinessBase.RegisterProperty<string>(typeof(SIPQueue),
                    new PropertyInfo<string>("CallbackQueueConditionData", "CallbackQueueConditionData", string.Empty, RelationshipTypes.Child)
                    { FieldName = "CallbackQueueConditionData", FieldType = typeof(string) });
                EnableQueueForWebCallbacks = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("EnableQueueForWebCallbacks", "EnableQueueForWebCallbacks", false, RelationshipTypes.Child)
                    { FieldName = "EnableQueueForWebCallbacks", FieldType = typeof(bool) });
                EnableQueueControl = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("EnableQueueControl", "EnableQueueControl", false, RelationshipTypes.Child)
                    { FieldName = "EnableQueueControl", FieldType = typeof(bool) });
                QueueControlPlanRefId = BusinessBase.RegisterProperty<Guid>(typeof(SIPQueue),
                    new PropertyInfo<Guid>("QueueControlPlanRefId", "QueueControlPlanRefId", default(Guid), RelationshipTypes.Child)
                    { FieldName = "FKQueueControlPlan", FieldType = typeof(Guid) });
                QueueControlScheduleRefId = BusinessBase.RegisterProperty<Guid>(typeof(SIPQueue),
                    new PropertyInfo<Guid>("QueueControlScheduleRefId", "QueueControlScheduleRefId", default(Guid), RelationshipTypes.Child)
                    { FieldName = "FKQueueControlSchedule", FieldType = typeof(Guid) });
                // The LinkedProperty of Recording1Dialable reads Recording1DialableNumber from
                // tblConfig_Attributes_Mitai_Queue, matching Pkey on this side to FKQueue on that
                // side.
                Recording1Dialable = BusinessBase.RegisterProperty<string>(typeof(SIPQueue),
                    new PropertyInfo<string>("Recording1Dialable", "Recording1Dialable", string.Empty, RelationshipTypes.Child)
                    {
                        FieldName = "Recording1Dialable",
                        FieldType = typeof(string),
                        LinkedProperty = new PropertyInfo<string>("Recording1DialableNumber", "Recording1Dialable", RelationshipTypes.Child)
                        {
                            FieldName = "Recording1DialableNumber",
                            FieldType = typeof(string),
                            SecondaryTableName = "tblConfig_Attributes_Mitai_Queue",
                            PrimaryJoinFieldName = "Pkey",
                            SecondaryJoinFieldName = "FKQueue"
                        }
                    });
                FKInQueueRoutingWorkflow = BusinessBase.RegisterProperty<Guid>(typeof(SIPQueue),
                    new PropertyInfo<Guid>("FKInQueueRoutingWorkflow", "FKInQueueRoutingWorkflow", default(Guid), RelationshipTypes.Child)
                    { FieldName = "FKInQueueRoutingWorkflow", FieldType = typeof(Guid) });
                IsReseizeTimeEnabled = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("IsReseizeTimeEnabled", "IsReseizeTimeEnabled", false, RelationshipTypes.Child)
                    { FieldName = "IsReseizeTimeEnabled", FieldType = typeof(bool) });
                ReseizeTimerValue = BusinessBase.RegisterProperty<TimeSpan>(typeof(SIPQueue),
                    new PropertyInfo<TimeSpan>("ReseizeTimerValue", "ReseizeTimerValue", default(TimeSpan), RelationshipTypes.Child)
                    { FieldName = "ReseizeTimerValue", FieldType = typeof(int) });
                // MediaServerName links to Name in tblEnterpriseConfig_Node, reached by matching
                // this object's FKNode, the MediaServerRefId column, to the node's Pkey.
                MediaServerName = BusinessBase.RegisterProperty<string>(typeof(SIPQueue),
                    new PropertyInfo<string>("MediaServerName", "MediaServerName", string.Empty, RelationshipTypes.Child)
                    {
                        FieldName = "MediaServerName",
                        FieldType = typeof(string),
                        LinkedProperty = new PropertyInfo<string>("Name", BusinessObjects.Properties.Resources.Name, RelationshipTypes.Child)
                        {
                            FieldName = "Name",
                            FieldType = typeof(string),
                            SecondaryTableName = "tblEnterpriseConfig_Node",
                            PrimaryJoinFieldName = "FKNode",
                            SecondaryJoinFieldName = "Pkey"
                        }
                    });
                // MediaServerRefId maps to FKNode, the primary join field that all three linked
                // media server properties use.
                MediaServerRefId = BusinessBase.RegisterProperty<Guid>(typeof(SIPQueue),
                    new PropertyInfo<Guid>("MediaServerRefId", BusinessObjects.Properties.Resources.MediaServer,
                        default(Guid), RelationshipTypes.Child)
                    { FieldName = "FKNode", FieldType = typeof(Guid) });
                // IsActive maps to the column spelled isActive, with a lowercase first letter.
                IsActive = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("IsActive", BusinessObjects.Properties.Resources.IsActive, false, RelationshipTypes.Child)
                    { FieldName = "isActive", FieldType = typeof(bool) });
                // SiteRefId has an empty FieldName, so it has no column mapping here.
                SiteRefId = BusinessBase.RegisterProperty<Guid>(typeof(SIPQueue),
                    new PropertyInfo<Guid>("SiteRefId", BusinessObjects.Properties.Resources.SiteRefId,
                        default(Guid), RelationshipTypes.Child)
                    { FieldName = "", FieldType = typeof(Guid) });
                IsRealTime = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("IsRealTime", "IsRealTime", false, RelationshipTypes.Child)
                    { FieldName = "IsRealTime", FieldType = typeof(bool) });
                Reporting = BusinessBase.RegisterProperty<string>(typeof(SIPQueue),
                    new PropertyInfo<string>("Reporting", BusinessObjects.Properties.Resources.Reporting,
                        string.Empty, RelationshipTypes.Child)
                    { FieldName = "Reporting", FieldType = typeof(string) });
                // ExistsOnMediaServer maps to column ExistsOnPBX.
                ExistsOnMediaServer = BusinessBase.RegisterProperty<bool>(typeof(SIPQueue),
                    new PropertyInfo<bool>("ExistsOnMediaServer", "ExistsOnMediaServer", false, RelationshipTypes.Child)
                    { FieldName = "ExistsOnPBX", FieldType = typeof(bool) });
                // MediaServerType reads FKNodeType from tblEnterpriseConfig_Node through the same
                // FKNode-to-Pkey match, and the value is typed as NodeTypes.
                MediaServerType = BusinessBase.RegisterProperty<NodeTypes>(typeof(SIPQueue),
                    new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType", default(NodeTypes), RelationshipTypes.Child)
                    {
                        FieldName = "MediaServerType",
                        FieldType = typeof(int),
                        LinkedProperty = new PropertyInfo<NodeTypes>("FKNodeType", "MediaServerType", RelationshipTypes.Child)
                        {
                            FieldName = "FKNodeType",
                            FieldType = typeof(NodeTypes),
                            SecondaryTableName = "tblEnterpriseConfig_Node",
                            PrimaryJoinFieldName = "FKNode",
                            SecondaryJoinFieldName = "Pkey"
                        }
                    });
                // Two-step link: FKNodeType is read from tblEnterpriseConfig_Node by matching
                // FKNode to Pkey, and that value is then matched to Pkey in tblLookup_NodeType to
                // read FKNodeFamily. The chain runs from the queue to its node, then to the node
                // type, then to the family.
                MediaServerFamilyType = BusinessBase.RegisterProperty<NodeFamilies>(typeof(SIPQueue),
                    new PropertyInfo<NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType",
                        default(NodeFamilies), RelationshipTypes.Child)
                    {
                        FieldName = "MediaServerFamilyType",
                        FieldType = typeof(int),
                        LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeType", "MediaServerFamilyType", RelationshipTypes.Child)
                        {
                            FieldName = "FKNodeType",
                            FieldType = typeof(NodeFamilies),
                            SecondaryTableName = "tblEnterpriseConfig_Node",
                            PrimaryJoinFieldName = "FKNode",
                            SecondaryJoinFieldName = "Pkey",
                            LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeFamily", "MediaServerFamilyType", RelationshipTypes.Child)
                            {
                                FieldName = "FKNodeFamily",
                                FieldType = typeof(NodeFamilies),
                                SecondaryTableName = "tblLookup_NodeType",
                                PrimaryJoinFieldName = "FKNodeType",
                                SecondaryJoinFieldName = "Pkey"
                            }
                        }
                    });
                ID = BusinessBase.RegisterProperty<Guid>(typeof(SIPQueue),
                    new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.Child)
                    { FieldName = "Pkey", FieldType = typeof(Guid) });
                Name = BusinessBase.RegisterProperty<string>(typeof(SIPQueue),
                    new PropertyInfo<string>("Name", BusinessObjects.Properties.Resources.Name, string.Empty, RelationshipTypes.Child)
                    { FieldName = "Name", FieldType = typeof(string) });
                // Created and LastModified map to CreatedOn and ModifiedOn, and LastModifiedBy
                // further down maps to ModifiedBy.
                Created = BusinessBase.RegisterProperty<DateTime>(typeof(SIPQueue),
                    new PropertyInfo<DateTime>("Created", BusinessObjects.Properties.Resources.Created,
                        default(DateTime), RelationshipTypes.Child)
                    { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
                LastModified = BusinessBase.RegisterProperty<DateTime>(typeof(SIPQueue),
                    new PropertyInfo<DateTime>("LastModified", BusinessObjects.Properties.Resources.LastModified,
                        default(DateTime), RelationshipTypes.Child)
                    { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
                CreatedBy = BusinessBase.RegisterProperty<string>(typeof(SIPQueue),
                    new PropertyInfo<string>("CreatedBy", BusinessObjects.Properties.Resources.CreatedBy,
                        string.Empty, RelationshipTypes.Child)
                    { FieldName = "CreatedBy", FieldType = typeof(string) });
                // Last registration. GetAll lists whatever the FieldManager reports once all of
                // these are in place.
                LastModifiedBy = BusinessBase.RegisterProperty<string>(typeof(SIPQueue),
                    new PropertyInfo<string>("LastModifiedBy", BusinessObjects.Properties.Resources.LastModifiedBy,
                        string.Empty, RelationshipTypes.Child)
                    { FieldName = "ModifiedBy", FieldType = typeof(string) });
            }

            /// <summary>
            /// Looks up by property name, for example "ExistsOnMediaServer" and not its column
            /// "ExistsOnPBX". An unregistered name makes the Dictionary indexer throw
            /// KeyNotFoundException.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// The first call builds the map under lLookupSync from the registered properties in
            /// Local's FieldManager, and later calls return the same dictionary. Keys are property
            /// names, so if two registered properties share a name, the later one in the list
            /// replaces the earlier. The returned object is the shared cache, and changing it
            /// changes what every later GetBy sees.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Reading Local here may create the SIPQueue instance while lLookupSync is
                        // held, and Local then takes sync inside that lock.
                        Local.FieldManager.GetRegisteredProperties().ForEach(
                            aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                return mPropInfoLookup;
            }
        }
        #endregion
    }
}
