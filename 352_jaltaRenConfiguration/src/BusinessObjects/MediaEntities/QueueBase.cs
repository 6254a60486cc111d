/*
 * Defines the stored queue entity for contact-center configuration. A queue is a membership entity
 * whose members are agent groups or extensions, kept in tblConfig_Queue with members read through
 * vw_QueueMembers. The static constructor sets the table, the device type and the converters that
 * store timers as whole seconds, and the nested Properties class maps each property to its column.
 * On save, OnBeforeSave rebuilds members from the in-queue workflow. InsertUpdateQueryPreOp syncs
 * chat queues with the cloud and saves attached workflows, AdditionalParams supplies the column
 * values, the post-op saves spectrums, and MarkOld clears dirty state. Member order is a 1-based
 * AnswerByPosition that UpdateAnswerPosition renumbers after each add or remove.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Lookup;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
	/// <summary>
	/// Serializable lets the queue cross the data portal; every field marked NonSerialized (the
	/// conversation and the workflow error and warning flags) is dropped on the way and arrives as
	/// null or false.
	/// </summary>
	[Serializable]
	public class QueueBase : MediaEntityMembership<QueueBase,QueueMember,QueueMemberCollection>, IComparable<QueueBase>
	{
		#region enums/NoRedefs

		/// <summary>
		/// Public captions for four agent-group member columns; any code that matches text against
		/// these constants depends on the exact wording.
		/// </summary>
		public const string CSVMember1Reporting = "Agent Group Member 1";
		public const string CSVMember2Reporting = "Agent Group Member 2";
		public const string CSVMember3Reporting = "Agent Group Member 3";
		public const string CSVMember4Reporting = "Agent Group Member 4";
		/// <summary>
		/// Upper bound used by CheckNameLengthValid: a 20-character name passes and a 21-character
		/// name on a queue type it checks raises the warning.
		/// </summary>
		private const int maxQueueNameLengthForMCD = 20;
		#endregion
		#region Redefinitions
		/// <summary>
		/// Orders queues by Name using string.CompareTo, which is culture-sensitive; a null aMember
		/// or a null Name throws NullReferenceException rather than sorting first.
		/// </summary>
		public int CompareTo(QueueBase aMember)
		{
			return Name.CompareTo(aMember.Name);
		}

		/// <summary>
		/// A queue with no agent group among its members is not narrowed by membership: every agent of its media server
		/// type may take its items, so an employee with an agent of one of these types has it (091 GetQueueIdsForEmployee).
		/// </summary>
		public bool IsQueueUnaffected(IEnumerable<NodeTypes> agentsNodeTypes)
		{
			// Both parts must hold. A queue with no members on server type X, checked against
			// agent types {X, Y}, gives true; the same queue checked against {Y} gives false, and
			// any queue with at least one member gives false.
			return !MemberIds.Any() && agentsNodeTypes.Contains(MediaServerType);
		}
		#endregion
		#region Constructors
		/// <summary>
		/// Runs once, before the first use of QueueBase. Calling Properties.Initialize forces the
		/// nested class's static fields to register every PropertyInfo, and only then are the
		/// converters registered against those now non-null infos.
		/// </summary>
		static QueueBase()
		{
			SetTableName("tblConfig_Queue");
			mDeviceType = DeviceTypes.Queue;
			Properties.Initialize();
			PropertyConverter propConv = PropertyConverter.GetInstance();
			// Each TimeSpan property is stored as an int number of seconds; the cast truncates, so
			// 90.7 seconds is written as 90 and read back as TimeSpan.FromSeconds(90).
			propConv.Register<TimeSpan,int>(Properties.ShortAbandon, t => (int)t.TotalSeconds, i => TimeSpan.FromSeconds(i));
			propConv.Register<TimeSpan,int>(Properties.ShortTalk, t => (int)t.TotalSeconds, i => TimeSpan.FromSeconds(i));
			propConv.Register<TimeSpan, int>(Properties.ServiceLevel, t => (int)t.TotalSeconds, i => TimeSpan.FromSeconds(i));
			propConv.Register<TimeSpan, int>(Properties.InterflowTimer, t => (int)t.TotalSeconds, i => TimeSpan.FromSeconds(i));
			propConv.Register<TimeSpan, int>(Properties.WrapUpTimerValue, t => (int)t.TotalSeconds, i => TimeSpan.FromSeconds(i));
			// The QueueType enum is stored as its int value; reading an int that has no named
			// member still yields a QueueType with that raw value.
			propConv.Register<QueueType, int>(Properties.QueueType, qt => (int)qt, i => (QueueType)i);
			propConv.Register<TimeSpan, int>(Properties.ReseizeTimerValue, t => (int)t.TotalSeconds, i => TimeSpan.FromSeconds(i));
		}

		/// <summary>
		/// Initial values for a queue built by a constructor (6 s short abandon, 20 s short talk,
		/// 120 s service level); LoadFields overwrites them for rows read from the database.
		/// </summary>
		TimeSpan m_shortAbandon = TimeSpan.FromSeconds(6);
		TimeSpan m_shortTalk = TimeSpan.FromSeconds(20);
		TimeSpan m_serviceLevel = TimeSpan.FromSeconds(120);
        string m_dialable = string.Empty;
		/// <summary>
		/// Goal percentage starts at 80; no rule in this class limits it to 0–100.
		/// </summary>
		int m_serviceLevelGoalPercentage = 80;
		Guid m_businessHoursRefId = Guid.Empty;
		bool m_generateStatsDuringBusinessHoursOnly;
		/// <summary>
		/// A new queue starts at 64, the top of the 1–64 range that PriorityInRange accepts.
		/// </summary>
		int m_priority = 64;
		TimeSpan mInterflowTimer;
		bool m_interflowEnabled;
	    /// <summary>
	    /// Both start true, so RealtimeMonitoringDisabled, which is the inverse of IsMitaiEnabled,
	    /// reads false on a new queue.
	    /// </summary>
	    bool m_realTimeEventsEnabled = true;
        bool mIsMitaiEnabled = true;
		bool m_isWorkerTimerIncluded;
		bool m_isClassificationCodeEnabled;
		bool m_isWrapUpTimeEnabled;
		/// <summary>
		/// Five minutes, stored as 300 seconds through the WrapUpTimerValue converter.
		/// </summary>
		TimeSpan m_wrapUpTimerValue = TimeSpan.FromMinutes(5);
		bool m_isWorkTimerCancelable;

		// these values reflect the definitions in routing that apply to this queue exclusively
		bool m_interflowToThisQueueUsesThisQueuesPriority;
		/// <summary>
		/// Protected, so subclasses can assign the interflow number directly; a direct assignment
		/// raises no PropertyHasChanged.
		/// </summary>
		protected string m_interflowDirectoryNumber;
		bool m_allowOverflowToInterflowBeforeTimeOut;
		protected string m_unavailableAnswerPointDirectoryNumber;

		/// <summary>
		/// Each constructor subscribes OnPropertyChanged, so changes to IsRealTime or
		/// IsMitaiEnabled also raise a change for the derived RealtimeMonitoringDisabled property.
		/// </summary>
		protected QueueBase()
		{
            base.PropertyChanged += OnPropertyChanged;
		}

		internal QueueBase(Guid id) : base(id)
		{
            base.PropertyChanged += OnPropertyChanged;
		}

		/// <summary>
		/// Builds the queue from a query row through the base constructor; the subscription is
		/// added after the base has run.
		/// </summary>
		public QueueBase(IQueryResult aResult, bool aIsChild)
			: base(aResult,aIsChild)
		{
            base.PropertyChanged += OnPropertyChanged;
		}
		#endregion
        #region Generated Defs

        /// <summary>
        /// Guid.Empty means no in-queue routing workflow; for non-Elderix servers, OnBeforeSave
        /// then clears every member before saving.
        /// </summary>
        Guid m_FKInQueueRoutingWorkflow = Guid.Empty;

        /// <summary>
        /// Reseize starts enabled at two minutes (120 s); AllowReseizeTimeWrite lets
        /// ReseizeTimerValue be written only while IsReseizeTimeEnabled is true.
        /// </summary>
        bool mIsReseizeTimeEnabled = true;
        TimeSpan mReseizeTimerValue = TimeSpan.FromMinutes(2);

        #endregion
        #region Properties

        /// <summary>
        /// Registry of PropertyInfo objects, one per queue property, each naming its column in
        /// FieldName. TimeSpan properties declare FieldType int to match the second-based
        /// converters, and an empty FieldName marks a property that has no column, such as the
        /// workflow flags and entities. GetAll and GetBy give lookup by property name.
        /// </summary>
        public static class Properties
		{
			/// <summary>
			/// A single QueueBase instance, built on first access with the protected constructor,
			/// whose FieldManager is read by GetAll to list the registered properties.
			/// </summary>
			private static QueueBase Local
			{
				get
				{
					if (local == null)
						lock (sync)
							local = new QueueBase();
					return local;
				}
			}

			/// <summary>
			/// Copies the Name and ID column names onto the generic Entity&lt;QueueBase&gt;
			/// registrations, so base code resolving those two properties uses "Name" and "Pkey";
			/// it is called from the static constructor.
			/// </summary>
			internal static void Initialize()
			{
				Entity<QueueBase>.Properties.Name.FieldName = Name.FieldName;
				Entity<QueueBase>.Properties.ID.FieldName = ID.FieldName;
			}

			private static QueueBase local;
			/// <summary>
			/// Name-to-info cache filled once by GetAll under lLookupSync, a lock separate from the
			/// sync object that guards creation of Local.
			/// </summary>
			private static IDictionary<string,IPropertyInfo> mPropInfoLookup;
			private static object sync = new object();
			private static readonly object lLookupSync = new object();

			/// <summary>
			/// Validation-only flags with no column; the TrueValueValidation rules in
			/// AddBusinessRules report an error or warning when one of these is true.
			/// </summary>
			public static PropertyInfo<bool> InqueueWorkflowHasErrors = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("InqueueWorkflowHasErrors",string.Empty,false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = string.Empty});
			/// <summary>
			/// The default value is one Callflow created by Activator.CreateInstance when the
			/// static field initializes, so every read of this registration's default sees that
			/// same object.
			/// </summary>
			public static PropertyInfo<Callflow> InqueueRoutingWorkflowEntity = RegisterProperty<Callflow>(typeof(QueueBase), new PropertyInfo<Callflow>("InqueueRoutingWorkflowEntity",string.Empty,Activator.CreateInstance(typeof(Callflow)) as Callflow, RelationshipTypes.Private){ FieldType = typeof(Callflow), FieldName = string.Empty});
			public static PropertyInfo<bool> InqueueWorkflowHasWarnings = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("InqueueWorkflowHasWarnings",string.Empty,false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = string.Empty});
			public static PropertyInfo<bool> InqueueWorkflowNoUpiqPortsWarning = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("InqueueWorkflowNoUpiqPortsWarning",Resources.InqueueWorkflowNoUpiqPortsWarning,false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = string.Empty});
			public static PropertyInfo<bool> AgentWorkflowHasErrors = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("AgentWorkflowHasErrors",string.Empty,false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = string.Empty});
			public static PropertyInfo<bool> MediaWorkflowHasErrors = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("MediaWorkflowHasErrors",string.Empty,false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = string.Empty});
			/// <summary>
			/// Guid.Empty is the unset value; InsertUpdateCommandSetup sends NULL for
			/// FKMusicOnHoldPlaylist in that case.
			/// </summary>
			public static PropertyInfo<Guid> FKMusicOnHoldPlaylist = RegisterProperty<Guid>(typeof(QueueBase), new PropertyInfo<Guid>("FKMusicOnHoldPlaylist","FKMusicOnHoldPlaylist",default(Guid),RelationshipTypes.Private){ FieldType = typeof(Guid), FieldName = "FKMusicOnHoldPlaylist"});
			public static PropertyInfo<Guid> FKAgentWorkflow = RegisterProperty<Guid>(typeof(QueueBase), new PropertyInfo<Guid>("FKAgentWorkflow","FKAgentWorkflow",default(Guid),RelationshipTypes.Private){ FieldType = typeof(Guid), FieldName = "FKAgentWorkflow"});
			public static PropertyInfo<Guid> FKMediaWorkflow = RegisterProperty<Guid>(typeof(QueueBase), new PropertyInfo<Guid>("FKMediaWorkflow","FKMediaWorkflow",default(Guid),RelationshipTypes.Private){ FieldType = typeof(Guid), FieldName = "FKMediaWorkflow"});
			public static PropertyInfo<Callflow> AgentWorkflow = RegisterProperty<Callflow>(typeof(QueueBase), new PropertyInfo<Callflow>("AgentWorkflow",string.Empty,Activator.CreateInstance(typeof(Callflow)) as Callflow, RelationshipTypes.Private){ FieldType = typeof(Callflow), FieldName = string.Empty});
			public static PropertyInfo<Callflow> MediaWorkflow = RegisterProperty<Callflow>(typeof(QueueBase), new PropertyInfo<Callflow>("MediaWorkflow",string.Empty,Activator.CreateInstance(typeof(Callflow)) as Callflow, RelationshipTypes.Private){ FieldType = typeof(Callflow), FieldName = string.Empty});
			public static PropertyInfo<bool> AgentWorkflowHasWarnings = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("AgentWorkflowHasWarnings",string.Empty,false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = string.Empty});
			public static PropertyInfo<bool> MediaWorkflowHasWarnings = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("MediaWorkflowHasWarnings",string.Empty,false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = string.Empty});
			public static PropertyInfo<QueueMemberCollection> Members = RegisterProperty<QueueMemberCollection>(typeof(QueueBase), new PropertyInfo<QueueMemberCollection>("Members",string.Empty,Activator.CreateInstance(typeof(QueueMemberCollection)) as QueueMemberCollection, RelationshipTypes.Private){ FieldType = typeof(QueueMemberCollection), FieldName = string.Empty});
			/// <summary>
			/// The property type is TimeSpan but FieldType is int and the column is Short_Abd; the
			/// converter registered in the static constructor turns one into the other.
			/// </summary>
			public static PropertyInfo<TimeSpan> ShortAbandon = RegisterProperty<TimeSpan>(typeof(QueueBase), new PropertyInfo<TimeSpan>("ShortAbandon", Resources.ShortAbandon, default(TimeSpan), RelationshipTypes.Private){ FieldType = typeof(int), FieldName = "Short_Abd"});
			public static PropertyInfo<TimeSpan> ShortTalk = RegisterProperty<TimeSpan>(typeof(QueueBase), new PropertyInfo<TimeSpan>("ShortTalk", Resources.ShortTalk, default(TimeSpan), RelationshipTypes.Private){ FieldType = typeof(int), FieldName = "Short_Talk"});
			public static PropertyInfo<TimeSpan> ServiceLevel = RegisterProperty<TimeSpan>(typeof(QueueBase), new PropertyInfo<TimeSpan>("ServiceLevel", Resources.ServiceLevel, default(TimeSpan), RelationshipTypes.Private){ FieldType = typeof(int), FieldName = "Service_Level"});
			public static PropertyInfo<QueueType> QueueType = RegisterProperty<QueueType>(typeof(QueueBase), new PropertyInfo<QueueType>("QueueType", "QueueType", default(QueueType), RelationshipTypes.Private){ FieldType = typeof(int), FieldName = "QueueType"});
			public static PropertyInfo<string> Dialable = RegisterProperty<string>(typeof(QueueBase), new PropertyInfo<string>("Dialable", Resources.Dialable, string.Empty, RelationshipTypes.Private){ FieldType = typeof(string), FieldName = "Dialable"});
			/// <summary>
			/// Stored in a short column while the property is an int.
			/// </summary>
			public static PropertyInfo<int> ServiceLevelGoalPercentage = RegisterProperty<int>(typeof(QueueBase), new PropertyInfo<int>("ServiceLevelGoalPercentage", Resources.ServiceLevelGoalPercentage, 0, RelationshipTypes.Private){ FieldType = typeof(short), FieldName = "ServiceLevelGoalPercentage"});
			public static PropertyInfo<Guid> BusinessHoursRefId = RegisterProperty<Guid>(typeof(QueueBase), new PropertyInfo<Guid>("BusinessHoursRefId","BusinessHoursRefId",default(Guid),RelationshipTypes.Private){ FieldType = typeof(Guid), FieldName = "FKBusinessHourProfileForRealTimeAndReporting"});
			public static PropertyInfo<bool> GenerateStatsDuringBusinessHoursOnly = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("GenerateStatsDuringBusinessHoursOnly","GenerateStatsDuringBusinessHoursOnly",false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = "GenerateRealTimeStatsDuringBusHoursOnly"});
			public static PropertyInfo<int> Priority = RegisterProperty<int>(typeof(QueueBase), new PropertyInfo<int>("Priority","Priority",0,RelationshipTypes.Private){ FieldType = typeof(int), FieldName = "Priority"});
			public static PropertyInfo<TimeSpan> InterflowTimer = RegisterProperty<TimeSpan>(typeof(QueueBase), new PropertyInfo<TimeSpan>("InterflowTimer","InterflowTimer",default(TimeSpan),RelationshipTypes.Private){ FieldType = typeof(int), FieldName = "InterflowTimeSeconds"});
			public static PropertyInfo<bool> InterflowEnabled = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("InterflowEnabled","InterflowEnabled",false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = "InterflowEnabled"});
			/// <summary>
			/// Property and column names differ here: IsWorkTimerCancelable is stored in
			/// ClassificationCodeCancelsWorkTimer and IsClassificationCodeEnabled in
			/// IsClassificationCodeMandatory, so SQL and mappings must use the column names.
			/// </summary>
			public static PropertyInfo<bool> IsWorkTimerCancelable = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("IsWorkTimerCancelable","IsWorkTimerCancelable",false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = "ClassificationCodeCancelsWorkTimer"});
			public static PropertyInfo<bool> IsClassificationCodeEnabled = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("IsClassificationCodeEnabled","IsClassificationCodeEnabled",false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = "IsClassificationCodeMandatory"});
			public static PropertyInfo<bool> IsWrapUpTimeEnabled = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("IsWrapUpTimeEnabled", "IsWrapUpTimeEnabled", false, RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = "IsWrapUpTimeEnabled"});
			public static PropertyInfo<TimeSpan> WrapUpTimerValue = RegisterProperty<TimeSpan>(typeof(QueueBase), new PropertyInfo<TimeSpan>("WrapUpTimerValue", "WrapUpTimerValue", default(TimeSpan), RelationshipTypes.Private){ FieldType = typeof(int), FieldName = "WrapUpTimerValue"});
			/// <summary>
			/// Stored in the column named "Interflow", not under the property's own name.
			/// </summary>
			public static PropertyInfo<bool> InterflowToThisQueueUsesThisQueuesPriority = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("InterflowToThisQueueUsesThisQueuesPriority","InterflowToThisQueueUsesThisQueuesPriority",false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = "Interflow"});
			public static PropertyInfo<string> InterflowDirectoryNumber = RegisterProperty<string>(typeof(QueueBase), new PropertyInfo<string>("InterflowDirectoryNumber","InterflowDirectoryNumber",string.Empty,RelationshipTypes.Private){ FieldType = typeof(string), FieldName = "InterflowDirectoryNumber"});
			public static PropertyInfo<bool> AllowOverflowToInterflowBeforeTimeOut = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("AllowOverflowToInterflowBeforeTimeOut","AllowOverflowToInterflowBeforeTimeOut",false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = "AllowOverflowToInterflowBeforeTimeOut"});
			public static PropertyInfo<string> UnavailableAnswerPointDirectoryNumber = RegisterProperty<string>(typeof(QueueBase), new PropertyInfo<string>("UnavailableAnswerPointDirectoryNumber","UnavailableAnswerPointDirectoryNumber",string.Empty,RelationshipTypes.Private){ FieldType = typeof(string), FieldName = "UnavailableAnswerPointDirectoryNumber"});
			public static PropertyInfo<bool> RealTimeEventsEnabled = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("RealTimeEventsEnabled","RealTimeEventsEnabled",false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = "RealTimeEventsEnabled"});
			/// <summary>
			/// IsMitaiEnabled is stored in IsEnabledForMitai and IsWorkTimerIncluded in
			/// IncludeWorkTimer.
			/// </summary>
			public static PropertyInfo<bool> IsMitaiEnabled = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("IsMitaiEnabled","IsMitaiEnabled",false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = "IsEnabledForMitai"});
			public static PropertyInfo<bool> IsWorkTimerIncluded = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("IsWorkTimerIncluded","IsWorkTimerIncluded",false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = "IncludeWorkTimer"});
			/// <summary>
			/// Callback abandon settings stored as FK columns; when they are Guid.Empty,
			/// GetCallbackAbandonValues falls back to the site's callback settings.
			/// </summary>
			public static PropertyInfo<Guid> OutboundCallbackWorkflowAbandonId = RegisterProperty<Guid>(typeof(QueueBase), new PropertyInfo<Guid>("OutboundCallbackWorkflowAbandonId","OutboundCallbackWorkflowAbandonId",default(Guid),RelationshipTypes.Private){ FieldType = typeof(Guid), FieldName = "FKOutboundCallbackWorkflowAbandon"});
			public static PropertyInfo<Guid> CallbackAbandonDestination = RegisterProperty<Guid>(typeof(QueueBase), new PropertyInfo<Guid>("CallbackAbandonDestination","CallbackAbandonDestination",default(Guid),RelationshipTypes.Private){ FieldType = typeof(Guid), FieldName = "FKQueueDestinationAbandon"});
			public static PropertyInfo<Guid> CallbackQueueConditionId = RegisterProperty<Guid>(typeof(QueueBase), new PropertyInfo<Guid>("CallbackQueueConditionId","CallbackQueueConditionId",default(Guid),RelationshipTypes.Private){ FieldType = typeof(Guid), FieldName = "FKCallbackQueueCondition"});
			public static PropertyInfo<string> CallbackQueueConditionData = RegisterProperty<string>(typeof(QueueBase), new PropertyInfo<string>("CallbackQueueConditionData","CallbackQueueConditionData",string.Empty,RelationshipTypes.Private){ FieldType = typeof(string), FieldName = "CallbackQueueConditionData"});
			public static PropertyInfo<bool> EnableQueueForWebCallbacks = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("EnableQueueForWebCallbacks","EnableQueueForWebCallbacks",false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = "EnableQueueForWebCallbacks"});
			public static PropertyInfo<bool> IsAgentAutoAnswerEnabled = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("IsAgentAutoAnswerEnabled","IsAgentAutoAnswerEnabled",false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = "IsAgentAutoAnswerEnabled"});
			public static PropertyInfo<bool> EnableQueueControl = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("EnableQueueControl","EnableQueueControl",false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = "EnableQueueControl"});
			public static PropertyInfo<Guid> QueueControlPlanRefId = RegisterProperty<Guid>(typeof(QueueBase), new PropertyInfo<Guid>("QueueControlPlanRefId","QueueControlPlanRefId",default(Guid),RelationshipTypes.Private){ FieldType = typeof(Guid), FieldName = "FKQueueControlPlan"});
			public static PropertyInfo<Guid> QueueControlScheduleRefId = RegisterProperty<Guid>(typeof(QueueBase), new PropertyInfo<Guid>("QueueControlScheduleRefId","QueueControlScheduleRefId",default(Guid),RelationshipTypes.Private){ FieldType = typeof(Guid), FieldName = "FKQueueControlSchedule"});
			/// <summary>
			/// The value is read through a join on tblConfig_Attributes_Mitai_Queue where its
			/// FKQueue equals the queue's Pkey; DeleteCommandPreOp removes those attribute rows
			/// when the queue is deleted.
			/// </summary>
			public static PropertyInfo<string> Recording1Dialable = RegisterProperty<string>(typeof(QueueBase), new PropertyInfo<string>("Recording1Dialable","Recording1Dialable",string.Empty, RelationshipTypes.Private){FieldType = typeof(string),FieldName = "Recording1Dialable",LinkedProperty = new PropertyInfo<string>("Recording1DialableNumber","Recording1Dialable",RelationshipTypes.Private){FieldType = typeof(string),FieldName = "Recording1DialableNumber",SecondaryTableName = "tblConfig_Attributes_Mitai_Queue", PrimaryJoinFieldName = "Pkey", SecondaryJoinFieldName = FkQueueField}});
			public static PropertyInfo<Guid> FKInQueueRoutingWorkflow = RegisterProperty<Guid>(typeof(QueueBase), new PropertyInfo<Guid>("FKInQueueRoutingWorkflow","FKInQueueRoutingWorkflow",default(Guid),RelationshipTypes.Private){ FieldType = typeof(Guid), FieldName = "FKInQueueRoutingWorkflow"});
			public static PropertyInfo<bool> IsReseizeTimeEnabled = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("IsReseizeTimeEnabled","IsReseizeTimeEnabled",false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = "IsReseizeTimeEnabled"});
			public static PropertyInfo<TimeSpan> ReseizeTimerValue = RegisterProperty<TimeSpan>(typeof(QueueBase), new PropertyInfo<TimeSpan>("ReseizeTimerValue","ReseizeTimerValue",default(TimeSpan),RelationshipTypes.Private){ FieldType = typeof(int), FieldName = "ReseizeTimerValue"});
			/// <summary>
			/// The dictionary indexer throws KeyNotFoundException for an unknown name, and lookup
			/// is case-sensitive, so "priority" does not find "Priority".
			/// </summary>
			public static IPropertyInfo GetBy(string propertyName)
			{
				return GetAll()[propertyName];
			}

			/// <summary>
			/// Every call returns the same dictionary instance; a caller that changes it changes
			/// the lookup for all later callers.
			/// </summary>
			public static IDictionary<string,IPropertyInfo> GetAll()
			{
				lock (lLookupSync)
				{
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string,IPropertyInfo>();
						// Indexer assignment instead of Add, so two registrations with the same
						// Name do not throw; the one enumerated last wins.
						Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
					}
				}
				return mPropInfoLookup;
			}
			/// <summary>
			/// Read-only join: the queue's FKNode is matched to tblEnterpriseConfig_Node.Pkey and
			/// that node's Name is returned.
			/// </summary>
			public static PropertyInfo<string> MediaServerName = RegisterProperty<string>(typeof(QueueBase), new PropertyInfo<string>("MediaServerName","MediaServerName",string.Empty, RelationshipTypes.Private){FieldType = typeof(string),FieldName = "MediaServerName",LinkedProperty = new PropertyInfo<string>("Name",Resources.Name,RelationshipTypes.Private){FieldType = typeof(string),FieldName = "Name",SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey"}});
			public static PropertyInfo<Guid> MediaServerRefId = RegisterProperty<Guid>(typeof(QueueBase), new PropertyInfo<Guid>("MediaServerRefId",Resources.MediaServer,default(Guid),RelationshipTypes.Private){FieldType = typeof(Guid),FieldName = "FKNode"});
			public static PropertyInfo<bool> IsActive = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("IsActive",Resources.IsActive,false,RelationshipTypes.Private){FieldType = typeof(bool),FieldName = "isActive"});
			/// <summary>
			/// Has no column; GetCallbackAbandonValues uses it to find the site's callback
			/// settings.
			/// </summary>
			public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(QueueBase), new PropertyInfo<Guid>("SiteRefId",Resources.SiteRefId,default(Guid),RelationshipTypes.Private){FieldType = typeof(Guid),FieldName = string.Empty});
			public static PropertyInfo<bool> IsRealTime = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("IsRealTime","IsRealTime",false,RelationshipTypes.Private){FieldType = typeof(bool),FieldName = "IsRealTime"});
			public static PropertyInfo<string> Reporting = RegisterProperty<string>(typeof(QueueBase), new PropertyInfo<string>("Reporting",Resources.Reporting,string.Empty,RelationshipTypes.Private){FieldType = typeof(string),FieldName = "Reporting"});
			/// <summary>
			/// Stored in the ExistsOnPBX column.
			/// </summary>
			public static PropertyInfo<bool> ExistsOnMediaServer = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("ExistsOnMediaServer","ExistsOnMediaServer",false,RelationshipTypes.Private){FieldType = typeof(bool),FieldName = "ExistsOnPBX"});
			/// <summary>
			/// Comes from the node's FKNodeType through the FKNode join; IsQueueUnaffected and
			/// SetupAddedMemberCommand branch on it.
			/// </summary>
			public static PropertyInfo<NodeTypes> MediaServerType = RegisterProperty<NodeTypes>(typeof(QueueBase), new PropertyInfo<NodeTypes>("MediaServerType","MediaServerType",default(NodeTypes),RelationshipTypes.Private){FieldType = typeof(int),FieldName = "MediaServerType",LinkedProperty = new PropertyInfo<NodeTypes>("FKNodeType","MediaServerType",RelationshipTypes.Private){FieldType = typeof(NodeTypes),FieldName = "FKNodeType",SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey"}});
			/// <summary>
			/// Two-level join: the queue's FKNode leads to the node row, whose FKNodeType leads to
			/// tblLookup_NodeType, where FKNodeFamily is read.
			/// </summary>
			public static PropertyInfo<NodeFamilies> MediaServerFamilyType = RegisterProperty<NodeFamilies>(typeof(QueueBase), new PropertyInfo<NodeFamilies>("MediaServerFamilyType","MediaServerFamilyType",default(NodeFamilies),RelationshipTypes.Private){FieldType = typeof(int),FieldName = "MediaServerFamilyType",LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeType","MediaServerFamilyType",RelationshipTypes.Private){FieldType = typeof(NodeFamilies),FieldName = "FKNodeType",SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey",LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeFamily","MediaServerFamilyType",RelationshipTypes.Private){FieldType = typeof(NodeFamilies),FieldName = "FKNodeFamily",SecondaryTableName = "tblLookup_NodeType", PrimaryJoinFieldName = "FKNodeType", SecondaryJoinFieldName = "Pkey"}}});
			/// <summary>
			/// ID maps to Pkey; Initialize copies this name, and Name's, onto the generic entity
			/// registrations.
			/// </summary>
			public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(QueueBase), new PropertyInfo<Guid>("ID","ID",default(Guid),RelationshipTypes.Private){FieldType = typeof(Guid),FieldName = "Pkey"});
			public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(QueueBase), new PropertyInfo<string>("Name",Resources.Name,string.Empty,RelationshipTypes.Private){FieldType = typeof(string),FieldName = "Name"});
			public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(QueueBase), new PropertyInfo<DateTime>("Created",Resources.Created,default(DateTime),RelationshipTypes.Private){FieldType = typeof(DateTime),FieldName = "CreatedOn"});
			public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(QueueBase), new PropertyInfo<DateTime>("LastModified",Resources.LastModified,default(DateTime),RelationshipTypes.Private){FieldType = typeof(DateTime),FieldName = "ModifiedOn"});
			public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(QueueBase), new PropertyInfo<string>("CreatedBy",Resources.CreatedBy,string.Empty,RelationshipTypes.Private){FieldType = typeof(string),FieldName = "CreatedBy"});
			public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(QueueBase), new PropertyInfo<string>("LastModifiedBy",Resources.LastModifiedBy,string.Empty,RelationshipTypes.Private){FieldType = typeof(string),FieldName = "ModifiedBy"});
			public static PropertyInfo<Guid> FKHPiQWorkflow = RegisterProperty<Guid>(typeof(QueueBase), new PropertyInfo<Guid>("FKHPiQWorkflow","FKHPiQWorkflow",default(Guid),RelationshipTypes.Private){ FieldType = typeof(Guid), FieldName = "FKHPiQWorkflow"});
			public static PropertyInfo<bool> HPiQWorkflowHasErrors = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("HPiQWorkflowHasErrors",string.Empty,false,RelationshipTypes.Private){ FieldType = typeof(bool), FieldName = string.Empty});
			public static PropertyInfo<Callflow> HPiQWorkflowEntity = RegisterProperty<Callflow>(typeof(QueueBase), new PropertyInfo<Callflow>("HPiQWorkflowEntity", string.Empty, Activator.CreateInstance(typeof(Callflow)) as Callflow, RelationshipTypes.Private)
                { FieldType = typeof(Callflow), FieldName = string.Empty });
			public static PropertyInfo<bool> HPiQWorkflowHasWarnings = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("HPiQWorkflowHasWarnings", string.Empty, false, RelationshipTypes.Private)
                { FieldType = typeof(bool), FieldName = string.Empty });
			/// <summary>
			/// Uses the in-queue NoUpiqPorts resource text as its display name.
			/// </summary>
			public static PropertyInfo<bool> HPiQWorkflowNoHPiQPortsWarning = RegisterProperty<bool>(typeof(QueueBase), new PropertyInfo<bool>("HPiQWorkflowNoHPiQPortsWarning", Resources.InqueueWorkflowNoUpiqPortsWarning, false, RelationshipTypes.Private)
                { FieldType = typeof(bool), FieldName = string.Empty });
		}
		#endregion
		#region Members
		#region Redefinitions

		/// <summary>
		/// Hides the base Members. Assigning does not replace the collection: the assigned value is
		/// passed to the base collection's Add.
		/// </summary>
		[Browsable(false)]
		[PropertyMetadata("")]
		new public QueueMemberCollection Members
		{
			get
			{
				return base.Members;
			}
			set
			{
				base.Members.Add(value);
			}
		}

		/// <summary>
		/// Not serialized, so a queue copied across the data portal arrives with no conversation.
		/// </summary>
		[NonSerialized]
		private jaltaRen.Application.Data.RealTime.Commands.QueueConversation mConversation;

		/// <summary>
		/// The conversation as this queue holds it, on a copy of the queue that the contact-center client read for
		/// that conversation (its queues by conversation); null on a configured queue.
		/// </summary>
		[Browsable(false)]
		public jaltaRen.Application.Data.RealTime.Commands.QueueConversation Conversation
		{
			get { return mConversation; }
			set { mConversation = value; }
		}

		/// <summary>
		/// The setter raises a change only when the value differs. TimeSpan equality compares
		/// ticks, so 6.5 s replacing 6 s counts as a change even though both are stored as 6.
		/// </summary>
		[PropertyMetadata("Short_Abd","ShortAbandon", FieldType = typeof(int))]
		public TimeSpan ShortAbandon
		{
			get
			{
				return m_shortAbandon;
			}
			set
			{
				if (!m_shortAbandon.Equals(value))
				{
					m_shortAbandon = value;
					PropertyHasChanged("ShortAbandon");
				}
			}
		}

		[PropertyMetadata("Short_Talk","ShortTalk", FieldType = typeof(int))]
		public TimeSpan ShortTalk
		{
			get
			{
				return m_shortTalk;
			}
			set
			{
				if (!m_shortTalk.Equals(value))
				{
					m_shortTalk = value;
					PropertyHasChanged("ShortTalk");
				}
			}
		}

		/// <summary>
		/// Stored in Service_Level as whole seconds; the goal percentage gives the share of items
		/// meant to meet this time.
		/// </summary>
		[PropertyMetadata("Service_Level","ServiceLevel", FieldType = typeof(int))]
		public TimeSpan ServiceLevel
		{
			get
			{
				return m_serviceLevel;
			}
			set
			{
				if (!m_serviceLevel.Equals(value))
				{
					m_serviceLevel = value;
					PropertyHasChanged("ServiceLevel");
				}
				m_serviceLevel = value;
			}
		}
		/// <summary>
		/// This setter raises PropertyHasChanged on every assignment, including the current value,
		/// so assigning the same type still reports a change.
		/// </summary>
		QueueType mQueueType;
		[PropertyMetadata("QueueType","QueueType", FieldType = typeof(int))]
		public QueueType QueueType
		{
			get
			{
				return mQueueType;
			}
			set
			{
				mQueueType = value;
				PropertyHasChanged("QueueType");
			}
		}

		[PropertyMetadata("Dialable")]
		public override string Dialable
		{
			get
			{
				return m_dialable;
			}
			set
			{
				// Null is turned into the empty string first, so Equals is never called with null;
				// setting null when the value is already empty raises no change.
				if (value == null) value = string.Empty;
				if (!m_dialable.Equals(value))
				{
					m_dialable = value;
					PropertyHasChanged("Dialable");
				}
			}
		}

		[PropertyMetadata("ServiceLevelGoalPercentage",FieldType = typeof(short))]
		public int ServiceLevelGoalPercentage
		{
			get
			{
				return m_serviceLevelGoalPercentage;
			}
			set
			{
				if (!m_serviceLevelGoalPercentage.Equals(value))
				{
					m_serviceLevelGoalPercentage = value;
					PropertyHasChanged("ServiceLevelGoalPercentage");
				}
			}
		}

		/// <summary>
		/// Guid.Empty means no schedule; CheckBusinessSchedule then fails with an error at rule
		/// priority 7.
		/// </summary>
		[PropertyMetadata("FKBusinessHourProfileForRealTimeAndReporting")]
		public Guid BusinessHoursRefId
		{
			get
			{
				return m_businessHoursRefId;
			}
			set
			{
				if (!m_businessHoursRefId.Equals(value))
				{
					m_businessHoursRefId = value;
					PropertyHasChanged("BusinessHoursRefId");
				}
			}
		}

		[PropertyMetadata("GenerateRealTimeStatsDuringBusHoursOnly")]
		public bool GenerateStatsDuringBusinessHoursOnly
		{
			get
			{
				return m_generateStatsDuringBusinessHoursOnly;
			}
			set
			{
				if (!m_generateStatsDuringBusinessHoursOnly.Equals(value))
				{
					m_generateStatsDuringBusinessHoursOnly = value;
					PropertyHasChanged("GenerateStatsDuringBusinessHoursOnly");
				}
			}
		}

		/// <summary>
		/// Lower bound 1 and upper bound 64 are enforced by PriorityInRange for every queue except
		/// a RingGroup.
		/// </summary>
		[PropertyMetadata("Priority")]
		public int Priority
		{
			get
			{
				return m_priority;
			}
			set
			{
				if (!m_priority.Equals(value))
				{
					m_priority = value;
					PropertyHasChanged("Priority");
				}
			}
		}

		[PropertyMetadata("InterflowTimeSeconds", FieldType = typeof(int))]
		public TimeSpan InterflowTimer
		{
			get
			{
				return mInterflowTimer;
			}
			set
			{
				if (!mInterflowTimer.Equals(value))
				{
					mInterflowTimer = value;
					PropertyHasChanged("InterflowTimer");
				}
			}
		}

		[PropertyMetadata("InterflowEnabled")]
		public bool InterflowEnabled
		{
			get
			{
				return m_interflowEnabled;
			}
			set
			{
				if (!m_interflowEnabled.Equals(value))
				{
					m_interflowEnabled = value;
					PropertyHasChanged("InterflowEnabled");
				}
			}
		}

		/// <summary>
		/// Always derived from ID; the setter discards what is assigned, and QueueID's setter
		/// forwards here, so it discards as well.
		/// </summary>
		public string IDString
		{
			get
			{
				return ID.ToString();
			}
			set
			{
			}
		}

		/// <summary>
		/// Fixed to DeviceTypes.Queue in this class; Type exposes the same value as an int.
		/// </summary>
		public override DeviceTypes DeviceType
		{
			get
			{
				return DeviceTypes.Queue;
			}
		}

		[PropertyMetadata("ClassificationCodeCancelsWorkTimer")]
		public bool IsWorkTimerCancelable
		{
			get
			{
				return m_isWorkTimerCancelable;
			}
			set
			{
				if (!m_isWorkTimerCancelable.Equals(value))
				{
					m_isWorkTimerCancelable = value;
					PropertyHasChanged("IsWorkTimerCancelable");
				}
			}
		}

		[PropertyMetadata("IsClassificationCodeMandatory")]
		public bool IsClassificationCodeEnabled
		{
			get
			{
				return m_isClassificationCodeEnabled;
			}
			set
			{
				if (!m_isClassificationCodeEnabled.Equals(value))
				{
					m_isClassificationCodeEnabled = value;
					PropertyHasChanged("IsClassificationCodeEnabled");
				}
			}
		}
        [PropertyMetadata("IsWrapUpTimeEnabled")]
        public bool IsWrapUpTimeEnabled
        {
            get
            {
                return m_isWrapUpTimeEnabled;
            }
            set
            {
                if (!m_isWrapUpTimeEnabled.Equals(value))
                {
                    m_isWrapUpTimeEnabled = value;
                    PropertyHasChanged("IsWrapUpTimeEnabled");
                }
            }
        }
        [PropertyMetadata("WrapUpTimerValue", FieldType = typeof(int))]
		public TimeSpan WrapUpTimerValue
		{
			get
			{
				return m_wrapUpTimerValue;
			}
			set
			{
				if (!m_wrapUpTimerValue.Equals(value))
				{
					m_wrapUpTimerValue = value;
					PropertyHasChanged("WrapUpTimerValue");
				}
			}
		}

		[PropertyMetadata("Interflow")]
		public bool InterflowToThisQueueUsesThisQueuesPriority
		{
			get
			{
				return m_interflowToThisQueueUsesThisQueuesPriority;
			}
			set
			{
				if (!m_interflowToThisQueueUsesThisQueuesPriority.Equals(value))
				{
					m_interflowToThisQueueUsesThisQueuesPriority = value;
					PropertyHasChanged("InterflowToThisQueueUsesThisQueuesPriority");
				}
			}
		}

		/// <summary>
		/// When the stored number is null, the branch is taken on every assignment, so even
		/// assigning null raises a change; when it is non-null, assigning null also counts as a
		/// change because Equals(null) is false.
		/// </summary>
		[PropertyMetadata("InterflowDirectoryNumber")]
		public string InterflowDirectoryNumber
		{
			get
			{
				return m_interflowDirectoryNumber;
			}
			set
			{
				if (m_interflowDirectoryNumber == null || !m_interflowDirectoryNumber.Equals(value))
				{
					m_interflowDirectoryNumber = value;
					PropertyHasChanged("InterflowDirectoryNumber");
				}
			}
		}

		[PropertyMetadata("AllowOverflowToInterflowBeforeTimeOut")]
		public bool AllowOverflowToInterflowBeforeTimeOut
		{
			get
			{
				return m_allowOverflowToInterflowBeforeTimeOut;
			}
			set
			{
				if (!m_allowOverflowToInterflowBeforeTimeOut.Equals(value))
				{
					m_allowOverflowToInterflowBeforeTimeOut = value;
					PropertyHasChanged("AllowOverflowToInterflowBeforeTimeOut");
				}
			}
		}

		[PropertyMetadata("UnavailableAnswerPointDirectoryNumber")]
		public string UnavailableAnswerPointDirectoryNumber
		{
			get
			{
				return m_unavailableAnswerPointDirectoryNumber;
			}
			set
			{
				// Same null handling as InterflowDirectoryNumber: a null stored value always leads
				// to assignment and a change notification.
				if (m_unavailableAnswerPointDirectoryNumber == null || !m_unavailableAnswerPointDirectoryNumber.Equals(value))
				{
					m_unavailableAnswerPointDirectoryNumber = value;
					PropertyHasChanged("UnavailableAnswerPointDirectoryNumber");
				}
			}
		}

		[PropertyMetadata("RealTimeEventsEnabled")]
		public bool RealTimeEventsEnabled
		{
			get { return m_realTimeEventsEnabled; }
			set
			{
				if (m_realTimeEventsEnabled != value)
				{
					m_realTimeEventsEnabled = value;
					PropertyHasChanged("RealTimeEventsEnabled");
				}
			}
		}

        /// <summary>
        /// Name of the derived property; both the setter below and OnPropertyChanged raise change
        /// notifications under it.
        /// </summary>
        public const string cRealtimeMonitoringDisabled = "RealtimeMonitoringDisabled";
        /// <summary>
        /// Has no field of its own: it reads the inverse of IsMitaiEnabled and is hidden from
        /// designer serialization, so only IsMitaiEnabled and IsRealTime hold the state.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RealtimeMonitoringDisabled
        {
            get { return ! IsMitaiEnabled; }
            set
            {
                if (RealtimeMonitoringDisabled != value)
                {
                    // The chained assignment sets IsMitaiEnabled to !value first, then IsRealTime
                    // to the same result; setting true turns both off, and setting false turns
                    // both on.
                    IsRealTime = IsMitaiEnabled = !value;
                    PropertyHasChanged(cRealtimeMonitoringDisabled);
                }
            }
        }

        [PropertyMetadata("IsEnabledForMitai")]
        public bool IsMitaiEnabled
        {
            get { return mIsMitaiEnabled; }
            // Routed through the base SetPropertyValue with the registered info, whose
            // PropertyChanged event lets OnPropertyChanged raise the derived
            // RealtimeMonitoringDisabled change.
            set { SetPropertyValue(ref mIsMitaiEnabled, value, Properties.IsMitaiEnabled); }
        }

		[PropertyMetadata("IncludeWorkTimer")]
		public bool IsWorkTimerIncluded
		{
			get
			{
				return m_isWorkerTimerIncluded;
			}
			set
			{
				if (!m_isWorkerTimerIncluded.Equals(value))
				{
					m_isWorkerTimerIncluded = value;
					PropertyHasChanged("IsWorkTimerIncluded");
				}
			}
		}

		Guid m_outboundCallbackWorkflowAbandonId = Guid.Empty;
		[PropertyMetadata("FKOutboundCallbackWorkflowAbandon")]
		public Guid OutboundCallbackWorkflowAbandonId
		{
			get
			{
				return m_outboundCallbackWorkflowAbandonId;
			}
			set
			{
				SetProperty(Properties.OutboundCallbackWorkflowAbandonId, ref m_outboundCallbackWorkflowAbandonId, value);
			}
		}

		Guid m_callbackAbandonDestinationRefId = Guid.Empty;
		[PropertyMetadata("FKQueueDestinationAbandon")]
		public Guid CallbackAbandonDestination
		{
			get
			{
				return m_callbackAbandonDestinationRefId;
			}
			set
			{
				SetProperty(Properties.CallbackAbandonDestination, ref m_callbackAbandonDestinationRefId, value);
			}
		}
		/// <summary>
		/// Returns (abandon destination queue, abandon outbound workflow). Each half falls back to
		/// the site's callback settings only when the queue's own value is Guid.Empty. Example: the
		/// queue has destination Q1 and no workflow, and the site has (Q2, W2), giving (Q1, W2).
		/// With no site, both of the queue's own values come back, possibly as Guid.Empty.
		/// </summary>
		public Tuple<Guid,Guid> GetCallbackAbandonValues()
		{
			// Looked up once even when both values are set; a missing site gives null, and the
			// fallbacks are then skipped.
			CallbackGlobal callbackOption = GetAssociatedCallback(SiteRefId);
			Guid queueRefID = m_callbackAbandonDestinationRefId;
			if (queueRefID == Guid.Empty && callbackOption != null)	queueRefID = callbackOption.QueueIdForCallbackAbandon;
			Guid workflowRefID = m_outboundCallbackWorkflowAbandonId;
			if (workflowRefID == Guid.Empty && callbackOption != null) workflowRefID = callbackOption.OutboundCallbackWorfklowIdForAbandon;

			return new Tuple<Guid,Guid>(queueRefID,workflowRefID);
		}

		Guid m_callbackQueueConditionRefId = Guid.Empty;
		[PropertyMetadata("FKCallbackQueueCondition")]
		public Guid CallbackQueueConditionId
		{
			get
			{
				return m_callbackQueueConditionRefId;
			}
			set
			{
				SetProperty(Properties.CallbackQueueConditionId, ref m_callbackQueueConditionRefId, value);
			}
		}

		/// <summary>
		/// Returns null for an empty site ID without any lookup, and null when the site lookup
		/// yields null; otherwise returns the site's callback settings.
		/// </summary>
		protected static CallbackGlobal GetAssociatedCallback(Guid siteRefId)
		{
			CallbackGlobal callbackOption = null;
			if (siteRefId != Guid.Empty)
			{
				Sites site = LookUpManager.Sites[siteRefId];
				if (site != null) callbackOption = site.GetCallbackSettings();
			}
			return callbackOption;
		}

		string m_CallbackQueueConditionData;
		[PropertyMetadata("CallbackQueueConditionData")]
		public string CallbackQueueConditionData
		{
			get
			{
				return m_CallbackQueueConditionData;
			}
			set
			{
				SetPropertyValue(ref m_CallbackQueueConditionData, value, Properties.CallbackQueueConditionData);
			}
		}

		bool m_enableQueueForWebCallbacks;
		[PropertyMetadata("EnableQueueForWebCallbacks")]
		public bool EnableQueueForWebCallbacks
		{
			get
			{
				return m_enableQueueForWebCallbacks;
			}
			set
			{
				SetProperty(Properties.EnableQueueForWebCallbacks, ref m_enableQueueForWebCallbacks, value);
			}
		}
		bool mIsAgentAutoAnswerEnabled;
		[PropertyMetadata("IsAgentAutoAnswerEnabled")]
		public bool IsAgentAutoAnswerEnabled
		{
			get { return mIsAgentAutoAnswerEnabled; }
			set
			{
				if (!mIsAgentAutoAnswerEnabled.Equals(value))
				{
					mIsAgentAutoAnswerEnabled = value;
					PropertyHasChanged("IsAgentAutoAnswerEnabled");
				}
			}
		}
		/// <summary>
		/// Queue-control state is protected so subclasses can read and set it directly;
		/// AddBusinessRules links EnableQueueControl to QueueControlScheduleRefId as a dependent
		/// property.
		/// </summary>
		protected bool mEnableQueueControl;
		[PropertyMetadata("EnableQueueControl")]
		public bool EnableQueueControl
		{
			get
			{
				return mEnableQueueControl;
			}
			set
			{
				if (!mEnableQueueControl.Equals(value))
				{
				mEnableQueueControl = value;
				PropertyHasChanged("EnableQueueControl");
			}
		}
		}
		protected Guid mQueueControlPlanRefId;
		[PropertyMetadata("FKQueueControlPlan")]
		public Guid QueueControlPlanRefId
		{
			get
			{
				return mQueueControlPlanRefId;
			}
			set
			{
				if (!mQueueControlPlanRefId.Equals(value))
				{
					mQueueControlPlanRefId = value;
					PropertyHasChanged("QueueControlPlanRefId");
				}
			}
		}
		protected Guid mQueueControlScheduleRefId;
		[PropertyMetadata("FKQueueControlSchedule")]
		public Guid QueueControlScheduleRefId
		{
			get
			{
				return mQueueControlScheduleRefId;
			}
			set
			{
				if (!mQueueControlScheduleRefId.Equals(value))
				{
					mQueueControlScheduleRefId = value;
					PropertyHasChanged("QueueControlScheduleRefId");
				}
			}
		}
		/// <summary>
		/// An auto-property with no explicit load or save in this class; its LinkPropertyMetadata
		/// names the attribute table and the join columns the value comes from.
		/// </summary>
		[PropertyMetadata("Recording1Dialable")]
		[LinkPropertyMetadata("Recording1DialableNumber","tblConfig_Attributes_Mitai_Queue","FKQueue","Pkey")]
		public string Recording1Dialable { get; set; }


		/// <summary>
		/// Null until LoadQueueSpectrums or SetDefaultQueueSpectrums runs; every use in this class
		/// (IsDirty, Copy, the post-op save, MarkOld and the ID cascade) checks for null first.
		/// </summary>
		private QueueSpectrumCollection mQueueSpectrumCollection;
		[Browsable(false)]
		public QueueSpectrumCollection SpectrumCollection { get { return mQueueSpectrumCollection; } }

		#region Generated Properties

		[PropertyMetadata("FKInQueueRoutingWorkflow")]
		public Guid FKInQueueRoutingWorkflow { get { return m_FKInQueueRoutingWorkflow; } set { SetPropertyValue(ref m_FKInQueueRoutingWorkflow, value, Properties.FKInQueueRoutingWorkflow); } }

		[PropertyMetadata("IsReseizeTimeEnabled")]
		public bool IsReseizeTimeEnabled { get { return mIsReseizeTimeEnabled; } set { SetPropertyValue(ref mIsReseizeTimeEnabled, value, Properties.IsReseizeTimeEnabled); } }

		[PropertyMetadata("ReseizeTimerValue", FieldType = typeof(int))]
		public TimeSpan ReseizeTimerValue { get { return mReseizeTimerValue; } set { SetPropertyValue(ref mReseizeTimerValue, value, Properties.ReseizeTimerValue); } }

		#endregion
		#endregion

		/// <summary>
		/// Defaults to false; while it is false, the three workflow-validation-enabled rules pass
		/// without checking the workflow.
		/// </summary>
		public bool RoutingEditable { get; set; }

		public bool Active
		{
			get { return IsActive; }
		}

		public string DN
		{
			get { return Dialable; }
		}

		public int NodeID
		{
			get { return 0; }
		}

		public string NodeIP
		{
			get { return "0"; }
		}

		public string NodeName
		{
			get { return Name; }
		}

		public Guid PKey
		{
			get { return ID; }
		}

		/// <summary>
		/// Reads the ID as text; the setter passes the value to IDString, which discards it.
		/// </summary>
		public string QueueID
		{
			get { return IDString; }
			set { IDString = value; }
		}

		/// <summary>
		/// The device type as an int; assignments are discarded.
		/// </summary>
		public int Type
		{
			get { return (int)DeviceType; }
			set { }
		}
		#endregion

		#region Nonmembers 
		/// <summary>
		/// Raises a change on every assignment, like QueueType; Guid.Empty is written as NULL by
		/// InsertUpdateCommandSetup.
		/// </summary>
		[PropertyMetadata("FKMusicOnHoldPlaylist")]
		public Guid FKMusicOnHoldPlaylist
		{
			set
			{
				mFKMusicOnHold = value;
				PropertyHasChanged("FKMusicOnHoldPlaylist");
			}
			get
			{
				return mFKMusicOnHold;
			}
		}

		private Guid m_FKAgentWorkflow;
		[PropertyMetadata("FKAgentWorkflow")]
		public Guid FKAgentWorkflow
		{
			get
			{
				return m_FKAgentWorkflow;
			}
			set
			{
				SetPropertyValue(ref this.m_FKAgentWorkflow, value, Properties.FKAgentWorkflow);
			}
		}

		private Guid m_FKMediaWorkflow;
		[PropertyMetadata("FKMediaWorkflow")]
		public Guid FKMediaWorkflow
		{
			get
			{
				return m_FKMediaWorkflow;
			}
			set
			{
				SetPropertyValue(ref this.m_FKMediaWorkflow, value, Properties.FKMediaWorkflow);
			}
		}

		/// <summary>
		/// These validation flags are not serialized, so after a data-portal trip they read false
		/// until workflow validation sets them again.
		/// </summary>
		[NonSerialized]
		private bool mInqueueWorkflowHasErrors;
		[NonSerialized]
		private bool mInqueueWorkflowHasWarnings;
		[NonSerialized]
		private bool mInqueueWorkflowNoUpiqPortsWarning;
		[NonSerialized]
		private bool mAgentWorkflowHasErrors;
		[NonSerialized]
		private bool mAgentWorkflowHasWarnings;
		[NonSerialized]
		private bool mMediaWorkflowHasErrors;
		[NonSerialized]
		private bool mMediaWorkflowHasWarnings;
		/// <summary>
		/// Attached workflow entities, which are serialized with the queue; their setters keep the
		/// matching FK Guid in step.
		/// </summary>
		private Callflow mInqueueWorkflowEntity;
		private Callflow mAgentWorkflowEntity;
		private Callflow mMediaWorkflowEntity;
		private Callflow mHPiQWorkflowEntity;
		[NonSerialized]
		private bool mHPiQWorkflowHasErrors;
		[NonSerialized]
		private bool mHPiQWorkflowHasWarnings;
		[NonSerialized]
		private bool mHPiQWorkflowNoHPiQPortsWarning;
		private Guid mFKMusicOnHold;

		[PropertyMetadata("FKHPiQWorkflow")]
		public Guid FKHPiQWorkflow
		{
			get
			{
				return m_FKHPiQWorkflow;
			}
			set
			{
				SetPropertyValue(ref this.m_FKHPiQWorkflow, value, Properties.FKHPiQWorkflow);
			}
		}
        private Guid m_FKHPiQWorkflow;

		/// <summary>
		/// Name used both when setting CloudlinkEnabled and, uppercased, when
		/// InsertUpdateQueryPreOp checks ChangedProperties for it.
		/// </summary>
		public static string CloudlinkEnabledProperty
		{
			get
			{
				return "CloudlinkEnabled";
			}
		}

		private bool mCloudlinkEnabled;
		public bool CloudlinkEnabled
		{
			get
			{
				return mCloudlinkEnabled;
			}
			set
			{
				SetPropertyValue(ref mCloudlinkEnabled, value, CloudlinkEnabledProperty);
			}
		}
		#endregion

		#region Business Rules

		/// <summary>
		/// Its setter only stores the value and raises no change notification; the registered rule
		/// reports an error whenever it is true.
		/// </summary>
		[Browsable(false)]
		[PropertyMetadata("")]
		public bool InqueueWorkflowHasErrors
		{
			get
			{
				return mInqueueWorkflowHasErrors;
			}
			set
			{
				if (!mInqueueWorkflowHasErrors.Equals(value))
				{
					mInqueueWorkflowHasErrors = value;
				}
			}
		}

		/// <summary>
		/// Assigning also sets FKInQueueRoutingWorkflow, to Guid.Empty for null or to the entity's
		/// ID otherwise, through that property's setter, so a different ID is reported as a change.
		/// </summary>
		[Browsable(false)]
		[PropertyMetadata("")]
		public Callflow InqueueRoutingWorkflowEntity
		{
			get
			{
				return mInqueueWorkflowEntity;
			}
			set
			{
				mInqueueWorkflowEntity = value;
				FKInQueueRoutingWorkflow = value == null ? Guid.Empty : mInqueueWorkflowEntity.ID;
			}
		}

		[Browsable(false)]
		[PropertyMetadata("")]
		public bool InqueueWorkflowHasWarnings
		{
			get
			{
				return mInqueueWorkflowHasWarnings;
			}
			set
			{
				if (!mInqueueWorkflowHasWarnings.Equals(value))
				{
					mInqueueWorkflowHasWarnings = value;
				}
			}
		}

		/// <summary>
		/// True raises the no-UPIQ-ports warning through TrueValueValidation at rule priority 2.
		/// </summary>
		[Browsable(false)]
		[PropertyMetadata("")]
		public bool InqueueWorkflowNoUpiqPortsWarning
		{
			get { return mInqueueWorkflowNoUpiqPortsWarning; }
			set
			{
				if (!mInqueueWorkflowNoUpiqPortsWarning.Equals(value))
				{
					mInqueueWorkflowNoUpiqPortsWarning = value;
				}
			}
		}

		[Browsable(false)]
		[PropertyMetadata("")]
		public bool AgentWorkflowHasErrors
		{
			get
			{
				return mAgentWorkflowHasErrors;
			}
			set
			{
				if (!mAgentWorkflowHasErrors.Equals(value))
				{
					mAgentWorkflowHasErrors = value;
				}
			}
		}
		[Browsable(false)]
		[PropertyMetadata("")]
		public bool MediaWorkflowHasErrors
		{
			get
			{
				return mMediaWorkflowHasErrors;
			}
			set
			{
				if (!mMediaWorkflowHasErrors.Equals(value))
				{
					mMediaWorkflowHasErrors = value;
				}
			}
		}
		/// <summary>
		/// Same pairing as the in-queue workflow: the entity and FKAgentWorkflow are set together,
		/// and null clears the FK to Guid.Empty.
		/// </summary>
		[Browsable(false)]
		[PropertyMetadata("")]
		public Callflow AgentWorkflow
		{
			get
			{
				return mAgentWorkflowEntity;
			}
			set
			{
				mAgentWorkflowEntity = value;
				FKAgentWorkflow = value == null ? Guid.Empty : value.ID;
			}
		}
		/// <summary>
		/// Setting the entity also sets FKMediaWorkflow; null gives Guid.Empty.
		/// </summary>
		[Browsable(false)]
		[PropertyMetadata("")]
		public Callflow MediaWorkflow
		{
			get
			{
				return mMediaWorkflowEntity;
			}
			set
			{
				mMediaWorkflowEntity = value;
				FKMediaWorkflow = value == null ? Guid.Empty : value.ID;
			}
		}
		[Browsable(false)]
		[PropertyMetadata("")]
		public bool AgentWorkflowHasWarnings
		{
			get
			{
				return mAgentWorkflowHasWarnings;
			}
			set
			{
				if (!mAgentWorkflowHasWarnings.Equals(value))
				{
					mAgentWorkflowHasWarnings = value;
				}
			}
		}
		[Browsable(false)]
		[PropertyMetadata("")]
		public bool MediaWorkflowHasWarnings
		{
			get
			{
				return mMediaWorkflowHasWarnings;
			}
			set
			{
				if (!mMediaWorkflowHasWarnings.Equals(value))
				{
					mMediaWorkflowHasWarnings = value;
				}
			}
		}
		[Browsable(false)]
		[PropertyMetadata("")]
		public bool HPiQWorkflowHasErrors
		{
			get
			{
				return mHPiQWorkflowHasErrors;
			}
			set
			{
				if (!mHPiQWorkflowHasErrors.Equals(value))
				{
					mHPiQWorkflowHasErrors = value;
				}
			}
		}
		/// <summary>
		/// Setting the entity also sets FKHPiQWorkflow; null gives Guid.Empty.
		/// </summary>
		[Browsable(false)]
		[PropertyMetadata("")]
		public Callflow HPiQWorkflowEntity
		{
			get
			{
				return mHPiQWorkflowEntity;
			}
			set
			{
				mHPiQWorkflowEntity = value;
				FKHPiQWorkflow = value == null ? Guid.Empty : mHPiQWorkflowEntity.ID;
			}
		}
		[Browsable(false)]
		[PropertyMetadata("")]
		public bool HPiQWorkflowHasWarnings
		{
			get
			{
				return mHPiQWorkflowHasWarnings;
			}
			set
			{
				if (!mHPiQWorkflowHasWarnings.Equals(value))
				{
					mHPiQWorkflowHasWarnings = value;
				}
			}
		}
		[Browsable(false)]
		[PropertyMetadata("")]
		public bool HPiQWorkflowNoHPiQPortsWarning
		{
			get
			{
				return mHPiQWorkflowNoHPiQPortsWarning;
			}
			set
			{
				if(!mHPiQWorkflowNoHPiQPortsWarning.Equals(value))
				{
					mHPiQWorkflowNoHPiQPortsWarning = value;
				}
			}
		}
		#endregion

		#region Accessors

		/// <summary>
		/// A queue counts as dirty when its own fields changed, or when the spectrum collection or
		/// the in-queue, agent or media workflow is dirty. Example: editing only one spectrum still
		/// makes the queue dirty, so a save is carried out.
		/// </summary>
		public override bool IsDirty
		{
			get
			{
				return base.IsDirty || (mQueueSpectrumCollection != null && mQueueSpectrumCollection.IsDirty) ||
					   (mInqueueWorkflowEntity != null && mInqueueWorkflowEntity.IsDirty) ||
					   (mAgentWorkflowEntity != null && mAgentWorkflowEntity.IsDirty) ||
					   (mMediaWorkflowEntity != null && mMediaWorkflowEntity.IsDirty);
			}
		}

		#endregion
		#region Methods

		/// <summary>
		/// Reads the flag from the queue's media server, not from the CloudlinkEnabled property; if
		/// no server is found, the result is false.
		/// </summary>
		public bool IsCloudlinkEnabled()
		{
			bool isCloudEnabled = false;
			IMediaServer mediaserver = GetMediaServer();
			if (mediaserver != null && mediaserver.CloudlinkEnabled) isCloudEnabled = true;
			return isCloudEnabled;
		}

		/// <summary>
		/// Table and columns the base membership code uses for members: the vw_QueueMembers view,
		/// with FKMember for the member and FKQueue for the queue.
		/// </summary>
		protected override string MembersTableName
		{
			get { return membersTableName; }
		}
		protected override string ChildIdField
		{
			get { return AgentGroupRefIdField; }
		}
		protected override string ParentIdField
		{
			get { return FkQueueField; }
		}
		internal const string membersTableName = "vw_QueueMembers";
		public const string FkQueueField = "FKQueue";
		public const string AgentGroupRefIdField = "FKMember";

		/// <summary>
		/// Before saving, the members are registered as dirtied and the spectrum rows are
		/// re-pointed at this queue's ID. Then, for servers that are not Elderix, membership is
		/// driven by the in-queue workflow.
		/// </summary>
		public override void OnBeforeSave()
		{
			// Records the current member collection among the dirtied member sets;
			// UpdateAnswerPosition falls back to that set when Members is empty.
			PagingStateHelper.MembersDirtied.AddUnique(Members);
			// Runs before any save, so spectrums created before the queue had its final ID point
			// at the current ID.
			CascadeIDToSpectrumCollection();

			IMediaServer mServer = GetMediaServer();
			// Skipped when no media server is found or the server is Elderix; membership is then
			// saved as it stands.
			if (mServer != null && !MediaSyncUtil.IsElderix(mServer))
			{
				if (FKInQueueRoutingWorkflow == Guid.Empty)
					Members.Clear();
				else
				{
					// Prefers the workflow already attached; otherwise it is fetched by ID, and if
					// the fetch yields null, members are left unchanged.
					Callflow inbound = InqueueRoutingWorkflowEntity ?? Callflow.GetByID(FKInQueueRoutingWorkflow);
					if (inbound != null && inbound.EnableValidationRule)
					{

						// The workflow's agent-group order becomes the member order; duplicates
						// are dropped inside UpdateQueueAgentGroupMemberAndPositions.
						List<Guid> newagMember = inbound.GetAgentGroupMembersOrder();
						UpdateQueueAgentGroupMemberAndPositions(newagMember);

						QueueMemberCollection qgms = Members;
						List<TimeSpan> newOverflowTimers = inbound.GetAgentGroupIntervalTime();
						// Timers are copied by index only when the counts match: three members and
						// three timers give member i timer i, while three members and two timers
						// leave every timer unchanged.
						if (newOverflowTimers.Count == qgms.Count)
						{
							for (int i = 0; i < qgms.Count; i++)
							{
								qgms[i].OverflowTime = newOverflowTimers[i];
							}
						}


					}
				}
			}
			// Called last so the base save sees the rebuilt member list.
			base.OnBeforeSave();
		}

		/// <summary>
		/// Aligns Members with the given list of IDs, index by index. A member whose ID matches at
		/// its index keeps its place with position i+1; a mismatch creates a new member for the
		/// wanted ID and marks the old one for removal. Indexes beyond the current count create new
		/// members, and current members beyond the list are removed. Example: current [A, B, C] and
		/// wanted [A, C] keep A at 1, create a new C, and remove B and the old C.
		/// </summary>
		public void UpdateQueueAgentGroupMemberAndPositions(IList<Guid> updatedAgentGroupMembers)
		{
			// Distinct keeps the first occurrence in order, so [A, B, A] becomes [A, B].
			updatedAgentGroupMembers = updatedAgentGroupMembers.Distinct().ToList();

			List<QueueMember> newagMemberList = new List<QueueMember>();
			List<QueueMember> existingagMemberToBeRemoved = new List<QueueMember>();

			for (int i = 0; i < updatedAgentGroupMembers.Count; i++)
			{
				//exsiting entry
				if (i < Members.Count)
				{
					QueueMember qgm = Members[i];
					if (qgm.ID != updatedAgentGroupMembers[i])
					{
						// new agent group to be assigned
						QueueMember newQgm = new QueueMember(updatedAgentGroupMembers[i],qgm.QueueRefId)
						{
							QueueMediaServerRefId = qgm.QueueMediaServerRefId,
							AnswerByPosition = i+1
						};
						newagMemberList.Add(newQgm);
						existingagMemberToBeRemoved.Add(qgm);
					}
					else
					{
						Members[i].AnswerByPosition = i + 1;
					}
				}
				else
				{
					// Members beyond the current count are built from this queue's own ID, server,
					// name and reporting number.
					QueueMember newQgm = new QueueMember(updatedAgentGroupMembers[i], ID)
					{
						QueueMediaServerRefId = MediaServerRefId,
						QueueName = Name,
						QueueReporting = Reporting,
						AnswerByPosition = i + 1
					};
					newagMemberList.Add(newQgm);
				}
			}
			// Trailing members are numbered and collected for removal.
			if (updatedAgentGroupMembers.Count < Members.Count)
			{
				for (int i = updatedAgentGroupMembers.Count; i < Members.Count; i++)
				{
					// update the position on the current member
					Members[i].AnswerByPosition = i + 1;
					existingagMemberToBeRemoved.Add(Members[i]);
				}
			}

			// NOTE: the becareful to add or remove entities synchronously too.
			RemoveFromGroup(existingagMemberToBeRemoved.ToArray());
			AddToGroup(newagMemberList.ToArray());
		}

		/// <summary>
		/// Reapplies the member filter, then runs the base after-save with list-change events on
		/// the updated item's NonMembers switched off. The finally block restores the previous
		/// setting even if the base throws, and MarkOld then clears dirty state.
		/// </summary>
		public override void OnAfterSave(QueueBase updatedItem)
		{
			// The flag is false when Members is filtered and true when NonMembers is, in
			// LoadMembers and LoadNonMembers as well.
			Members.Where(this, false);

			bool tmp = updatedItem.NonMembers.RaiseListChangedEvents;
			try
			{
				updatedItem.NonMembers.RaiseListChangedEvents = false;
				base.OnAfterSave(updatedItem);
			}
			finally
			{
				updatedItem.NonMembers.RaiseListChangedEvents = tmp;
			}
			MarkOld();
		}

		public override void LoadMembers(int aPageIndex, int aPageSize)
		{
			Members.Where(this, false);
			base.LoadMembers(aPageIndex, aPageSize);
		}

		public override void LoadNonMembers(int aPageIndex, int aPageSize)
		{
			NonMembers.Where(this, true);
			base.LoadNonMembers(aPageIndex, aPageSize);
			// The duplicate pass runs only when the paging state holds removed members.
			if (PagingStateHelper.MembersRemoved.Any())
				RemoveDuplicateNonMembers();
		}

		/// <summary>
		/// After the base adds the entities, each new member gets a sentinel position so
		/// UpdateAnswerPosition puts it last. Every new member gets int.MaxValue.
		/// </summary>
		public override void AddToGroup(IEntity[] nonMembers)
		{
			base.AddToGroup(nonMembers);
			bool membersRaiseEvents = Members.RaiseListChangedEvents;
			bool nonMembersRaiseEvents = NonMembers.RaiseListChangedEvents;
			try
			{
				Members.RaiseListChangedEvents = NonMembers.RaiseListChangedEvents = false;
				// Example: adding [X,Y,Z] sets X=MaxValue, Y=MaxValue, Z=MaxValue. The stable
				// ordering by position then leaves X, Y and Z after the existing members.
				nonMembers.OfType<QueueMember>().ToList().ForEach(member => member.AnswerByPosition = int.MaxValue);
			}
			finally
			{
				Members.RaiseListChangedEvents = membersRaiseEvents;
				NonMembers.RaiseListChangedEvents = nonMembersRaiseEvents;
			}
			UpdateAnswerPosition();
		}

		/// <summary>
		/// After the base removes the entities, each gets position -1 and the remaining members are
		/// renumbered. The loop casts each entity to QueueMember, so any other entity type throws
		/// InvalidCastException.
		/// </summary>
		public override void RemoveFromGroup(IEntity[] aMembers)
		{
			base.RemoveFromGroup(aMembers);
			foreach (QueueMember agm in aMembers)
			{
				agm.AnswerByPosition = -1;
			}
			UpdateAnswerPosition();
		}
		/// <summary>
		/// An existing queue whose media-server lookup is null is not validated at all; a new queue
		/// is always validated.
		/// </summary>
		public override void Validate()
		{
			if (GetMediaServerLookupValue() != null || IsNew)
			{
				base.Validate();
			}
		}

		/// <summary>
		/// Exposes the base MarkClean publicly; MarkOld calls it between marking workflows old and
		/// marking them clean.
		/// </summary>
		public void MarkClean()
		{
			base.MarkClean();
		}

		/// <summary>
		/// Queues on an MCD server are keyed by Dialable, all others by Reporting; if no server is
		/// found, Reporting is used.
		/// </summary>
		public override MediaEntityID MediaEntityID()
		{
			IMediaServer mediaServer = GetMediaServer();
			if (mediaServer != null && mediaServer.MediaServerType == NodeTypes.MCD)
				return new MediaEntityID(TableName, new KeyValuePair<string, string>("Dialable", Dialable), ID, MediaServerRefId);
			return new MediaEntityID(TableName, new KeyValuePair<string, string>("Reporting", Reporting), ID, MediaServerRefId);
		}

		/// <summary>
		/// Gives the base constraint check two values: the table name and the media-server ID
		/// joined to the reporting number with "|", e.g. "{server id}|Sales".
		/// </summary>
		protected override string[] ConstraintValues()
		{
			return new[] { TableName, MediaServerRefId + "|" + Reporting };
		}

		/// <summary>
		/// Adds the media server's name under the FKNode key, or the empty string when the server
		/// lookup is null.
		/// </summary>
		protected override void AdditionalConstraintValues(IDictionary constraints)
		{
			var mediaServer = GetMediaServerLookupValue();
			constraints[Properties.MediaServerRefId.FieldName] = mediaServer != null ? mediaServer.Name : string.Empty;
		}

		protected override Type GetMemberType()
		{
			return typeof(QueueMember);
		}

		#region Queue Spectrums
		/// <summary>
		/// Saves each attached workflow whose ID is set, after marking it modified last; entities
		/// still on Guid.Empty are skipped. It runs from InsertUpdateQueryPreOp, after the base
		/// pre-op.
		/// </summary>
		private void SaveRoutingWorkflows()
		{

			if (InqueueRoutingWorkflowEntity != null && InqueueRoutingWorkflowEntity.ID != Guid.Empty)
			{
				InqueueRoutingWorkflowEntity.MarkModifiedLast();
				InqueueRoutingWorkflowEntity.Save();
			}

			if (AgentWorkflow != null && AgentWorkflow.ID != Guid.Empty)
			{
				AgentWorkflow.MarkModifiedLast();
				AgentWorkflow.Save();
			}

			if (MediaWorkflow != null && MediaWorkflow.ID != Guid.Empty)
			{
				MediaWorkflow.MarkModifiedLast();
				MediaWorkflow.Save();
			}
			if (HPiQWorkflowEntity != null && HPiQWorkflowEntity.ID != Guid.Empty)
			{
				HPiQWorkflowEntity.MarkModifiedLast();
				HPiQWorkflowEntity.Save();
			}

		}
		/// <summary>
		/// Replaces any spectrums in memory with the stored rows whose QueueRefID equals this
		/// queue's ID.
		/// </summary>
		public void LoadQueueSpectrums()
		{
			mQueueSpectrumCollection = new QueueSpectrumCollection()
					.Where(QueueSpectrum.Properties.QueueRefID, ID).Load();
		}

		/// <summary>
		/// Creates one new spectrum for each of the five types, all tied to the current ID. If the
		/// ID differs at save time, CascadeIDToSpectrumCollection points them at the new one.
		/// </summary>
		public void SetDefaultQueueSpectrums()
		{
			QueueSpectrum gosl = QueueSpectrum.New(this.ID, SpectrumTypeFromDB.GOSL);
			QueueSpectrum ansl = QueueSpectrum.New(this.ID, SpectrumTypeFromDB.ASL);
			QueueSpectrum alos = QueueSpectrum.New(this.ID, SpectrumTypeFromDB.ALOS);
			QueueSpectrum atqwt = QueueSpectrum.New(this.ID, SpectrumTypeFromDB.ATWT);
			QueueSpectrum atta = QueueSpectrum.New(this.ID, SpectrumTypeFromDB.ATA);

			mQueueSpectrumCollection = new QueueSpectrumCollection
				{
					 gosl,ansl,alos,atqwt,atta
				};
		}
		/// <summary>
		/// RunLocal runs creation on the client side of the CSLA data portal; after the base sets
		/// up the new queue, the default spectrums are added.
		/// </summary>
		[RunLocal]
		protected override void DataPortal_Create(object guid)
		{
			base.DataPortal_Create(guid);
			SetDefaultQueueSpectrums();
		}
		#endregion
		/// <summary>
		/// Agent groups gathered for CSV handling, kept apart from Members; nothing in this class
		/// saves them.
		/// </summary>
		private AgentGroupCollection mCsvAgrpMembers = new AgentGroupCollection();
		public AgentGroupCollection CSVAgentGroupMembers
		{
			get
			{
				return mCsvAgrpMembers;
			}
		}
		/// <summary>
		/// Inserts the group at the given position unless a group with the same ID is already
		/// there. Example: [G1] with G2 added at 0 becomes [G2, G1]; adding G1 again leaves it
		/// unchanged.
		/// </summary>
		public void AddCSVMemberAt(int position, AgentGroup importMember)
		{
			if(mCsvAgrpMembers == null)
			{
				mCsvAgrpMembers = new AgentGroupCollection();
			}
			if(mCsvAgrpMembers.FirstOrDefault(agrp => agrp.ID == importMember.ID) == null)
			{
				mCsvAgrpMembers.Insert(position,importMember);
			}
		}

		/// <summary>
		/// Copies the queue through the base, then copies the in-queue, media and agent workflows
		/// and each spectrum. Assigning the workflow copies through their setters points the copy's
		/// FK Guids at the copies' IDs.
		/// </summary>
		public override IEntity Copy()
		{
			QueueBase copy = (QueueBase)base.Copy();
			if (InqueueRoutingWorkflowEntity != null)
			{
				copy.InqueueRoutingWorkflowEntity = (Callflow)InqueueRoutingWorkflowEntity.Copy();
			}
			if (MediaWorkflow != null)
			{
				copy.MediaWorkflow = (Callflow)MediaWorkflow.Copy();
			}
			if (AgentWorkflow != null)
			{
				copy.AgentWorkflow = (Callflow)AgentWorkflow.Copy();
			}
			if (mQueueSpectrumCollection != null)
			{
				copy.mQueueSpectrumCollection = new QueueSpectrumCollection();
				foreach (IEntity spectrum in mQueueSpectrumCollection)
				{
					copy.mQueueSpectrumCollection.Add(spectrum.Copy());
				}
			}
			return copy;
		}

		/// <summary>
		/// Empty Guids in the callback FKs and the music-on-hold playlist are sent as NULL, so
		/// those columns store NULL rather than an all-zero Guid.
		/// </summary>
		protected override void InsertUpdateCommandSetup(IDbCommand command)
		{
			base.InsertUpdateCommandSetup(command);
			if (OutboundCallbackWorkflowAbandonId == Guid.Empty)
			{
				mDbWrapper.SetParamNull(command, VoiceQueue.Properties.OutboundCallbackWorkflowAbandonId);
			}
			if (CallbackAbandonDestination == Guid.Empty)
			{
				mDbWrapper.SetParamNull(command, VoiceQueue.Properties.CallbackAbandonDestination);
			}
			SetupNullParameters(command);

			if (FKMusicOnHoldPlaylist == Guid.Empty)
				mDbWrapper.SetParamNull(command, Properties.FKMusicOnHoldPlaylist);
		}

		/// <summary>
		/// The cloud queue is deleted before the row, for chat queues only. Elderix servers also
		/// get a media-sync delete by concrete type. Then the queue's attribute rows are deleted on
		/// the same connection, so no attribute rows point at the queue.
		/// </summary>
		protected override void DeleteCommandPreOp(EntityCriteria aCriteria, IDbCommand aCommand)
		{
			// The cloud queue is deleted only for a ChatQueue whose media server has cloudlink
			// enabled, and before the base pre-op runs.
			if (aCriteria.Entity is ChatQueue && aCriteria.Entity.GetMediaServer().CloudlinkEnabled)
			{
				CloudlinkConfigurationHelper.DeleteQueue(aCriteria.Entity.ID);
			}
			base.DeleteCommandPreOp(aCriteria, aCommand);
			if (MediaSyncUtil.IsElderix(aCriteria.Entity.GetMediaServer()))
			{
				if (aCriteria.Entity is VoiceQueue)
					MediaSyncDelete<VoiceQueue>(aCriteria);
				else if (aCriteria.Entity is RingGroup)
					MediaSyncDelete<RingGroup>(aCriteria);
			}
			// Uses the delete command's connection; the using block disposes the extra command
			// after it runs.
			using (IDbCommand deleteAttributes = aCommand.Connection.CreateCommand())
			{
				deleteAttributes.CommandText = "DELETE FROM tblConfig_Attributes_Mitai_Queue WHERE FKQueue = @FKQueue";
				mDbWrapper.AddParamWithValue(deleteAttributes, "@FKQueue", aCriteria.ID);
				deleteAttributes.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Adds one parameter per stored queue property, each keyed by its PropertyInfo, so the
		/// column name and FieldType come from the registrations above; AddRedundantParams runs
		/// last.
		/// </summary>
		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
			base.AdditionalParams(aParams);

			AddParamTo(aParams, Properties.ShortAbandon, ShortAbandon);
			AddParamTo(aParams, Properties.ShortTalk, ShortTalk);
			AddParamTo(aParams, Properties.ServiceLevel, ServiceLevel);
			AddParamTo(aParams, Properties.Dialable, Dialable);
			AddParamTo(aParams, Properties.ServiceLevelGoalPercentage, ServiceLevelGoalPercentage);
			AddParamTo(aParams, Properties.BusinessHoursRefId, BusinessHoursRefId);
			AddParamTo(aParams, Properties.GenerateStatsDuringBusinessHoursOnly,GenerateStatsDuringBusinessHoursOnly);
			AddParamTo(aParams, Properties.Priority, Priority);
			AddParamTo(aParams, Properties.InterflowTimer, InterflowTimer);
			AddParamTo(aParams, Properties.InterflowEnabled, InterflowEnabled);
			AddParamTo(aParams, Properties.InterflowToThisQueueUsesThisQueuesPriority, InterflowToThisQueueUsesThisQueuesPriority);
			AddParamTo(aParams, Properties.InterflowDirectoryNumber, InterflowDirectoryNumber);
			AddParamTo(aParams, Properties.AllowOverflowToInterflowBeforeTimeOut, AllowOverflowToInterflowBeforeTimeOut);
            AddParamTo(aParams, Properties.UnavailableAnswerPointDirectoryNumber, UnavailableAnswerPointDirectoryNumber);
			AddParamTo(aParams, Properties.RealTimeEventsEnabled, RealTimeEventsEnabled);
            AddParamTo(aParams, Properties.IsMitaiEnabled, IsMitaiEnabled);
			AddParamTo(aParams, Properties.IsWorkTimerIncluded, IsWorkTimerIncluded);
			AddParamTo(aParams, Properties.IsClassificationCodeEnabled, IsClassificationCodeEnabled);
			AddParamTo(aParams, Properties.IsWrapUpTimeEnabled, IsWrapUpTimeEnabled);
            AddParamTo(aParams, Properties.WrapUpTimerValue, WrapUpTimerValue);
			AddParamTo(aParams, Properties.IsWorkTimerCancelable, IsWorkTimerCancelable);
			AddParamTo(aParams, Properties.CallbackQueueConditionId, CallbackQueueConditionId);
			AddParamTo(aParams, Properties.CallbackAbandonDestination, CallbackAbandonDestination);
			AddParamTo(aParams, Properties.OutboundCallbackWorkflowAbandonId, OutboundCallbackWorkflowAbandonId);
			AddParamTo(aParams, Properties.EnableQueueForWebCallbacks, EnableQueueForWebCallbacks);
			AddParamTo(aParams, Properties.CallbackQueueConditionData, CallbackQueueConditionData);

			AddParamTo(aParams, Properties.FKInQueueRoutingWorkflow,FKInQueueRoutingWorkflow);
			AddParamTo(aParams, Properties.QueueControlPlanRefId, QueueControlPlanRefId);
			AddParamTo(aParams, Properties.QueueControlScheduleRefId, QueueControlScheduleRefId);
			AddParamTo(aParams, Properties.EnableQueueControl, EnableQueueControl);

			AddParamTo(aParams, Properties.QueueType, QueueType);
			AddParamTo(aParams, Properties.FKAgentWorkflow, FKAgentWorkflow);
			AddParamTo(aParams, Properties.FKMediaWorkflow, FKMediaWorkflow);
			AddParamTo(aParams, Properties.FKMusicOnHoldPlaylist, FKMusicOnHoldPlaylist);
			AddParamTo(aParams, Properties.IsReseizeTimeEnabled, IsReseizeTimeEnabled);
			AddParamTo(aParams, Properties.ReseizeTimerValue, ReseizeTimerValue);
			AddParamTo(aParams, Properties.IsAgentAutoAnswerEnabled, IsAgentAutoAnswerEnabled);
			AddParamTo(aParams, Properties.FKHPiQWorkflow, FKHPiQWorkflow);

			AddRedundantParams(aParams);
		}
		/// <summary>
		/// Writes straight into the backing fields and bypasses the setters, so loading a row
		/// raises no change notifications.
		/// </summary>
		protected override void LoadFields(IQueryResult aQueryResult)
		{
			base.LoadFields(aQueryResult);
			m_shortAbandon = aQueryResult.GetField<TimeSpan>(Properties.ShortAbandon);
			m_shortTalk = aQueryResult.GetField<TimeSpan>(Properties.ShortTalk);
			m_serviceLevel = aQueryResult.GetField<TimeSpan>(Properties.ServiceLevel);
			m_dialable = aQueryResult.GetField<string>(Properties.Dialable);
			m_serviceLevelGoalPercentage = aQueryResult.GetField<int>(Properties.ServiceLevelGoalPercentage);
			m_businessHoursRefId = aQueryResult.GetField<Guid>(Properties.BusinessHoursRefId);
			m_generateStatsDuringBusinessHoursOnly = aQueryResult.GetField<bool>(Properties.GenerateStatsDuringBusinessHoursOnly);
			m_priority = aQueryResult.GetField<int>(Properties.Priority);

			mInterflowTimer = aQueryResult.GetField<TimeSpan>(Properties.InterflowTimer);
			m_interflowEnabled = aQueryResult.GetField<bool>(Properties.InterflowEnabled);
			m_interflowToThisQueueUsesThisQueuesPriority = aQueryResult.GetField<bool>(Properties.InterflowToThisQueueUsesThisQueuesPriority);
			m_interflowDirectoryNumber = aQueryResult.GetField<string>(Properties.InterflowDirectoryNumber);
			m_allowOverflowToInterflowBeforeTimeOut = aQueryResult.GetField<bool>(Properties.AllowOverflowToInterflowBeforeTimeOut);
			m_unavailableAnswerPointDirectoryNumber = aQueryResult.GetField<string>(Properties.UnavailableAnswerPointDirectoryNumber);
			m_realTimeEventsEnabled = aQueryResult.GetField<bool>(Properties.RealTimeEventsEnabled);
			mIsMitaiEnabled = aQueryResult.GetField<bool>(Properties.IsMitaiEnabled);
			m_isWorkerTimerIncluded = aQueryResult.GetField<bool>(Properties.IsWorkTimerIncluded);
			m_isClassificationCodeEnabled = aQueryResult.GetField<bool>(Properties.IsClassificationCodeEnabled);
			m_isWrapUpTimeEnabled = aQueryResult.GetField<bool>(Properties.IsWrapUpTimeEnabled);
			m_wrapUpTimerValue = aQueryResult.GetField<TimeSpan>(Properties.WrapUpTimerValue);
			m_isWorkTimerCancelable = aQueryResult.GetField<bool>(Properties.IsWorkTimerCancelable);

			m_callbackAbandonDestinationRefId = aQueryResult.GetField<Guid>(Properties.CallbackAbandonDestination);
			m_outboundCallbackWorkflowAbandonId = aQueryResult.GetField<Guid>(Properties.OutboundCallbackWorkflowAbandonId);
			m_callbackQueueConditionRefId = aQueryResult.GetField<Guid>(Properties.CallbackQueueConditionId);
			m_CallbackQueueConditionData = aQueryResult.GetField<string>(Properties.CallbackQueueConditionData);
			m_enableQueueForWebCallbacks = aQueryResult.GetField<bool>(Properties.EnableQueueForWebCallbacks);
			m_FKInQueueRoutingWorkflow = aQueryResult.GetField<Guid>(Properties.FKInQueueRoutingWorkflow);

			mEnableQueueControl = aQueryResult.GetField<bool>(Properties.EnableQueueControl);
			mQueueControlPlanRefId = aQueryResult.GetField<Guid>(Properties.QueueControlPlanRefId);
			mQueueControlScheduleRefId = aQueryResult.GetField<Guid>(Properties.QueueControlScheduleRefId);
			mQueueType = aQueryResult.GetField<QueueType>(Properties.QueueType);
			m_FKAgentWorkflow = aQueryResult.GetField<Guid>(Properties.FKAgentWorkflow);
			m_FKMediaWorkflow = aQueryResult.GetField<Guid>(Properties.FKMediaWorkflow);
			m_FKHPiQWorkflow = aQueryResult.GetField<Guid>(Properties.FKHPiQWorkflow);
			mFKMusicOnHold = aQueryResult.GetField<Guid>(Properties.FKMusicOnHoldPlaylist);
			mIsReseizeTimeEnabled = aQueryResult.GetField<bool>(Properties.IsReseizeTimeEnabled);
			mReseizeTimerValue = aQueryResult.GetField<TimeSpan>(Properties.ReseizeTimerValue);
			mIsAgentAutoAnswerEnabled = aQueryResult.GetField<bool>(Properties.IsAgentAutoAnswerEnabled);
		}

		/// <summary>
		/// Uses Dictionary.Add, so a second property with the same Name throws ArgumentException.
		/// </summary>
		protected static void AddPropertyTo<T>(Dictionary<string, IPropertyInfo> aPropertyInfos, PropertyInfo<T> aPropertyInfo)
		{
			aPropertyInfos.Add(aPropertyInfo.Name, aPropertyInfo);
		}

		/// <summary>
		/// Reuses the given command: existing parameters are cleared, then the remove stored
		/// procedure gets the queue ID, the member's ref ID and its member type.
		/// </summary>
		protected override void SetupDeleteItemCommand(IDbCommand aCommand, QueueMember aDeletedItem)
		{
			aCommand.Parameters.Clear();
			aCommand.CommandText = "proc_Config_Queue_RemoveMember";
			aCommand.CommandType = CommandType.StoredProcedure;
			mDbWrapper.AddParamWithValue(aCommand, "@QueueID", ID);
			mDbWrapper.AddParamWithValue(aCommand, "@MemberID", aDeletedItem.MemberRefId);
			mDbWrapper.AddParamWithValue(aCommand, "@MemberType", aDeletedItem.MemberType);
		}

		/// <summary>
		/// When an in-queue workflow is attached with validation off and the queue is not a
		/// VoiceQueue, the member is removed instead of saved, and an info line is logged.
		/// Otherwise the insert-or-update procedure is called.
		/// </summary>
		protected override void SetupAddedMemberCommand(IDbCommand aCommand, QueueMember aMember)
		{
			aCommand.Parameters.Clear();
			if (InqueueRoutingWorkflowEntity != null && !InqueueRoutingWorkflowEntity.EnableValidationRule && !(this is VoiceQueue))
			{
				Logger.Log(Level.Info, "Inbound Routing Workflow [{0}] is marked as not valid clearing agent group member [{1}] Queue [{2}]", InqueueRoutingWorkflowEntity.Name, aMember.Name, Name);
				aCommand.CommandText = "proc_Config_Queue_RemoveMember";
				aCommand.CommandType = CommandType.StoredProcedure;
				mDbWrapper.AddParamWithValue(aCommand, "@QueueID", ID);
				mDbWrapper.AddParamWithValue(aCommand, "@MemberID", aMember.MemberRefId);
				mDbWrapper.AddParamWithValue(aCommand, "@MemberType", aMember.MemberType);
			}
			else
			{
				aCommand.CommandText = "proc_InsertUpdate_QueueMember";
				aCommand.CommandType = CommandType.StoredProcedure;
				mDbWrapper.AddParamWithValue(aCommand, QueueMember.Properties.ID, aMember.ID);
				mDbWrapper.AddParamWithValue(aCommand, QueueMember.Properties.QueueRefId, ID);
				// Exactly one of @FKAgentGroup and @FKExtension gets the member ID, chosen by
				// member type; a member of any other type sends NULL to both.
				mDbWrapper.AddParamWithValue(aCommand, "@FKAgentGroup", aMember.MemberType == DeviceTypes.AgentGroup ? (object)aMember.MemberRefId : DBNull.Value);
				mDbWrapper.AddParamWithValue(aCommand, "@FKExtension", aMember.MemberType == DeviceTypes.VoiceExtension ? (object)aMember.MemberRefId : DBNull.Value);
				mDbWrapper.AddParamWithValue(aCommand, QueueMember.Properties.AnswerByPosition, aMember.AnswerByPosition);
				mDbWrapper.AddParamWithValue(aCommand, QueueMember.Properties.OverflowTimerSeconds, aMember.OverflowTimerSeconds);
				mDbWrapper.AddParamWithValue(aCommand, QueueMember.Properties.PredictiveOverflowAverageCallSeconds, aMember.PredictiveOverflowAverageCallSeconds);
				mDbWrapper.AddParamWithValue(aCommand, QueueMember.Properties.SkillPriority, aMember.SkillPriority);
				// The member row takes its created and modified stamps from the queue, not from
				// the member.
				mDbWrapper.AddParamWithValue(aCommand, QueueMember.Properties.Created, Created);
				mDbWrapper.AddParamWithValue(aCommand, QueueMember.Properties.CreatedBy, CreatedBy);
				mDbWrapper.AddParamWithValue(aCommand, QueueMember.Properties.LastModified, LastModified);
				mDbWrapper.AddParamWithValue(aCommand, QueueMember.Properties.LastModifiedBy, LastModifiedBy);
				mDbWrapper.AddParamWithValue(aCommand, QueueMember.Properties.ExistsOnMediaServer, aMember.ExistsOnMediaServer);
				// True only when the queue's media server type is CallaTor.
				mDbWrapper.AddParamWithValue(aCommand, "@IsCallator", MediaServerType == NodeTypes.CallaTor);
			}
		}

		/// <summary>
		/// For a ChatQueue on a cloudlink-enabled server, the cloud copy is deleted when this edit
		/// turned IsRealTime or CloudlinkEnabled off. Otherwise, for a real-time queue, it is
		/// re-posted when any cloud-writable property changed. ChangedProperties holds uppercase
		/// names, hence ToUpper. The base pre-op and the workflow saves follow.
		/// </summary>
		protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
		{
			if (this is ChatQueue)
			{
				IMediaServer mServer = GetMediaServer();
				if (mServer != null && mServer.CloudlinkEnabled)
				{
					if ((ChangedProperties.Contains(Properties.IsRealTime.FieldName.ToUpper()) && !IsRealTime) ||
					    (ChangedProperties.Contains(CloudlinkEnabledProperty.ToUpper()) && !CloudlinkEnabled))
					{
						CloudlinkConfigurationHelper.DeleteQueue(ID);
					}
					else if (IsRealTime)
					{
						// The method group ChangedProperties.Contains is the predicate, so the
						// post happens if at least one writable property name is among the changed
						// ones.
						if (CloudlinkConfigurationHelper.QueueWritableProperties.Any(ChangedProperties.Contains))
						{
							CloudlinkConfigurationHelper.PostQueue(this);
						}
					}
				}
			}
			base.InsertUpdateQueryPreOp(aCommand, aConnection);
			SaveRoutingWorkflows();
		}


		/// <summary>
		/// Spectrums are saved after the base post-operation for the queue row.
		/// </summary>
		protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
		{
			base.InsertUpdateQueryPostOp(aConnection);
			if (mQueueSpectrumCollection != null)
				mQueueSpectrumCollection.Save();
		}

		/// <summary>
		/// Order: spectrums are marked old, the workflows are marked old, the queue and its
		/// workflows are marked clean, the dirtied-members set is marked old if there is one, and
		/// the base runs last.
		/// </summary>
		internal override void MarkOld()
		{
			if (mQueueSpectrumCollection != null)
				mQueueSpectrumCollection.MarkOld();
			RoutingWorkflowsMarkOld();
			MarkClean();
			RoutingWorkflowsMarkClean();
			if (PagingStateHelper != null && PagingStateHelper.MembersDirtied != null)
				PagingStateHelper.MembersDirtied.MarkOld();
			base.MarkOld();
		}

		private void RoutingWorkflowsMarkOld()
		{
			if (mInqueueWorkflowEntity != null)
			{
				mInqueueWorkflowEntity.MarkOld();
			}
			if (AgentWorkflow != null)
			{
				AgentWorkflow.MarkOld();
			}
			if (MediaWorkflow != null)
			{
				MediaWorkflow.MarkOld();
			}
		}
		private void RoutingWorkflowsMarkClean()
		{
			if (mInqueueWorkflowEntity != null)
			{
				mInqueueWorkflowEntity.MarkClean();
			}
			if (AgentWorkflow != null)
			{
				AgentWorkflow.MarkClean();
			}
			if (MediaWorkflow != null)
			{
				MediaWorkflow.MarkClean();
			}
		}
		/// <summary>
		/// For each removed member still found in NonMembers, when more than one non-member has the
		/// same MemberRefId, the first one that is not the removed instance is removed. Example: a
		/// removed member M for group G, plus a freshly loaded non-member for G, leaves only M.
		/// </summary>
		private void RemoveDuplicateNonMembers()
		{
			foreach (IEntity removedMember in PagingStateHelper.MembersRemoved)
			{
				if (NonMembers.Contains(removedMember))
				{
					if (NonMembers.Count(nm => nm.MemberRefId.Equals(((QueueMember)removedMember).MemberRefId)) > 1)
					{
						QueueMember toRemove = NonMembers.First(nm => nm.MemberRefId.Equals(((QueueMember)removedMember).MemberRefId) && !Object.Equals(nm, removedMember));
						NonMembers.Remove(toRemove);
					}
				}
			}
		}

		/// <summary>
		/// Null queue or Guid.Empty fails the rule; any other Guid passes.
		/// </summary>
		private static bool CheckBusinessSchedule(QueueBase queue, RuleArgs aArgs)
		{
			if (queue == null) return false;
			if (queue.BusinessHoursRefId == Guid.Empty) return false;
			return true;
		}

		/// <summary>
		/// Passes (no warning) for a null queue, no in-queue workflow, or a queue whose routing is
		/// not editable. Otherwise it fails only when the workflow is one of the five listed types
		/// and its validation rule is off. Example: an ADC workflow with EnableValidationRule false
		/// fails.
		/// </summary>
		public static bool IsInqueueWorkflowValidationEnabled(QueueBase queue,RuleArgs aArgs)
		{
			if (queue == null) return true;
			if(queue.InqueueRoutingWorkflowEntity == null || !queue.RoutingEditable)
			{
				return true;
			}
			return (queue.InqueueRoutingWorkflowEntity.Type != WorkflowType.ExternalSCS &&
			       queue.InqueueRoutingWorkflowEntity.Type != WorkflowType.ADC &&
			       queue.InqueueRoutingWorkflowEntity.Type != WorkflowType.HowCanIHelpYou &&
			       queue.InqueueRoutingWorkflowEntity.Type != WorkflowType.ContextAware &&
			       queue.InqueueRoutingWorkflowEntity.Type != WorkflowType.OutboundCallbackIVROffer) || queue.InqueueRoutingWorkflowEntity.EnableValidationRule;
		}
		
		/// <summary>
		/// Fails only for an editable DevicesAvailability media workflow whose validation rule is
		/// off.
		/// </summary>
		public static bool IsMediaWorkflowValidationEnabled(QueueBase queue, RuleArgs aArgs)
		{
			if (queue == null) return true;
			if (queue.MediaWorkflow == null || !queue.RoutingEditable)
			{
				return true;
			}
			return queue.MediaWorkflow.Type != WorkflowType.DevicesAvailability ||
				queue.MediaWorkflow.EnableValidationRule;
		}
		
		/// <summary>
		/// NonACD queues always pass; otherwise it fails when an editable queue's agent workflow
		/// has its validation rule off.
		/// </summary>
		public static bool IsAgentWorkflowValidationEnabled(QueueBase queue, RuleArgs aArgs)
		{
			if (queue == null) return true;
			if (queue.QueueType == QueueType.NonACD) return true;
			if (queue.AgentWorkflow == null || !queue.RoutingEditable)
			{
				return true;
			}
			return queue.AgentWorkflow == null || queue.AgentWorkflow.EnableValidationRule;
		}
		
		private static bool CheckNameLengthValid(QueueBase target, RuleArgs e)
		{
			// Only Elderix queue types are limited to 20 characters; other types are always valid.
			return !CSVImportHelper.IsElderixQueueType(target) || !(target.Name.Length > maxQueueNameLengthForMCD);
		}

		/// <summary>
		/// RingGroup queues always pass; others pass only for 1 to 64, so 0 and 65 fail and 1 and
		/// 64 pass.
		/// </summary>
		private static bool PriorityInRange(QueueBase target, RuleArgs e)
		{
			bool valid = true;
			if(!(target is RingGroup))
			{
				valid = target.Priority >= 1 && target.Priority <= 64;
			}
			return valid;
		}

		/// <summary>
		/// Registers the conditions behind the can-write checks. The reseize value depends on
		/// IsReseizeTimeEnabled, while the wrap-up value and the classification-code flag depend on
		/// IsWrapUpTimeEnabled. The cancel flag depends on it or the classification-code flag
		/// already being true.
		/// </summary>
		protected override void AddCanWriteRules()
		{
			base.AddCanWriteRules();
			AddCanWriteRule(Properties.ReseizeTimerValue, AllowReseizeTimeWrite);
			AddCanWriteRule(Properties.WrapUpTimerValue, AllowWrapupTimeWrite);
			AddCanWriteRule(Properties.IsWorkTimerCancelable, AllowCancelWorkTimerWrite);
			AddCanWriteRule(Properties.IsClassificationCodeEnabled, AllowForceClassifiicationCodeWrite);
		}

		/// <summary>
		/// The trailing int on each rule is its rule priority. The three workflow-enabled rules
		/// share the pseudo property "WorkflowValidationEnabled", so their warnings gather under
		/// that name. That name is made dependent on the Callflow EnableValidationRule name.
		/// </summary>
		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();

			//Business Rules
			ValidationRules.AddRule(CommonRules.TrueValueValidation,
				new RuleArgs(Properties.InqueueWorkflowHasErrors.Name, RuleSeverity.Error)
				{
					Description = Resources.ErrorInqueueRoutingWorkflowHasValidationErrors,
					ErrorMessageCode = "validation_errors_for_inqueue_workflow"
				}, 1);
			ValidationRules.AddRule(CheckBusinessSchedule,
				new RuleArgs(Properties.BusinessHoursRefId.Name, RuleSeverity.Error)
				{
					Description = Resources.ErrorBusinessHourSchedule,
					ErrorMessageCode = "business_hour_schedule_required"
				}, 7);

			ValidationRules.AddDependentProperty(Properties.EnableQueueControl.Name, Properties.QueueControlScheduleRefId.Name, true);
			ValidationRules.AddDependentProperty(Properties.QueueControlScheduleRefId.Name, Properties.QueueControlScheduleRefId.Name, true);

			ValidationRules.AddRule(CommonRules.TrueValueValidation,
				new RuleArgs(Properties.InqueueWorkflowHasWarnings.Name, RuleSeverity.Warning)
				{
					Description = Resources.ErrorInqueueRoutingWorkflowHasValidationWarnings,
					ErrorMessageCode = "validation_warnings_for_inqueue_workflow"
				}, 2);
			ValidationRules.AddRule(CommonRules.TrueValueValidation,
				new RuleArgs(Properties.InqueueWorkflowNoUpiqPortsWarning.Name, RuleSeverity.Warning)
				{
					Description = Resources.InqueueWorkflowNoUpiqPortsWarning,
					ErrorMessageCode = "no_upiq_ports_available"
				}, 2);
			ValidationRules.AddRule(PriorityInRange,
				new RuleArgs(Properties.Priority.Name, RuleSeverity.Error)
				{
					Description = Resources.ErrorPriorty1To64,
					ErrorMessageCode = "queue_priority_must_be_from_1_to_64"
				});
			ValidationRules.AddRule(IsInqueueWorkflowValidationEnabled,
				new RuleArgs("WorkflowValidationEnabled", RuleSeverity.Warning)
				{
					Description = Resources.InqueueWorkflowValidationNotEnabled,
					ErrorMessageCode = "validation_off_for_inqueue_workflow"
				},
			3);
			ValidationRules.AddRule(IsMediaWorkflowValidationEnabled,
				new RuleArgs("WorkflowValidationEnabled", RuleSeverity.Warning)
				{
					Description = Resources.MediaWorkflowValidationNotEnabled,
					ErrorMessageCode = "validation_off_for_media_workflow"
				},
			4);
			ValidationRules.AddRule(IsAgentWorkflowValidationEnabled,
				new RuleArgs("WorkflowValidationEnabled", RuleSeverity.Warning)
				{
					Description = Resources.AgentWorkflowValidationNotEnabled,
					ErrorMessageCode = "validation_off_for_agent_workflow"
				},
				5);
			ValidationRules.AddDependentProperty("WorkflowValidationEnabled", Callflow.Properties.EnableValidationRule.Name, true);
			ValidationRules.AddRule(CommonRules.TrueValueValidation,
					new RuleArgs(Properties.AgentWorkflowHasWarnings.Name, RuleSeverity.Warning)
					{
						Description = Resources.ErrorAgentWorkflowHasValidationWarnings,
						ErrorMessageCode = "validation_warnings_for_agent_workflow"
					}, 2);
			ValidationRules.AddRule(CommonRules.TrueValueValidation,
				new RuleArgs(Properties.AgentWorkflowHasErrors.Name, RuleSeverity.Error)
				{
					Description = Resources.ErrorAgentWorkflowHasValidationErrors,
					ErrorMessageCode = "validation_errors_for_agent_workflow"
				}, 2);
			ValidationRules.AddRule(CommonRules.TrueValueValidation,
					new RuleArgs(Properties.MediaWorkflowHasWarnings.Name, RuleSeverity.Warning)
					{
						Description = Resources.ErrorMediaWorkflowHasValidationWarnings,
						ErrorMessageCode = "validation_warnings_for_media_workflow"
					}, 2);
			ValidationRules.AddRule(CommonRules.TrueValueValidation,
				new RuleArgs(Properties.MediaWorkflowHasErrors.Name, RuleSeverity.Error)
				{
					Description = Resources.ErrorMediaWorkflowHasValidationErrors,
					ErrorMessageCode = "validation_errors_for_media_workflow"
				}, 2);
			// A warning only; the name is still saved when it is longer than 20 characters.
			ValidationRules.AddRule(CheckNameLengthValid,
				new RuleArgs(Properties.Name, RuleSeverity.Warning)
				{
					Description = Resources.QueueNameGreater20LettersWillBeCutOffOnMCD,
					ErrorMessageCode = "queue_name_over_20_chars"
				}, 2);
		}

		/// <summary>
		/// Sorts the members by their current positions and renumbers them 1..n. The sort is
		/// stable, so equal positions keep list order: [A=1, B=3, X=MaxValue, Y=MaxValue] becomes
		/// A=1, B=2, X=3, Y=4. When Members is empty, the dirtied-members set is renumbered
		/// instead. ToList takes a snapshot before positions change.
		/// </summary>
		private void UpdateAnswerPosition()
		{
			int position = 1;
			IEnumerable<QueueMember> source = Members.Count == 0 ? (IEnumerable<QueueMember>)PagingStateHelper.MembersDirtied : Members;
			foreach (QueueMember member in source.ToList().OrderBy(qgm => qgm.AnswerByPosition))
			{
				member.AnswerByPosition = position++;
			}
		}

		/// <summary>
		/// Raises the derived RealtimeMonitoringDisabled change whenever IsRealTime or
		/// IsMitaiEnabled changes, so bindings to the derived value refresh.
		/// </summary>
		void OnPropertyChanged(object aSender, PropertyChangedEventArgs aArgs)
		{
			if (aArgs.PropertyName == Properties.IsRealTime.Name || aArgs.PropertyName == Properties.IsMitaiEnabled.Name)
			{
				PropertyHasChanged(cRealtimeMonitoringDisabled);
			}
		}

		static bool AllowReseizeTimeWrite(QueueBase aQueue,RuleArgs aArgs)
		{
			return aQueue.IsReseizeTimeEnabled;
		}

		static bool AllowWrapupTimeWrite(QueueBase aQueue, RuleArgs aArgs)
		{
			return aQueue.IsWrapUpTimeEnabled;
		}

		/// <summary>
		/// Classification-code writes are allowed on the same condition as wrap-up time writes.
		/// </summary>
		static bool AllowForceClassifiicationCodeWrite(QueueBase aQueue, RuleArgs aArgs)
		{
			return aQueue.IsWrapUpTimeEnabled;
		}

		/// <summary>
		/// The cancel flag stays writable while it, or the classification-code flag, is true.
		/// </summary>
		static bool AllowCancelWorkTimerWrite(QueueBase aQueue, RuleArgs aArgs)
		{
			return aQueue.IsWorkTimerCancelable || aQueue.IsClassificationCodeEnabled;
		}

		/// <summary>
		/// Points every spectrum at the current ID; only spectrums whose QueueRefID differs are
		/// changed, so already matching rows stay unchanged.
		/// </summary>
		void CascadeIDToSpectrumCollection()
		{
			if (mQueueSpectrumCollection != null)
			{
				mQueueSpectrumCollection.Where(a => a.QueueRefID != ID).ToList().ForEach(change => change.QueueRefID = ID);
			}
		}
		#endregion
	}
}
