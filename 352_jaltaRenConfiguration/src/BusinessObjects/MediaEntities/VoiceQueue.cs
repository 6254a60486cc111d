/*
 * Defines the voice queue business object on the Csla framework. Each queue has two database rows:
 * a queue row written by the base classes, and an attributes row in
 * tblConfig_Attributes_Mitai_Queue with its own AttributesId key that points back to the queue
 * through FKQueue. The nested Properties class registers every property with its column, and the
 * static constructor registers converters for TimeSpan and enum values stored as seconds, strings
 * or ints. Factory methods create or fetch a queue, then load the attributes and validate; a save
 * writes the queue row first and the attributes row afterwards in InsertUpdateQueryPostOp.
 * AddBusinessRules and AddCanWriteRules attach the private static rule methods near the end, which
 * check the recording slots, dialable numbers, timer limits and member counts.
 */
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Common;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
using Range = jaltaRen.Configuration.BusinessObjects.Util.Range;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
	/// <summary>
	/// VoiceQueue(Editable Root).
	/// </summary>
	[Serializable]
	public class VoiceQueue : MiVBQueue
	{
		/// <summary>
		/// Creates a queue with a freshly generated id; all defaulting happens in the overload
		/// below.
		/// </summary>
		public static VoiceQueue New()
		{
			return New(System.Guid.NewGuid());
		}

		/// <summary>
		/// Builds a new queue through the Csla data portal, applies defaults, then validates. The
		/// attributes id is generated here because the attributes row needs its own key, separate
		/// from the queue id; Copy and InsertUpdateQueryPostOp also assign it. Callback abandon
		/// defaults come only from a callback associated with the queue's SiteRefId. The business
		/// hours default is the first schedule in the lookup, so with no schedules
		/// BusinessHoursRefId stays Guid.Empty.
		/// </summary>
		public static VoiceQueue New(System.Guid aId)
		{
			VoiceQueue queue = DataPortal.Create<VoiceQueue>(aId);
			// QueueType is set explicitly to Both, which is also the default registered for the
			// property in the Properties class.
			queue.QueueType = QueueType.Both;
            queue.mAttributesId = System.Guid.NewGuid();
			// GetAssociatedCallback can return null; in that case both callback abandon fields
			// keep their default empty Guid and no error is raised.
			var assCallback = QueueBase.GetAssociatedCallback(queue.SiteRefId);
		    if (assCallback != null)
		    {
                queue.CallbackAbandonDestination = assCallback.QueueIdForCallbackAbandon;
				queue.OutboundCallbackWorkflowAbandonId = assCallback.OutboundCallbackWorfklowIdForAbandon;
      		}
			// FirstOrDefault takes whichever schedule the lookup lists first, with no ordering
			// applied here, so the chosen default depends on the order LookUpManager holds.
			var defaultSchedule = LookUpManager.Schedules.FirstOrDefault();
		    if (defaultSchedule != null)
		    {
		        queue.BusinessHoursRefId = defaultSchedule.ID;
            }
            // Validation runs last so the broken-rule state reflects the defaults just applied,
            // not the bare object returned by the data portal.
            queue.Validate();
			return queue;
		}

		/// <summary>
		/// Each read returns a new, unvalidated instance built with the private constructor instead
		/// of the data portal, so none of the defaults that New applies (queue type, attributes id,
		/// callback fields, schedule) are set.
		/// </summary>
		public static VoiceQueue EmptyQueue
		{
			get { return new VoiceQueue(); }
		}

		/// <summary>
		/// This is 54 minutes 59 seconds, the largest timer value accepted for Elderix media servers.
		/// </summary>
		private readonly TimeSpan cMaxPBXTime = TimeSpan.FromMinutes(54).Add(TimeSpan.FromSeconds(59));
        /// <summary>
        /// Secondary table holding the extended queue attributes. It is the table named in the
        /// extended-attribute load criteria and the SecondaryTableName of the Recording1Dialable
        /// linked property.
        /// </summary>
        private const string cAttributesTable = "tblConfig_Attributes_Mitai_Queue";

        /// <summary>
        /// Static registry of the PropertyInfo objects for VoiceQueue. Each entry pairs a property
        /// name with its display text, default value and database column (FieldName). Where the
        /// stored type differs from the property type, a FieldType is also given, as with TimeSpan
        /// values kept as int seconds or strings. Entries with an empty FieldName, such as the
        /// workflow error flags and the Callflow entities, have no column mapping here. The Local
        /// instance exists only so GetAll can read the registered properties from a field manager.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Lazily created instance, used only as a handle to the field manager in GetAll; it is
            /// never validated or saved.
            /// </summary>
            private static VoiceQueue local;
            /// <summary>
            /// Name-keyed cache that GetAll builds once and every caller then shares.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            /// <summary>
            /// sync guards creation of the Local instance and lLookupSync guards building
            /// mPropInfoLookup, so the two lazy initialisations use separate locks.
            /// </summary>
            private static readonly Object sync = new Object();
            private static readonly Object lLookupSync = new Object();
            /// <summary>
            /// QueueRefId maps to FKQueue, the attributes-table column that points back at the
            /// queue; its getter simply returns ID.
            /// </summary>
            public static PropertyInfo<Guid> QueueRefId = RegisterProperty<Guid>(typeof(VoiceQueue), new PropertyInfo<Guid>("QueueRefId", "QueueRefId", default(Guid), RelationshipTypes.PrivateField) { FieldName = "FKQueue", FieldType = typeof(Guid) });
            /// <summary>
            /// AttributesId and ID both name the column Pkey. They belong to different tables, the
            /// attributes table and the queue table, so the shared column name causes no clash.
            /// </summary>
            public static PropertyInfo<Guid> AttributesId = RegisterProperty<Guid>(typeof(VoiceQueue), new PropertyInfo<Guid>("AttributesId", "AttributesId", default(Guid), RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<bool> UnavailableOutsideScheduleHours = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("UnavailableOutsideScheduleHours", "UnavailableOutsideScheduleHours", false, RelationshipTypes.PrivateField) { FieldName = "QueueUnavailableOutsideScheduleHours", FieldType = typeof(bool) });
            public static PropertyInfo<bool> EnableSynchronization = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("EnableSynchronization", "EnableSynchronization", false, RelationshipTypes.PrivateField) { FieldName = "EnableQueueSyncronization", FieldType = typeof(bool) });
            public static PropertyInfo<Guid> ScheduleRefId = RegisterProperty<Guid>(typeof(VoiceQueue), new PropertyInfo<Guid>("ScheduleRefId", "ScheduleRefId", default(Guid), RelationshipTypes.PrivateField) { FieldName = "FKSchedule", FieldType = typeof(Guid) });
            public static PropertyInfo<bool> RealTimeStatsDuringBusinessHoursOnly = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("RealTimeStatsDuringBusinessHoursOnly", "RealTimeStatsDuringBusinessHoursOnly", false, RelationshipTypes.PrivateField) { FieldName = "RealTimeStatsDuringBusinessHoursOnly", FieldType = typeof(bool) });
            public static PropertyInfo<string> RedirectDestination = RegisterProperty<string>(typeof(VoiceQueue), new PropertyInfo<string>("RedirectDestination", "RedirectDestination", string.Empty, RelationshipTypes.PrivateField) { FieldName = "RedirectDestination", FieldType = typeof(string) });
            public static PropertyInfo<bool> RepeatRecordingEnabled = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("RepeatRecordingEnabled", "RepeatRecordingEnabled", false, RelationshipTypes.PrivateField) { FieldName = "RepeatRecordingEnabled", FieldType = typeof(bool) });
            /// <summary>
            /// The four recording start delays and this repeat interval are TimeSpan properties
            /// with a string FieldType; the static constructor registers ToString and TryParse
            /// converters for exactly these five.
            /// </summary>
            public static PropertyInfo<TimeSpan> RepeatRecordingInterval = RegisterProperty<TimeSpan>(typeof(VoiceQueue), new PropertyInfo<TimeSpan>("RepeatRecordingInterval", "RepeatRecordingInterval", default(TimeSpan), RelationshipTypes.PrivateField) { FieldName = "RepeatRecordingInterval", FieldType = typeof(string) });
            /// <summary>
            /// The DTMF action defaults to PlayRecording and is stored as an int column; the static
            /// constructor registers a cast in each direction for it.
            /// </summary>
            public static PropertyInfo<DtmfReceiverUnavailableAction> DtmfReceiverUnavailableAction = RegisterProperty<DtmfReceiverUnavailableAction>(typeof(VoiceQueue), new PropertyInfo<DtmfReceiverUnavailableAction>("DtmfReceiverUnavailableAction", "DtmfReceiverUnavailableAction", jaltaRen.Configuration.BusinessObjects.MediaEntities.DtmfReceiverUnavailableAction.PlayRecording, RelationshipTypes.PrivateField) { FieldName = "DtmfReceiverUnavailableAction", FieldType = typeof(int) });
            public static PropertyInfo<string> DtmfReceiverUnavailableAnswerPointDialable = RegisterProperty<string>(typeof(VoiceQueue), new PropertyInfo<string>("DtmfReceiverUnavailableAnswerPointDialable", "DtmfReceiverUnavailableAnswerPointDialable", string.Empty, RelationshipTypes.PrivateField) { FieldName = "DtmfReceiverUnavailableAnswerPointDialable", FieldType = typeof(string) });
            /// <summary>
            /// Recording1 through Recording4 form four identical slots of six fields each: dialable
            /// number, start delay, interflow dialing list, release-digit-receiver flag, embedded
            /// music source and alternative dialable. GetRecordingData, the rule methods, the
            /// attribute load and the attribute insert all walk these slots in the same order.
            /// </summary>
            public static PropertyInfo<string> Recording1DialableNumber = RegisterProperty<string>(typeof(VoiceQueue), new PropertyInfo<string>("Recording1DialableNumber", "Recording1DialableNumber", string.Empty, RelationshipTypes.PrivateField) { FieldName = "Recording1DialableNumber", FieldType = typeof(string) });
            public static PropertyInfo<TimeSpan> Recording1StartDelay = RegisterProperty<TimeSpan>(typeof(VoiceQueue), new PropertyInfo<TimeSpan>("Recording1StartDelay", "Recording1StartDelay", default(TimeSpan), RelationshipTypes.PrivateField) { FieldName = "Recording1DelayStartTime", FieldType = typeof(string) });
            public static PropertyInfo<int> Recording1InterflowDialingList = RegisterProperty<int>(typeof(VoiceQueue), new PropertyInfo<int>("Recording1InterflowDialingList", "Recording1InterflowDialingList", 0, RelationshipTypes.PrivateField) { FieldName = "Recording1InterflowDialingList", FieldType = typeof(int) });
            public static PropertyInfo<bool> Recording1ReleaseDigitReceiverAfterRecording = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("Recording1ReleaseDigitReceiverAfterRecording", "Recording1ReleaseDigitReceiverAfterRecording", false, RelationshipTypes.PrivateField) { FieldName = "Recording1ReleaseDigitReceiverAfterRecording", FieldType = typeof(bool) });
            public static PropertyInfo<int> Recording1EmbeddedMusicSource = RegisterProperty<int>(typeof(VoiceQueue), new PropertyInfo<int>("Recording1EmbeddedMusicSource", "Recording1EmbeddedMusicSource", 0, RelationshipTypes.PrivateField) { FieldName = "Recording1EmbeddedMusicSource", FieldType = typeof(int) });
            public static PropertyInfo<string> Recording1AlternativeDialable = RegisterProperty<string>(typeof(VoiceQueue), new PropertyInfo<string>("Recording1AlternativeDialable", "Recording1AlternativeDialable", string.Empty, RelationshipTypes.PrivateField) { FieldName = "Recording1AlternativeDialable", FieldType = typeof(string) });
            public static PropertyInfo<string> Recording2DialableNumber = RegisterProperty<string>(typeof(VoiceQueue), new PropertyInfo<string>("Recording2DialableNumber", "Recording2DialableNumber", string.Empty, RelationshipTypes.PrivateField) { FieldName = "Recording2DialableNumber", FieldType = typeof(string) });
            public static PropertyInfo<TimeSpan> Recording2StartDelay = RegisterProperty<TimeSpan>(typeof(VoiceQueue), new PropertyInfo<TimeSpan>("Recording2StartDelay", "Recording2StartDelay", default(TimeSpan), RelationshipTypes.PrivateField) { FieldName = "Recording2DelayStartTime", FieldType = typeof(string) });
            public static PropertyInfo<int> Recording2InterflowDialingList = RegisterProperty<int>(typeof(VoiceQueue), new PropertyInfo<int>("Recording2InterflowDialingList", "Recording2InterflowDialingList", 0, RelationshipTypes.PrivateField) { FieldName = "Recording2InterflowDialingList", FieldType = typeof(int) });
            public static PropertyInfo<bool> Recording2ReleaseDigitReceiverAfterRecording = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("Recording2ReleaseDigitReceiverAfterRecording", "Recording2ReleaseDigitReceiverAfterRecording", false, RelationshipTypes.PrivateField) { FieldName = "Recording2ReleaseDigitReceiverAfterRecording", FieldType = typeof(bool) });
            public static PropertyInfo<int> Recording2EmbeddedMusicSource = RegisterProperty<int>(typeof(VoiceQueue), new PropertyInfo<int>("Recording2EmbeddedMusicSource", "Recording2EmbeddedMusicSource", 0, RelationshipTypes.PrivateField) { FieldName = "Recording2EmbeddedMusicSource", FieldType = typeof(int) });
            public static PropertyInfo<string> Recording2AlternativeDialable = RegisterProperty<string>(typeof(VoiceQueue), new PropertyInfo<string>("Recording2AlternativeDialable", "Recording2AlternativeDialable", string.Empty, RelationshipTypes.PrivateField) { FieldName = "Recording2AlternativeDialable", FieldType = typeof(string) });
            /// <summary>
            /// Slot 3 fields mirror slots 1 and 2 exactly; only the column names carry the slot
            /// number, and the start delay column again uses the DelayStartTime spelling.
            /// </summary>
            public static PropertyInfo<string> Recording3DialableNumber = RegisterProperty<string>(typeof(VoiceQueue), new PropertyInfo<string>("Recording3DialableNumber", "Recording3DialableNumber", string.Empty, RelationshipTypes.PrivateField) { FieldName = "Recording3DialableNumber", FieldType = typeof(string) });
            public static PropertyInfo<TimeSpan> Recording3StartDelay = RegisterProperty<TimeSpan>(typeof(VoiceQueue), new PropertyInfo<TimeSpan>("Recording3StartDelay", "Recording3StartDelay", default(TimeSpan), RelationshipTypes.PrivateField) { FieldName = "Recording3DelayStartTime", FieldType = typeof(string) });
            public static PropertyInfo<int> Recording3InterflowDialingList = RegisterProperty<int>(typeof(VoiceQueue), new PropertyInfo<int>("Recording3InterflowDialingList", "Recording3InterflowDialingList", 0, RelationshipTypes.PrivateField) { FieldName = "Recording3InterflowDialingList", FieldType = typeof(int) });
            public static PropertyInfo<bool> Recording3ReleaseDigitReceiverAfterRecording = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("Recording3ReleaseDigitReceiverAfterRecording", "Recording3ReleaseDigitReceiverAfterRecording", false, RelationshipTypes.PrivateField) { FieldName = "Recording3ReleaseDigitReceiverAfterRecording", FieldType = typeof(bool) });
            public static PropertyInfo<int> Recording3EmbeddedMusicSource = RegisterProperty<int>(typeof(VoiceQueue), new PropertyInfo<int>("Recording3EmbeddedMusicSource", "Recording3EmbeddedMusicSource", 0, RelationshipTypes.PrivateField) { FieldName = "Recording3EmbeddedMusicSource", FieldType = typeof(int) });
            public static PropertyInfo<string> Recording3AlternativeDialable = RegisterProperty<string>(typeof(VoiceQueue), new PropertyInfo<string>("Recording3AlternativeDialable", "Recording3AlternativeDialable", string.Empty, RelationshipTypes.PrivateField) { FieldName = "Recording3AlternativeDialable", FieldType = typeof(string) });
            public static PropertyInfo<string> Recording4DialableNumber = RegisterProperty<string>(typeof(VoiceQueue), new PropertyInfo<string>("Recording4DialableNumber", "Recording4DialableNumber", string.Empty, RelationshipTypes.PrivateField) { FieldName = "Recording4DialableNumber", FieldType = typeof(string) });
            public static PropertyInfo<TimeSpan> Recording4StartDelay = RegisterProperty<TimeSpan>(typeof(VoiceQueue), new PropertyInfo<TimeSpan>("Recording4StartDelay", "Recording4StartDelay", default(TimeSpan), RelationshipTypes.PrivateField) { FieldName = "Recording4DelayStartTime", FieldType = typeof(string) });
            public static PropertyInfo<int> Recording4InterflowDialingList = RegisterProperty<int>(typeof(VoiceQueue), new PropertyInfo<int>("Recording4InterflowDialingList", "Recording4InterflowDialingList", 0, RelationshipTypes.PrivateField) { FieldName = "Recording4InterflowDialingList", FieldType = typeof(int) });
            public static PropertyInfo<bool> Recording4ReleaseDigitReceiverAfterRecording = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("Recording4ReleaseDigitReceiverAfterRecording", "Recording4ReleaseDigitReceiverAfterRecording", false, RelationshipTypes.PrivateField) { FieldName = "Recording4ReleaseDigitReceiverAfterRecording", FieldType = typeof(bool) });
            public static PropertyInfo<int> Recording4EmbeddedMusicSource = RegisterProperty<int>(typeof(VoiceQueue), new PropertyInfo<int>("Recording4EmbeddedMusicSource", "Recording4EmbeddedMusicSource", 0, RelationshipTypes.PrivateField) { FieldName = "Recording4EmbeddedMusicSource", FieldType = typeof(int) });
            public static PropertyInfo<string> Recording4AlternativeDialable = RegisterProperty<string>(typeof(VoiceQueue), new PropertyInfo<string>("Recording4AlternativeDialable", "Recording4AlternativeDialable", string.Empty, RelationshipTypes.PrivateField) { FieldName = "Recording4AlternativeDialable", FieldType = typeof(string) });
            /// <summary>
            /// The workflow error and warning flags, the Callflow entities and Members carry an
            /// empty FieldName, so they take no part in this class's column mapping. Their Callflow
            /// and QueueMemberCollection defaults are created with Activator.CreateInstance when
            /// this static class initialises.
            /// </summary>
            public static PropertyInfo<bool> InqueueWorkflowHasErrors = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("InqueueWorkflowHasErrors", "", false, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<Callflow> InqueueRoutingWorkflowEntity = RegisterProperty<Callflow>(typeof(VoiceQueue), new PropertyInfo<Callflow>("InqueueRoutingWorkflowEntity", "", Activator.CreateInstance(typeof(Callflow)) as Callflow, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(Callflow) });
            public static PropertyInfo<bool> InqueueWorkflowHasWarnings = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("InqueueWorkflowHasWarnings", "", false, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(bool) });
            /// <summary>
            /// The two missing-ports warning flags take their friendly name from Resources; the
            /// other workflow flags use an empty friendly name.
            /// </summary>
            public static PropertyInfo<bool> InqueueWorkflowNoUpiqPortsWarning = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("InqueueWorkflowNoUpiqPortsWarning", Resources.InqueueWorkflowNoUpiqPortsWarning, false, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<bool> AgentWorkflowHasErrors = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("AgentWorkflowHasErrors", "", false, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<bool> MediaWorkflowHasErrors = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("MediaWorkflowHasErrors", "", false, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<Guid> FKMusicOnHoldPlaylist = RegisterProperty<Guid>(typeof(VoiceQueue), new PropertyInfo<Guid>("FKMusicOnHoldPlaylist", "FKMusicOnHoldPlaylist", default(Guid), RelationshipTypes.PrivateField) { FieldName = "FKMusicOnHoldPlaylist", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> FKAgentWorkflow = RegisterProperty<Guid>(typeof(VoiceQueue), new PropertyInfo<Guid>("FKAgentWorkflow", "FKAgentWorkflow", default(Guid), RelationshipTypes.PrivateField) { FieldName = "FKAgentWorkflow", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> FKMediaWorkflow = RegisterProperty<Guid>(typeof(VoiceQueue), new PropertyInfo<Guid>("FKMediaWorkflow", "FKMediaWorkflow", default(Guid), RelationshipTypes.PrivateField) { FieldName = "FKMediaWorkflow", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> FKHPiQWorkflow = RegisterProperty<Guid>(typeof(VoiceQueue), new PropertyInfo<Guid>("FKHPiQWorkflow", "FKHPiQWorkflow", default(Guid), RelationshipTypes.PrivateField) { FieldName = "FKHPiQWorkflow", FieldType = typeof(Guid) });
            public static PropertyInfo<Callflow> HPiQWorkflowEntity = RegisterProperty<Callflow>(typeof(VoiceQueue), new PropertyInfo<Callflow>("HPiQWorkflowEntity", "", Activator.CreateInstance(typeof(Callflow)) as Callflow, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(Callflow) });
            public static PropertyInfo<bool> HPiQWorkflowHasErrors = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("HPiQWorkflowHasErrors", "", false, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<bool> HPiQWorkflowHasWarnings = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("HPiQWorkflowHasWarnings", "", false, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<bool> HPiQWorkflowNoHPiQPortsWarning = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("HPiQWorkflowNoHPiQPortsWarning", Resources.HPiQWorkflowNoHPiQPortsWarning, false, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<Callflow> AgentWorkflow = RegisterProperty<Callflow>(typeof(VoiceQueue), new PropertyInfo<Callflow>("AgentWorkflow", "", Activator.CreateInstance(typeof(Callflow)) as Callflow, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(Callflow) });
            public static PropertyInfo<Callflow> MediaWorkflow = RegisterProperty<Callflow>(typeof(VoiceQueue), new PropertyInfo<Callflow>("MediaWorkflow", "", Activator.CreateInstance(typeof(Callflow)) as Callflow, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(Callflow) });
            public static PropertyInfo<bool> AgentWorkflowHasWarnings = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("AgentWorkflowHasWarnings", "", false, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<bool> MediaWorkflowHasWarnings = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("MediaWorkflowHasWarnings", "", false, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<QueueMemberCollection> Members = RegisterProperty<QueueMemberCollection>(typeof(VoiceQueue), new PropertyInfo<QueueMemberCollection>("Members", "", Activator.CreateInstance(typeof(QueueMemberCollection)) as QueueMemberCollection, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(QueueMemberCollection) });
            /// <summary>
            /// ShortAbandon, ShortTalk, ServiceLevel, InterflowTimer and WrapUpTimerValue are
            /// TimeSpans stored as whole seconds in int columns; their conversion is registered in
            /// the static constructor.
            /// </summary>
            public static PropertyInfo<TimeSpan> ShortAbandon = RegisterProperty<TimeSpan>(typeof(VoiceQueue), new PropertyInfo<TimeSpan>("ShortAbandon", Resources.ShortAbandon, default(TimeSpan), RelationshipTypes.PrivateField) { FieldName = "Short_Abd", FieldType = typeof(int) });
            public static PropertyInfo<TimeSpan> ShortTalk = RegisterProperty<TimeSpan>(typeof(VoiceQueue), new PropertyInfo<TimeSpan>("ShortTalk", Resources.ShortTalk, default(TimeSpan), RelationshipTypes.PrivateField) { FieldName = "Short_Talk", FieldType = typeof(int) });
            public static PropertyInfo<TimeSpan> ServiceLevel = RegisterProperty<TimeSpan>(typeof(VoiceQueue), new PropertyInfo<TimeSpan>("ServiceLevel", Resources.ServiceLevel, default(TimeSpan), RelationshipTypes.PrivateField) { FieldName = "Service_Level", FieldType = typeof(int) });
            public static PropertyInfo<QueueType> QueueType = RegisterProperty<QueueType>(typeof(VoiceQueue), new PropertyInfo<QueueType>("QueueType", "QueueType", jaltaRen.Framework.ContactCenterManagement.Interfaces.QueueType.Both, RelationshipTypes.PrivateField) { FieldName = "QueueType", FieldType = typeof(int) });
            public static PropertyInfo<string> Dialable = RegisterProperty<string>(typeof(VoiceQueue), new PropertyInfo<string>("Dialable", Resources.Dialable, string.Empty, RelationshipTypes.PrivateField) { FieldName = "Dialable", FieldType = typeof(string) });
            /// <summary>
            /// ServiceLevelGoalPercentage is an int property over a short column.
            /// </summary>
            public static PropertyInfo<int> ServiceLevelGoalPercentage = RegisterProperty<int>(typeof(VoiceQueue), new PropertyInfo<int>("ServiceLevelGoalPercentage", Resources.ServiceLevelGoalPercentage, 0, RelationshipTypes.PrivateField) { FieldName = "ServiceLevelGoalPercentage", FieldType = typeof(short) });
            public static PropertyInfo<Guid> BusinessHoursRefId = RegisterProperty<Guid>(typeof(VoiceQueue), new PropertyInfo<Guid>("BusinessHoursRefId", "BusinessHoursRefId", default(Guid), RelationshipTypes.PrivateField) { FieldName = "FKBusinessHourProfileForRealTimeAndReporting", FieldType = typeof(Guid) });
            public static PropertyInfo<bool> GenerateStatsDuringBusinessHoursOnly = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("GenerateStatsDuringBusinessHoursOnly", "GenerateStatsDuringBusinessHoursOnly", false, RelationshipTypes.PrivateField) { FieldName = "GenerateRealTimeStatsDuringBusHoursOnly", FieldType = typeof(bool) });
            public static PropertyInfo<int> Priority = RegisterProperty<int>(typeof(VoiceQueue), new PropertyInfo<int>("Priority", "Priority", 0, RelationshipTypes.PrivateField) { FieldName = "Priority", FieldType = typeof(int) });
            public static PropertyInfo<TimeSpan> InterflowTimer = RegisterProperty<TimeSpan>(typeof(VoiceQueue), new PropertyInfo<TimeSpan>("InterflowTimer", "InterflowTimer", default(TimeSpan), RelationshipTypes.PrivateField) { FieldName = "InterflowTimeSeconds", FieldType = typeof(int) });
            public static PropertyInfo<bool> InterflowEnabled = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("InterflowEnabled", "InterflowEnabled", false, RelationshipTypes.PrivateField) { FieldName = "InterflowEnabled", FieldType = typeof(bool) });
            /// <summary>
            /// Several properties sit over columns with different names. For example,
            /// IsWorkTimerCancelable uses ClassificationCodeCancelsWorkTimer,
            /// IsClassificationCodeEnabled uses IsClassificationCodeMandatory, and
            /// InterflowToThisQueueUsesThisQueuesPriority uses Interflow. The FieldName, not the
            /// property name, is the column.
            /// </summary>
            public static PropertyInfo<bool> IsWorkTimerCancelable = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("IsWorkTimerCancelable", "IsWorkTimerCancelable", false, RelationshipTypes.PrivateField) { FieldName = "ClassificationCodeCancelsWorkTimer", FieldType = typeof(bool) });
            public static PropertyInfo<bool> IsClassificationCodeEnabled = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("IsClassificationCodeEnabled", "IsClassificationCodeEnabled", false, RelationshipTypes.PrivateField) { FieldName = "IsClassificationCodeMandatory", FieldType = typeof(bool) });
            public static PropertyInfo<bool> IsWrapUpTimeEnabled = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("IsWrapUpTimeEnabled", "IsWrapUpTimeEnabled", false, RelationshipTypes.PrivateField) { FieldName = "IsWrapUpTimeEnabled", FieldType = typeof(bool) });
            public static PropertyInfo<TimeSpan> WrapUpTimerValue = RegisterProperty<TimeSpan>(typeof(VoiceQueue), new PropertyInfo<TimeSpan>("WrapUpTimerValue", "WrapUpTimerValue", default(TimeSpan), RelationshipTypes.PrivateField) { FieldName = "WrapUpTimerValue", FieldType = typeof(int) });
            public static PropertyInfo<bool> InterflowToThisQueueUsesThisQueuesPriority = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("InterflowToThisQueueUsesThisQueuesPriority", "InterflowToThisQueueUsesThisQueuesPriority", false, RelationshipTypes.PrivateField) { FieldName = "Interflow", FieldType = typeof(bool) });
            public static PropertyInfo<string> InterflowDirectoryNumber = RegisterProperty<string>(typeof(VoiceQueue), new PropertyInfo<string>("InterflowDirectoryNumber", "InterflowDirectoryNumber", string.Empty, RelationshipTypes.PrivateField) { FieldName = "InterflowDirectoryNumber", FieldType = typeof(string) });
            public static PropertyInfo<bool> AllowOverflowToInterflowBeforeTimeOut = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("AllowOverflowToInterflowBeforeTimeOut" , "AllowOverflowToInterflowBeforeTimeOut", false, RelationshipTypes.PrivateField) { FieldName = "AllowOverflowToInterflowBeforeTimeOut", FieldType = typeof(bool) });
            public static PropertyInfo<string> UnavailableAnswerPointDirectoryNumber = RegisterProperty<string>(typeof(VoiceQueue), new PropertyInfo<string>("UnavailableAnswerPointDirectoryNumber", "UnavailableAnswerPointDirectoryNumber", string.Empty, RelationshipTypes.PrivateField) { FieldName = "UnavailableAnswerPointDirectoryNumber", FieldType = typeof(string) });
            public static PropertyInfo<bool> RealTimeEventsEnabled = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("RealTimeEventsEnabled", "RealTimeEventsEnabled", false, RelationshipTypes.PrivateField) { FieldName = "RealTimeEventsEnabled", FieldType = typeof(bool) });
            public static PropertyInfo<bool> IsMitaiEnabled = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("IsMitaiEnabled", "IsMitaiEnabled", false, RelationshipTypes.PrivateField) { FieldName = "IsEnabledForMitai", FieldType = typeof(bool) });
            public static PropertyInfo<bool> IsWorkTimerIncluded = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("IsWorkTimerIncluded", "IsWorkTimerIncluded", false, RelationshipTypes.PrivateField) { FieldName = "IncludeWorkTimer", FieldType = typeof(bool) });
            /// <summary>
            /// The two callback abandon references are the ones New fills from the site's
            /// associated callback; both are Guid columns prefixed FK.
            /// </summary>
            public static PropertyInfo<Guid> OutboundCallbackWorkflowAbandonId = RegisterProperty<Guid>(typeof(VoiceQueue), new PropertyInfo<Guid>("OutboundCallbackWorkflowAbandonId", "OutboundCallbackWorkflowAbandonId", default(Guid), RelationshipTypes.PrivateField) { FieldName = "FKOutboundCallbackWorkflowAbandon", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> CallbackAbandonDestination = RegisterProperty<Guid>(typeof(VoiceQueue), new PropertyInfo<Guid>("CallbackAbandonDestination", "CallbackAbandonDestination", default(Guid), RelationshipTypes.PrivateField) { FieldName = "FKQueueDestinationAbandon", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> CallbackQueueConditionId = RegisterProperty<Guid>(typeof(VoiceQueue), new PropertyInfo<Guid>("CallbackQueueConditionId", "CallbackQueueConditionId", default(Guid), RelationshipTypes.PrivateField) { FieldName = "FKCallbackQueueCondition", FieldType = typeof(Guid) });
            public static PropertyInfo<string> CallbackQueueConditionData = RegisterProperty<string>(typeof(VoiceQueue), new PropertyInfo<string>("CallbackQueueConditionData", "CallbackQueueConditionData", string.Empty, RelationshipTypes.PrivateField) { FieldName = "CallbackQueueConditionData", FieldType = typeof(string) });
            public static PropertyInfo<bool> EnableQueueForWebCallbacks = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("EnableQueueForWebCallbacks", "EnableQueueForWebCallbacks", false, RelationshipTypes.PrivateField) { FieldName = "EnableQueueForWebCallbacks", FieldType = typeof(bool) });
            public static PropertyInfo<bool> EnableQueueControl = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("EnableQueueControl", "EnableQueueControl", false, RelationshipTypes.PrivateField) { FieldName = "EnableQueueControl", FieldType = typeof(bool) });
            /// <summary>
            /// The queue control plan and schedule references are written as NULL in the attributes
            /// row when they are Guid.Empty.
            /// </summary>
            public static PropertyInfo<Guid> QueueControlPlanRefId = RegisterProperty<Guid>(typeof(VoiceQueue), new PropertyInfo<Guid>("QueueControlPlanRefId", "QueueControlPlanRefId", default(Guid), RelationshipTypes.PrivateField) { FieldName = "FKQueueControlPlan", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> QueueControlScheduleRefId = RegisterProperty<Guid>(typeof(VoiceQueue), new PropertyInfo<Guid>("QueueControlScheduleRefId", "QueueControlScheduleRefId", default(Guid), RelationshipTypes.PrivateField) { FieldName = "FKQueueControlSchedule", FieldType = typeof(Guid) });
            /// <summary>
            /// Recording1Dialable has a LinkedProperty that reads Recording1DialableNumber from the
            /// attributes table. The join matches the queue's Pkey to the attributes FKQueue, so
            /// the value can be resolved across both tables.
            /// </summary>
            public static PropertyInfo<string> Recording1Dialable = RegisterProperty<string>(typeof(VoiceQueue), new PropertyInfo<string>("Recording1Dialable", "Recording1Dialable", string.Empty, RelationshipTypes.PrivateField) {FieldName = "Recording1Dialable", FieldType = typeof(string), LinkedProperty = new PropertyInfo<string>("Recording1DialableNumber", "Recording1Dialable", RelationshipTypes.PrivateField) { FieldName = "Recording1DialableNumber", FieldType = typeof(string), SecondaryTableName = cAttributesTable, PrimaryJoinFieldName = "Pkey", SecondaryJoinFieldName = "FKQueue"  }} );
            public static PropertyInfo<Guid> FKInQueueRoutingWorkflow = RegisterProperty<Guid>(typeof(VoiceQueue), new PropertyInfo<Guid>("FKInQueueRoutingWorkflow", "FKInQueueRoutingWorkflow", default(Guid), RelationshipTypes.PrivateField) { FieldName = "FKInQueueRoutingWorkflow", FieldType = typeof(Guid) });
            public static PropertyInfo<bool> IsReseizeTimeEnabled = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("IsReseizeTimeEnabled", "IsReseizeTimeEnabled", false, RelationshipTypes.PrivateField) { FieldName = "IsReseizeTimeEnabled", FieldType = typeof(bool) });
            public static PropertyInfo<TimeSpan> ReseizeTimerValue = RegisterProperty<TimeSpan>(typeof(VoiceQueue), new PropertyInfo<TimeSpan>("ReseizeTimerValue", "ReseizeTimerValue", default(TimeSpan), RelationshipTypes.PrivateField) { FieldName = "ReseizeTimerValue", FieldType = typeof(int) });
            /// <summary>
            /// MediaServerName comes through a join from the queue's FKNode to
            /// tblEnterpriseConfig_Node.Pkey, taking that node's Name column.
            /// </summary>
            public static PropertyInfo<string> MediaServerName = RegisterProperty<string>(typeof(VoiceQueue), new PropertyInfo<string>("MediaServerName", "MediaServerName", string.Empty, RelationshipTypes.PrivateField) { FieldName = "MediaServerName", FieldType = typeof(string), LinkedProperty = new PropertyInfo<string>("Name", Resources.Name, RelationshipTypes.PrivateField) { FieldName = "Name", FieldType = typeof(string), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey" } });
            public static PropertyInfo<Guid> MediaServerRefId = RegisterProperty<Guid>(typeof(VoiceQueue), new PropertyInfo<Guid>("MediaServerRefId", Resources.MediaServer, default(Guid), RelationshipTypes.PrivateField) { FieldName = "FKNode", FieldType = typeof(Guid) });
            public static PropertyInfo<bool> IsActive = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("IsActive", Resources.IsActive, false, RelationshipTypes.PrivateField) { FieldName = "isActive", FieldType = typeof(bool) });
            /// <summary>
            /// SiteRefId has an empty FieldName, yet New reads it to find the associated callback,
            /// so it needs a value before that lookup can match anything.
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(VoiceQueue), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, default(Guid), RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(Guid) });
            public static PropertyInfo<bool> IsRealTime = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("IsRealTime", "IsRealTime", false, RelationshipTypes.PrivateField) { FieldName = "IsRealTime", FieldType = typeof(bool) });
            public static PropertyInfo<string> Reporting = RegisterProperty<string>(typeof(VoiceQueue), new PropertyInfo<string>("Reporting", Resources.Reporting, string.Empty, RelationshipTypes.PrivateField) { FieldName = "Reporting", FieldType = typeof(string) });
            public static PropertyInfo<bool> ExistsOnMediaServer = RegisterProperty<bool>(typeof(VoiceQueue), new PropertyInfo<bool>("ExistsOnMediaServer", "ExistsOnMediaServer", false, RelationshipTypes.PrivateField) { FieldName = "ExistsOnPBX", FieldType = typeof(bool) });
            /// <summary>
            /// MediaServerType is read as FKNodeType from the node row that the queue's FKNode
            /// joins to.
            /// </summary>
            public static PropertyInfo<NodeTypes> MediaServerType = RegisterProperty<NodeTypes>(typeof(VoiceQueue), new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType", NodeTypes.Unknown, RelationshipTypes.PrivateField) { FieldName = "MediaServerType", FieldType = typeof(int), LinkedProperty = new PropertyInfo<NodeTypes>("FKNodeType", "MediaServerType", RelationshipTypes.PrivateField) { FieldName = "FKNodeType", FieldType = typeof(NodeTypes), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey" } });
            /// <summary>
            /// MediaServerFamilyType chains two joins. The first goes from the queue's FKNode to
            /// the node table's Pkey to get FKNodeType. The second goes from that FKNodeType to
            /// tblLookup_NodeType's Pkey to get FKNodeFamily.
            /// </summary>
            public static PropertyInfo<NodeFamilies> MediaServerFamilyType = RegisterProperty<NodeFamilies>(typeof(VoiceQueue), new PropertyInfo<NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType", NodeFamilies.Unknown, RelationshipTypes.PrivateField) { FieldName = "MediaServerFamilyType", FieldType = typeof(int), LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeType", "MediaServerFamilyType", RelationshipTypes.PrivateField) { FieldName = "FKNodeType", FieldType = typeof(NodeFamilies), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey", LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeFamily", "MediaServerFamilyType", RelationshipTypes.PrivateField) { FieldName = "FKNodeFamily", FieldType = typeof(NodeFamilies), SecondaryTableName = "tblLookup_NodeType", PrimaryJoinFieldName = "FKNodeType", SecondaryJoinFieldName = "Pkey" } } });
            /// <summary>
            /// The column names of ID and Name are copied onto the QueueBase registry by
            /// Initialize.
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(VoiceQueue), new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(VoiceQueue), new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.PrivateField) { FieldName = "Name", FieldType = typeof(string) });
            /// <summary>
            /// The four audit fields are also bound into the attributes row insert, so both rows
            /// get the queue's creation and modification values.
            /// </summary>
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(VoiceQueue), new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime), RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(VoiceQueue), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime), RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(VoiceQueue), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(VoiceQueue), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(string) });

            /// <summary>
            /// Creates the helper instance on first use with the private constructor, so no data
            /// portal call or defaulting takes place.
            /// </summary>
            static VoiceQueue Local
            {
                get
                {
                    if (local == null)
                        lock (sync)
                        {
                            local = new VoiceQueue();
                        }
                    return local;
                }
            }

            /// <summary>
            /// Copies this class's Name and ID column names onto the shared QueueBase property
            /// registry, so base-class code that addresses those properties uses the VoiceQueue
            /// columns. The static constructor calls this before QueueBase.Properties.Initialize.
            /// </summary>
            internal static void Initialize()
            {
                Entity<QueueBase>.Properties.Name.FieldName = Name.FieldName;
                Entity<QueueBase>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Looks up one PropertyInfo by property name in the cached dictionary; an unknown name
            /// throws KeyNotFoundException from the dictionary indexer.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Builds the name-to-PropertyInfo map once, under lLookupSync, from the properties
            /// registered with the Local instance's field manager. Because it assigns through the
            /// indexer, a repeated name keeps the last registration instead of throwing. The
            /// returned dictionary is the cached object itself, so callers share one instance.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Reading Local here may create the helper instance on the first call.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                return mPropInfoLookup;
            }
        }

		/// <summary>
		/// Runs once, before the first use of VoiceQueue. The two Initialize calls come first so
		/// column names are in place before anything else touches the registries. Converters are
		/// then registered with the shared PropertyConverter for the five timers, the DTMF enum and
		/// the five string-stored TimeSpans.
		/// </summary>
		static VoiceQueue()
		{
			VoiceQueue.Properties.Initialize();
			QueueBase.Properties.Initialize();
            PropertyConverter converter = PropertyConverter.GetInstance();

            // Each timer is written by casting TotalSeconds to int, which drops any fraction: 90.7
            // seconds is stored as 90 and read back as 00:01:30.
            converter.Register<TimeSpan, int>(Properties.ShortAbandon, t => (int)t.TotalSeconds, i => TimeSpan.FromSeconds(i));
            converter.Register<TimeSpan, int>(Properties.ShortTalk, t => (int)t.TotalSeconds, i => TimeSpan.FromSeconds(i));
            converter.Register<TimeSpan, int>(Properties.ServiceLevel, t => (int)t.TotalSeconds, i => TimeSpan.FromSeconds(i));
            converter.Register<TimeSpan, int>(Properties.InterflowTimer, t => (int)t.TotalSeconds, i => TimeSpan.FromSeconds(i));
            converter.Register<TimeSpan, int>(Properties.WrapUpTimerValue, t => (int)t.TotalSeconds, i => TimeSpan.FromSeconds(i));
            // The DTMF action is stored as its underlying int and cast back on read; an int with
            // no named member is kept as is.
            converter.Register<DtmfReceiverUnavailableAction, int>(Properties.DtmfReceiverUnavailableAction, i => (int)i, i => (DtmfReceiverUnavailableAction)i);
            // A 2 minute 5 second value is written as 00:02:05. TryParse leaves the out value at
            // TimeSpan.Zero when parsing fails, so an empty or unreadable stored string loads as a
            // zero delay instead of throwing.
            converter.Register<TimeSpan, string>(Properties.RepeatRecordingInterval, i => i.ToString(), i => { TimeSpan t; TimeSpan.TryParse(i, out t); return t; });
            converter.Register<TimeSpan, string>(Properties.Recording1StartDelay, i => i.ToString(), i => { TimeSpan t; TimeSpan.TryParse(i, out t); return t; });
            converter.Register<TimeSpan, string>(Properties.Recording2StartDelay, i => i.ToString(), i => { TimeSpan t; TimeSpan.TryParse(i, out t); return t; });
            converter.Register<TimeSpan, string>(Properties.Recording3StartDelay, i => i.ToString(), i => { TimeSpan t; TimeSpan.TryParse(i, out t); return t; });
            converter.Register<TimeSpan, string>(Properties.Recording4StartDelay, i => i.ToString(), i => { TimeSpan t; TimeSpan.TryParse(i, out t); return t; });
        }

        #region Syncronization

        /// <summary>
        /// Identifies this queue for media synchronization by four values: the QueueBase table
        /// name, the Dialable number as a named key, the queue ID and the owning media server ID.
        /// </summary>
        public override MediaSync.MediaEntityID MediaEntityID()
        {
            return new MediaSync.MediaEntityID(QueueBase.TableName, new KeyValuePair<string, string>("Dialable", Dialable), ID, MediaServerRefId);
        }

        #endregion 

		#region Constructors

		/// <summary>
		/// Private so that outside code builds queues through the factory methods; EmptyQueue and
		/// Properties.Local also use it.
		/// </summary>
		private VoiceQueue()
		{
			/* Require use of factory method */
		}

		/// <summary>
		/// Forwards the id to the base constructor; visible only inside this assembly.
		/// </summary>
		internal VoiceQueue(System.Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Forwards the query result row and the child flag to the base constructor; no extra work
		/// is done here.
		/// </summary>
		public VoiceQueue(IQueryResult aResult, bool aIsChild)
			: base(aResult, aIsChild)
		{
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read-only and always equal to ID. It supplies the attributes row's FKQueue value and the
        /// where-clause key when attributes are loaded.
        /// </summary>
        [PropertyMetadata("FKQueue")]
        [Browsable(false)]
        public Guid QueueRefId
        {
            get { return this.ID; }
        }

        /// <summary>
        /// Excluded from Csla's n-level undo, so cancelling an edit does not restore an earlier
        /// attributes id. There is no setter; the value changes only in New, Copy,
        /// LoadExtendedAttributesFromResult and InsertUpdateQueryPostOp.
        /// </summary>
        [NotUndoable]
        private Guid mAttributesId;
        [PropertyMetadata("Pkey")]
        [Browsable(false)]
        public Guid AttributesId
        {
            get { return this.mAttributesId; }
        }

        /// <summary>
        /// Each attributes-table property below follows one pattern. It has a private backing
        /// field, a PropertyMetadata attribute naming the column, and Browsable(false) to hide it
        /// from property grids. Its setter passes the field by ref, with its Properties entry, to
        /// SetPropertyValue. LoadExtendedAttributesFromResult writes the backing fields directly,
        /// bypassing these setters.
        /// </summary>
        private bool mUnavailableOutsideScheduleHours;
        [PropertyMetadata("QueueUnavailableOutsideScheduleHours")]
        [Browsable(false)]
        public bool UnavailableOutsideScheduleHours
        {
            get { return this.mUnavailableOutsideScheduleHours; }
            set { this.SetPropertyValue(ref this.mUnavailableOutsideScheduleHours, value, Properties.UnavailableOutsideScheduleHours); }
        }

        private bool mEnableSynchronization;
        [PropertyMetadata("EnableQueueSyncronization")]
        [Browsable(false)]
        public bool EnableSynchronization
        {
            get { return this.mEnableSynchronization; }
            set { this.SetPropertyValue(ref this.mEnableSynchronization, value, Properties.EnableSynchronization); }
        }

        /// <summary>
        /// When ScheduleRefId is Guid.Empty it is saved as NULL in the attributes row rather than
        /// as an empty Guid.
        /// </summary>
        private Guid mScheduleRefId;
        [PropertyMetadata("FKSchedule")]
        [Browsable(false)]
        public Guid ScheduleRefId
        {
            get { return this.mScheduleRefId; }
            set { this.SetPropertyValue(ref this.mScheduleRefId, value, Properties.ScheduleRefId); }
        }

        private bool mRealTimeStatsDuringBusinessHoursOnly;
        [PropertyMetadata("RealTimeStatsDuringBusinessHoursOnly")]
        [Browsable(false)]
        public bool RealTimeStatsDuringBusinessHoursOnly
        {
            get { return this.mRealTimeStatsDuringBusinessHoursOnly; }
            set { this.SetPropertyValue(ref this.mRealTimeStatsDuringBusinessHoursOnly, value, Properties.RealTimeStatsDuringBusinessHoursOnly); }
        }

        /// <summary>
        /// A null RedirectDestination is written as NULL; an empty string is written as given.
        /// </summary>
        private string mRedirectDestination;
        [PropertyMetadata("RedirectDestination")]
        [Browsable(false)]
        public string RedirectDestination
        {
            get { return this.mRedirectDestination; }
            set { this.SetPropertyValue(ref this.mRedirectDestination, value, Properties.RedirectDestination); }
        }

        /// <summary>
        /// When this flag is on, CheckRecordingRepeatingFieldDurationValid requires a non-zero
        /// RepeatRecordingInterval; the two properties are linked both ways, so changing either
        /// rechecks the rule.
        /// </summary>
        private bool mRepeatRecordingEnabled;
        [PropertyMetadata("RepeatRecordingEnabled")]
        [Browsable(false)]
        public bool RepeatRecordingEnabled
        {
            get { return this.mRepeatRecordingEnabled; }
            set
            {
                this.SetPropertyValue(ref this.mRepeatRecordingEnabled, value, Properties.RepeatRecordingEnabled);
            }
        }

        /// <summary>
        /// Stored in a string column although the property is a TimeSpan; the FieldType here agrees
        /// with the string FieldType in the registration. Its value must also be 54 whole minutes
        /// or less.
        /// </summary>
        private TimeSpan mRepeatRecordingInterval;
        [PropertyMetadata("RepeatRecordingInterval", FieldType = typeof(string))]
        [Browsable(false)]
        public TimeSpan RepeatRecordingInterval
        {
            get { return this.mRepeatRecordingInterval; }
            set
            {
                this.SetPropertyValue(ref this.mRepeatRecordingInterval, value, Properties.RepeatRecordingInterval);
            }
        }

        /// <summary>
        /// The action decides what the answer point below must hold: with Divert the answer point
        /// must be set, and with any other action it must be empty.
        /// </summary>
        private DtmfReceiverUnavailableAction mDtmfReceiverUnavailableAction;
        [PropertyMetadata("DtmfReceiverUnavailableAction", FieldType = typeof(int))]
        [Browsable(false)]
        public DtmfReceiverUnavailableAction DtmfReceiverUnavailableAction
        {
            get { return this.mDtmfReceiverUnavailableAction; }
            set
            {
                this.SetPropertyValue(ref this.mDtmfReceiverUnavailableAction, value, Properties.DtmfReceiverUnavailableAction);
            }
        }

        /// <summary>
        /// Checked by CheckDtmfActionDialable, which runs again when either this value or the
        /// action changes, because the two are bidirectional dependent properties.
        /// </summary>
        private string mDtmfReceiverUnavailableAnswerPointDialable;
        [PropertyMetadata("DtmfReceiverUnavailableAnswerPointDialable")]
        [Browsable(false)]
        public string DtmfReceiverUnavailableAnswerPointDialable
        {
            get { return this.mDtmfReceiverUnavailableAnswerPointDialable; }
            set
            {
                SetPropertyValue(ref this.mDtmfReceiverUnavailableAnswerPointDialable, value, Properties.DtmfReceiverUnavailableAnswerPointDialable);
            }
        }


        /// <summary>
        /// Slot 1 dialable number. Slots must be filled from the front:
        /// CheckRecordingDialableSequence fails if a later slot has a number while an earlier one
        /// is empty. IsRadEnabledOnQueue is true as soon as any slot's number is set.
        /// </summary>
        private string mRecording1DialableNumber;
        [PropertyMetadata("Recording1DialableNumber")]
        [Browsable(false)]
        public string Recording1DialableNumber
        {
            get { return this.mRecording1DialableNumber; }
            set
            {
                SetPropertyValue(ref this.mRecording1DialableNumber, value, Properties.Recording1DialableNumber);
            }
        }

        /// <summary>
        /// A non-zero start delay requires this slot's dialable number, and the delay may not
        /// exceed 54 whole minutes; both rules are keyed to this property.
        /// </summary>
        private TimeSpan mRecording1StartDelay;
        [PropertyMetadata("Recording1DelayStartTime", FieldType = typeof(string))]
        [Browsable(false)]
        public TimeSpan Recording1StartDelay
        {
            get { return this.mRecording1StartDelay; }
            set
            {
                SetPropertyValue(ref this.mRecording1StartDelay, value, Properties.Recording1StartDelay);
            }
        }

        /// <summary>
        /// Stored and loaded as a plain int; no validation rule in this class looks at the dialing
        /// list.
        /// </summary>
        private int mRecording1InterflowDialingList;
        [PropertyMetadata("Recording1InterflowDialingList")]
        [Browsable(false)]
        public int Recording1InterflowDialingList
        {
            get { return this.mRecording1InterflowDialingList; }
            set
            {
                SetPropertyValue(ref this.mRecording1InterflowDialingList, value, Properties.Recording1InterflowDialingList);
            }
        }

        /// <summary>
        /// Stored and loaded as a plain bool; no rule in this class reads it.
        /// </summary>
        private bool mRecording1ReleaseDigitReceiverAfterRecording;
        [PropertyMetadata("Recording1ReleaseDigitReceiverAfterRecording")]
        [Browsable(false)]
        public bool Recording1ReleaseDigitReceiverAfterRecording
        {
            get { return this.mRecording1ReleaseDigitReceiverAfterRecording; }
            set
            {
                SetPropertyValue(ref this.mRecording1ReleaseDigitReceiverAfterRecording, value, Properties.Recording1ReleaseDigitReceiverAfterRecording);
            }
        }

        /// <summary>
        /// A non-zero embedded music source cannot be combined with an alternative dialable in the
        /// same slot; zero counts as no music source.
        /// </summary>
        private int mRecording1EmbeddedMusicSource;
        [PropertyMetadata("Recording1EmbeddedMusicSource")]
        [Browsable(false)]
        public int Recording1EmbeddedMusicSource
        {
            get { return this.mRecording1EmbeddedMusicSource; }
            set
            {
                SetPropertyValue(ref this.mRecording1EmbeddedMusicSource, value, Properties.Recording1EmbeddedMusicSource);
            }
        }

        /// <summary>
        /// An alternative dialable requires this slot's dialable number. In addition, if the slot's
        /// dialable number matches a known hunt group or extension, that entry must be on this
        /// queue's media server.
        /// </summary>
        private string mRecording1AlternativeDialable;
        [PropertyMetadata("Recording1AlternativeDialable")]
        [Browsable(false)]
        public string Recording1AlternativeDialable
        {
            get { return this.mRecording1AlternativeDialable; }
            set
            {
                SetPropertyValue(ref this.mRecording1AlternativeDialable, value, Properties.Recording1AlternativeDialable);
            }
        }

        /// <summary>
        /// Slot 2 repeats every field and rule of slot 1, with its own columns and with 2 appended
        /// to each rule's description.
        /// </summary>
        private string mRecording2DialableNumber;
        [PropertyMetadata("Recording2DialableNumber")]
        [Browsable(false)]
        public string Recording2DialableNumber
        {
            get { return this.mRecording2DialableNumber; }
            set
            {
                SetPropertyValue(ref this.mRecording2DialableNumber, value, Properties.Recording2DialableNumber);
            }
        }

        /// <summary>
        /// As with slot 1, this delay is kept in a string column named with DelayStartTime and
        /// converted by the static constructor's TryParse converter.
        /// </summary>
        private TimeSpan mRecording2StartDelay;
        [PropertyMetadata("Recording2DelayStartTime", FieldType = typeof(string))]
        [Browsable(false)]
        public TimeSpan Recording2StartDelay
        {
            get { return this.mRecording2StartDelay; }
            set
            {
                SetPropertyValue(ref this.mRecording2StartDelay, value, Properties.Recording2StartDelay);
            }
        }

        private int mRecording2InterflowDialingList;
        [PropertyMetadata("Recording2InterflowDialingList")]
        [Browsable(false)]
        public int Recording2InterflowDialingList
        {
            get { return this.mRecording2InterflowDialingList; }
            set
            {
                SetPropertyValue(ref this.mRecording2InterflowDialingList, value, Properties.Recording2InterflowDialingList);
            }
        }

        private bool mRecording2ReleaseDigitReceiverAfterRecording;
        [PropertyMetadata("Recording2ReleaseDigitReceiverAfterRecording")]
        [Browsable(false)]
        public bool Recording2ReleaseDigitReceiverAfterRecording
        {
            get { return this.mRecording2ReleaseDigitReceiverAfterRecording; }
            set
            {
                SetPropertyValue(ref this.mRecording2ReleaseDigitReceiverAfterRecording, value, Properties.Recording2ReleaseDigitReceiverAfterRecording);
            }
        }

        private int mRecording2EmbeddedMusicSource;
        [PropertyMetadata("Recording2EmbeddedMusicSource")]
        [Browsable(false)]
        public int Recording2EmbeddedMusicSource
        {
            get { return this.mRecording2EmbeddedMusicSource; }
            set
            {
                SetPropertyValue(ref this.mRecording2EmbeddedMusicSource, value, Properties.Recording2EmbeddedMusicSource);
            }
        }

        private string mRecording2AlternativeDialable;
        [PropertyMetadata("Recording2AlternativeDialable")]
        [Browsable(false)]
        public string Recording2AlternativeDialable
        {
            get { return this.mRecording2AlternativeDialable; }
            set
            {
                SetPropertyValue(ref this.mRecording2AlternativeDialable, value, Properties.Recording2AlternativeDialable);
            }
        }

        /// <summary>
        /// Slot 3 dialable number. It can only be set once slots 1 and 2 both have numbers, or the
        /// sequence rule fails.
        /// </summary>
        private string mRecording3DialableNumber;
        [PropertyMetadata("Recording3DialableNumber")]
        [Browsable(false)]
        public string Recording3DialableNumber
        {
            get { return this.mRecording3DialableNumber; }
            set
            {
                SetPropertyValue(ref this.mRecording3DialableNumber, value, Properties.Recording3DialableNumber);
            }
        }

        private TimeSpan mRecording3StartDelay;
        [PropertyMetadata("Recording3DelayStartTime", FieldType = typeof(string))]
        [Browsable(false)]
        public TimeSpan Recording3StartDelay
        {
            get { return this.mRecording3StartDelay; }
            set
            {
                SetPropertyValue(ref this.mRecording3StartDelay, value, Properties.Recording3StartDelay);
            }
        }

        private int mRecording3InterflowDialingList;
        [PropertyMetadata("Recording3InterflowDialingList")]
        [Browsable(false)]
        public int Recording3InterflowDialingList
        {
            get { return this.mRecording3InterflowDialingList; }
            set
            {
                SetPropertyValue(ref this.mRecording3InterflowDialingList, value, Properties.Recording3InterflowDialingList);
            }
        }

        private bool mRecording3ReleaseDigitReceiverAfterRecording;
        [PropertyMetadata("Recording3ReleaseDigitReceiverAfterRecording")]
        [Browsable(false)]
        public bool Recording3ReleaseDigitReceiverAfterRecording
        {
            get { return this.mRecording3ReleaseDigitReceiverAfterRecording; }
            set
            {
                SetPropertyValue(ref this.mRecording3ReleaseDigitReceiverAfterRecording, value, Properties.Recording3ReleaseDigitReceiverAfterRecording);
            }
        }

        private int mRecording3EmbeddedMusicSource;
        [PropertyMetadata("Recording3EmbeddedMusicSource")]
        [Browsable(false)]
        public int Recording3EmbeddedMusicSource
        {
            get { return this.mRecording3EmbeddedMusicSource; }
            set
            {
                SetPropertyValue(ref this.mRecording3EmbeddedMusicSource, value, Properties.Recording3EmbeddedMusicSource);
            }
        }

        private string mRecording3AlternativeDialable;
        [PropertyMetadata("Recording3AlternativeDialable")]
        [Browsable(false)]
        public string Recording3AlternativeDialable
        {
            get { return this.mRecording3AlternativeDialable; }
            set
            {
                SetPropertyValue(ref this.mRecording3AlternativeDialable, value, Properties.Recording3AlternativeDialable);
            }
        }

        /// <summary>
        /// Slot 4 dialable number. CheckRecordingDialableSequence starts its backward walk from
        /// this value.
        /// </summary>
        private string mRecording4DialableNumber;
        [PropertyMetadata("Recording4DialableNumber")]
        [Browsable(false)]
        public string Recording4DialableNumber
        {
            get { return this.mRecording4DialableNumber; }
            set
            {
                SetPropertyValue(ref this.mRecording4DialableNumber, value, Properties.Recording4DialableNumber);
            }
        }

        /// <summary>
        /// Slot 4 start delay, checked like the other slots against its own dialable number and the
        /// 54 minute limit.
        /// </summary>
        private TimeSpan mRecording4StartDelay;
        [PropertyMetadata("Recording4DelayStartTime", FieldType = typeof(string))]
        [Browsable(false)]
        public TimeSpan Recording4StartDelay
        {
            get { return this.mRecording4StartDelay; }
            set
            {
                SetPropertyValue(ref this.mRecording4StartDelay, value, Properties.Recording4StartDelay);
            }
        }

        private int mRecording4InterflowDialingList;
        [PropertyMetadata("Recording4InterflowDialingList")]
        [Browsable(false)]
        public int Recording4InterflowDialingList
        {
            get { return this.mRecording4InterflowDialingList; }
            set
            {
                SetPropertyValue(ref this.mRecording4InterflowDialingList, value, Properties.Recording4InterflowDialingList);
            }
        }

        private bool mRecording4ReleaseDigitReceiverAfterRecording;
        [PropertyMetadata("Recording4ReleaseDigitReceiverAfterRecording")]
        [Browsable(false)]
        public bool Recording4ReleaseDigitReceiverAfterRecording
        {
            get { return this.mRecording4ReleaseDigitReceiverAfterRecording; }
            set
            {
                SetPropertyValue(ref this.mRecording4ReleaseDigitReceiverAfterRecording, value, Properties.Recording4ReleaseDigitReceiverAfterRecording);
            }
        }

        private int mRecording4EmbeddedMusicSource;
        [PropertyMetadata("Recording4EmbeddedMusicSource")]
        [Browsable(false)]
        public int Recording4EmbeddedMusicSource
        {
            get { return this.mRecording4EmbeddedMusicSource; }
            set
            {
                SetPropertyValue(ref this.mRecording4EmbeddedMusicSource, value, Properties.Recording4EmbeddedMusicSource);
            }
        }

        private string mRecording4AlternativeDialable;
        [PropertyMetadata("Recording4AlternativeDialable")]
        [Browsable(false)]
        public string Recording4AlternativeDialable
        {
            get { return this.mRecording4AlternativeDialable; }
            set
            {
                SetPropertyValue(ref this.mRecording4AlternativeDialable, value, Properties.Recording4AlternativeDialable);
            }
        }

		#endregion

		#region Factory Methods

		/// <summary>
		/// Fetches by id without memberships, passing -1 as the membership page size.
		/// </summary>
		public static VoiceQueue GetByID(Guid id)
		{
            return GetByID(id, false, -1);
		}

		/// <summary>
		/// Fetches the queue row through the Csla data portal, then loads the attributes row and
		/// validates. Both steps run before the not-found check, so a missing id still goes through
		/// them on an empty object. The method returns null when the fetch flagged no results or
		/// left ID at Guid.Empty.
		/// </summary>
		public static VoiceQueue GetByID(Guid id, bool includeMemberships, int membershipPageSize)
		{
            var queue = DataPortal.Fetch<VoiceQueue>(new EntityMembershipCriteria(id, includeMemberships, membershipPageSize));
            queue.LoadExtendedAttributes();
            queue.Validate();
			if (queue.mFetchWithNoResults || queue.ID == System.Guid.Empty)
				return null;
			return queue;
		}
        #endregion

        #region QueueConditionCollections

        /// <summary>
        /// Builds a fresh collection holding one condition: statistic MTOT greater than or equal to
        /// the string "1", sequence number 1, combined with And. A new collection is returned on
        /// every call, so callers may change it without affecting others.
        /// </summary>
        public static QueueConditionCollection GetCallbackAbandonQueueConditions()
        {
            QueueConditionCollection queueConditions = new QueueConditionCollection();
            QueueCondition condition = new QueueCondition
            {
                DecisionType = CombinationOperator.And,
                SequenceNumber = 1,
                StatType = eQueueStatType.MTOT,
                Operator = eOperator.GreaterThanOrEqual,
                ValueToEvaluate = "1"
            };
            queueConditions.Add(condition);
            return queueConditions;
        }

        #endregion

        /// <summary>
        /// Packs the four recording slots into QueueRecordingData objects in slot order 1 to 4. The
        /// list always has four entries, empty slots included, and CheckRecordingDialableSequence
        /// relies on that order when it reverses it.
        /// </summary>
        public IList<QueueRecordingData> GetRecordingData()
        {
            return new List<QueueRecordingData>
                       {
                           new QueueRecordingData(Recording1DialableNumber,
                                              Recording1StartDelay,
                                              Recording1InterflowDialingList,
                                              Recording1ReleaseDigitReceiverAfterRecording,
                                              Recording1EmbeddedMusicSource,
                                              Recording1AlternativeDialable),
                           new QueueRecordingData(Recording2DialableNumber,
                                              Recording2StartDelay,
                                              Recording2InterflowDialingList,
                                              Recording2ReleaseDigitReceiverAfterRecording,
                                              Recording2EmbeddedMusicSource,
                                              Recording2AlternativeDialable),
                            new QueueRecordingData(Recording3DialableNumber,
                                              Recording3StartDelay,
                                              Recording3InterflowDialingList,
                                              Recording3ReleaseDigitReceiverAfterRecording,
                                              Recording3EmbeddedMusicSource,
                                              Recording3AlternativeDialable),
                            new QueueRecordingData(Recording4DialableNumber,
                                              Recording4StartDelay,
                                              Recording4InterflowDialingList,
                                              Recording4ReleaseDigitReceiverAfterRecording,
                                              Recording4EmbeddedMusicSource,
                                              Recording4AlternativeDialable)
                       };
        }

        /// <summary>
        /// True when at least one of the four slot dialable numbers is non-null and non-empty;
        /// alternative dialables, delays and music sources are not considered.
        /// </summary>
        public bool IsRadEnabledOnQueue()
        {
            return !string.IsNullOrEmpty(Recording1DialableNumber) ||
                   !string.IsNullOrEmpty(Recording2DialableNumber) ||
                   !string.IsNullOrEmpty(Recording3DialableNumber) ||
                   !string.IsNullOrEmpty(Recording4DialableNumber);
        }

        /// <summary>
        /// Copies through the base, then gives the copy a new attributes id. Saving the copy then
        /// inserts its own attributes row with a fresh Pkey instead of reusing the original's.
        /// </summary>
        public override IEntity Copy()
        {
            // Do default copy first
            VoiceQueue retQueue = (VoiceQueue)base.Copy();
            // Force a new extended attributes guid
            retQueue.mAttributesId = System.Guid.NewGuid();
            return retQueue;
        }

		#region Override

        /// <summary>
        /// Re-fetches by ID through GetByID, so the result is a new object with attributes loaded
        /// and validation run; it is null if the row no longer exists.
        /// </summary>
        public override QueueBase Reload()
        {
            return GetByID(ID);
        }

        /// <summary>
        /// After the base work, if NonMembers reports fewer total records than one page, that total
        /// is replaced with the number of items actually held. With a page size of 50, a total of
        /// 12 with 10 items held becomes 10, while a total of 120 is left alone.
        /// </summary>
        public override void OnBeforeSave()
        {
            base.OnBeforeSave();
            if (NonMembers.TotalNumberOfRecords < PagingStateHelper.PageSize)
            {
                NonMembers.TotalNumberOfRecords = NonMembers.Count;
            }
        }

        /// <summary>
        /// Runs validation again after the base save handling, so the broken rules match the saved
        /// state.
        /// </summary>
        public override void OnAfterSave(QueueBase updatedItem)
        {
            base.OnAfterSave(updatedItem);
            Validate();
        }

        /// <summary>
        /// Adds two rules to the base write rules. Dialable gets the WriteOnce rule from
        /// CommonRules, and DisableRealTimeControls is added without a property name and decides by
        /// aArgs.PropertyName.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();
            this.AddCanWriteRule(QueueBase.Properties.Dialable, CommonRules.WriteOnce<QueueBase>);
            this.AddCanWriteRule(DisableRealTimeControls);
        }

        /// <summary>
        /// Registers the validation rules after the base set. Each AddRule call passes a rule
        /// method, its arguments (property, severity, description, ErrorMessageCode) and a trailing
        /// priority value. Each AddDependentProperty call makes a change to the first property
        /// recheck the rules on the second; when the third argument is true, the link also runs the
        /// other way.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // The reporting number must be P followed by exactly three digits; see
            // CheckReportingNumber.
            ValidationRules.AddRule<IMediaEntity, RuleArgs>(CheckReportingNumber, new RuleArgs(Properties.Reporting.Name, RuleSeverity.Error), 5);
            // Dialable is checked against a 1 to 7 digit range built by
            // CommonRules.DialableValidator. CheckDialable skips this check for multimedia media
            // servers.
            var dialableArgs = CommonRules.DialableValidator(Properties.Dialable.Name, Resources.ErrorDialable7Digits, new Range(1, 7));
            dialableArgs.ErrorMessageCode = "dialable_number_can_be_from_1_to_7_digits";
            ValidationRules.AddRule<IMediaEntity, RuleArgs>(CheckDialable, dialableArgs, 6);
            // The member count rule targets MembersPropertyName; CheckMemberCount replaces the
            // description with text matching the media server type.
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckMemberCount, new RuleArgs(MembersPropertyName, RuleSeverity.Error) { Description = Resources.ErrorMembers, ErrorMessageCode = "no_associated_members" }, 5);
            // InterflowTimer and each member's OverflowTime are capped at cMaxPBXTime, 54:59 or
            // 3299 seconds, but only for servers that MediaSyncUtil.IsElderix accepts.
            ValidationRules.AddRule<VoiceQueue, CommonRules.MaxValueRuleArgs<TimeSpan>>(CheckMaximumTime, new CommonRules.MaxValueRuleArgs<TimeSpan>(Properties.InterflowTimer.Name, cMaxPBXTime, RuleSeverity.Error, Resources.ErrorInterflowTimerOverflow) { ErrorMessageCode = "interflow_timeout_cannot_exceed_54:59" }, 3);
            ValidationRules.AddRule<VoiceQueue, CommonRules.MaxValueRuleArgs<TimeSpan>>(CheckMemberOverflowTime, new CommonRules.MaxValueRuleArgs<TimeSpan>("OverflowTime", cMaxPBXTime, RuleSeverity.Error, Resources.ErrorOverflowTimerOverflow) { ErrorMessageCode = "overflow_timeout_cannot_exceed_54:59" }, 3);
            // RealTimeEventsEnabled is checked at Warning severity, so an active queue on its
            // media server with events off is flagged without being recorded as an error.
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckRealTimeEventsEnabled,
                new RuleArgs(Properties.RealTimeEventsEnabled.Name, RuleSeverity.Warning) { RuleIdentifier = "Path Real Time Events Enabled" }, 2);
            // Interflow being enabled requires a non-zero timer. The two properties are linked
            // both ways, so editing either one rechecks this rule.
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckInterflowEnabled,
                new RuleArgs(Properties.InterflowEnabled.Name, RuleSeverity.Error) { Description = Resources.ErrorInterflowEnabledWithNoTime, ErrorMessageCode = "interflow_timeout_must_be_set_if_interflow_enabled" }, 3);
            ValidationRules.AddDependentProperty(Properties.InterflowEnabled, Properties.InterflowTimer, true);
            // The dialable number and the interflow directory number must differ; the rule is
            // keyed to the interflow number.
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(VerifyDialableAndInterflowDnDifferent, 
                new RuleArgs(Properties.InterflowDirectoryNumber.Name, RuleSeverity.Error) { Description = Resources.DialableAndInterflowDnMustBeDifferent, ErrorMessageCode = "dialable_number_and_interflow_must_be_different" }, 3);
            // The unavailable answer point may be empty; otherwise it must pass the 1 to 7 digit
            // validator.
            var unavailableAnswerPointArgs = CommonRules.DialableValidator(Properties.UnavailableAnswerPointDirectoryNumber.Name, Resources.ErrorInvalidUnavailableAnswerPointDN, new Range(1, 7));
            unavailableAnswerPointArgs.ErrorMessageCode = "unavailable_answer_point_can_be_from_1_to_7_digits";
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(VerifyUnavailableAnswerPointDirectoryNumber, unavailableAnswerPointArgs, 2);
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(VerifyDialableAndUnavailableDnDifferent,
                new RuleArgs(Properties.UnavailableAnswerPointDirectoryNumber.Name, RuleSeverity.Error) { Description = Resources.DialableAndUnavailabeDnMustBeDifferent, ErrorMessageCode = "dialable_number_and_unavailable_answer_point_must_be_different" }, 3);
            // Each start delay rule's description is the shared resource text followed by two
            // spaces and the slot number. Each delay depends on its slot's dialable number, so
            // clearing the number rechecks the delay.
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckRecording1StartDelay,
                new RuleArgs(Properties.Recording1StartDelay, RuleSeverity.Error) { Description = Resources.ErrorRecordingStartDelayRequiresDialable + "  " + 1, ErrorMessageCode = "recording1_start_delay_requires_dialable" }, 6);
            ValidationRules.AddDependentProperty(Properties.Recording1DialableNumber, Properties.Recording1StartDelay);
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckRecording2StartDelay,
                new RuleArgs(Properties.Recording2StartDelay, RuleSeverity.Error) { Description = Resources.ErrorRecordingStartDelayRequiresDialable + "  " + 2, ErrorMessageCode = "recording2_start_delay_requires_dialable" }, 6);
            ValidationRules.AddDependentProperty(Properties.Recording2DialableNumber, Properties.Recording2StartDelay);
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckRecording3StartDelay,
                new RuleArgs(Properties.Recording3StartDelay, RuleSeverity.Error) { Description = Resources.ErrorRecordingStartDelayRequiresDialable + "  " + 3, ErrorMessageCode = "recording3_start_delay_requires_dialable" }, 6);
            ValidationRules.AddDependentProperty(Properties.Recording3DialableNumber, Properties.Recording3StartDelay);
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckRecording4StartDelay,
                new RuleArgs(Properties.Recording4StartDelay, RuleSeverity.Error) { Description = Resources.ErrorRecordingStartDelayRequiresDialable + "  " + 4, ErrorMessageCode = "recording4_start_delay_requires_dialable" }, 6);
            ValidationRules.AddDependentProperty(Properties.Recording4DialableNumber, Properties.Recording4StartDelay);
            // Alternative dialable rules get priority 7 and depend on their slot's number, so
            // setting or clearing a slot number rechecks the slot's alternative.
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckRecording1AlternativeDialable,
                new RuleArgs(Properties.Recording1AlternativeDialable, RuleSeverity.Error) { Description = Resources.ErrorRecordingAlternativeRequiresDialable + "  " + 1, ErrorMessageCode = "recording_alternative1_requires_dialable" }, 7);
            ValidationRules.AddDependentProperty(Properties.Recording1DialableNumber, Properties.Recording1AlternativeDialable);
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckRecording2AlternativeDialable,
                new RuleArgs(Properties.Recording2AlternativeDialable, RuleSeverity.Error) { Description = Resources.ErrorRecordingAlternativeRequiresDialable + "  " + 2, ErrorMessageCode = "recording_alternative2_requires_dialable" }, 7);
            ValidationRules.AddDependentProperty(Properties.Recording2DialableNumber, Properties.Recording2AlternativeDialable);
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckRecording3AlternativeDialable,
                new RuleArgs(Properties.Recording3AlternativeDialable, RuleSeverity.Error) { Description = Resources.ErrorRecordingAlternativeRequiresDialable + "  " + 3, ErrorMessageCode = "recording_alternative3_requires_dialable" }, 7);
            ValidationRules.AddDependentProperty(Properties.Recording3DialableNumber, Properties.Recording3AlternativeDialable);
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckRecording4AlternativeDialable,
                new RuleArgs(Properties.Recording4AlternativeDialable, RuleSeverity.Error) { Description = Resources.ErrorRecordingAlternativeRequiresDialable + "  " + 4, ErrorMessageCode = "recording_alternative4_requires_dialable" }, 7);
            ValidationRules.AddDependentProperty(Properties.Recording4DialableNumber, Properties.Recording4AlternativeDialable);
            // The sequence rule is attached to Recording1DialableNumber, so the six bidirectional
            // links below make a change to any slot number recheck it.
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckRecordingDialableSequence,
                new RuleArgs(Properties.Recording1DialableNumber, RuleSeverity.Error) { Description = Resources.ErrorRecordingDialableSequence, ErrorMessageCode = "recording_dialables_must_be_in_sequence" }, 8);
            // Cross property relationships. Adding these so on recording field change they recheck the sequencing.
            ValidationRules.AddDependentProperty(Properties.Recording1DialableNumber, Properties.Recording2DialableNumber, true);
            ValidationRules.AddDependentProperty(Properties.Recording1DialableNumber, Properties.Recording3DialableNumber, true);
            ValidationRules.AddDependentProperty(Properties.Recording1DialableNumber, Properties.Recording4DialableNumber, true);
            ValidationRules.AddDependentProperty(Properties.Recording2DialableNumber, Properties.Recording3DialableNumber, true);
            ValidationRules.AddDependentProperty(Properties.Recording2DialableNumber, Properties.Recording4DialableNumber, true);
            ValidationRules.AddDependentProperty(Properties.Recording3DialableNumber, Properties.Recording4DialableNumber, true);
            // The DTMF rule is attached to the answer point, and the bidirectional link with the
            // action makes it rerun when either one changes.
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckDtmfActionDialable,
                new RuleArgs(Properties.DtmfReceiverUnavailableAnswerPointDialable, RuleSeverity.Error) { Description = Resources.ErrorDtmfActionDialable, ErrorMessageCode = "dtmf_unavailable_answer_point_must_be_set" }, 9);
            ValidationRules.AddDependentProperty(Properties.DtmfReceiverUnavailableAction, Properties.DtmfReceiverUnavailableAnswerPointDialable, true);
            // The dual audio source rules are attached to each slot's music source and linked both
            // ways with that slot's alternative dialable.
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckRecording1DualAudioSource,
                new RuleArgs(Properties.Recording1EmbeddedMusicSource, RuleSeverity.Error) { Description = Resources.ErrorDualAudioSource + "  " + 1, ErrorMessageCode = "embedded_music_source_and_alt_dialable1_cannot_both_be_set" }, 10);
            ValidationRules.AddDependentProperty(Properties.Recording1EmbeddedMusicSource, Properties.Recording1AlternativeDialable, true);
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckRecording2DualAudioSource,
                new RuleArgs(Properties.Recording2EmbeddedMusicSource, RuleSeverity.Error) { Description = Resources.ErrorDualAudioSource + "  " + 2, ErrorMessageCode = "embedded_music_source_and_alt_dialable2_cannot_both_be_set" }, 10);
            ValidationRules.AddDependentProperty(Properties.Recording2EmbeddedMusicSource, Properties.Recording2AlternativeDialable, true);
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckRecording3DualAudioSource,
                new RuleArgs(Properties.Recording3EmbeddedMusicSource, RuleSeverity.Error) { Description = Resources.ErrorDualAudioSource + "  " + 3, ErrorMessageCode = "embedded_music_source_and_alt_dialable3_cannot_both_be_set" }, 10);
            ValidationRules.AddDependentProperty(Properties.Recording3EmbeddedMusicSource, Properties.Recording3AlternativeDialable, true);
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckRecording4DualAudioSource,
                new RuleArgs(Properties.Recording4EmbeddedMusicSource, RuleSeverity.Error) { Description = Resources.ErrorDualAudioSource + "  " + 4, ErrorMessageCode = "embedded_music_source_and_alt_dialable4_cannot_both_be_set" }, 10);
            ValidationRules.AddDependentProperty(Properties.Recording4EmbeddedMusicSource, Properties.Recording4AlternativeDialable, true);
            // These duration rules use a 54 whole-minute limit, which is tighter than the 54:59
            // cMaxPBXTime used for the interflow and overflow timers.
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckRecordingField1DurationValid,
                new RuleArgs(Properties.Recording1StartDelay, RuleSeverity.Error) { Description = Resources.RecordingDelayGreater54Minutes, ErrorMessageCode = "recording1_start_delay_must_be_54_mins_or_less" }, 11);
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckRecordingField2DurationValid,
                new RuleArgs(Properties.Recording2StartDelay, RuleSeverity.Error) { Description = Resources.RecordingDelayGreater54Minutes, ErrorMessageCode = "recording2_start_delay_must_be_54_mins_or_less" }, 11);
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckRecordingField3DurationValid,
                new RuleArgs(Properties.Recording3StartDelay, RuleSeverity.Error) { Description = Resources.RecordingDelayGreater54Minutes, ErrorMessageCode = "recording3_start_delay_must_be_54_mins_or_less" }, 11);
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckRecordingField4DurationValid,
                new RuleArgs(Properties.Recording4StartDelay, RuleSeverity.Error) { Description = Resources.RecordingDelayGreater54Minutes, ErrorMessageCode = "recording4_start_delay_must_be_54_mins_or_less" }, 11);
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckRecordingFieldRepeatDurationValid,
                new RuleArgs(Properties.RepeatRecordingInterval, RuleSeverity.Error) { Description = Resources.RecordingDelayGreater54Minutes, ErrorMessageCode = "repeat_recording_interval_duration_must_be_54_mins_or_less" }, 11);
            // Requires a non-zero repeat interval whenever repeat recording is enabled; the
            // bidirectional link below reruns it when the flag changes.
            ValidationRules.AddRule<VoiceQueue, RuleArgs>(CheckRecordingRepeatingFieldDurationValid,
                new RuleArgs(Properties.RepeatRecordingInterval, RuleSeverity.Error) { Description = Resources.RecordingDelayForRepeatingMustBeSet, ErrorMessageCode = "repeat_recording_interval_required" }, 12);
            ValidationRules.AddDependentProperty(Properties.RepeatRecordingInterval, Properties.RepeatRecordingEnabled, true);
        }

		#endregion

		#region Extended Attributes

        /// <summary>
        /// Describes the attributes row for the base loader: each extended property keyed by name,
        /// read from tblConfig_Attributes_Mitai_Queue where FKQueue equals this ID. AttributesId is
        /// in the list, so its Pkey comes back into mAttributesId through
        /// LoadExtendedAttributesFromResult.
        /// </summary>
        protected override DataProviderCriteria GetExtendedAttributesCriteria()
        {
            var lPropertyInfoDictionary = new Dictionary<string, IPropertyInfo>();
            AddPropertyTo<System.Guid>(lPropertyInfoDictionary, Properties.AttributesId);
            AddPropertyTo<System.Guid>(lPropertyInfoDictionary, Properties.QueueRefId);
            AddPropertyTo<bool>(lPropertyInfoDictionary, Properties.UnavailableOutsideScheduleHours);
            AddPropertyTo<bool>(lPropertyInfoDictionary, Properties.EnableSynchronization);
            AddPropertyTo<System.Guid>(lPropertyInfoDictionary, Properties.ScheduleRefId);
            AddPropertyTo<bool>(lPropertyInfoDictionary, Properties.EnableQueueControl);
            AddPropertyTo<System.Guid>(lPropertyInfoDictionary, Properties.QueueControlPlanRefId);
            AddPropertyTo<System.Guid>(lPropertyInfoDictionary, Properties.QueueControlScheduleRefId);
            AddPropertyTo<bool>(lPropertyInfoDictionary, Properties.RealTimeStatsDuringBusinessHoursOnly);
            AddPropertyTo<string>(lPropertyInfoDictionary, Properties.RedirectDestination);
            AddPropertyTo<bool>(lPropertyInfoDictionary, Properties.RepeatRecordingEnabled);
            AddPropertyTo<TimeSpan>(lPropertyInfoDictionary, Properties.RepeatRecordingInterval);
            AddPropertyTo<DtmfReceiverUnavailableAction>(lPropertyInfoDictionary, Properties.DtmfReceiverUnavailableAction);
            AddPropertyTo<string>(lPropertyInfoDictionary, Properties.DtmfReceiverUnavailableAnswerPointDialable);
            AddPropertyTo<string>(lPropertyInfoDictionary, Properties.Recording1DialableNumber);
            AddPropertyTo<TimeSpan>(lPropertyInfoDictionary, Properties.Recording1StartDelay);
            AddPropertyTo<int>(lPropertyInfoDictionary, Properties.Recording1InterflowDialingList);
            AddPropertyTo<bool>(lPropertyInfoDictionary, Properties.Recording1ReleaseDigitReceiverAfterRecording);
            AddPropertyTo<int>(lPropertyInfoDictionary, Properties.Recording1EmbeddedMusicSource);
            AddPropertyTo<string>(lPropertyInfoDictionary, Properties.Recording1AlternativeDialable);
            AddPropertyTo<string>(lPropertyInfoDictionary, Properties.Recording2DialableNumber);
            AddPropertyTo<TimeSpan>(lPropertyInfoDictionary, Properties.Recording2StartDelay);
            AddPropertyTo<int>(lPropertyInfoDictionary, Properties.Recording2InterflowDialingList);
            AddPropertyTo<bool>(lPropertyInfoDictionary, Properties.Recording2ReleaseDigitReceiverAfterRecording);
            AddPropertyTo<int>(lPropertyInfoDictionary, Properties.Recording2EmbeddedMusicSource);
            AddPropertyTo<string>(lPropertyInfoDictionary, Properties.Recording2AlternativeDialable);
            AddPropertyTo<string>(lPropertyInfoDictionary, Properties.Recording3DialableNumber);
            AddPropertyTo<TimeSpan>(lPropertyInfoDictionary, Properties.Recording3StartDelay);
            AddPropertyTo<int>(lPropertyInfoDictionary, Properties.Recording3InterflowDialingList);
            AddPropertyTo<bool>(lPropertyInfoDictionary, Properties.Recording3ReleaseDigitReceiverAfterRecording);
            AddPropertyTo<int>(lPropertyInfoDictionary, Properties.Recording3EmbeddedMusicSource);
            AddPropertyTo<string>(lPropertyInfoDictionary, Properties.Recording3AlternativeDialable);
            AddPropertyTo<string>(lPropertyInfoDictionary, Properties.Recording4DialableNumber);
            AddPropertyTo<TimeSpan>(lPropertyInfoDictionary, Properties.Recording4StartDelay);
            AddPropertyTo<int>(lPropertyInfoDictionary, Properties.Recording4InterflowDialingList);
            AddPropertyTo<bool>(lPropertyInfoDictionary, Properties.Recording4ReleaseDigitReceiverAfterRecording);
            AddPropertyTo<int>(lPropertyInfoDictionary, Properties.Recording4EmbeddedMusicSource);
            AddPropertyTo<string>(lPropertyInfoDictionary, Properties.Recording4AlternativeDialable);
            return new DataProviderCriteria(this.GetType(), cAttributesTable, lPropertyInfoDictionary, new WhereInfo(Properties.QueueRefId, this.ID));
        }

        /// <summary>
        /// Returns the Insert command built for the QueueBase type on the given connection. This
        /// override supplies that command type for the queue row whether the object is new or not.
        /// </summary>
        protected override System.Data.IDbCommand InsertUpdateCommand(System.Data.IDbConnection connection)
        {
            return mDbWrapper.CommandFrom(connection, typeof(QueueBase), CommandTypes.Insert);
        }

        /// <summary>
        /// Runs the media-sync write on the command's connection before the base setup, so it
        /// happens before the queue-row parameters are prepared.
        /// </summary>
        protected override void InsertUpdateCommandSetup(IDbCommand command)
        {
            this.MediaSyncWrite<VoiceQueue>(command.Connection);
            base.InsertUpdateCommandSetup(command);
        }

        /// <summary>
        /// Adjusts parameters on the queue-row command before the base pre-operation. The callback
        /// condition id is bound only when it is non-empty. Empty interflow or unavailable answer
        /// point directory numbers are sent as NULL instead of empty strings.
        /// </summary>
        protected override void InsertUpdateQueryPreOp(System.Data.IDbCommand aCommand, System.Data.IDbConnection aConnection)
        {
            if (!CallbackQueueConditionId.Equals(Guid.Empty))
            {
                mDbWrapper.SetParamValue(aCommand, Properties.CallbackQueueConditionId, CallbackQueueConditionId);
            }
            if (string.IsNullOrEmpty(m_interflowDirectoryNumber))
            {
                mDbWrapper.SetParamNull(aCommand, Properties.InterflowDirectoryNumber);
            }
            if (string.IsNullOrEmpty(m_unavailableAnswerPointDirectoryNumber))
            {
                mDbWrapper.SetParamNull(aCommand, Properties.UnavailableAnswerPointDirectoryNumber);
            }
            if (string.IsNullOrEmpty(m_unavailableAnswerPointDirectoryNumber))
            {
                mDbWrapper.SetParamNull(aCommand, Properties.UnavailableAnswerPointDirectoryNumber);
            }
            base.InsertUpdateQueryPreOp(aCommand, aConnection);
        }

        /// <summary>
        /// Loads the attributes row after the base extended load. Values go straight into the
        /// backing fields, so no SetPropertyValue calls or property rules fire during the load;
        /// GetByID validates afterwards as one step.
        /// </summary>
        protected override void LoadExtendedAttributesFromResult(IQueryResult queryResult)
        {
            base.LoadExtendedAttributesFromResult(queryResult);
            this.mAttributesId = queryResult.GetField<Guid>(Properties.AttributesId);
            this.mUnavailableOutsideScheduleHours = queryResult.GetField<bool>(Properties.UnavailableOutsideScheduleHours);
            this.mEnableSynchronization = queryResult.GetField<bool>(Properties.EnableSynchronization);
            this.mScheduleRefId = queryResult.GetField<Guid>(Properties.ScheduleRefId);
            this.mQueueControlPlanRefId = queryResult.GetField<Guid>(Properties.QueueControlPlanRefId);
            this.mQueueControlScheduleRefId = queryResult.GetField<Guid>(Properties.QueueControlScheduleRefId);
            this.mRealTimeStatsDuringBusinessHoursOnly = queryResult.GetField<bool>(Properties.RealTimeStatsDuringBusinessHoursOnly);
            this.mEnableQueueControl = queryResult.GetField<bool>(Properties.EnableQueueControl);
            this.mRedirectDestination = queryResult.GetField<string>(Properties.RedirectDestination);
            this.mRepeatRecordingEnabled = queryResult.GetField<bool>(Properties.RepeatRecordingEnabled);
            this.mRepeatRecordingInterval = queryResult.GetField<TimeSpan>(Properties.RepeatRecordingInterval);
            this.mDtmfReceiverUnavailableAction = queryResult.GetField<DtmfReceiverUnavailableAction>(Properties.DtmfReceiverUnavailableAction);
            this.mDtmfReceiverUnavailableAnswerPointDialable = queryResult.GetField<string>(Properties.DtmfReceiverUnavailableAnswerPointDialable);
            this.mRecording1DialableNumber = queryResult.GetField<string>(Properties.Recording1DialableNumber);
            this.mRecording1StartDelay = queryResult.GetField<TimeSpan>(Properties.Recording1StartDelay);
            this.mRecording1InterflowDialingList = queryResult.GetField<int>(Properties.Recording1InterflowDialingList);
            this.mRecording1ReleaseDigitReceiverAfterRecording = queryResult.GetField<bool>(Properties.Recording1ReleaseDigitReceiverAfterRecording);
            this.mRecording1EmbeddedMusicSource = queryResult.GetField<int>(Properties.Recording1EmbeddedMusicSource);
            this.mRecording1AlternativeDialable = queryResult.GetField<string>(Properties.Recording1AlternativeDialable);
            this.mRecording2DialableNumber = queryResult.GetField<string>(Properties.Recording2DialableNumber);
            this.mRecording2StartDelay = queryResult.GetField<TimeSpan>(Properties.Recording2StartDelay);
            this.mRecording2InterflowDialingList = queryResult.GetField<int>(Properties.Recording2InterflowDialingList);
            this.mRecording2ReleaseDigitReceiverAfterRecording = queryResult.GetField<bool>(Properties.Recording2ReleaseDigitReceiverAfterRecording);
            this.mRecording2EmbeddedMusicSource = queryResult.GetField<int>(Properties.Recording2EmbeddedMusicSource);
            this.mRecording2AlternativeDialable = queryResult.GetField<string>(Properties.Recording2AlternativeDialable);
            this.mRecording3DialableNumber = queryResult.GetField<string>(Properties.Recording3DialableNumber);
            this.mRecording3StartDelay = queryResult.GetField<TimeSpan>(Properties.Recording3StartDelay);
            this.mRecording3InterflowDialingList = queryResult.GetField<int>(Properties.Recording3InterflowDialingList);
            this.mRecording3ReleaseDigitReceiverAfterRecording = queryResult.GetField<bool>(Properties.Recording3ReleaseDigitReceiverAfterRecording);
            this.mRecording3EmbeddedMusicSource = queryResult.GetField<int>(Properties.Recording3EmbeddedMusicSource);
            this.mRecording3AlternativeDialable = queryResult.GetField<string>(Properties.Recording3AlternativeDialable);
            this.mRecording4DialableNumber = queryResult.GetField<string>(Properties.Recording4DialableNumber);
            this.mRecording4StartDelay = queryResult.GetField<TimeSpan>(Properties.Recording4StartDelay);
            this.mRecording4InterflowDialingList = queryResult.GetField<int>(Properties.Recording4InterflowDialingList);
            this.mRecording4ReleaseDigitReceiverAfterRecording = queryResult.GetField<bool>(Properties.Recording4ReleaseDigitReceiverAfterRecording);
            this.mRecording4EmbeddedMusicSource = queryResult.GetField<int>(Properties.Recording4EmbeddedMusicSource);
            this.mRecording4AlternativeDialable = queryResult.GetField<string>(Properties.Recording4AlternativeDialable);
        }

        /// <summary>
        /// Writes the attributes row after the base has written the queue row, so FKQueue refers to
        /// an existing queue. An empty AttributesId is first replaced with a new Guid. The command
        /// comes from this type with CommandTypes.Insert and runs on the same connection as the
        /// queue row.
        /// </summary>
        protected override void InsertUpdateQueryPostOp(System.Data.IDbConnection aConnection)
        {
            base.InsertUpdateQueryPostOp(aConnection);
            if (this.AttributesId.Equals(Guid.Empty))
            {
                // this will only be the case if the Queue was retrieved via a data migration result.
                // Because we don't pull the attribute table ID for this entity, if an attribute table
                // doesn't exist we wipe out the new Guid when building the criteria above. 
                // We will override the setter here, as we don't want this public.
                this.mAttributesId = Guid.NewGuid();
            }
                // The using block disposes the command once the attributes insert has run,
                // including when ExecuteNonQuery throws.
                using (IDbCommand cmd = mDbWrapper.CommandFrom(aConnection, this.GetType(), CommandTypes.Insert))
                {
                    // AttributesId becomes the row's Pkey and ID becomes its FKQueue, which is how
                    // the loader finds the row again.
                    mDbWrapper.SetParamValue(cmd, Properties.AttributesId, this.AttributesId);
                    mDbWrapper.SetParamValue(cmd, Properties.QueueRefId, this.ID);
                    mDbWrapper.SetParamValue(cmd, Properties.UnavailableOutsideScheduleHours, this.UnavailableOutsideScheduleHours);
                    mDbWrapper.SetParamValue(cmd, Properties.EnableSynchronization, this.EnableSynchronization);
                    mDbWrapper.SetParamValue(cmd, Properties.ScheduleRefId, this.ScheduleRefId);
                    mDbWrapper.SetParamValue(cmd, Properties.QueueControlPlanRefId, this.QueueControlPlanRefId);
                    mDbWrapper.SetParamValue(cmd, Properties.QueueControlScheduleRefId, this.QueueControlScheduleRefId);
                    mDbWrapper.SetParamValue(cmd, Properties.RealTimeStatsDuringBusinessHoursOnly, this.RealTimeStatsDuringBusinessHoursOnly);
                    mDbWrapper.SetParamValue(cmd, Properties.EnableQueueControl, this.EnableQueueControl);
                    mDbWrapper.SetParamValue(cmd, Properties.RealTimeStatsDuringBusinessHoursOnly, this.RealTimeStatsDuringBusinessHoursOnly);
                    mDbWrapper.SetParamValue(cmd, Properties.RedirectDestination, this.RedirectDestination);
                    mDbWrapper.SetParamValue(cmd, Properties.RepeatRecordingEnabled, this.RepeatRecordingEnabled);
                    mDbWrapper.SetParamValue(cmd, Properties.RepeatRecordingInterval, this.RepeatRecordingInterval);
                    mDbWrapper.SetParamValue(cmd, Properties.DtmfReceiverUnavailableAction, this.DtmfReceiverUnavailableAction);
                    mDbWrapper.SetParamValue(cmd, Properties.DtmfReceiverUnavailableAnswerPointDialable, this.DtmfReceiverUnavailableAnswerPointDialable);
                    // The four recording slots are bound in slot order with each slot's six
                    // fields; TimeSpan delays go through the same property entries that carry the
                    // string FieldType.
                    mDbWrapper.SetParamValue(cmd, Properties.Recording1DialableNumber, this.Recording1DialableNumber);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording1StartDelay, this.Recording1StartDelay);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording1InterflowDialingList, this.Recording1InterflowDialingList);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording1ReleaseDigitReceiverAfterRecording, this.Recording1ReleaseDigitReceiverAfterRecording);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording1EmbeddedMusicSource, this.Recording1EmbeddedMusicSource);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording1AlternativeDialable, this.Recording1AlternativeDialable);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording2DialableNumber, this.Recording2DialableNumber);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording2StartDelay, this.Recording2StartDelay);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording2InterflowDialingList, this.Recording2InterflowDialingList);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording2ReleaseDigitReceiverAfterRecording, this.Recording2ReleaseDigitReceiverAfterRecording);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording2EmbeddedMusicSource, this.Recording2EmbeddedMusicSource);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording2AlternativeDialable, this.Recording2AlternativeDialable);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording3DialableNumber, this.Recording3DialableNumber);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording3StartDelay, this.Recording3StartDelay);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording3InterflowDialingList, this.Recording3InterflowDialingList);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording3ReleaseDigitReceiverAfterRecording, this.Recording3ReleaseDigitReceiverAfterRecording);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording3EmbeddedMusicSource, this.Recording3EmbeddedMusicSource);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording3AlternativeDialable, this.Recording3AlternativeDialable);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording4DialableNumber, this.Recording4DialableNumber);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording4StartDelay, this.Recording4StartDelay);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording4InterflowDialingList, this.Recording4InterflowDialingList);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording4ReleaseDigitReceiverAfterRecording, this.Recording4ReleaseDigitReceiverAfterRecording);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording4EmbeddedMusicSource, this.Recording4EmbeddedMusicSource);
                    mDbWrapper.SetParamValue(cmd, Properties.Recording4AlternativeDialable, this.Recording4AlternativeDialable);
                    // The audit values are copied from the queue, so both rows carry the same
                    // creation and modification stamps; the two client id parameters are always
                    // NULL.
                    mDbWrapper.SetParamValue(cmd, Properties.Created, this.Created);
                    mDbWrapper.SetParamValue(cmd, Properties.CreatedBy, this.CreatedBy);
                    mDbWrapper.SetParamNull(cmd, @"@CreatedByClientId");
                    mDbWrapper.SetParamValue(cmd, Properties.LastModified, this.LastModified);
                    mDbWrapper.SetParamValue(cmd, Properties.LastModifiedBy, this.LastModifiedBy);
                    mDbWrapper.SetParamNull(cmd, @"@ModifiedByClientId");
                    mDbWrapper.SetParamValue(cmd, Properties.EnableQueueControl, this.EnableQueueControl);
                    // These checks run after every value has been bound and replace specific
                    // values with NULL: a null RedirectDestination, and any schedule or queue
                    // control reference equal to Guid.Empty.
                    if (this.RedirectDestination == null)
                        mDbWrapper.SetParamNull(cmd, Properties.RedirectDestination);
                    if (this.ScheduleRefId == Guid.Empty)
                        mDbWrapper.SetParamNull(cmd, Properties.ScheduleRefId);
                    if (this.QueueControlPlanRefId == Guid.Empty)
                        mDbWrapper.SetParamNull(cmd, Properties.QueueControlPlanRefId);
                    if (this.QueueControlScheduleRefId == Guid.Empty)
                        mDbWrapper.SetParamNull(cmd, Properties.QueueControlScheduleRefId);
                    // Executes the insert; the affected-row count is not examined.
                    cmd.ExecuteNonQuery();
                }
        }

		#endregion

		#region Object Reflection

        /// <summary>
        /// Divert needs an answer point and any other action needs it empty. For example,
        /// PlayRecording with 4000 set fails, and Divert with an empty answer point also fails.
        /// </summary>
        private static bool CheckDtmfActionDialable(VoiceQueue aQueue, RuleArgs aArgs)
        {
            bool recordingHasDialable = IsSet(aQueue.DtmfReceiverUnavailableAnswerPointDialable);
            return aQueue.DtmfReceiverUnavailableAction == DtmfReceiverUnavailableAction.Divert ? recordingHasDialable : !recordingHasDialable;
        }

        /// <summary>
        /// Walks the slots backwards. The flag starts as whether slot 4 has a number; reversing
        /// GetRecordingData and skipping its first entry then yields slots 3, 2 and 1, and each
        /// entry's Dialable is tested with IsSet. The rule fails when a later slot is set and the
        /// current one is empty. With slots 1 and 3 set and 2 empty, the step at slot 2 sees slot 3
        /// set and returns false. Slots 1 and 2 set with 3 and 4 empty pass.
        /// </summary>
        private static bool CheckRecordingDialableSequence(VoiceQueue aQueue, RuleArgs aArgs)
        {
            bool hasNextRecordingHasDialable = IsSet(aQueue.Recording4DialableNumber);
            foreach (bool recordingHasDialable in aQueue.GetRecordingData().Reverse().Skip(1).Select(lRecordingData => IsSet(lRecordingData.Dialable)))
            {
                /* This checks between two neighbouring fields - true means the dialables are inverted */
                if (hasNextRecordingHasDialable && !recordingHasDialable)
                    return false;
                hasNextRecordingHasDialable = recordingHasDialable;
            }
            return true;
        }

        /// <summary>
        /// Each per-slot delay rule delegates to the TimeSpan overload of CheckRecordingFieldValid
        /// with that slot's delay and dialable number.
        /// </summary>
        private static bool CheckRecording1StartDelay(VoiceQueue aQueue, RuleArgs aArgs)
        {
            return CheckRecordingFieldValid(aQueue.Recording1StartDelay, aQueue.Recording1DialableNumber);
        }

        private static bool CheckRecording2StartDelay(VoiceQueue aQueue, RuleArgs aArgs)
        {
            return CheckRecordingFieldValid(aQueue.Recording2StartDelay, aQueue.Recording2DialableNumber);
        }

        private static bool CheckRecording3StartDelay(VoiceQueue aQueue, RuleArgs aArgs)
        {
            return CheckRecordingFieldValid(aQueue.Recording3StartDelay, aQueue.Recording3DialableNumber);
        }

        private static bool CheckRecording4StartDelay(VoiceQueue aQueue, RuleArgs aArgs)
        {
            return CheckRecordingFieldValid(aQueue.Recording4StartDelay, aQueue.Recording4DialableNumber);
        }

        /// <summary>
        /// A delay is valid when it is zero or when the slot has a dialable number. For example, 30
        /// seconds with an empty number fails, while zero with an empty number passes.
        /// </summary>
        private static bool CheckRecordingFieldValid(TimeSpan aRecordingStartDelay, string aRecordingDialable)
        {
            return aRecordingStartDelay == TimeSpan.Zero || IsSet(aRecordingDialable);
        }

        /// <summary>
        /// Each per-slot duration rule, and the repeat interval rule, share
        /// CheckRecordingFieldDurationValid.
        /// </summary>
        private static bool CheckRecordingField1DurationValid(VoiceQueue aQueue, RuleArgs aArgs)
        {
            return CheckRecordingFieldDurationValid(aQueue.Recording1StartDelay);
        }

        private static bool CheckRecordingField2DurationValid(VoiceQueue aQueue, RuleArgs aArgs)
        {
            return CheckRecordingFieldDurationValid(aQueue.Recording2StartDelay);
        }

        private static bool CheckRecordingField3DurationValid(VoiceQueue aQueue, RuleArgs aArgs)
        {
            return CheckRecordingFieldDurationValid(aQueue.Recording3StartDelay);
        }

        private static bool CheckRecordingField4DurationValid(VoiceQueue aQueue, RuleArgs aArgs)
        {
            return CheckRecordingFieldDurationValid(aQueue.Recording4StartDelay);
        }

        private static bool CheckRecordingFieldRepeatDurationValid(VoiceQueue aQueue, RuleArgs aArgs)
        {
            return CheckRecordingFieldDurationValid(aQueue.RepeatRecordingInterval);
        }

        /// <summary>
        /// Compares TotalMinutes, fraction included, with 54. So 54:00 passes while 54:01, which is
        /// about 54.017 minutes, fails; a negative delay also passes this check.
        /// </summary>
        private static bool CheckRecordingFieldDurationValid(TimeSpan aRecordingStartDelay)
        {
            // the PBX is unable to accept recording start delays of greater than 54 minutes
            return aRecordingStartDelay.TotalMinutes <= 54; 

        }

        /// <summary>
        /// Passes when repeat recording is off; when it is on, the interval must be anything other
        /// than TimeSpan.Zero.
        /// </summary>
        private static bool CheckRecordingRepeatingFieldDurationValid(VoiceQueue aQueue, RuleArgs aArgs)
        {
            return !aQueue.RepeatRecordingEnabled || aQueue.RepeatRecordingInterval != TimeSpan.Zero;
        }

        /// <summary>
        /// Null and empty both count as unset; a string of spaces counts as set.
        /// </summary>
        private static bool IsSet(string aRecordingDialable)
        {
            return !string.IsNullOrEmpty(aRecordingDialable);
        }

        /// <summary>
        /// An alternative dialable is allowed only when the slot's own dialable number is set; with
        /// no alternative, the rule passes.
        /// </summary>
        private static bool CheckRecordingFieldValid(string aRecordingAlternativeDialable, string aRecordingDialable)
        {
            return !IsSet(aRecordingAlternativeDialable) || IsSet(aRecordingDialable);
        }

        /// <summary>
        /// First checks that the alternative dialable has its slot's number. Only if that holds
        /// does it call IsRADOnSamePBX with the slot's dialable number, the queue's media server
        /// and slot number 1; on failure, IsRADOnSamePBX rewrites the description.
        /// </summary>
        private static bool CheckRecording1AlternativeDialable(VoiceQueue aQueue, RuleArgs aArgs)
        {
            bool isRADOnSamePBX = CheckRecordingFieldValid(aQueue.Recording1AlternativeDialable, aQueue.Recording1DialableNumber);
            if (isRADOnSamePBX)
                isRADOnSamePBX = IsRADOnSamePBX(aQueue.Recording1DialableNumber, aQueue.MediaServerRefId, 1, aArgs);
            return isRADOnSamePBX;
        }

        /// <summary>
        /// Same steps as slot 1, using slot 2's fields and entry number 2 for the description.
        /// </summary>
        private static bool CheckRecording2AlternativeDialable(VoiceQueue aQueue, RuleArgs aArgs)
        {
            bool isRADOnSamePBX = CheckRecordingFieldValid(aQueue.Recording2AlternativeDialable, aQueue.Recording2DialableNumber);
            if (isRADOnSamePBX)
                isRADOnSamePBX = IsRADOnSamePBX(aQueue.Recording2DialableNumber, aQueue.MediaServerRefId, 2, aArgs);
            return isRADOnSamePBX;
        }

        private static bool CheckRecording3AlternativeDialable(VoiceQueue aQueue, RuleArgs aArgs)
        {
            bool isRADOnSamePBX = CheckRecordingFieldValid(aQueue.Recording3AlternativeDialable, aQueue.Recording3DialableNumber);
            if (isRADOnSamePBX)
                isRADOnSamePBX = IsRADOnSamePBX(aQueue.Recording3DialableNumber, aQueue.MediaServerRefId, 3, aArgs);
            return isRADOnSamePBX;
        }

        private static bool CheckRecording4AlternativeDialable(VoiceQueue aQueue, RuleArgs aArgs)
        {
            bool isRADOnSamePBX = CheckRecordingFieldValid(aQueue.Recording4AlternativeDialable, aQueue.Recording4DialableNumber);
            if (isRADOnSamePBX)
                isRADOnSamePBX = IsRADOnSamePBX(aQueue.Recording4DialableNumber, aQueue.MediaServerRefId, 4, aArgs);
            return isRADOnSamePBX;
        }

        /// <summary>
        /// Each per-slot dual audio rule passes the slot's music source and alternative dialable to
        /// the int overload below.
        /// </summary>
        private static bool CheckRecording1DualAudioSource(VoiceQueue aQueue, RuleArgs aArgs)
        {
            return CheckRecordingFieldValid(aQueue.Recording1EmbeddedMusicSource, aQueue.Recording1AlternativeDialable);
        }

        private static bool CheckRecording2DualAudioSource(VoiceQueue aQueue, RuleArgs aArgs)
        {
            return CheckRecordingFieldValid(aQueue.Recording2EmbeddedMusicSource, aQueue.Recording2AlternativeDialable);
        }

        private static bool CheckRecording3DualAudioSource(VoiceQueue aQueue, RuleArgs aArgs)
        {
            return CheckRecordingFieldValid(aQueue.Recording3EmbeddedMusicSource, aQueue.Recording3AlternativeDialable);
        }

        private static bool CheckRecording4DualAudioSource(VoiceQueue aQueue, RuleArgs aArgs)
        {
            return CheckRecordingFieldValid(aQueue.Recording4EmbeddedMusicSource, aQueue.Recording4AlternativeDialable);
        }

        /// <summary>
        /// Valid when the music source is 0 or the alternative dialable is empty. For example,
        /// source 2 with alternative 5000 fails, while source 0 with 5000 passes.
        /// </summary>
        private static bool CheckRecordingFieldValid(int aRecordingEmbeddedMusicSource, string aRecordingAlternativeDialable)
        {
            return aRecordingEmbeddedMusicSource == 0 || !IsSet(aRecordingAlternativeDialable);
        }

        /// <summary>
        /// Finds hunt groups and extensions whose Reporting value equals the given number. If none
        /// match, the number is treated as valid. If any match, at least one of them must be on the
        /// queue's media server. On failure the shared aArgs description becomes the resource text
        /// plus two spaces and the slot number.
        /// </summary>
        private static bool IsRADOnSamePBX(string aRecordingAlternativeDialable, Guid queueMediaServer, int entryNumber, RuleArgs aArgs)
        {
            bool isRadOnSamePbx = true;
            if (!string.IsNullOrEmpty(aRecordingAlternativeDialable))
            {
                // Matching uses ==, so it is an exact, case-sensitive comparison against each
                // lookup entry's Reporting value.
                List<HuntGroup> hgList = LookUpManager.HuntGroups.Where(huntGroup => huntGroup.Reporting == aRecordingAlternativeDialable ).ToList();
                List<Extension> extensionList = LookUpManager.Extensions.Where(extension => extension.Reporting == aRecordingAlternativeDialable).ToList();
                if (hgList.Any() || extensionList.Any())
                {
                    isRadOnSamePbx = hgList.Any(huntGroup => huntGroup.MediaServerRefId == queueMediaServer) || extensionList.Any(extension => extension.MediaServerRefId == queueMediaServer);
                }
                // The description is changed only on failure, so a passing check keeps the
                // description set when the rule was registered.
                if (!isRadOnSamePbx)
                {
                    aArgs.Description = Resources.RADIsNotOnSamePBXDescription + "  " + entryNumber;
                }
            }
            return isRadOnSamePbx;
        }

        // The Rules below are used to disable controls on the Configuration UI
        private static bool DisableRealTimeControls(QueueBase aQueue, RuleArgs aArgs)
        {
            // Name and the four statistics settings (ShortAbandon, ShortTalk, ServiceLevel,
            // ServiceLevelGoalPercentage) are always writable. Every other property is writable
            // only for a new queue, a queue with no media server lookup, or one whose media server
            // is not marked historical.
            if (aArgs.PropertyName == VoiceQueue.Properties.ShortAbandon.Name
                || aArgs.PropertyName == VoiceQueue.Properties.ShortTalk.Name
                || aArgs.PropertyName == VoiceQueue.Properties.ServiceLevel.Name
                || aArgs.PropertyName == VoiceQueue.Properties.ServiceLevelGoalPercentage.Name
                || aArgs.PropertyName == VoiceQueue.Properties.Name.Name)
                return true;
            // This line disables this property - but technically we will never allow a Elderix entity to be saved after it has synced on the PBX.
            return aQueue.IsNew || aQueue.GetMediaServerLookupValue() == null || !aQueue.GetMediaServerLookupValue().IsHistorical;
        }

        /// <summary>
        /// Passes when interflow is off; when it is on, the timer must be non-zero, so enabling
        /// interflow with a 0:00 timer fails.
        /// </summary>
        private static bool CheckInterflowEnabled(VoiceQueue aQueue, RuleArgs aArgs)
        {
            return !aQueue.InterflowEnabled || aQueue.InterflowTimer != TimeSpan.Zero;
        }

        /// <summary>
        /// Applies only when MediaSyncUtil.IsElderix accepts the queue's media server; for any
        /// other server, or none, the rule passes.
        /// </summary>
        private static bool CheckMemberOverflowTime(VoiceQueue aQueue, RuleArgs aArgs)
        {
            // The overflow limit applies only to Elderix media servers. Every member's overflow time
            // must be within 54:59.
            if (MediaSyncUtil.IsElderix(aQueue.GetMediaServerLookupValue()))
            {
                var isValid = true;
                // Because && short-circuits, once one member fails, MaxValue is not called for the
                // rest and the result stays false. An empty member list passes.
                foreach (var qmc in aQueue.Members)
                {
                    isValid = isValid && CommonRules.MaxValue<TimeSpan>(qmc, aArgs);
                }
                return isValid;
            }
            return true;
        }

        /// <summary>
        /// Generic method which validates entity dialable based on relevant media server
        /// </summary>
        private static bool CheckDialable(IMediaEntity aTarget, RuleArgs aArgs)
        {
            // Multimedia media servers skip the format check. Every other server must match the
            // regular expression carried in aArgs, which DialableValidator built for 1 to 7
            // digits.
            return MediaSyncUtil.IsMultiMedia(aTarget.GetMediaServerLookupValue()) || CommonRules.RegExMatch(aTarget, aArgs);
        }

        /// <summary>
        /// Servers that IsElderix does not accept pass outright. Otherwise CommonRules.MaxValue
        /// compares the property named in aArgs, InterflowTimer, with cMaxPBXTime.
        /// </summary>
        private static bool CheckMaximumTime(VoiceQueue aQueue, RuleArgs aArgs)
        {
            // The interflow timer limit of 54:59 is enforced only on Elderix media servers.
            return !MediaSyncUtil.IsElderix(aQueue.GetMediaServerLookupValue()) || CommonRules.MaxValue<TimeSpan>(aQueue, aArgs);
        }

        /// <summary>
        /// Generic over any VoiceQueue type. It flags only a queue that both exists on its media
        /// server and is active while real-time events are off, and it sets the warning text and
        /// code only in that case.
        /// </summary>
        private static bool CheckRealTimeEventsEnabled<T>(T aTarget, RuleArgs aArgs)
            where T : VoiceQueue
        {
            if (aTarget.ExistsOnMediaServer && aTarget.IsActive && !aTarget.RealTimeEventsEnabled)
            {
                // Enforce this to be a warning - that way the rule is not added to the object as broken
                // the default rule will be added, which will warn the user, however, it won't actually fail
                // validation. This is required else when a queue is being saved after being brought in out of
                // sync in data migrations, it goes to read-only mode if the rule breaks. This is be far from
                // ideal.
                aArgs.Description = Resources.WarningQueueRealTimeEventsNo;
                aArgs.ErrorMessageCode = "realtime_events_disabled";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the queue's media server lookup and counts MemberIds through
        /// CommonRules.ValueInRange on Count. Before checking, the description on aArgs is set to
        /// the resource text for the limit that applies, so the message matches the check.
        /// </summary>
        private static bool CheckMemberCount(VoiceQueue aQueue, RuleArgs aArgs)
        {
            IMediaServer pbx = aQueue.GetMediaServerLookupValue();
            if (pbx != null)
            {
                // A GenericSimulatorAgent server allows exactly one member; any other server type
                // allows one to four.
                if (pbx.MediaServerType == NodeTypes.GenericSimulatorAgent)
                {
                    aArgs.Description = Resources.ErrorQueue1Member;
                    return CommonRules.ValueInRange(aQueue.MemberIds, new CommonRules.ValueInRangeRuleArgs<int>("Count", aArgs.Description, aArgs.Severity, 1, 1));
                }
                aArgs.Description = Resources.ErrorQueue1to4Members;
                return CommonRules.ValueInRange(aQueue.MemberIds, new CommonRules.ValueInRangeRuleArgs<int>("Count", aArgs.Description, aArgs.Severity, 1, 4));
            }
            // With no media server lookup the rule fails whatever the member count.
            return false;
        }

        /// <summary>
        /// Plain string inequality: 4000 against 4001 passes, and two empty or two null values
        /// count as equal and fail.
        /// </summary>
        private static bool VerifyDialableAndInterflowDnDifferent(VoiceQueue aQueue, RuleArgs aArgs)
        {
            return aQueue.Dialable != aQueue.InterflowDirectoryNumber;
        }

        /// <summary>
        /// Same comparison as the interflow check, applied to the unavailable answer point number.
        /// </summary>
        private static bool VerifyDialableAndUnavailableDnDifferent(VoiceQueue aQueue, RuleArgs aArgs)
        {
            return aQueue.Dialable != aQueue.UnavailableAnswerPointDirectoryNumber;
        }

        /// <summary>
        /// An empty or null answer point passes; otherwise the value must match the 1 to 7 digit
        /// pattern built in AddBusinessRules.
        /// </summary>
        private static bool VerifyUnavailableAnswerPointDirectoryNumber(VoiceQueue aQueue, RuleArgs aArgs)
        {
            return String.IsNullOrEmpty(aQueue.UnavailableAnswerPointDirectoryNumber) || CommonRules.RegExMatch(aQueue, aArgs);
        }

        /// <summary>
        /// Sets the description and code on the passed args, then matches against a new
        /// RegExRuleArgs for the same property. The pattern requires an uppercase P followed by
        /// exactly three digits, so P123 passes while P12, P1234 and p123 fail.
        /// </summary>
        protected static bool CheckReportingNumber(IMediaEntity aEntity, RuleArgs aArgs)
        {
            aArgs.Description = Resources.QueueReportingRegex;
            aArgs.ErrorMessageCode = "reporting_number_format_error";
            return CommonRules.RegExMatch(aEntity, new CommonRules.RegExRuleArgs(aArgs.PropertyName, @"^(?:P\d{3})$", RuleSeverity.Error));
        }

		#endregion

	}
}
