/*
 * Describes an OpenMedia queue as a CSLA business object built on MultimediaQueueBase. New and
 * GetByID create or load it through the data portal, and a nested static Properties class
 * registers one PropertyInfo per value. Each PropertyInfo maps a property name to its database
 * column, its stored column type and, where set, a joined secondary table. Five attribute fields
 * move in step through three methods: AddChildSpecificExtendedAttributes adds them to the query,
 * LoadChildSpecificExtendedAttributes copies them from the result, and
 * AddChildSpecificProcedureParameters sends them to the named stored procedure. The static
 * constructor must run first, because it initializes the Properties classes and registers
 * seconds-to-TimeSpan converters.
 */
using Csla;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using jaltaRen.Lookup;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// CSLA business objects are moved by the data portal, which serializes them, so this attribute
    /// is needed for DataPortal.Create and fetches.
    /// </summary>
    [Serializable]
    public class OpenMediaQueue : MultimediaQueueBase
    {
        /// <summary>
        /// Backing field for AddressForEmailReplies, loaded from the EmailAddressForEmailReplies
        /// column and sent back as a procedure parameter on save.
        /// </summary>
        private string mAddressForEmailReplies = String.Empty;
        private bool mAutoacknowledgement;
        private string mGFIReplyCommands = String.Empty;
        /// <summary>
        /// Starts at one second; New sets the same value again after the object is created.
        /// </summary>
        private TimeSpan mRequeueTimeStart = TimeSpan.FromSeconds(1);
        private TimeSpan mHoldRequeueTimeOut = TimeSpan.FromSeconds(1);
        private string mInterflowEmail = String.Empty;
        private string mExternalInterflowPoint = String.Empty;
        private bool mIsInterflowExternal;
        /// <summary>
        /// Takes the local clock time when the object is constructed; a loaded record overwrites it
        /// in LoadChildSpecificExtendedAttributes.
        /// </summary>
        private DateTime mDeviceLastTested = DateTime.Now;

        /// <summary>
        /// Returned by GetAttributeTableName as the table that holds this queue type's extra
        /// attribute columns.
        /// </summary>
        private const string cAttributeTableName = "tblConfig_Attributes_OpenMedia_Queue";
        /// <summary>
        /// Returned by GetProcedureName as the stored procedure that receives the parameters added
        /// in AddChildSpecificProcedureParameters.
        /// </summary>
        private const string cProcedureName = "proc_InsertUpdate_OpenMediaQueue_Attributes";
        
        /// <summary>
        /// Creates a new object
        /// </summary>
        /// <returns></returns>
        public static OpenMediaQueue New()
        {
            // Each call makes a fresh random Guid, so every object built this way gets a distinct
            // Id.
            return New(Guid.NewGuid());
        }

        /// <summary>
        /// Creates a new object by assigning the Id specified as the DB Id
        /// </summary>
        /// <param name="aId"></param>
        /// <returns></returns>
        public static OpenMediaQueue New(Guid aId)
        {

            // The data portal builds the object with the given Id before any defaults below are
            // applied.
            OpenMediaQueue lOpenMediaQueue = DataPortal.Create<OpenMediaQueue>(aId);

            // ServerType is set before the shared defaults are applied. QueueType is set after
            // SetCommonDefaultValues, so the result is always QueueType.OpenMedia whatever that
            // call assigns.
            lOpenMediaQueue.ServerType = NodeTypes.OpenServerMediaQueue;
            SetCommonDefaultValues(lOpenMediaQueue);
            lOpenMediaQueue.QueueType = QueueType.OpenMedia;

            // These lines set the attribute fields again after DataPortal.Create and
            // SetCommonDefaultValues have run, so the new object starts with these values whatever
            // those calls did. DeviceLastTested takes the time of this call.
            lOpenMediaQueue.mAddressForEmailReplies = String.Empty;
            lOpenMediaQueue.mGFIReplyCommands = String.Empty;
            lOpenMediaQueue.mRequeueTimeStart = TimeSpan.FromSeconds(1);
            lOpenMediaQueue.mHoldRequeueTimeOut = TimeSpan.FromSeconds(1);
            lOpenMediaQueue.mInterflowEmail = String.Empty;
            lOpenMediaQueue.mAutoacknowledgement = false;

            lOpenMediaQueue.mExternalInterflowPoint = String.Empty;
            lOpenMediaQueue.mDeviceLastTested = DateTime.Now;
            lOpenMediaQueue.mIsInterflowExternal = false;

            return lOpenMediaQueue;
        }


        /// <summary>
        /// Runs once, before the first use of OpenMediaQueue. It makes sure the Properties classes
        /// of this type and both base types are initialized, and it registers converters before any
        /// value is read or written.
        /// </summary>
        static OpenMediaQueue()
        {
            // This type's Initialize runs before the base types' Initialize, so it writes its
            // column names onto the shared Entity<QueueBase> property infos first.
            Properties.Initialize();
            MultimediaQueueBase.Properties.Initialize();
            QueueBase.Properties.Initialize();

            // Each converter turns a TimeSpan into whole seconds for the int column and back. For
            // example, 90 seconds is stored as 90, and 1.7 seconds truncates to 1 because of the
            // Int32 cast. Only RequeueTimeStart and AgentRequeueTime get converters here, even
            // though other TimeSpan properties also declare an int column type.
            PropertyConverter lPropertyConverter = PropertyConverter.GetInstance();
            lPropertyConverter.Register<TimeSpan, int>(Properties.RequeueTimeStart, (aTimeSpan) => { return (Int32)aTimeSpan.TotalSeconds; }, (aInt) => { return TimeSpan.FromSeconds(aInt); });
            lPropertyConverter.Register<TimeSpan, int>(Properties.AgentRequeueTime, (aTimeSpan) => { return (Int32)aTimeSpan.TotalSeconds; }, (aInt) => { return TimeSpan.FromSeconds(aInt); });
        }

        /// <summary>
        /// Builds the object from a query result row; the base constructor takes the flag that
        /// marks it as a child object.
        /// </summary>
        public OpenMediaQueue(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) {}    

        public OpenMediaQueue(Guid aId) : base(aId) {}
        /// <summary>
        /// The parameterless constructor is used by Properties.Local to get an instance whose
        /// FieldManager lists the registered properties.
        /// </summary>
        protected OpenMediaQueue() { }

        public static OpenMediaQueue GetByID(Guid id)
        {

            // Loads the queue through the base's generic GetChildById, which fetches it as a child
            // object.
            return GetChildById<OpenMediaQueue>(id);

        }
        #region Properties

        /// <summary>
        /// Holds one registered PropertyInfo per property. FieldName is the database column,
        /// FieldType is the type stored in that column (a TimeSpan may be stored as int seconds),
        /// and LinkedProperty describes a value read from a joined table. GetAll and GetBy look
        /// these up by property name.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Cached instance returned by Local; it is built only to reach FieldManager and never
            /// holds real queue data.
            /// </summary>
            private static OpenMediaQueue local;
            /// <summary>
            /// Name-to-PropertyInfo map that GetAll builds on first use and guards with
            /// lLookupSync.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            private static object sync = new object();
            private static object lLookupSync = new object();

            #region ATTRIBUTES TABLE
            public static PropertyInfo<string> AddressForEmailReplies = RegisterProperty<string>(typeof(OpenMediaQueue), new PropertyInfo<string>("AddressForEmailReplies", "AddressForEmailReplies", string.Empty, RelationshipTypes.Private) { FieldName = "EmailAddressForEmailReplies", FieldType = typeof(string) });
            /// <summary>
            /// Declared without RegisterProperty and without an initializer, so GetAll never lists
            /// it.
            /// </summary>
            public static PropertyInfo<string> AddressForFaxReplies;
            public static PropertyInfo<bool> Autoacknowledgement = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("Autoacknowledgement", "Autoacknowledgement", false, RelationshipTypes.Private) { FieldName = "Autoacknowledgement", FieldType = typeof(bool) });            
            public static PropertyInfo<string> GfiReplyCommands = RegisterProperty<string>(typeof(OpenMediaQueue), new PropertyInfo<string>("GfiReplyCommands", "GfiReplyCommands", string.Empty, RelationshipTypes.Private) { FieldName = "GFIReplyCommands", FieldType = typeof(string) });            
            /// <summary>
            /// RequeueTimeStart and RequeueTime below both use the RequeueTime column, so two
            /// property names map to one stored value.
            /// </summary>
            public static PropertyInfo<TimeSpan> RequeueTimeStart = RegisterProperty<TimeSpan>(typeof(OpenMediaQueue), new PropertyInfo<TimeSpan>("RequeueTimeStart", "RequeueTimeStart", default(TimeSpan), RelationshipTypes.Private) { FieldName = "RequeueTime", FieldType = typeof(int) });
            /// <summary>
            /// AgentRequeueTime and HoldRequeueTimeOut below both use the HoldRequeueTimeOut
            /// column.
            /// </summary>
            public static PropertyInfo<TimeSpan> AgentRequeueTime = RegisterProperty<TimeSpan>(typeof(OpenMediaQueue), new PropertyInfo<TimeSpan>("AgentRequeueTime", "AgentRequeueTime", default(TimeSpan), RelationshipTypes.Private) { FieldName = "HoldRequeueTimeOut", FieldType = typeof(int) });
            public static PropertyInfo<string> InterflowEmail = RegisterProperty<string>(typeof(OpenMediaQueue), new PropertyInfo<string>("InterflowEmail", "InterflowEmail", string.Empty, RelationshipTypes.Private) { FieldName = "InterflowEmail", FieldType = typeof(string) });

            public static PropertyInfo<string> ExternalInterflowPoint = RegisterProperty<string>(typeof(OpenMediaQueue), new PropertyInfo<string>("ExternalInterflowPoint", "ExternalInterflowPoint", string.Empty, RelationshipTypes.Private) { FieldName = "ExternalInterflowPoint", FieldType = typeof(string) });
            public static PropertyInfo<bool> IsInterflowExternal = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("IsInterflowExternal", "IsInterflowExternal", false, RelationshipTypes.Private) { FieldName = "IsInterflowExternal", FieldType = typeof(bool) });
            public static PropertyInfo<DateTime> DeviceLastTested = RegisterProperty<DateTime>(typeof(OpenMediaQueue), new PropertyInfo<DateTime>("DeviceLastTested", "DeviceLastTested", default(DateTime), RelationshipTypes.Private) { FieldName = "DeviceLastTested", FieldType = typeof(DateTime) });
            /// <summary>
            /// AttributesId and ID both map to the Pkey column.
            /// </summary>
            public static PropertyInfo<Guid> AttributesId = RegisterProperty<Guid>(typeof(OpenMediaQueue), new PropertyInfo<Guid>("AttributesId", "AttributesId", default(Guid), RelationshipTypes.Private) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> QueueRefId = RegisterProperty<Guid>(typeof(OpenMediaQueue), new PropertyInfo<Guid>("QueueRefId", "QueueRefId", default(Guid), RelationshipTypes.Private) { FieldName = "FKQueue", FieldType = typeof(Guid) });
            #endregion
            
            /// <summary>
            /// An explicit static constructor, even an empty one, makes C# run every static field
            /// initializer above and below before any member of Properties is first used.
            /// Initialize can therefore read ID and Name although they are declared later.
            /// </summary>
            static Properties()
            {
                
            }

            /// <summary>
            /// Creates the cached OpenMediaQueue the first time it is read and returns the same
            /// instance after that.
            /// </summary>
            private static OpenMediaQueue Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new OpenMediaQueue();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// Called from the OpenMediaQueue static constructor. Entity&lt;QueueBase&gt; is one
            /// closed generic type whose statics are shared by every queue type, so these
            /// assignments change the column names that all QueueBase entities see. Whichever queue
            /// type's Initialize runs last decides the final values.
            /// </summary>
            internal static void Initialize()
            {
                Entity<QueueBase>.Properties.Name.FieldName = Name.FieldName;
                Entity<QueueBase>.Properties.ID.FieldName = ID.FieldName;
            }
            
            

            #region Exposed properties

            /// <summary>
            /// Each registration here pairs a property name with its column. For example,
            /// PublicEmailAddress reads and writes the PublicMailAddress column.
            /// </summary>
            public static PropertyInfo<string> PublicEmailAddress = RegisterProperty<string>(typeof(OpenMediaQueue), new PropertyInfo<string>("PublicEmailAddress", "PublicEmailAddress", string.Empty, RelationshipTypes.Private) { FieldName = "PublicMailAddress", FieldType = typeof(string) });
            public static PropertyInfo<TimeSpan> RequeueTime = RegisterProperty<TimeSpan>(typeof(OpenMediaQueue), new PropertyInfo<TimeSpan>("RequeueTime", "RequeueTime", default(TimeSpan), RelationshipTypes.Private) { FieldName = "RequeueTime", FieldType = typeof(int) });            
            public static PropertyInfo<TimeSpan> HoldRequeueTimeOut = RegisterProperty<TimeSpan>(typeof(OpenMediaQueue), new PropertyInfo<TimeSpan>("HoldRequeueTimeOut", "HoldRequeueTimeOut", default(TimeSpan), RelationshipTypes.Private) { FieldName = "HoldRequeueTimeOut", FieldType = typeof(int) });            
            public static PropertyInfo<Guid> InterflowQueueRefId = RegisterProperty<Guid>(typeof(OpenMediaQueue), new PropertyInfo<Guid>("InterflowQueueRefId", "InterflowQueueRefId", default(Guid), RelationshipTypes.Private) { FieldName = "FKInterflowQueue", FieldType = typeof(Guid) });
            public static PropertyInfo<bool> ResponseEnabled = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("ResponseEnabled", "ResponseEnabled", false, RelationshipTypes.Private) { FieldName = "ResponseEnabled", FieldType = typeof(bool) });                        
            public static PropertyInfo<string> BackOfficeURL = RegisterProperty<string>(typeof(OpenMediaQueue), new PropertyInfo<string>("BackOfficeURL", "BackOfficeURL", string.Empty, RelationshipTypes.Private) { FieldName = "BackOfficeURL", FieldType = typeof(string) });            
            public static PropertyInfo<int> MaxRouteToAgent = RegisterProperty<int>(typeof(OpenMediaQueue), new PropertyInfo<int>("MaxRouteToAgent", "MaxRouteToAgent", 0, RelationshipTypes.Private) { FieldName = "MaxRouteToAgent", FieldType = typeof(Int32) });            
            public static PropertyInfo<TimeSpan> InterflowTime = RegisterProperty<TimeSpan>(typeof(OpenMediaQueue), new PropertyInfo<TimeSpan>("InterflowTime", "InterflowTime", default(TimeSpan), RelationshipTypes.Private) { FieldName = "InterflowTime", FieldType = typeof(int) });            
            public static PropertyInfo<TimeSpan> NonAvailableRequeueTime = RegisterProperty<TimeSpan>(typeof(OpenMediaQueue), new PropertyInfo<TimeSpan>("NonAvailableRequeueTime", "NonAvailableRequeueTime", default(TimeSpan), RelationshipTypes.Private) { FieldName = "NonAvailableRequeueTime", FieldType = typeof(int) });  
            public static PropertyInfo<bool> DeviceIsOk = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("DeviceIsOk", "DeviceIsOk", false, RelationshipTypes.Private) { FieldName = "DeviceIsOk", FieldType = typeof(bool) });

            /// <summary>
            /// The next registrations give an empty column name, and some also give an empty
            /// friendly name.
            /// </summary>
            public static PropertyInfo<bool> InqueueWorkflowHasErrors = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("InqueueWorkflowHasErrors", "", false, RelationshipTypes.Private) { FieldName = "", FieldType = typeof(bool) });
            /// <summary>
            /// The default Callflow is created once, by Activator when this static field
            /// initializes, and becomes part of the registration.
            /// </summary>
            public static PropertyInfo<IntelligentQueue.Callflow> InqueueRoutingWorkflowEntity = RegisterProperty<IntelligentQueue.Callflow>(typeof(OpenMediaQueue), new PropertyInfo<IntelligentQueue.Callflow>("InqueueRoutingWorkflowEntity", "", (IntelligentQueue.Callflow)Activator.CreateInstance(typeof(IntelligentQueue.Callflow)), RelationshipTypes.Private) { FieldName = "", FieldType = typeof(IntelligentQueue.Callflow) });
            public static PropertyInfo<bool> InqueueWorkflowHasWarnings = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("InqueueWorkflowHasWarnings", "", false, RelationshipTypes.Private) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<bool> InqueueWorkflowNoUpiqPortsWarning = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("InqueueWorkflowNoUpiqPortsWarning", Resources.InqueueWorkflowNoUpiqPortsWarning, false, RelationshipTypes.Private) { FieldName = "", FieldType = typeof(bool) });
            

            public static PropertyInfo<bool> AgentWorkflowHasErrors = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("AgentWorkflowHasErrors", "", false, RelationshipTypes.Private) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<bool> MediaWorkflowHasErrors = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("MediaWorkflowHasErrors", "", false, RelationshipTypes.Private) { FieldName = "", FieldType = typeof(bool) });
                               

            public static PropertyInfo<Guid> FKMusicOnHoldPlaylist = RegisterProperty<Guid>(typeof(OpenMediaQueue), new PropertyInfo<Guid>("FKMusicOnHoldPlaylist", "FKMusicOnHoldPlaylist", default(Guid), RelationshipTypes.Private) { FieldName = "FKMusicOnHoldPlaylist", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> FKAgentWorkflow = RegisterProperty<Guid>(typeof(OpenMediaQueue), new PropertyInfo<Guid>("FKAgentWorkflow", "FKAgentWorkflow", default(Guid), RelationshipTypes.Private) { FieldName = "FKAgentWorkflow", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> FKMediaWorkflow = RegisterProperty<Guid>(typeof(OpenMediaQueue), new PropertyInfo<Guid>("FKMediaWorkflow", "FKMediaWorkflow", default(Guid), RelationshipTypes.Private) { FieldName = "FKMediaWorkflow", FieldType = typeof(Guid) });
            public static PropertyInfo<IntelligentQueue.Callflow> AgentWorkflow = RegisterProperty<IntelligentQueue.Callflow>(typeof(OpenMediaQueue), new PropertyInfo<IntelligentQueue.Callflow>("AgentWorkflow", "", (IntelligentQueue.Callflow)Activator.CreateInstance(typeof(IntelligentQueue.Callflow)), RelationshipTypes.Private) { FieldName = "", FieldType = typeof(IntelligentQueue.Callflow) });
            public static PropertyInfo<IntelligentQueue.Callflow> MediaWorkflow = RegisterProperty<IntelligentQueue.Callflow>(typeof(OpenMediaQueue), new PropertyInfo<IntelligentQueue.Callflow>("MediaWorkflow", "", (IntelligentQueue.Callflow)Activator.CreateInstance(typeof(IntelligentQueue.Callflow)), RelationshipTypes.Private) { FieldName = "", FieldType = typeof(IntelligentQueue.Callflow) });
            
            public static PropertyInfo<bool> AgentWorkflowHasWarnings = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("AgentWorkflowHasWarnings", "", false, RelationshipTypes.Private) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<bool> MediaWorkflowHasWarnings = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("MediaWorkflowHasWarnings", "", false, RelationshipTypes.Private) { FieldName = "", FieldType = typeof(bool) });
            /// <summary>
            /// The default QueueMemberCollection is created once, by Activator, when this
            /// registration runs.
            /// </summary>
            public static PropertyInfo<QueueMemberCollection> Members = RegisterProperty<QueueMemberCollection>(typeof(OpenMediaQueue), new PropertyInfo<QueueMemberCollection>("Members", "", (QueueMemberCollection)Activator.CreateInstance(typeof(QueueMemberCollection)), RelationshipTypes.Private) { FieldName = "", FieldType = typeof(QueueMemberCollection) });
            public static PropertyInfo<TimeSpan> ShortAbandon = RegisterProperty<TimeSpan>(typeof(OpenMediaQueue), new PropertyInfo<TimeSpan>("ShortAbandon", Resources.ShortAbandon, default(TimeSpan), RelationshipTypes.Private) { FieldName = "Short_Abd", FieldType = typeof(int) });                        
            public static PropertyInfo<TimeSpan> ShortTalk = RegisterProperty<TimeSpan>(typeof(OpenMediaQueue), new PropertyInfo<TimeSpan>("ShortTalk", Resources.ShortTalk, default(TimeSpan), RelationshipTypes.Private) { FieldName = "Short_Talk", FieldType = typeof(int) });
            public static PropertyInfo<TimeSpan> ServiceLevel = RegisterProperty<TimeSpan>(typeof(OpenMediaQueue), new PropertyInfo<TimeSpan>("ServiceLevel", Resources.ServiceLevel, default(TimeSpan), RelationshipTypes.Private) { FieldName = "Service_Level", FieldType = typeof(int) });
            public static PropertyInfo<QueueType> QueueType = RegisterProperty<QueueType>(typeof(OpenMediaQueue), new PropertyInfo<QueueType>("QueueType", "QueueType", default(QueueType), RelationshipTypes.Private) { FieldName = "QueueType", FieldType = typeof(int) });                        
            public static PropertyInfo<string> Dialable = RegisterProperty<string>(typeof(OpenMediaQueue), new PropertyInfo<string>("Dialable", Resources.Dialable, string.Empty, RelationshipTypes.Private) { FieldName = "Dialable", FieldType = typeof(string) });
            /// <summary>
            /// The property is Int32, but the column type is Int16.
            /// </summary>
            public static PropertyInfo<Int32> ServiceLevelGoalPercentage = RegisterProperty<Int32>(typeof(OpenMediaQueue), new PropertyInfo<Int32>("ServiceLevelGoalPercentage", Resources.ServiceLevelGoalPercentage, 0, RelationshipTypes.Private) { FieldName = "ServiceLevelGoalPercentage", FieldType = typeof(Int16) });

            /// <summary>
            /// Links the queue to the business-hours profile stored in the
            /// FKBusinessHourProfileForRealTimeAndReporting column.
            /// </summary>
            public static PropertyInfo<Guid> BusinessHoursRefId = RegisterProperty<Guid>(typeof(OpenMediaQueue), new PropertyInfo<Guid>("BusinessHoursRefId", "BusinessHoursRefId", default(Guid), RelationshipTypes.Private) { FieldName = "FKBusinessHourProfileForRealTimeAndReporting", FieldType = typeof(Guid) });
                        
            public static PropertyInfo<bool> GenerateStatsDuringBusinessHoursOnly = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("GenerateStatsDuringBusinessHoursOnly", "GenerateStatsDuringBusinessHoursOnly", false, RelationshipTypes.Private) { FieldName = "GenerateRealTimeStatsDuringBusHoursOnly", FieldType = typeof(bool) });
            public static PropertyInfo<Int32> Priority = RegisterProperty<Int32>(typeof(OpenMediaQueue), new PropertyInfo<Int32>("Priority", "Priority", 0, RelationshipTypes.Private) { FieldName = "Priority", FieldType = typeof(Int32) });
            public static PropertyInfo<TimeSpan> InterflowTimer = RegisterProperty<TimeSpan>(typeof(OpenMediaQueue), new PropertyInfo<TimeSpan>("InterflowTimer", "InterflowTimer", default(TimeSpan), RelationshipTypes.Private) { FieldName = "InterflowTimeSeconds", FieldType = typeof(Int32) });
            public static PropertyInfo<bool> InterflowEnabled = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("InterflowEnabled", "InterflowEnabled", false, RelationshipTypes.Private) { FieldName = "InterflowEnabled", FieldType = typeof(bool) });            
            public static PropertyInfo<bool> IsWorkTimerCancelable = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("IsWorkTimerCancelable", "IsWorkTimerCancelable", false, RelationshipTypes.Private) { FieldName = "ClassificationCodeCancelsWorkTimer", FieldType = typeof(bool) });
            /// <summary>
            /// The property is named IsClassificationCodeEnabled, but its column is
            /// IsClassificationCodeMandatory.
            /// </summary>
            public static PropertyInfo<bool> IsClassificationCodeEnabled = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("IsClassificationCodeEnabled", "IsClassificationCodeEnabled", false, RelationshipTypes.Private) { FieldName = "IsClassificationCodeMandatory", FieldType = typeof(bool) });            
            public static PropertyInfo<bool> IsWrapUpTimeEnabled = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("IsWrapUpTimeEnabled", "IsWrapUpTimeEnabled", false, RelationshipTypes.Private) { FieldName = "IsWrapUpTimeEnabled", FieldType = typeof(bool) });
            public static PropertyInfo<TimeSpan> WrapUpTimerValue = RegisterProperty<TimeSpan>(typeof(OpenMediaQueue), new PropertyInfo<TimeSpan>("WrapUpTimerValue", "WrapUpTimerValue", default(TimeSpan), RelationshipTypes.Private) { FieldName = "WrapUpTimerValue", FieldType = typeof(int) });            
            /// <summary>
            /// The column for this property is named simply Interflow.
            /// </summary>
            public static PropertyInfo<bool> InterflowToThisQueueUsesThisQueuesPriority = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("InterflowToThisQueueUsesThisQueuesPriority", "InterflowToThisQueueUsesThisQueuesPriority", false, RelationshipTypes.Private) { FieldName = "Interflow", FieldType = typeof(bool) });
            public static PropertyInfo<string> InterflowDirectoryNumber = RegisterProperty<string>(typeof(OpenMediaQueue), new PropertyInfo<string>("InterflowDirectoryNumber", "InterflowDirectoryNumber", string.Empty, RelationshipTypes.Private) { FieldName = "InterflowDirectoryNumber", FieldType = typeof(string) });
            public static PropertyInfo<bool> AllowOverflowToInterflowBeforeTimeOut = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("AllowOverflowToInterflowBeforeTimeOut", "AllowOverflowToInterflowBeforeTimeOut", false, RelationshipTypes.Private) { FieldName = "AllowOverflowToInterflowBeforeTimeOut", FieldType = typeof(bool) });
            public static PropertyInfo<string> UnavailableAnswerPointDirectoryNumber = RegisterProperty<string>(typeof(OpenMediaQueue), new PropertyInfo<string>("UnavailableAnswerPointDirectoryNumber", "UnavailableAnswerPointDirectoryNumber", string.Empty, RelationshipTypes.Private) { FieldName = "UnavailableAnswerPointDirectoryNumber", FieldType = typeof(string) });            
            public static PropertyInfo<bool> RealTimeEventsEnabled = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("RealTimeEventsEnabled", "RealTimeEventsEnabled", false, RelationshipTypes.Private) { FieldName = "RealTimeEventsEnabled", FieldType = typeof(bool) });
            public static PropertyInfo<bool> IsMitaiEnabled = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("IsMitaiEnabled", "IsMitaiEnabled", false, RelationshipTypes.Private) { FieldName = "IsEnabledForMitai", FieldType = typeof(bool) });            
            public static PropertyInfo<bool> IsWorkTimerIncluded = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("IsWorkTimerIncluded", "IsWorkTimerIncluded", false, RelationshipTypes.Private) { FieldName = "IncludeWorkTimer", FieldType = typeof(bool) });
            public static PropertyInfo<Guid> OutboundCallbackWorkflowAbandonId = RegisterProperty<Guid>(typeof(OpenMediaQueue), new PropertyInfo<Guid>("OutboundCallbackWorkflowAbandonId", "OutboundCallbackWorkflowAbandonId", default(Guid), RelationshipTypes.Private) { FieldName = "FKOutboundCallbackWorkflowAbandon", FieldType = typeof(Guid) });            
            public static PropertyInfo<Guid> CallbackAbandonDestination = RegisterProperty<Guid>(typeof(OpenMediaQueue), new PropertyInfo<Guid>("CallbackAbandonDestination", "CallbackAbandonDestination", default(Guid), RelationshipTypes.Private) { FieldName = "FKQueueDestinationAbandon", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> CallbackQueueConditionId = RegisterProperty<Guid>(typeof(OpenMediaQueue), new PropertyInfo<Guid>("CallbackQueueConditionId", "CallbackQueueConditionId", default(Guid), RelationshipTypes.Private) { FieldName = "FKCallbackQueueCondition", FieldType = typeof(Guid) });            
            public static PropertyInfo<string> CallbackQueueConditionData = RegisterProperty<string>(typeof(OpenMediaQueue), new PropertyInfo<string>("CallbackQueueConditionData", "CallbackQueueConditionData", string.Empty, RelationshipTypes.Private) { FieldName = "CallbackQueueConditionData", FieldType = typeof(string) });            
            public static PropertyInfo<bool> EnableQueueForWebCallbacks = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("EnableQueueForWebCallbacks", "EnableQueueForWebCallbacks", false, RelationshipTypes.Private) { FieldName = "EnableQueueForWebCallbacks", FieldType = typeof(bool) });                        
            public static PropertyInfo<bool> EnableQueueControl = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("EnableQueueControl", "EnableQueueControl", false, RelationshipTypes.Private) { FieldName = "EnableQueueControl", FieldType = typeof(bool) });            
            public static PropertyInfo<Guid> QueueControlPlanRefId = RegisterProperty<Guid>(typeof(OpenMediaQueue), new PropertyInfo<Guid>("QueueControlPlanRefId", "QueueControlPlanRefId", default(Guid), RelationshipTypes.Private) { FieldName = "FKQueueControlPlan", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> QueueControlScheduleRefId = RegisterProperty<Guid>(typeof(OpenMediaQueue), new PropertyInfo<Guid>("QueueControlScheduleRefId", "QueueControlScheduleRefId", default(Guid), RelationshipTypes.Private) { FieldName = "FKQueueControlSchedule", FieldType = typeof(Guid) });

            /// <summary>
            /// The LinkedProperty describes Recording1DialableNumber read from
            /// tblConfig_Attributes_Mitai_Queue, where that table's FKQueue equals this row's Pkey.
            /// </summary>
            public static PropertyInfo<string> Recording1Dialable = RegisterProperty<string>(typeof(OpenMediaQueue), new PropertyInfo<string>("Recording1Dialable", "Recording1Dialable", string.Empty, RelationshipTypes.Private)
            {
                FieldName = "Recording1Dialable",
                FieldType = typeof(string),
                LinkedProperty = new PropertyInfo<string>("Recording1DialableNumber", "Recording1Dialable", RelationshipTypes.Private)
                {
                    FieldName = "Recording1DialableNumber",
                    FieldType = typeof(string),
                    SecondaryTableName = "tblConfig_Attributes_Mitai_Queue",
                    PrimaryJoinFieldName = "Pkey",
                    SecondaryJoinFieldName = "FKQueue"
                }
            });

            public static PropertyInfo<Guid> FKInQueueRoutingWorkflow = RegisterProperty<Guid>(typeof(OpenMediaQueue), new PropertyInfo<Guid>("FKInQueueRoutingWorkflow", "FKInQueueRoutingWorkflow", default(Guid), RelationshipTypes.Private) { FieldName = "FKInQueueRoutingWorkflow", FieldType = typeof(Guid) });

            #endregion

            #region Exposed external object properties
            /// <summary>
            /// The LinkedProperty reads the node's Name from tblEnterpriseConfig_Node, joined where
            /// this row's FKNode equals the node's Pkey. MediaServerRefId below holds that same
            /// FKNode value.
            /// </summary>
            public static PropertyInfo<string> MediaServerName = RegisterProperty<string>(typeof(OpenMediaQueue), new PropertyInfo<string>("MediaServerName", "MediaServerName", string.Empty, RelationshipTypes.Private) { FieldName = "MediaServerName", FieldType = typeof(string), LinkedProperty = new PropertyInfo<string>("Name", Resources.Name, RelationshipTypes.Private) { FieldName = "Name", FieldType = typeof(string), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey"} });
            public static PropertyInfo<Guid> MediaServerRefId = RegisterProperty<Guid>(typeof(OpenMediaQueue), new PropertyInfo<Guid>("MediaServerRefId", Resources.MediaServer, default(Guid), RelationshipTypes.Private) { FieldName = "FKNode", FieldType = typeof(Guid) });
            public static PropertyInfo<bool> IsActive = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("IsActive", Resources.IsActive, false, RelationshipTypes.Private) { FieldName = "isActive", FieldType = typeof(bool) });
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(OpenMediaQueue), new PropertyInfo<Guid>("SiteRefId", "SiteRefId", default(Guid), RelationshipTypes.Private) { FieldName = "FKSite", FieldType = typeof(Guid) });
            public static PropertyInfo<bool> IsRealTime = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("IsRealTime", "IsRealTime", false, RelationshipTypes.Private) { FieldName = "IsRealTime", FieldType = typeof(bool) });
            public static PropertyInfo<string> Reporting = RegisterProperty<string>(typeof(OpenMediaQueue), new PropertyInfo<string>("Reporting", Resources.Reporting, string.Empty, RelationshipTypes.Private) { FieldName = "Reporting", FieldType = typeof(string) });
            /// <summary>
            /// The property is ExistsOnMediaServer, but its column is ExistsOnPBX.
            /// </summary>
            public static PropertyInfo<bool> ExistsOnMediaServer = RegisterProperty<bool>(typeof(OpenMediaQueue), new PropertyInfo<bool>("ExistsOnMediaServer", "ExistsOnMediaServer", false, RelationshipTypes.Private) { FieldName = "ExistsOnPBX", FieldType = typeof(bool) });
            /// <summary>
            /// Declares FKNodeType from tblEnterpriseConfig_Node, joined on FKNode equal to the
            /// node's Pkey, as the linked source of MediaServerType.
            /// </summary>
            public static PropertyInfo<NodeTypes> MediaServerType = RegisterProperty<NodeTypes>(typeof(OpenMediaQueue), new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType", default(NodeTypes), RelationshipTypes.Private) { FieldName = "MediaServerType", FieldType = typeof(int), LinkedProperty = new PropertyInfo<NodeTypes>("FKNodeType", "MediaServerType", RelationshipTypes.Private) { FieldName = "FKNodeType", FieldType = typeof(NodeTypes), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey" } });
            /// <summary>
            /// Declares a two-step join. The first step goes from this row's FKNode to
            /// tblEnterpriseConfig_Node.Pkey to reach FKNodeType. The second goes from that
            /// FKNodeType to tblLookup_NodeType.Pkey to reach FKNodeFamily.
            /// </summary>
            public static PropertyInfo<NodeFamilies> MediaServerFamilyType = RegisterProperty<NodeFamilies>(typeof(OpenMediaQueue), new PropertyInfo<NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType", default(NodeFamilies), RelationshipTypes.Private)
            {
                FieldName = "MediaServerFamilyType",
                FieldType = typeof(int),
                LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeType", "MediaServerFamilyType", RelationshipTypes.Private)
                {
                    FieldName = "FKNodeType",
                    FieldType = typeof(NodeFamilies),
                    SecondaryTableName = "tblEnterpriseConfig_Node",
                    PrimaryJoinFieldName = "FKNode",
                    SecondaryJoinFieldName = "Pkey",
                    LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeFamily", "MediaServerFamilyType", RelationshipTypes.Private)
                    {
                        FieldName = "FKNodeFamily",
                        FieldType = typeof(NodeFamilies),
                        SecondaryTableName = "tblLookup_NodeType",
                        PrimaryJoinFieldName = "FKNodeType",
                        SecondaryJoinFieldName = "Pkey"
                    }
                }
            });
            #endregion

            #region Exposed base object properties
            /// <summary>
            /// These registrations use this type's column names for the base properties. Initialize
            /// copies the ID and Name column names onto Entity&lt;QueueBase&gt;.
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(OpenMediaQueue), new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.Private) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(OpenMediaQueue), new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.Private) { FieldName = "Name", FieldType = typeof(string) });            
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(OpenMediaQueue), new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime), RelationshipTypes.Private) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(OpenMediaQueue), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime), RelationshipTypes.Private) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(OpenMediaQueue), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Private) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(OpenMediaQueue), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Private) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            #endregion

            /// <summary>
            /// Dictionary lookup by exact property name. An unknown name throws
            /// KeyNotFoundException, and a null name throws ArgumentNullException.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return Properties.GetAll()[propertyName];
            }

            /// <summary>
            /// The map is built inside the lock only the first time, then returned from the cache
            /// on later calls. Callers get the shared dictionary itself, so any change they make to
            /// it is seen by every later lookup.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Registered properties are keyed by their Name. If two share a name, the
                        // later one in the list replaces the earlier.
                        Properties.Local.FieldManager.GetRegisteredProperties().ForEach((aInfo) => { mPropInfoLookup[aInfo.Name] = aInfo; });
                    }
                }

                return mPropInfoLookup;
            }
        }
        #endregion

        /// <summary>
        /// Returns a new object fetched again by this object's ID; the current instance is left
        /// unchanged.
        /// </summary>
        public override QueueBase Reload()
        {
            return OpenMediaQueue.GetByID(this.ID);
        }

        /// <summary>
        /// Returns the attribute table name.
        /// </summary>
        /// <returns></returns>
        protected override string GetAttributeTableName()
        {
            return cAttributeTableName;
        }

        /// <summary>
        /// Returns the procedure name to call.
        /// </summary>
        /// <returns></returns>
        protected override string GetProcedureName()
        {
            return cProcedureName;
        }

        /// <summary>
        /// Copies the five attribute columns from the query result into the backing fields
        /// directly, so PropertyHasChanged and SetPropertyValue are not called. The same five
        /// properties must appear in AddChildSpecificExtendedAttributes, or the query won't return
        /// these columns.
        /// </summary>
        protected override void LoadChildSpecificExtendedAttributes(IQueryResult aQueryResult)
        {
            this.mDeviceLastTested = aQueryResult.GetField<DateTime>(Properties.DeviceLastTested);
            this.mExternalInterflowPoint = aQueryResult.GetField<string>(Properties.ExternalInterflowPoint);
            this.mAddressForEmailReplies = aQueryResult.GetField<string>(Properties.AddressForEmailReplies);
            this.mGFIReplyCommands = aQueryResult.GetField<string>(Properties.GfiReplyCommands);
            this.mIsInterflowExternal = aQueryResult.GetField<bool>(Properties.IsInterflowExternal);
        }


        /// <summary>
        /// Adds the five attribute properties to the query's property set so their columns are
        /// selected. Keep this list matching the load and parameter methods.
        /// </summary>
        protected override void AddChildSpecificExtendedAttributes(Dictionary<string, IPropertyInfo> aQueryProperties)
        {
            QueueBase.AddPropertyTo<DateTime>(aQueryProperties, Properties.DeviceLastTested);
            QueueBase.AddPropertyTo<string>(aQueryProperties, Properties.ExternalInterflowPoint);
            QueueBase.AddPropertyTo<string>(aQueryProperties, Properties.AddressForEmailReplies);            
            QueueBase.AddPropertyTo<string>(aQueryProperties, Properties.GfiReplyCommands);        
            QueueBase.AddPropertyTo<bool>(aQueryProperties, Properties.IsInterflowExternal);
        }

        /// <summary>
        /// Adds one procedure parameter per attribute, taking each value from its public getter.
        /// Autoacknowledgement, InterflowEmail and the two requeue times are not among these five.
        /// </summary>
        protected override void AddChildSpecificProcedureParameters(IDbWrapper aDbWrapper, IDbCommand aCommand)
        {
            aDbWrapper.AddParamWithValue(aCommand, Properties.DeviceLastTested, this.DeviceLastTested);
            aDbWrapper.AddParamWithValue(aCommand, Properties.ExternalInterflowPoint, this.ExternalInterflowPoint);
            aDbWrapper.AddParamWithValue(aCommand, Properties.AddressForEmailReplies, this.AddressForEmailReplies);

            aDbWrapper.AddParamWithValue(aCommand, Properties.GfiReplyCommands, this.GfiReplyCommands);            
            aDbWrapper.AddParamWithValue(aCommand, Properties.IsInterflowExternal, this.IsInterflowExternal);
        }

        #region Locals

        #region Attributes
        /// <summary>
        /// PropertyMetadata names the column, and Browsable(false) hides the property from
        /// designers and property grids.
        /// </summary>
        [PropertyMetadata("EmailAddressForEmailReplies")]
        [Browsable(false)]
        public string AddressForEmailReplies
        {
            get { return mAddressForEmailReplies; }
            set
            {
                // Change notification is raised only when the value actually differs, so setting
                // the same string again doesn't mark the object changed.
                if (mAddressForEmailReplies != value)
                {
                    mAddressForEmailReplies = value;
                    PropertyHasChanged("AddressForEmailReplies");
                }
            }
        }
        
        [PropertyMetadata("Autoacknowledgement")]
        [Browsable(false)]
        public bool Autoacknowledgement
        {
            get { return mAutoacknowledgement; }
            // SetPropertyValue stores the value through the ref field and handles change
            // notification for the registered Autoacknowledgement property.
            set { SetPropertyValue(ref mAutoacknowledgement, value, Properties.Autoacknowledgement); }
        }

        [DefaultValue("")]
        [PropertyMetadata("GFIReplyCommands")]
        [Browsable(false)]
        public string GfiReplyCommands
        {
            get { return mGFIReplyCommands; }
            set
            {
                if (mGFIReplyCommands != value)
                {
                    mGFIReplyCommands = value;
                    PropertyHasChanged("GfiReplyCommands");
                }
            }
        }

        /// <summary>
        /// Stored in the RequeueTime column as whole seconds, using the converter registered in the
        /// static constructor.
        /// </summary>
        [PropertyMetadata("RequeueTime", FieldType = typeof(int))]
        [Browsable(false)]
        public TimeSpan RequeueTimeStart
        {
            get { return mRequeueTimeStart; }
            set
            {
                // Same pattern as AddressForEmailReplies: assigning an equal TimeSpan raises no
                // change notification.
                if (mRequeueTimeStart != value)
                {
                    mRequeueTimeStart = value;
                    PropertyHasChanged("RequeueTimeStart");
                }
            }
        }

        /// <summary>
        /// The public name is AgentRequeueTime, but the backing field and column are
        /// HoldRequeueTimeOut. Its value is stored as whole seconds through the registered
        /// converter.
        /// </summary>
        [PropertyMetadata("HoldRequeueTimeOut", FieldType = typeof(int))]
        [Browsable(false)]
        public TimeSpan AgentRequeueTime
        {
            get { return mHoldRequeueTimeOut; }
            set
            {
                if (mHoldRequeueTimeOut != value)
                {
                    mHoldRequeueTimeOut = value;
                    // Notifies under the public property name AgentRequeueTime, not the backing
                    // field name.
                    PropertyHasChanged("AgentRequeueTime");
                }
            }
        }

        [PropertyMetadata("InterflowEmail")]
        [Browsable(false)]
        public string InterflowEmail
        {
            get { return mInterflowEmail; }
            set { SetPropertyValue(ref mInterflowEmail, value, Properties.InterflowEmail); }
        }

        /// <summary>
        /// The getter returns the value read by LoadChildSpecificExtendedAttributes, and the setter
        /// leaves the field unchanged.
        /// </summary>
        [PropertyMetadata("ExternalInterflowPoint")]
        [Browsable(false)]
        public string ExternalInterflowPoint
        {
            get { return mExternalInterflowPoint; }
            set { }
        }

        /// <summary>
        /// The getter returns the value read by LoadChildSpecificExtendedAttributes, and the setter
        /// leaves the field unchanged.
        /// </summary>
        [PropertyMetadata("IsInterflowExternal")]
        [Browsable(false)]
        public bool IsInterflowExternal
        {
            get { return mIsInterflowExternal; }
            set { }
        }

        /// <summary>
        /// Returns the loaded timestamp, or the creation time for a new object. The setter leaves
        /// the field unchanged.
        /// </summary>
        [PropertyMetadata("DeviceLastTested")]
        [Browsable(false)]
        public DateTime DeviceLastTested
        {
            get { return mDeviceLastTested; }
            set { }
        }
        #endregion        
        #endregion
    }
}
