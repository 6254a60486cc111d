/*
 * Defines a chat-type media queue business object on top of MultimediaQueueBase, adding three chat
 * attributes: a public folder name, a transcript flag and a transcript address. New instances come
 * from New, which goes through the CSLA data portal and then applies the common multimedia
 * defaults followed by the chat defaults. Existing queues are fetched through GetByID or Reload.
 * The nested Properties class registers metadata for the queue's properties, including field names
 * and table joins. The static constructor copies the Name and ID field names onto the shared
 * QueueBase metadata and registers seconds-to-TimeSpan converters. The three chat attributes pass
 * through three overrides that read them from a query result, add them to the query's property
 * list and hand them to the save procedure as parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.ComponentModel;

using Csla;
using Csla.Validation;
using Csla.Core;

using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Reusable;

using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using Lookup = jaltaRen.Lookup;
using System.Data;
using UUtil = jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;
    /// <summary>
    /// Marked Serializable, which the CSLA data portal needs in order to move or clone instances of
    /// this business object.
    /// </summary>
    [Serializable]
    public class ChatQueue : MultimediaQueueBase
    {
        /// <summary>
        /// Folder name that New assigns to every newly created chat queue.
        /// </summary>
        private const string cPublicFolderName = "inbox";

        #region Chat-Specific Object variables, attributes, names and procedure names

        /// <summary>
        /// Backing field for DeliverTranscript. New and LoadChildSpecificExtendedAttributes write
        /// it directly, so those assignments bypass the change notification raised by the setter.
        /// </summary>
        private bool mDeliverTranscript = false;

        /// <summary>
        /// Kept non-null by this initializer, by New and by the load step, which coalesces a null
        /// to string.Empty. The PublicFolderName setter depends on this because it calls Equals on
        /// the field. The field is protected, so derived classes can also assign it directly.
        /// </summary>
        protected string mPublicFolderName = string.Empty;

        /// <summary>
        /// Same non-null rule as mPublicFolderName, because the TranscriptAddress setter calls
        /// Equals on this field before assigning.
        /// </summary>
        private string mTranscriptAddress = string.Empty;

        /// <summary>
        /// Table holding the chat-specific attributes. It reaches the shared base logic through the
        /// GetAttributeTableName override.
        /// </summary>
        private const string cAttributeTableName = "tblConfig_Attributes_Chat_Queue";
        /// <summary>
        /// Insert/update procedure for the chat attributes, returned by GetProcedureName. Its three
        /// chat parameters are added by AddChildSpecificProcedureParameters.
        /// </summary>
        private const string cProcedureName = "proc_InsertUpdate_ChatQueue_Attributes";
        #endregion

        #region Construction

        /// <summary>
        /// Creates a new ChatQueue object using the appropriate defaults
        /// </summary>
        /// <returns>a new ChatQueue object with the necessary defaults set</returns>
        public static ChatQueue New()
        {
            // Draws a fresh Guid on every call, so each new queue gets its own id instead of
            // reusing one passed in by a caller.
            return New(Guid.NewGuid());
        }

        /// <summary>
        /// Creates a new ChatQueue object using the appropriate defaults, and the supplied aID.
        /// Note - each queue ID should only be used one time! If creating a new queue, use the NEW
        /// method without any ID parameters.
        /// </summary>
        /// <param name="aId">The guid to be associated with the ChatQueue</param>
        /// <returns>a new ChatQueue object with the necessary defaults set, and the supplied aID</returns>
        public static new ChatQueue New(Guid aId)
        {
            // The id is the create criteria for the CSLA data portal. All defaults below are
            // applied afterwards to the instance the portal returns.
            ChatQueue queue = DataPortal.Create<ChatQueue>(aId);

            // Marks the queue as belonging to a chat server node type before the common defaults
            // are applied.
            queue.ServerType = Lookup.NodeTypes.ChatServer;

            // Runs before the chat-specific assignments below, so any member set both there and
            // here ends up with the chat value.
            MultimediaQueueBase.SetCommonDefaultValues(queue);

            // The chat fields are written directly rather than through their setters, so these
            // defaults raise no PropertyHasChanged notification.
            queue.mPublicFolderName = ChatQueue.cPublicFolderName;
            // Set to 1 for new chat queues, replacing the registered default of 0 for
            // MaxRouteToAgent.
            queue.MaxRouteToAgent = 1;
            queue.mDeliverTranscript = false;
            // Fixed default transcript address for every new queue. Assigning a new value later
            // through TranscriptAddress raises the change notification that this direct write
            // skips.
            queue.mTranscriptAddress = "ie@example.com";
            // Replaces the registered QueueType default of PhoneCallMultimedia with Chat.
            queue.QueueType = QueueType.Chat;

            return queue;
        }

        /// <summary>
        /// Runs once, before ChatQueue is first used. The first touch of ChatQueue.Properties
        /// triggers that class's static constructor, so every PropertyInfo is registered before
        /// Initialize copies field names from Name and ID. After that, the metadata of both base
        /// classes is initialized.
        /// </summary>
        static ChatQueue()
        {
            ChatQueue.Properties.Initialize();
            MultimediaQueueBase.Properties.Initialize();
            QueueBase.Properties.Initialize();

            // The three registrations below convert between a TimeSpan property value and a whole
            // number of seconds as an int.
            PropertyConverter lConverter = PropertyConverter.GetInstance();

            // Converting to int casts TotalSeconds and so truncates. A TimeSpan of 90.7 seconds
            // becomes 90, and 90 converts back to 00:01:30, so sub-second parts do not survive a
            // round trip.
            lConverter.Register<TimeSpan, int>(ChatQueue.Properties.InterflowTime, aTimeSpan => ((int)aTimeSpan.TotalSeconds), aInt => TimeSpan.FromSeconds(aInt));
            lConverter.Register<TimeSpan, int>(ChatQueue.Properties.RequeueTime, aTimeSpan => ((int)aTimeSpan.TotalSeconds), aInt => TimeSpan.FromSeconds(aInt));
            lConverter.Register<TimeSpan, int>(ChatQueue.Properties.NonAvailableRequeueTime, aTimeSpan => ((int)aTimeSpan.TotalSeconds), aInt => TimeSpan.FromSeconds(aInt));
        }

        /// <summary>
        /// Constructs an empty ChatQueue instance.
        /// </summary>
        /// <remarks>Private constructor because all instances of ChatQueue objects should be 
        /// obtained using the NEW or GET methods.</remarks>
        private ChatQueue() : base()
        {

        }

        #endregion

        #region Construction - Csla DataPortal constructors (required for Get methods)

        /// <summary>
        /// Retrieves a ChatQueue instance that matches the supplied IQueryResult instance and loads
        /// it with the database values contained in the IQueryResult.
        /// </summary>
        /// <param name="aResult">IQueryResult with the appropriate values to load this ChatQueue with.</param>
        public ChatQueue(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {

        }

        /// <summary>
        /// Constructs a ChatQueue instance based on aId and includes
        /// all of the attributes associated with it
        /// </summary>
        /// <param name="aId">the id of the queue.</param>
        public ChatQueue(Guid aId)
            : base(aId)
        {

        }

        #endregion

        #region Properties
        /// <summary>
        /// Returns the name of the public folder associated with this ChatQueue.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("PublicFolderName")]
        public String PublicFolderName
        {
            // Returns the backing field as is. After a load it is never null, because the load
            // step coalesces null to an empty string.
            get
            {
                return mPublicFolderName;
            }
            set
            {
                // string.Equals(string) compares ordinally and case-sensitively. Changing only the
                // case, such as "Inbox" to "inbox", therefore still counts as a change and reaches
                // PropertyHasChanged.
                if (!mPublicFolderName.Equals(value))
                {
                    mPublicFolderName = value;
                    // Notifies under the registered property name from Properties. CSLA then marks
                    // the object dirty and runs the rules attached to that name.
                    PropertyHasChanged(Properties.PublicFolderName.Name);
                }
            }
        }

        /// <summary>
        /// Returns true if a transcript for a closed chat session is to be sent, false otherwise.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("ProvideTranscript")]
        public bool DeliverTranscript
        {
            get
            {
                return mDeliverTranscript;
            }
            set
            {
                // Only a real change raises the notification. Assigning the current value leaves
                // the dirty state and validation untouched.
                if (mDeliverTranscript != value)
                {
                    mDeliverTranscript = value;
                    // This literal is the same name that Properties registers for
                    // DeliverTranscript, so notification goes to the same rules and bindings as a
                    // lookup by PropertyInfo would.
                    PropertyHasChanged("DeliverTranscript");
                }
            }
        }

        /// <summary>
        /// The email address to mail the transcript to.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("TranscriptEmailAddress")]
        public string TranscriptAddress
        {
            get
            {
                return mTranscriptAddress;
            }
            set
            {
                // Same ordinal, case-sensitive comparison as PublicFolderName. It relies on the
                // field holding a string, as the initializer and the load step ensure.
                if (!mTranscriptAddress.Equals(value))
                {
                    mTranscriptAddress = value;
                    PropertyHasChanged(Properties.TranscriptAddress.Name);
                }
            }
        }
        #endregion

        #region Properties ( class specific )
        /// <summary>
        /// Static metadata for the chat queue's properties, not only the three chat attributes.
        /// Each entry pairs a property name with a friendly name, a default and the field name used
        /// when reading, querying and saving it. Some entries also carry a linked PropertyInfo that
        /// describes a join to another table.
        /// </summary>
        public static class Properties
        {
            #region Static Constructor
            /// <summary>
            /// Runs on the first access to any member of Properties. This guarantees every public
            /// PropertyInfo field below is assigned before Initialize, GetBy or GetAll reads them.
            /// </summary>
            static Properties()
            {
                #region Specific properties
                // The first three entries are the chat attributes. DeliverTranscript is stored
                // under the field name ProvideTranscript, matching its PropertyMetadata, so its
                // stored name differs from the property name.
                PublicFolderName = RegisterProperty<String>(typeof(ChatQueue), new PropertyInfo<String>("PublicFolderName", "PublicFolderName", string.Empty, RelationshipTypes.PrivateField) { FieldName = "PublicFolderName", FieldType = typeof(String) });
                DeliverTranscript = RegisterProperty<bool>(typeof(ChatQueue), new PropertyInfo<bool>("DeliverTranscript", "DeliverTranscript", false, RelationshipTypes.PrivateField) { FieldName = "ProvideTranscript", FieldType = typeof(bool) });
                TranscriptAddress = RegisterProperty<String>(typeof(ChatQueue), new PropertyInfo<String>("TranscriptAddress", "TranscriptAddress", string.Empty, RelationshipTypes.PrivateField) { FieldName = "TranscriptEmailAddress", FieldType = typeof(String) });

                // AttributesId and ID, registered further down, both map to the field named Pkey.
                AttributesId = RegisterProperty<Guid>(typeof(ChatQueue), new PropertyInfo<System.Guid>("AttributesId", "AttributesId", System.Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(System.Guid) });
                QueueRefId = RegisterProperty<Guid>(typeof(ChatQueue), new PropertyInfo<System.Guid>("QueueRefId", "QueueRefId", System.Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKQueue", FieldType = typeof(System.Guid) });
                PublicEmailAddress = RegisterProperty<String>(typeof(ChatQueue), new PropertyInfo<String>("PublicEmailAddress", "PublicEmailAddress", String.Empty, RelationshipTypes.PrivateField) { FieldName = "PublicMailAddress", FieldType = typeof(String) });
                // TimeSpan properties here declare an int FieldType. For RequeueTime,
                // InterflowTime and NonAvailableRequeueTime, ChatQueue's static constructor
                // registers the conversion to and from whole seconds.
                RequeueTime = RegisterProperty<System.TimeSpan>(typeof(ChatQueue), new PropertyInfo<System.TimeSpan>("RequeueTime", "RequeueTime", System.TimeSpan.Zero, RelationshipTypes.PrivateField) { FieldName = "RequeueTime", FieldType = typeof(int) });
                HoldRequeueTimeOut = RegisterProperty<System.TimeSpan>(typeof(ChatQueue), new PropertyInfo<System.TimeSpan>("HoldRequeueTimeOut", "HoldRequeueTimeOut", System.TimeSpan.Zero, RelationshipTypes.PrivateField) { FieldName = "HoldRequeueTimeOut", FieldType = typeof(int) });
                InterflowQueueRefId = RegisterProperty<Guid>(typeof(ChatQueue), new PropertyInfo<System.Guid>("InterflowQueueRefId", "InterflowQueueRefId", System.Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKInterflowQueue", FieldType = typeof(System.Guid) });
                ResponseEnabled = RegisterProperty<Boolean>(typeof(ChatQueue), new PropertyInfo<Boolean>("ResponseEnabled", "ResponseEnabled", false, RelationshipTypes.PrivateField) { FieldName = "ResponseEnabled", FieldType = typeof(Boolean) });
                BackOfficeURL = RegisterProperty<String>(typeof(ChatQueue), new PropertyInfo<String>("BackOfficeURL", "BackOfficeURL", String.Empty, RelationshipTypes.PrivateField) { FieldName = "BackOfficeURL", FieldType = typeof(String) });
                MaxRouteToAgent = RegisterProperty<int>(typeof(ChatQueue), new PropertyInfo<int>("MaxRouteToAgent", "MaxRouteToAgent", 0, RelationshipTypes.PrivateField) { FieldName = "MaxRouteToAgent", FieldType = typeof(int) });
                InterflowTime = RegisterProperty<TimeSpan>(typeof(ChatQueue), new PropertyInfo<TimeSpan>("InterflowTime", "InterflowTime", TimeSpan.Zero, RelationshipTypes.PrivateField) { FieldName = "InterflowTime", FieldType = typeof(int) });

                NonAvailableRequeueTime = RegisterProperty<TimeSpan>(typeof(ChatQueue), new PropertyInfo<TimeSpan>("NonAvailableRequeueTime", "NonAvailableRequeueTime", System.TimeSpan.Zero, RelationshipTypes.PrivateField) { FieldName = "NonAvailableRequeueTime", FieldType = typeof(int) });

                DeviceIsOk = RegisterProperty<Boolean>(typeof(ChatQueue), new PropertyInfo<Boolean>("DeviceIsOk", "DeviceIsOk", false, RelationshipTypes.PrivateField) { FieldName = "DeviceIsOk", FieldType = typeof(Boolean) });
                // This entry, like the workflow objects, the warning flags and Members below,
                // carries an empty FieldName and an empty friendly name.
                InqueueWorkflowHasErrors = RegisterProperty<Boolean>(typeof(ChatQueue), new PropertyInfo<Boolean>("InqueueWorkflowHasErrors", string.Empty, false, RelationshipTypes.PrivateField) { FieldName = string.Empty, FieldType = typeof(Boolean) });
                // Activator.CreateInstance runs once here, at registration. The Callflow default
                // is therefore a single object held by this PropertyInfo rather than one created
                // per queue.
                InqueueRoutingWorkflowEntity = RegisterProperty<Callflow>(typeof(ChatQueue), new PropertyInfo<Callflow>("InqueueRoutingWorkflowEntity", string.Empty, (Callflow)Activator.CreateInstance(typeof(Callflow)), RelationshipTypes.PrivateField) { FieldName = string.Empty, FieldType = typeof(Callflow) });
                InqueueWorkflowHasWarnings = RegisterProperty<Boolean>(typeof(ChatQueue), new PropertyInfo<Boolean>("InqueueWorkflowHasWarnings", string.Empty, false, RelationshipTypes.PrivateField) { FieldName = string.Empty, FieldType = typeof(Boolean) });
                // Unlike its neighbouring flags, this one takes its friendly name from a resource
                // string.
                InqueueWorkflowNoUpiqPortsWarning = RegisterProperty<Boolean>(typeof(ChatQueue), new PropertyInfo<Boolean>("InqueueWorkflowNoUpiqPortsWarning", Resources.InqueueWorkflowNoUpiqPortsWarning, false, RelationshipTypes.PrivateField) { FieldName = string.Empty, FieldType = typeof(Boolean) });

                AgentWorkflowHasErrors = RegisterProperty<Boolean>(typeof(ChatQueue), new PropertyInfo<Boolean>("AgentWorkflowHasErrors", string.Empty, false, RelationshipTypes.PrivateField) { FieldName = string.Empty, FieldType = typeof(Boolean) });
                MediaWorkflowHasErrors = RegisterProperty<Boolean>(typeof(ChatQueue), new PropertyInfo<Boolean>("MediaWorkflowHasErrors", string.Empty, false, RelationshipTypes.PrivateField) { FieldName = string.Empty, FieldType = typeof(Boolean) });
                FKMusicOnHoldPlaylist = RegisterProperty<Guid>(typeof(ChatQueue), new PropertyInfo<Guid>("FKMusicOnHoldPlaylist", "FKMusicOnHoldPlaylist", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKMusicOnHoldPlaylist", FieldType = typeof(System.Guid) });
                FKAgentWorkflow = RegisterProperty<Guid>(typeof(ChatQueue), new PropertyInfo<Guid>("FKAgentWorkflow", "FKAgentWorkflow", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKAgentWorkflow", FieldType = typeof(System.Guid) });
                FKMediaWorkflow = RegisterProperty<Guid>(typeof(ChatQueue), new PropertyInfo<Guid>("FKMediaWorkflow", "FKMediaWorkflow", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKMediaWorkflow", FieldType = typeof(System.Guid) });

                AgentWorkflow = RegisterProperty<Callflow>(typeof(ChatQueue), new PropertyInfo<Callflow>("AgentWorkflow", string.Empty, (Callflow)Activator.CreateInstance(typeof(Callflow)), RelationshipTypes.PrivateField) { FieldName = string.Empty, FieldType = typeof(Callflow) });
                MediaWorkflow = RegisterProperty<Callflow>(typeof(ChatQueue), new PropertyInfo<Callflow>("MediaWorkflow", string.Empty, (Callflow)Activator.CreateInstance(typeof(Callflow)), RelationshipTypes.PrivateField) { FieldName = string.Empty, FieldType = typeof(Callflow) });
                AgentWorkflowHasWarnings = RegisterProperty<Boolean>(typeof(ChatQueue), new PropertyInfo<Boolean>("AgentWorkflowHasWarnings", string.Empty, false, RelationshipTypes.PrivateField) { FieldName = string.Empty, FieldType = typeof(Boolean) });
                MediaWorkflowHasWarnings = RegisterProperty<Boolean>(typeof(ChatQueue), new PropertyInfo<Boolean>("MediaWorkflowHasWarnings", string.Empty, false, RelationshipTypes.PrivateField) { FieldName = string.Empty, FieldType = typeof(Boolean) });
                // The default member collection is likewise created once, when the property is
                // registered.
                Members = RegisterProperty<QueueMemberCollection>(typeof(ChatQueue), new PropertyInfo<QueueMemberCollection>("Members", string.Empty, (QueueMemberCollection)Activator.CreateInstance(typeof(QueueMemberCollection)), RelationshipTypes.PrivateField) { FieldName = string.Empty, FieldType = typeof(QueueMemberCollection) });

                ShortAbandon = RegisterProperty<System.TimeSpan>(typeof(ChatQueue), new PropertyInfo<System.TimeSpan>("ShortAbandon", Resources.ShortAbandon, TimeSpan.Zero, RelationshipTypes.PrivateField) { FieldName = "Short_Abd", FieldType = typeof(int) });
                ShortTalk = RegisterProperty<System.TimeSpan>(typeof(ChatQueue), new PropertyInfo<System.TimeSpan>("ShortTalk", Resources.ShortTalk, TimeSpan.Zero, RelationshipTypes.PrivateField) { FieldName = "Short_Talk", FieldType = typeof(int) });
                ServiceLevel = RegisterProperty<System.TimeSpan>(typeof(ChatQueue), new PropertyInfo<System.TimeSpan>("ServiceLevel", Resources.ServiceLevel, TimeSpan.Zero, RelationshipTypes.PrivateField) { FieldName = "Service_Level", FieldType = typeof(int) });
                // Registered default is PhoneCallMultimedia, which New replaces with Chat. The
                // enum is stored as int.
                QueueType = RegisterProperty<QueueType>(typeof(ChatQueue), new PropertyInfo<QueueType>("QueueType", "QueueType", jaltaRen.Framework.ContactCenterManagement.Interfaces.QueueType.PhoneCallMultimedia, RelationshipTypes.PrivateField) { FieldName = "QueueType", FieldType = typeof(int) });
                Dialable = RegisterProperty<String>(typeof(ChatQueue), new PropertyInfo<String>("Dialable", Resources.Dialable, string.Empty, RelationshipTypes.PrivateField) { FieldName = "Dialable", FieldType = typeof(String) });
                // The property is an int in code, but its declared FieldType is short.
                ServiceLevelGoalPercentage = RegisterProperty<int>(typeof(ChatQueue), new PropertyInfo<int>("ServiceLevelGoalPercentage", Resources.ServiceLevelGoalPercentage, 0, RelationshipTypes.PrivateField) { FieldName = "ServiceLevelGoalPercentage", FieldType = typeof(short) });
                // Property name and field name differ here; the field is
                // FKBusinessHourProfileForRealTimeAndReporting.
                BusinessHoursRefId = RegisterProperty<Guid>(typeof(ChatQueue), new PropertyInfo<System.Guid>("BusinessHoursRefId", "BusinessHoursRefId", System.Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKBusinessHourProfileForRealTimeAndReporting", FieldType = typeof(System.Guid) });

                GenerateStatsDuringBusinessHoursOnly = RegisterProperty<bool>(typeof(ChatQueue), new PropertyInfo<bool>("GenerateStatsDuringBusinessHoursOnly", "GenerateStatsDuringBusinessHoursOnly", false, RelationshipTypes.PrivateField) { FieldName = "GenerateRealTimeStatsDuringBusHoursOnly", FieldType = typeof(bool) });
                Priority = RegisterProperty<int>(typeof(ChatQueue), new PropertyInfo<int>("Priority", "Priority", 0, RelationshipTypes.PrivateField) { FieldName = "Priority", FieldType = typeof(int) });

                InterflowTimer = RegisterProperty<TimeSpan>(typeof(ChatQueue), new PropertyInfo<TimeSpan>("InterflowTimer", "InterflowTimer", TimeSpan.Zero, RelationshipTypes.PrivateField) { FieldName = "InterflowTimeSeconds", FieldType = typeof(int) });
                InterflowEnabled = RegisterProperty<bool>(typeof(ChatQueue), new PropertyInfo<bool>("InterflowEnabled", "InterflowEnabled", false, RelationshipTypes.PrivateField) { FieldName = "InterflowEnabled", FieldType = typeof(bool) });

                // Several names diverge from their field names: IsWorkTimerCancelable maps to
                // ClassificationCodeCancelsWorkTimer, and IsClassificationCodeEnabled to
                // IsClassificationCodeMandatory.
                IsWorkTimerCancelable = RegisterProperty<bool>(typeof(ChatQueue), new PropertyInfo<bool>("IsWorkTimerCancelable", "IsWorkTimerCancelable", false, RelationshipTypes.PrivateField) { FieldName = "ClassificationCodeCancelsWorkTimer", FieldType = typeof(bool) });
                IsClassificationCodeEnabled = RegisterProperty<bool>(typeof(ChatQueue), new PropertyInfo<bool>("IsClassificationCodeEnabled", "IsClassificationCodeEnabled", false, RelationshipTypes.PrivateField) { FieldName = "IsClassificationCodeMandatory", FieldType = typeof(bool) });
                IsWrapUpTimeEnabled = RegisterProperty<bool>(typeof(ChatQueue), new PropertyInfo<bool>("IsWrapUpTimeEnabled", "IsWrapUpTimeEnabled", false, RelationshipTypes.PrivateField) { FieldName = "IsWrapUpTimeEnabled", FieldType = typeof(bool) });
                WrapUpTimerValue = RegisterProperty<TimeSpan>(typeof(ChatQueue), new PropertyInfo<TimeSpan>("WrapUpTimerValue", "WrapUpTimerValue", TimeSpan.Zero, RelationshipTypes.PrivateField) { FieldName = "WrapUpTimerValue", FieldType = typeof(int) });

                // This long property name is stored under the short field name Interflow.
                InterflowToThisQueueUsesThisQueuesPriority = RegisterProperty<bool>(typeof(ChatQueue), new PropertyInfo<bool>("InterflowToThisQueueUsesThisQueuesPriority", "InterflowToThisQueueUsesThisQueuesPriority", false, RelationshipTypes.PrivateField) { FieldName = "Interflow", FieldType = typeof(bool) });

                InterflowDirectoryNumber = RegisterProperty<string>(typeof(ChatQueue), new PropertyInfo<string>("InterflowDirectoryNumber", "InterflowDirectoryNumber", string.Empty, RelationshipTypes.PrivateField) { FieldName = "InterflowDirectoryNumber", FieldType = typeof(string) });

                AllowOverflowToInterflowBeforeTimeOut = RegisterProperty<bool>(typeof(ChatQueue), new PropertyInfo<bool>("AllowOverflowToInterflowBeforeTimeOut", "AllowOverflowToInterflowBeforeTimeOut", false, RelationshipTypes.PrivateField) { FieldName = "AllowOverflowToInterflowBeforeTimeOut", FieldType = typeof(bool) });
                UnavailableAnswerPointDirectoryNumber = RegisterProperty<string>(typeof(ChatQueue), new PropertyInfo<string>("UnavailableAnswerPointDirectoryNumber", "UnavailableAnswerPointDirectoryNumber", string.Empty, RelationshipTypes.PrivateField) { FieldName = "UnavailableAnswerPointDirectoryNumber", FieldType = typeof(string) });

                RealTimeEventsEnabled = RegisterProperty<bool>(typeof(ChatQueue), new PropertyInfo<bool>("RealTimeEventsEnabled", "RealTimeEventsEnabled", false, RelationshipTypes.PrivateField) { FieldName = "RealTimeEventsEnabled", FieldType = typeof(bool) });

                // IsMitaiEnabled maps to the field IsEnabledForMitai.
                IsMitaiEnabled = RegisterProperty<bool>(typeof(ChatQueue), new PropertyInfo<bool>("IsMitaiEnabled", "IsMitaiEnabled", false, RelationshipTypes.PrivateField) { FieldName = "IsEnabledForMitai", FieldType = typeof(bool) });

                IsWorkTimerIncluded = RegisterProperty<bool>(typeof(ChatQueue), new PropertyInfo<bool>("IsWorkTimerIncluded", "IsWorkTimerIncluded", false, RelationshipTypes.PrivateField) { FieldName = "IncludeWorkTimer", FieldType = typeof(bool) });

                OutboundCallbackWorkflowAbandonId = RegisterProperty<Guid>(typeof(ChatQueue), new PropertyInfo<System.Guid>("OutboundCallbackWorkflowAbandonId", "OutboundCallbackWorkflowAbandonId", System.Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKOutboundCallbackWorkflowAbandon", FieldType = typeof(Guid) });
                CallbackAbandonDestination = RegisterProperty<Guid>(typeof(ChatQueue), new PropertyInfo<Guid>("CallbackAbandonDestination", "CallbackAbandonDestination", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKQueueDestinationAbandon", FieldType = typeof(Guid) });
                CallbackQueueConditionId = RegisterProperty<Guid>(typeof(ChatQueue), new PropertyInfo<Guid>("CallbackQueueConditionId", "CallbackQueueConditionId", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKCallbackQueueCondition", FieldType = typeof(Guid) });
                CallbackQueueConditionData = RegisterProperty<string>(typeof(ChatQueue), new PropertyInfo<string>("CallbackQueueConditionData", "CallbackQueueConditionData", string.Empty, RelationshipTypes.PrivateField) { FieldName = "CallbackQueueConditionData", FieldType = typeof(string) });
                EnableQueueForWebCallbacks = RegisterProperty<bool>(typeof(ChatQueue), new PropertyInfo<Boolean>("EnableQueueForWebCallbacks", "EnableQueueForWebCallbacks", false, RelationshipTypes.PrivateField) { FieldName = "EnableQueueForWebCallbacks", FieldType = typeof(bool) });

                EnableQueueControl = RegisterProperty<Boolean>(typeof(ChatQueue), new PropertyInfo<Boolean>("EnableQueueControl", "EnableQueueControl", false, RelationshipTypes.PrivateField) { FieldName = "EnableQueueControl", FieldType = typeof(Boolean) });
                QueueControlPlanRefId = RegisterProperty<Guid>(typeof(ChatQueue), new PropertyInfo<System.Guid>("QueueControlPlanRefId", "QueueControlPlanRefId", System.Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKQueueControlPlan", FieldType = typeof(System.Guid) });
                QueueControlScheduleRefId = RegisterProperty<Guid>(typeof(ChatQueue), new PropertyInfo<System.Guid>("QueueControlScheduleRefId", "QueueControlScheduleRefId", System.Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKQueueControlSchedule", FieldType = typeof(System.Guid) });
                // The linked PropertyInfo describes a join: this row's Pkey is matched against
                // FKQueue in tblConfig_Attributes_Mitai_Queue, and Recording1DialableNumber is
                // taken from the matching row.
                Recording1Dialable = RegisterProperty<string>(typeof(ChatQueue), new PropertyInfo<string>("Recording1Dialable", "Recording1Dialable", string.Empty, RelationshipTypes.PrivateField) { FieldName = "Recording1Dialable", FieldType = typeof(String), LinkedProperty = new PropertyInfo<string>("Recording1DialableNumber", "Recording1Dialable", RelationshipTypes.PrivateField) { FieldName = "Recording1DialableNumber", FieldType = typeof(String), SecondaryTableName = "tblConfig_Attributes_Mitai_Queue", PrimaryJoinFieldName = "Pkey", SecondaryJoinFieldName = "FKQueue" } });
                FKInQueueRoutingWorkflow = RegisterProperty<Guid>(typeof(ChatQueue), new PropertyInfo<Guid>("FKInQueueRoutingWorkflow", "FKInQueueRoutingWorkflow", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKInQueueRoutingWorkflow", FieldType = typeof(Guid) });
                IsReseizeTimeEnabled = RegisterProperty<bool>(typeof(ChatQueue), new PropertyInfo<bool>("IsReseizeTimeEnabled", "IsReseizeTimeEnabled", false, RelationshipTypes.PrivateField) { FieldName = "IsReseizeTimeEnabled", FieldType = typeof(bool) });
                ReseizeTimerValue = RegisterProperty<TimeSpan>(typeof(ChatQueue), new PropertyInfo<TimeSpan>("ReseizeTimerValue", "ReseizeTimerValue", TimeSpan.Zero, RelationshipTypes.PrivateField) { FieldName = "ReseizeTimerValue", FieldType = typeof(int) });

                #endregion

                #region Common Properties
                // MediaServerName comes from a join. The queue row's FKNode is matched against
                // Pkey of tblEnterpriseConfig_Node, and that node's Name is read.
                MediaServerName = RegisterProperty<string>(typeof(ChatQueue), new PropertyInfo<string>("MediaServerName", "MediaServerName", string.Empty, RelationshipTypes.PrivateField) { FieldName = "MediaServerName", FieldType = typeof(string), LinkedProperty = new PropertyInfo<string>("Name", Resources.Name, RelationshipTypes.PrivateField) { FieldName = "Name", FieldType = typeof(string), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey" } });

                // FKNode is the same field that the linked entries for MediaServerName,
                // MediaServerType and MediaServerFamilyType join on.
                MediaServerRefId = RegisterProperty<Guid>(typeof(ChatQueue), new PropertyInfo<System.Guid>("MediaServerRefId", Resources.MediaServer, System.Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKNode", FieldType = typeof(System.Guid) });
                IsActive = RegisterProperty<bool>(typeof(ChatQueue), new PropertyInfo<bool>("IsActive", Resources.IsActive, false, RelationshipTypes.PrivateField) { FieldName = "isActive", FieldType = typeof(bool) });

                // SiteRefId has an empty FieldName, like the workflow entries above.
                SiteRefId = RegisterProperty<Guid>(typeof(ChatQueue), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty, RelationshipTypes.PrivateField) { FieldName = string.Empty, FieldType = typeof(System.Guid) });

                IsRealTime = RegisterProperty<bool>(typeof(ChatQueue), new PropertyInfo<bool>("IsRealTime", "IsRealTime", false, RelationshipTypes.PrivateField) { FieldName = "IsRealTime", FieldType = typeof(bool) });

                Reporting = RegisterProperty<string>(typeof(ChatQueue), new PropertyInfo<string>("Reporting", Resources.Reporting, string.Empty, RelationshipTypes.PrivateField) { FieldName = "Reporting", FieldType = typeof(string) });
                // ExistsOnMediaServer is stored under the field name ExistsOnPBX.
                ExistsOnMediaServer = RegisterProperty<bool>(typeof(ChatQueue), new PropertyInfo<bool>("ExistsOnMediaServer", "ExistsOnMediaServer", false, RelationshipTypes.PrivateField) { FieldName = "ExistsOnPBX", FieldType = typeof(bool) });
                // Reads FKNodeType from the node row found by joining FKNode to Pkey of
                // tblEnterpriseConfig_Node.
                MediaServerType = RegisterProperty<jaltaRen.Lookup.NodeTypes>(typeof(ChatQueue), new PropertyInfo<jaltaRen.Lookup.NodeTypes>("MediaServerType", "MediaServerType", jaltaRen.Lookup.NodeTypes.Unknown, RelationshipTypes.PrivateField) { FieldName = "MediaServerType", FieldType = typeof(int), LinkedProperty = new PropertyInfo<Lookup.NodeTypes>("FKNodeType", "MediaServerType", RelationshipTypes.PrivateField) { FieldName = "FKNodeType", FieldType = typeof(jaltaRen.Lookup.NodeTypes), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey" } });
                // A two-join chain, with each LinkedProperty nested inside the previous one. The
                // queue's FKNode joins the node table's Pkey to give FKNodeType, which then joins
                // Pkey of tblLookup_NodeType to give FKNodeFamily.
                MediaServerFamilyType = RegisterProperty<jaltaRen.Lookup.NodeFamilies>(typeof(ChatQueue), new PropertyInfo<jaltaRen.Lookup.NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType", Lookup.NodeFamilies.None, RelationshipTypes.PrivateField) { FieldName = "MediaServerFamilyType", FieldType = typeof(int), LinkedProperty = new PropertyInfo<Lookup.NodeFamilies>("FKNodeType", "MediaServerFamilyType", RelationshipTypes.PrivateField) { FieldName = "FKNodeType", FieldType = typeof(jaltaRen.Lookup.NodeFamilies), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey", LinkedProperty = new PropertyInfo<Lookup.NodeFamilies>("FKNodeFamily", "MediaServerFamilyType", RelationshipTypes.PrivateField) { FieldName = "FKNodeFamily", FieldType = typeof(jaltaRen.Lookup.NodeFamilies), SecondaryTableName = "tblLookup_NodeType", PrimaryJoinFieldName = "FKNodeType", SecondaryJoinFieldName = "Pkey" } } });

                // Initialize copies the field names of ID and Name onto the shared QueueBase
                // metadata.
                ID = RegisterProperty<Guid>(typeof(ChatQueue), new PropertyInfo<System.Guid>("ID", "ID", System.Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(System.Guid) });
                Name = RegisterProperty<String>(typeof(ChatQueue), new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.PrivateField) { FieldName = "Name", FieldType = typeof(System.String) });
                Created = RegisterProperty<DateTime>(typeof(ChatQueue), new PropertyInfo<DateTime>("Created", Resources.Created, DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof(System.DateTime) });
                LastModified = RegisterProperty<DateTime>(typeof(ChatQueue), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(System.DateTime) });
                CreatedBy = RegisterProperty<String>(typeof(ChatQueue), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(string) });
                LastModifiedBy = RegisterProperty<String>(typeof(ChatQueue), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(string) });
                #endregion
            }

            /// <summary>
            /// Internal initialization of specific values that will be shared 
            /// for the concrete business object for all of its INSTANCES
            /// </summary>
            internal static void Initialize()
            {
                // Overwrites whatever field names the shared Entity<QueueBase> entries for Name
                // and ID held before. It is called from ChatQueue's static constructor, after this
                // class's static constructor has filled Name and ID.
                Entity<QueueBase>.Properties.Name.FieldName = Name.FieldName;
                Entity<QueueBase>.Properties.ID.FieldName = ID.FieldName;
            }
            #endregion

            #region Properties List ( specific for this concrete business object )
            /// <summary>
            /// Returns the name of the public folder associated with this ChatQueue.
            /// </summary>
            public static Csla.PropertyInfo<string> PublicFolderName;

            /// <summary>
            /// Returns true if a transcript for a closed chat session is to be sent, false otherwise.
            /// </summary>
            public static Csla.PropertyInfo<bool> DeliverTranscript;

            /// <summary>
            /// The email address to mail the transcript to.
            /// </summary>
            public static Csla.PropertyInfo<string> TranscriptAddress;



            /// <summary>
            /// These fields get their names, defaults and field mappings in the static constructor
            /// above. Each is null until that constructor has run.
            /// </summary>
            public static Csla.PropertyInfo<Guid> AttributesId;
            public static Csla.PropertyInfo<Guid> QueueRefId;
            public static Csla.PropertyInfo<string> PublicEmailAddress;
            public static Csla.PropertyInfo<TimeSpan> RequeueTime;
            public static Csla.PropertyInfo<TimeSpan> HoldRequeueTimeOut;
            public static Csla.PropertyInfo<Guid> InterflowQueueRefId;
            public static Csla.PropertyInfo<bool> ResponseEnabled;
            public static Csla.PropertyInfo<String> BackOfficeURL;
            public static Csla.PropertyInfo<int> MaxRouteToAgent;
            public static Csla.PropertyInfo<TimeSpan> InterflowTime;

            public static Csla.PropertyInfo<TimeSpan> NonAvailableRequeueTime;

            public static Csla.PropertyInfo<bool> DeviceIsOk;
            public static Csla.PropertyInfo<bool> InqueueWorkflowHasErrors;
            public static Csla.PropertyInfo<Callflow> InqueueRoutingWorkflowEntity;
            public static Csla.PropertyInfo<bool> InqueueWorkflowHasWarnings;
            public static Csla.PropertyInfo<bool> InqueueWorkflowNoUpiqPortsWarning;
            public static Csla.PropertyInfo<bool> AgentWorkflowHasErrors;
            public static Csla.PropertyInfo<bool> MediaWorkflowHasErrors;
            public static Csla.PropertyInfo<Guid> FKMusicOnHoldPlaylist;
            public static Csla.PropertyInfo<Guid> FKAgentWorkflow;
            public static Csla.PropertyInfo<Guid> FKMediaWorkflow;

            public static Csla.PropertyInfo<Callflow> AgentWorkflow;
            public static Csla.PropertyInfo<Callflow> MediaWorkflow;
            public static Csla.PropertyInfo<bool> AgentWorkflowHasWarnings;
            public static Csla.PropertyInfo<bool> MediaWorkflowHasWarnings;
            public static Csla.PropertyInfo<QueueMemberCollection> Members;

            public static Csla.PropertyInfo<System.TimeSpan> ShortAbandon;
            public static Csla.PropertyInfo<TimeSpan> ShortTalk;
            public static Csla.PropertyInfo<TimeSpan> ServiceLevel;
            public static Csla.PropertyInfo<QueueType> QueueType;
            public static Csla.PropertyInfo<String> Dialable;
            public static Csla.PropertyInfo<int> ServiceLevelGoalPercentage;
            public static Csla.PropertyInfo<Guid> BusinessHoursRefId;
            public static Csla.PropertyInfo<bool> GenerateStatsDuringBusinessHoursOnly;
            public static Csla.PropertyInfo<int> Priority;

            public static Csla.PropertyInfo<TimeSpan> InterflowTimer;
            public static Csla.PropertyInfo<bool> InterflowEnabled;
            public static Csla.PropertyInfo<bool> IsWorkTimerCancelable;
            public static Csla.PropertyInfo<bool> IsClassificationCodeEnabled;
            public static Csla.PropertyInfo<bool> IsWrapUpTimeEnabled;
            public static Csla.PropertyInfo<TimeSpan> WrapUpTimerValue;
            public static Csla.PropertyInfo<bool> InterflowToThisQueueUsesThisQueuesPriority;
            public static Csla.PropertyInfo<string> InterflowDirectoryNumber;
            public static Csla.PropertyInfo<bool> AllowOverflowToInterflowBeforeTimeOut;
            public static Csla.PropertyInfo<string> UnavailableAnswerPointDirectoryNumber;
            public static Csla.PropertyInfo<bool> RealTimeEventsEnabled;
            public static Csla.PropertyInfo<bool> IsMitaiEnabled;
            public static Csla.PropertyInfo<bool> IsWorkTimerIncluded;
            public static Csla.PropertyInfo<Guid> OutboundCallbackWorkflowAbandonId;
            public static Csla.PropertyInfo<Guid> CallbackAbandonDestination;
            public static Csla.PropertyInfo<Guid> CallbackQueueConditionId;
            public static Csla.PropertyInfo<string> CallbackQueueConditionData;
            public static Csla.PropertyInfo<bool> EnableQueueForWebCallbacks;

            public static Csla.PropertyInfo<bool> EnableQueueControl;
            public static Csla.PropertyInfo<Guid> QueueControlPlanRefId;
            public static Csla.PropertyInfo<Guid> QueueControlScheduleRefId;
            public static Csla.PropertyInfo<string> Recording1Dialable;
            public static Csla.PropertyInfo<Guid> FKInQueueRoutingWorkflow;
            public static Csla.PropertyInfo<bool> IsReseizeTimeEnabled;
            public static Csla.PropertyInfo<TimeSpan> ReseizeTimerValue;

            #region Common Properties
            public static Csla.PropertyInfo<string> MediaServerName;
            public static Csla.PropertyInfo<Guid> MediaServerRefId;
            public static Csla.PropertyInfo<bool> IsActive;
            public static Csla.PropertyInfo<Guid> SiteRefId;
            public static Csla.PropertyInfo<bool> IsRealTime;
            public static Csla.PropertyInfo<String> Reporting;
            public static Csla.PropertyInfo<bool> ExistsOnMediaServer;
            public static Csla.PropertyInfo<jaltaRen.Lookup.NodeTypes> MediaServerType;
            public static Csla.PropertyInfo<jaltaRen.Lookup.NodeFamilies> MediaServerFamilyType;


            public static Csla.PropertyInfo<Guid> ID;
            public static Csla.PropertyInfo<string> Name;
            public static Csla.PropertyInfo<DateTime> Created;
            public static Csla.PropertyInfo<DateTime> LastModified;
            public static Csla.PropertyInfo<string> CreatedBy;
            public static Csla.PropertyInfo<string> LastModifiedBy;

            #endregion
            #endregion

            #region Properties Support ( logic )

            /// <summary>
            /// Lazily creates a single ChatQueue through the private constructor. It exists only so
            /// GetAll can read the registered properties from that instance's FieldManager.
            /// </summary>
            private static ChatQueue Local
            {
                get
                {
                    if (local == null)
                    {
                        // Creation happens under the sync lock. Once local has been assigned,
                        // later reads return it without taking the lock.
                        lock (sync)
                        {
                            local = new ChatQueue();
                        }
                    }
                    return local;
                }
            }

            private static ChatQueue local = null;
            /// <summary>
            /// Filled once by GetAll and then reused; it stays null until the first call.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;

            #region Helpers

            /// <summary>
            /// Guards creation of Local. GetAll uses its own lock, lLookupSync, for building the
            /// dictionary.
            /// </summary>
            private static object sync = new object();

            /// <summary>
            /// Provides the IPropertyInfo identified by propertyName
            /// </summary>
            /// <param name="propertyName">The name of the property defined above</param>
            /// <returns>The IPropertyInfo matching propertyName</returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // The lookup uses the dictionary's default comparer, so names are exact and
                // case-sensitive. An unregistered name makes the indexer throw
                // KeyNotFoundException, and a null name throws ArgumentNullException.
                return GetAll()[propertyName];
            }

            private static Object lLookupSync = new Object();

            /// <summary>
            /// Provides a dictionary containing the registered properties by lookup of their names
            /// </summary>
            /// <returns></returns>
            public static System.Collections.Generic.IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                // The whole check-and-build runs under lLookupSync, so concurrent first calls
                // still build the dictionary only once.
                lock (lLookupSync)
                {

                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Keys are each PropertyInfo's Name. Assigning through the indexer means a
                        // later entry with the same name replaces an earlier one instead of
                        // throwing.
                        ChatQueue.Properties.Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                // Returns the shared dictionary itself, so every caller sees the same instance.
                return Properties.mPropInfoLookup;
            }
            #endregion
            #endregion

        }

        #endregion

        /// <summary>
        /// Builds the public chat URL of this queue from the address of its media server.
        /// </summary>
        /// <returns>The public chat URL, or an empty string if no server address is known</returns>
        public string GetPublicURL()
        {
            // With no media server assigned, there is no address to build a URL from.
            if (MediaServerRefId == Guid.Empty)
            {
                return string.Empty;
            }

            // The server is looked up by MediaServerRefId in the list of all media servers known
            // to LookUpManager.
            MediaServerBase lServer = LookUpManager.MediaServersAll[MediaServerRefId];
            // Casting to object makes this a reference null test, so any == operator that
            // MediaServerBase defines is not involved.
            string lAddress = (object)lServer != null ? lServer.IPAddress : string.Empty;
            if (string.IsNullOrEmpty(lAddress))
            {
                return string.Empty;
            }

            // Normalizes the address by lower-casing it, dropping trailing slashes and then
            // dropping a trailing "chat", so that segment is not doubled. For example, "Srv/Chat/"
            // becomes "srv/chat", then "srv/", then "srv", and the result is "srv/chat/" followed
            // by the queue id.
            string lBaseAddress = lAddress.ToLower().TrimEnd('/');
            // Only the last four characters are tested, so any address ending in those letters is
            // shortened the same way.
            if (lBaseAddress.EndsWith("chat"))
            {
                lBaseAddress = lBaseAddress.Remove(lBaseAddress.Length - 4).TrimEnd('/');
            }
            // ID is the queue's Guid, written in Guid's default hyphenated lower-case form.
            return string.Format("{0}/chat/{1}", lBaseAddress, ID);
        }

        /// <summary>
        /// Lets the shared base logic target the chat attribute table instead of another queue
        /// type's table.
        /// </summary>
        protected override string GetAttributeTableName()
        {
            return ChatQueue.cAttributeTableName;
        }

        /// <summary>
        /// Supplies the chat attribute procedure to the shared base save logic.
        /// </summary>
        protected override string GetProcedureName()
        {
            return ChatQueue.cProcedureName;
        }

        #region Abstract method implementation
        /// <summary>
        /// Reads the three chat attributes from the query result through their PropertyInfo
        /// entries. Null strings become empty so the setters' Equals calls keep working, while the
        /// bool is taken as returned. Values go straight into the fields, so loading raises no
        /// change notification.
        /// </summary>
        protected override void LoadChildSpecificExtendedAttributes(IQueryResult aQueryResult)
        {
            mPublicFolderName = aQueryResult.GetField<string>(Properties.PublicFolderName) ?? string.Empty;
            mDeliverTranscript = aQueryResult.GetField<bool>(Properties.DeliverTranscript);
            mTranscriptAddress = aQueryResult.GetField<string>(Properties.TranscriptAddress) ?? string.Empty;
        }

        /// <summary>
        /// Adds the same three chat properties to the query's property dictionary. Any property
        /// added to one of these three overrides must be added to all three, or it will not be
        /// queried, loaded or saved consistently.
        /// </summary>
        protected override void AddChildSpecificExtendedAttributes(Dictionary<string, IPropertyInfo> aQueryProperties)
        {
            AddPropertyTo<string>(aQueryProperties, Properties.PublicFolderName);
            AddPropertyTo<bool>(aQueryProperties, Properties.DeliverTranscript);
            AddPropertyTo<string>(aQueryProperties, Properties.TranscriptAddress);
        }

        /// <summary>
        /// Passes the current values of the three chat properties as parameters of the procedure
        /// named by cProcedureName. Each parameter is identified by its PropertyInfo.
        /// </summary>
        protected override void AddChildSpecificProcedureParameters(IDbWrapper aDbWrapper, IDbCommand aCommand)
        {
            aDbWrapper.AddParamWithValue<string>(aCommand, Properties.PublicFolderName, PublicFolderName);
            aDbWrapper.AddParamWithValue<bool>(aCommand, Properties.DeliverTranscript, DeliverTranscript);
            aDbWrapper.AddParamWithValue<string>(aCommand, Properties.TranscriptAddress, TranscriptAddress);
        }
        #endregion

        #region Business Rules / Common Rules
        /// <summary>
        /// Keeps the base rules and adds two rules on Dialable, whose messages refer to it as the
        /// user name. Priority 1 requires a non-empty value, and priority 2 checks its characters
        /// through CheckChatUserName, so the required check is ordered first.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            ValidationRules.AddRule(UUtil.CommonRules.StringRequired, new RuleArgs(ChatQueue.Properties.Dialable.Name, RuleSeverity.Error)
            {
                Description = String.Format(Resources.Invalid_EmptyField, Resources.Username),
                ErrorMessageCode = "username_required"
            }, 1);

            // The description given here is the initial message. CheckChatUserName replaces it on
            // each run with the message for the branch it takes.
            ValidationRules.AddRule<ChatQueue, RuleArgs>(ChatQueue.CheckChatUserName, new RuleArgs(ChatQueue.Properties.Dialable.Name, RuleSeverity.Error, Resources.ErrorUsernameNotValid) { }, 2);
        }
        #endregion

        #region Abstract Overrides
        /// <summary>
        /// Returns a freshly fetched object instead of refreshing this one, so callers must switch
        /// to the returned queue.
        /// </summary>
        public override QueueBase Reload()
        {
            return ChatQueue.GetByID(base.ID);
        }

        [Browsable(false)]
        public static ChatQueue GetByID(Guid id)
        {
            // Delegates to the shared child fetch in MultimediaQueueBase, typed as ChatQueue.
            return MultimediaQueueBase.GetChildById<ChatQueue>(id);
        }
        #endregion

        #region Validation Rules
        /// <summary>
        /// CSLA rule method: returning false marks Dialable as broken. Before matching, it sets
        /// args.Description and ErrorMessageCode, so the reported message belongs to the branch
        /// that ran.
        /// </summary>
        public static bool CheckChatUserName(ChatQueue target, RuleArgs args)
        {
            // A null target or a null or empty Dialable passes here. Emptiness is reported by the
            // StringRequired rule instead.
            if (target != null && target.Dialable != null && target.Dialable.Length > 0)
            {
                // The pattern depends on the queue's media server. A Cloudlink-enabled server uses
                // the CloudlinkChatUserName pattern, while any other server, or no server at all,
                // uses the ChatUsername pattern.
                IMediaServer lServer = target.GetMediaServer();
                if (lServer != null && lServer.CloudlinkEnabled)
                {
                    args.Description = Resources.ErrorCloudlinkUsernameNotValid;
                    args.ErrorMessageCode = "invalid_characters_in_username";
                    // The pattern text comes from the shared CommonRules table rather than being
                    // written here.
                    Regex lRegex = new Regex(UUtil.CommonRules.RegExRuleArgs.GetPattern(UUtil.CommonRules.RegExPatterns.CloudlinkChatUserName));
                    bool lresult = (!String.IsNullOrEmpty(target.Dialable) && lRegex.IsMatch(target.Dialable));
                    return lresult;
                }
                else
                {
                    args.Description = Resources.ErrorUsernameNotValid;
                    args.ErrorMessageCode = "invalid_characters_in_username";
                    Regex lRegex = new Regex(UUtil.CommonRules.RegExRuleArgs.GetPattern(UUtil.CommonRules.RegExPatterns.ChatUsername));
                    // Regex.IsMatch finds a match anywhere in the input unless the pattern anchors
                    // itself. Whether the whole user name is checked therefore depends on how the
                    // pattern is written.
                    return lRegex.IsMatch(target.Dialable);
                }
            }
            // Reached for a null target or an empty user name; leaves the rule unbroken.
            return true;
        }

        #endregion


    }
}
