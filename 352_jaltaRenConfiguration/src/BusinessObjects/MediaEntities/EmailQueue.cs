/*
 * Holds the configuration for an email-type queue. It adds mail-specific attributes to
 * MultimediaQueueBase: public folder name, signature file, requeue on logout, from-address options
 * and an external interflow point. New builds an instance through the CSLA DataPortal and seeds
 * its defaults. Loading and saving go through the base class, which calls the overrides here for
 * the attribute table name, stored procedure name, column list, field reading and procedure
 * parameters. The nested Properties class registers one PropertyInfo per value, mapping each to a
 * column name and a stored type, and caches them by name. Validation rules on the Dialable address
 * list and the signature path are added in AddBusinessRules with priorities 1 to 4.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Csla;
using Csla.Core;
using Csla.Validation;

using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;

using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
	/// <summary>
	/// Marked serializable because CSLA business objects are carried by value through the
	/// DataPortal.
	/// </summary>
	[Serializable()]
	public class EmailQueue : MultimediaQueueBase
	{
		/// <summary>
		/// Returned by GetAttributeTableName so the base class knows which table holds this queue's
		/// extended attributes.
		/// </summary>
		const string cAttributeTableName = "tblConfig_Attributes_Exchange_Queue";
		/// <summary>
		/// Returned by GetProcedureName; the parameters it receives are the ones added in
		/// AddChildSpecificProcedureParameters.
		/// </summary>
		const string cProcedureName = "proc_InsertUpdate_ExchangeQueue_Attributes";

		/// <summary>
		/// These fields are filled by LoadChildSpecificExtendedAttributes and sent back by
		/// AddChildSpecificProcedureParameters; mIsEmailEnabled is the storage for the
		/// IsEmailSignEnabled property.
		/// </summary>
		bool mIsInterflowExternal;
		bool mIsEmailEnabled;

		bool mAllowPickFromAddress;

		/// <summary>
		/// Overload that gives the new queue a freshly generated Guid and otherwise behaves like
		/// New(Guid).
		/// </summary>
		public static EmailQueue New() { return New(Guid.NewGuid()); }
		public static EmailQueue New(Guid aId)
		{
			// DataPortal.Create builds the object for the given id. The assignments below then set
			// fields directly, so these defaults do not raise change notifications or trigger the
			// property setters' rules.
			EmailQueue lMe = DataPortal.Create<EmailQueue>(aId);
			lMe.ServerType = NodeTypes.EmailQueue;
			SetCommonDefaultValues(lMe);

			// New queues start with the public folder name "inbox" instead of the empty string
			// that the field initializer gives.
			lMe.mPublicFolderName = "inbox";
			lMe.mExternalInterflowPoint = string.Empty;
			lMe.mIsInterflowExternal = false;
			// QueueType and ServerType are both set here, so every queue made through New reports
			// itself as an email queue to the base class.
			lMe.QueueType = QueueType.Email;
			lMe.mRequeueOnLogout = true;

			return lMe;
		}

		/// <summary>
		/// Loads one queue as a child object through the base helper; Reload uses this to return a
		/// fresh copy by ID.
		/// </summary>
		public static EmailQueue GetByID(Guid id)
		{
			return GetChildById<EmailQueue>(id);
		}

		/// <summary>
		/// The static constructor runs once, before EmailQueue is first used. It calls each
		/// Properties.Initialize so the shared Entity&lt;QueueBase&gt; definitions use this class's
		/// Name and Pkey columns before any query is built.
		/// </summary>
		static EmailQueue()
		{
			Properties.Initialize();
			MultimediaQueueBase.Properties.Initialize();
			QueueBase.Properties.Initialize();

			// The converters let three TimeSpan properties be stored as whole seconds in int
			// columns. A RequeueTime of 90.7 seconds is saved as 90 because the cast truncates,
			// and 90 loads back as 00:01:30. Other TimeSpan properties with an int FieldType are
			// not registered in this constructor.
			PropertyConverter lConverter = PropertyConverter.GetInstance();
			lConverter.Register<TimeSpan, int>(Properties.InterflowTime,
				aTimeSpan => (int)aTimeSpan.TotalSeconds,
				aInt => TimeSpan.FromSeconds(aInt));
			lConverter.Register<TimeSpan, int>(Properties.RequeueTime,
				aTimeSpan => (int)aTimeSpan.TotalSeconds,
				aInt => TimeSpan.FromSeconds(aInt));
			lConverter.Register<TimeSpan, int>(Properties.NonAvailableRequeueTime,
				aTimeSpan => (int)aTimeSpan.TotalSeconds,
				aInt => TimeSpan.FromSeconds(aInt));
		}

		/// <summary>
		/// Registry of property metadata. Each field pairs a property name and display text with
		/// its database column (FieldName) and the type stored there (FieldType). The stored type
		/// can differ from the property type, as with TimeSpan values kept as int or a percentage
		/// kept as short.
		/// </summary>
		public static class Properties
		{
			/// <summary>
			/// Instance created on first access and used only so GetAll can ask its FieldManager
			/// for the properties registered to EmailQueue.
			/// </summary>
			private static EmailQueue local;
			private static EmailQueue Local
			{
				get
				{
					// The instance is created while holding sync, and the same instance is
					// returned on later calls once it is set.
					if (local == null) lock (sync) local = new EmailQueue();
					return local;
				}
			}

			/// <summary>
			/// Copies this class's Name and ID column names ("Name" and "Pkey") onto the generic
			/// Entity&lt;QueueBase&gt; definitions, so code written against QueueBase reads the
			/// right columns.
			/// </summary>
			internal static void Initialize()
			{
				Entity<QueueBase>.Properties.Name.FieldName = Name.FieldName;
				Entity<QueueBase>.Properties.ID.FieldName = ID.FieldName;
			}

			/// <summary>
			/// Lock object used only when creating the Local instance.
			/// </summary>
			private static object sync = new object();

			public static PropertyInfo<bool> IsEmailSignEnabled = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("IsEmailSignEnabled", "IsEmailSignEnabled")
			{
				FieldName = "IsEmailSignEnabled",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<string> EmailSignFilePath = RegisterProperty<string>(typeof(EmailQueue), new PropertyInfo<string>("EmailSignFilePath", "EmailSignFilePath")
			{
				FieldName = "EmailSignFilePath",
				FieldType = typeof(string),
			});

			public static PropertyInfo<bool> RequeueOnLogout = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("RequeueOnLogout", "RequeueOnLogout")
			{
				FieldName = "RequeueOnLogout",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<string> PublicFolderName = RegisterProperty<string>(typeof(EmailQueue), new PropertyInfo<string>("PublicFolderName", "PublicFolderName")
			{
				FieldName = "PublicFolderName",
				FieldType = typeof(string),
			});

			public static PropertyInfo<string> ExternalInterflowPoint = RegisterProperty<string>(typeof(EmailQueue), new PropertyInfo<string>("ExternalInterflowPoint", "ExternalInterflowPoint")
			{
				FieldName = "ExternalInterflowPoint",
				FieldType = typeof(string),
			});

			public static PropertyInfo<bool> IsInterflowExternal = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("IsInterflowExternal", "IsInterflowExternal")
			{
				FieldName = "IsInterflowExternal",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<bool> AllowPickFromAddress = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("AllowPickFromAddress", "AllowPickFromAddress")
			{
				FieldName = "AllowPickFromAddress",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<bool> UseMailServerFromAddressWhenQueueAddressIsNotDefined = RegisterProperty<bool>(typeof(EmailQueue), 
				new PropertyInfo<bool>("UseMailServerFromAddressWhenQueueAddressIsNotDefined", "UseMailServerFromAddressWhenQueueAddressIsNotDefined")
			{
				FieldName = "UseMailServerFromAddressWhenQueueAddressIsNotDefined",
				FieldType = typeof(bool),
			});

			/// <summary>
			/// AttributesId and ID both map to the Pkey column. QueueRefId maps to FKQueue, which
			/// links the attribute row to its queue.
			/// </summary>
			public static PropertyInfo<Guid> AttributesId = RegisterProperty<Guid>(typeof(EmailQueue), new PropertyInfo<Guid>("AttributesId", "AttributesId")
			{
				FieldName = "Pkey",
				FieldType = typeof(Guid),
			});

			public static PropertyInfo<Guid> QueueRefId = RegisterProperty<Guid>(typeof(EmailQueue), new PropertyInfo<Guid>("QueueRefId", "QueueRefId")
			{
				FieldName = "FKQueue",
				FieldType = typeof(Guid),
			});

			public static PropertyInfo<string> PublicEmailAddress = RegisterProperty<string>(typeof(EmailQueue), new PropertyInfo<string>("PublicEmailAddress", "PublicEmailAddress")
			{
				FieldName = "PublicMailAddress",
				FieldType = typeof(string),
			});

			/// <summary>
			/// A TimeSpan property with an int FieldType is kept as a number in its column.
			/// RequeueTime, InterflowTime and NonAvailableRequeueTime use the seconds converters
			/// registered in the static constructor.
			/// </summary>
			public static PropertyInfo<TimeSpan> RequeueTime = RegisterProperty<TimeSpan>(typeof(EmailQueue), new PropertyInfo<TimeSpan>("RequeueTime", "RequeueTime")
			{
				FieldName = "RequeueTime",
				FieldType = typeof(int),
			});

			public static PropertyInfo<TimeSpan> HoldRequeueTimeOut = RegisterProperty<TimeSpan>(typeof(EmailQueue), new PropertyInfo<TimeSpan>("HoldRequeueTimeOut", "HoldRequeueTimeOut")
			{
				FieldName = "HoldRequeueTimeOut",
				FieldType = typeof(int),
			});

			public static PropertyInfo<Guid> InterflowQueueRefId = RegisterProperty<Guid>(typeof(EmailQueue), new PropertyInfo<Guid>("InterflowQueueRefId", "InterflowQueueRefId")
			{
				FieldName = "FKInterflowQueue",
				FieldType = typeof(Guid),
			});

			public static PropertyInfo<bool> ResponseEnabled = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("ResponseEnabled", "ResponseEnabled")
			{
				FieldName = "ResponseEnabled",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<string> BackOfficeURL = RegisterProperty<string>(typeof(EmailQueue), new PropertyInfo<string>("BackOfficeURL", "BackOfficeURL")
			{
				FieldName = "BackOfficeURL",
				FieldType = typeof(string),
			});

			public static PropertyInfo<int> MaxRouteToAgent = RegisterProperty<int>(typeof(EmailQueue), new PropertyInfo<int>("MaxRouteToAgent", "MaxRouteToAgent")
			{
				FieldName = "MaxRouteToAgent",
				FieldType = typeof(int),
			});

			public static PropertyInfo<TimeSpan> InterflowTime = RegisterProperty<TimeSpan>(typeof(EmailQueue), new PropertyInfo<TimeSpan>("InterflowTime", "InterflowTime")
			{
				FieldName = "InterflowTime",
				FieldType = typeof(int),
			});

			public static PropertyInfo<TimeSpan> NonAvailableRequeueTime = RegisterProperty<TimeSpan>(typeof(EmailQueue), new PropertyInfo<TimeSpan>("NonAvailableRequeueTime", "NonAvailableRequeueTime")
			{
				FieldName = "NonAvailableRequeueTime",
				FieldType = typeof(int),
			});

			public static PropertyInfo<bool> DeviceIsOk = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("DeviceIsOk", "DeviceIsOk")
			{
				FieldName = "DeviceIsOk",
				FieldType = typeof(bool),
			});

			/// <summary>
			/// The workflow error and warning flags registered from here have an empty FieldName,
			/// so they carry no column name of their own.
			/// </summary>
			public static PropertyInfo<bool> InqueueWorkflowHasErrors = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("InqueueWorkflowHasErrors", "")
			{
				FieldName = "",
				FieldType = typeof(bool),
			});

			/// <summary>
			/// Callflow-typed entries such as this one get a new Callflow as their default value
			/// and an empty FieldName.
			/// </summary>
			public static PropertyInfo<Callflow> InqueueRoutingWorkflowEntity = RegisterProperty<Callflow>(typeof(EmailQueue), new PropertyInfo<Callflow>("InqueueRoutingWorkflowEntity", "", new Callflow())
			{
				FieldName = "",
				FieldType = typeof(Callflow),
			});

			public static PropertyInfo<bool> InqueueWorkflowHasWarnings = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("InqueueWorkflowHasWarnings", "")
			{
				FieldName = "",
				FieldType = typeof(bool),
			});

			/// <summary>
			/// This display text comes from a resource string rather than the property name, unlike
			/// the neighbouring flags, whose display text is empty.
			/// </summary>
			public static PropertyInfo<bool> InqueueWorkflowNoUpiqPortsWarning = RegisterProperty<bool>(typeof(EmailQueue),
				new PropertyInfo<bool>("InqueueWorkflowNoUpiqPortsWarning", jaltaRen.Configuration.BusinessObjects.Properties.Resources.InqueueWorkflowNoUpiqPortsWarning)
			{
				FieldName = "",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<bool> AgentWorkflowHasErrors = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("AgentWorkflowHasErrors", "")
			{
				FieldName = "",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<bool> MediaWorkflowHasErrors = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("MediaWorkflowHasErrors", "")
			{
				FieldName = "",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<Guid> FKMusicOnHoldPlaylist = RegisterProperty<Guid>(typeof(EmailQueue), new PropertyInfo<Guid>("FKMusicOnHoldPlaylist", "FKMusicOnHoldPlaylist")
			{
				FieldName = "FKMusicOnHoldPlaylist",
				FieldType = typeof(Guid),
			});

			public static PropertyInfo<Guid> FKAgentWorkflow = RegisterProperty<Guid>(typeof(EmailQueue), new PropertyInfo<Guid>("FKAgentWorkflow", "FKAgentWorkflow")
			{
				FieldName = "FKAgentWorkflow",
				FieldType = typeof(Guid),
			});

			public static PropertyInfo<Guid> FKMediaWorkflow = RegisterProperty<Guid>(typeof(EmailQueue), new PropertyInfo<Guid>("FKMediaWorkflow", "FKMediaWorkflow")
			{
				FieldName = "FKMediaWorkflow",
				FieldType = typeof(Guid),
			});

			public static PropertyInfo<Callflow> AgentWorkflow = RegisterProperty<Callflow>(typeof(EmailQueue), new PropertyInfo<Callflow>("AgentWorkflow", "", new Callflow())
			{
				FieldName = "",
				FieldType = typeof(Callflow),
			});

			public static PropertyInfo<Callflow> MediaWorkflow = RegisterProperty<Callflow>(typeof(EmailQueue), new PropertyInfo<Callflow>("MediaWorkflow", "", new Callflow())
			{
				FieldName = "",
				FieldType = typeof(Callflow),
			});

			public static PropertyInfo<bool> AgentWorkflowHasWarnings = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("AgentWorkflowHasWarnings", "")
			{
				FieldName = "",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<bool> MediaWorkflowHasWarnings = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("MediaWorkflowHasWarnings", "")
			{
				FieldName = "",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<bool> HPiQWorkflowHasErrors = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("HPiQWorkflowHasErrors", "")
			{
				FieldName = "",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<Callflow> HPiQWorkflowEntity = RegisterProperty<Callflow>(typeof(EmailQueue), new PropertyInfo<Callflow>("HPiQWorkflowEntity", "", new Callflow())
			{
				FieldName = "",
				FieldType = typeof(Callflow),
			});

			public static PropertyInfo<bool> HPiQWorkflowHasWarnings = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("HPiQWorkflowHasWarnings", "")
			{
				FieldName = "",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<bool> HPiQWorkflowNoHPiQPortsWarning = RegisterProperty<bool>(typeof(EmailQueue),
				new PropertyInfo<bool>("HPiQWorkflowNoHPiQPortsWarning", jaltaRen.Configuration.BusinessObjects.Properties.Resources.HPiQWorkflowNoHPiQPortsWarning)
			{
				FieldName = "",
				FieldType = typeof(bool),
			});

			/// <summary>
			/// Members defaults to a new, empty QueueMemberCollection and has no column name.
			/// </summary>
			public static PropertyInfo<QueueMemberCollection> Members = RegisterProperty<QueueMemberCollection>(typeof(EmailQueue),
				new PropertyInfo<QueueMemberCollection>("Members", "", new QueueMemberCollection())
			{
				FieldName = "",
				FieldType = typeof(QueueMemberCollection),
			});

			/// <summary>
			/// The property name and column name differ here: ShortAbandon is stored in Short_Abd,
			/// ShortTalk in Short_Talk and ServiceLevel in Service_Level, each as an int.
			/// </summary>
			public static PropertyInfo<TimeSpan> ShortAbandon = RegisterProperty<TimeSpan>(typeof(EmailQueue),
				new PropertyInfo<TimeSpan>("ShortAbandon", jaltaRen.Configuration.BusinessObjects.Properties.Resources.ShortAbandon)
			{
				FieldName = "Short_Abd",
				FieldType = typeof(int),
			});

			public static PropertyInfo<TimeSpan> ShortTalk = RegisterProperty<TimeSpan>(typeof(EmailQueue),
				new PropertyInfo<TimeSpan>("ShortTalk", jaltaRen.Configuration.BusinessObjects.Properties.Resources.ShortTalk)
			{
				FieldName = "Short_Talk",
				FieldType = typeof(int),
			});

			public static PropertyInfo<TimeSpan> ServiceLevel = RegisterProperty<TimeSpan>(typeof(EmailQueue),
				new PropertyInfo<TimeSpan>("ServiceLevel", jaltaRen.Configuration.BusinessObjects.Properties.Resources.ServiceLevel)
			{
				FieldName = "Service_Level",
				FieldType = typeof(int),
			});

			/// <summary>
			/// The QueueType enum is stored as an int column.
			/// </summary>
			public static PropertyInfo<QueueType> QueueType = RegisterProperty<QueueType>(typeof(EmailQueue), new PropertyInfo<QueueType>("QueueType", "QueueType")
			{
				FieldName = "QueueType",
				FieldType = typeof(int),
			});

			/// <summary>
			/// Dialable holds the queue's email addresses, separated by semicolons or spaces. The
			/// address rules in AddBusinessRules are attached to this property's name.
			/// </summary>
			public static PropertyInfo<string> Dialable = RegisterProperty<string>(typeof(EmailQueue),
				new PropertyInfo<string>("Dialable", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Dialable)
			{
				FieldName = "Dialable",
				FieldType = typeof(string),
			});

			/// <summary>
			/// Held as int in the object but declared short for storage, so it must fit the short
			/// range of -32768 to 32767; a percentage from 0 to 100 does.
			/// </summary>
			public static PropertyInfo<int> ServiceLevelGoalPercentage = RegisterProperty<int>(typeof(EmailQueue),
				new PropertyInfo<int>("ServiceLevelGoalPercentage", jaltaRen.Configuration.BusinessObjects.Properties.Resources.ServiceLevelGoalPercentage)
			{
				FieldName = "ServiceLevelGoalPercentage",
				FieldType = typeof(short),
			});

			/// <summary>
			/// The property name is shorter than its column,
			/// FKBusinessHourProfileForRealTimeAndReporting; queries use the column name.
			/// </summary>
			public static PropertyInfo<Guid> BusinessHoursRefId = RegisterProperty<Guid>(typeof(EmailQueue), new PropertyInfo<Guid>("BusinessHoursRefId", "BusinessHoursRefId")
			{
				FieldName = "FKBusinessHourProfileForRealTimeAndReporting",
				FieldType = typeof(Guid),
			});

			/// <summary>
			/// Maps to the GenerateRealTimeStatsDuringBusHoursOnly column.
			/// </summary>
			public static PropertyInfo<bool> GenerateStatsDuringBusinessHoursOnly = RegisterProperty<bool>(typeof(EmailQueue),
				new PropertyInfo<bool>("GenerateStatsDuringBusinessHoursOnly", "GenerateStatsDuringBusinessHoursOnly")
			{
				FieldName = "GenerateRealTimeStatsDuringBusHoursOnly",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<int> Priority = RegisterProperty<int>(typeof(EmailQueue), new PropertyInfo<int>("Priority", "Priority")
			{
				FieldName = "Priority",
				FieldType = typeof(int),
			});

			/// <summary>
			/// InterflowTimer is kept in the InterflowTimeSeconds column. It is a separate
			/// registration from InterflowTime, which has its own column and converter.
			/// </summary>
			public static PropertyInfo<TimeSpan> InterflowTimer = RegisterProperty<TimeSpan>(typeof(EmailQueue), new PropertyInfo<TimeSpan>("InterflowTimer", "InterflowTimer")
			{
				FieldName = "InterflowTimeSeconds",
				FieldType = typeof(int),
			});

			public static PropertyInfo<bool> InterflowEnabled = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("InterflowEnabled", "InterflowEnabled")
			{
				FieldName = "InterflowEnabled",
				FieldType = typeof(bool),
			});

			/// <summary>
			/// This property's name does not match its column, ClassificationCodeCancelsWorkTimer.
			/// The next entry is similar: IsClassificationCodeEnabled is stored in
			/// IsClassificationCodeMandatory.
			/// </summary>
			public static PropertyInfo<bool> IsWorkTimerCancelable = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("IsWorkTimerCancelable", "IsWorkTimerCancelable")
			{
				FieldName = "ClassificationCodeCancelsWorkTimer",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<bool> IsClassificationCodeEnabled = RegisterProperty<bool>(typeof(EmailQueue),
				new PropertyInfo<bool>("IsClassificationCodeEnabled", "IsClassificationCodeEnabled")
			{
				FieldName = "IsClassificationCodeMandatory",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<bool> IsWrapUpTimeEnabled = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("IsWrapUpTimeEnabled", "IsWrapUpTimeEnabled")
			{
				FieldName = "IsWrapUpTimeEnabled",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<TimeSpan> WrapUpTimerValue = RegisterProperty<TimeSpan>(typeof(EmailQueue), new PropertyInfo<TimeSpan>("WrapUpTimerValue", "WrapUpTimerValue")
			{
				FieldName = "WrapUpTimerValue",
				FieldType = typeof(int),
			});

			/// <summary>
			/// Stored in the column named Interflow.
			/// </summary>
			public static PropertyInfo<bool> InterflowToThisQueueUsesThisQueuesPriority = RegisterProperty<bool>(typeof(EmailQueue),
				new PropertyInfo<bool>("InterflowToThisQueueUsesThisQueuesPriority", "InterflowToThisQueueUsesThisQueuesPriority")
			{
				FieldName = "Interflow",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<string> InterflowDirectoryNumber = RegisterProperty<string>(typeof(EmailQueue),
				new PropertyInfo<string>("InterflowDirectoryNumber", "InterflowDirectoryNumber")
			{
				FieldName = "InterflowDirectoryNumber",
				FieldType = typeof(string),
			});

			public static PropertyInfo<bool> AllowOverflowToInterflowBeforeTimeOut = RegisterProperty<bool>(typeof(EmailQueue),
				new PropertyInfo<bool>("AllowOverflowToInterflowBeforeTimeOut", "AllowOverflowToInterflowBeforeTimeOut")
			{
				FieldName = "AllowOverflowToInterflowBeforeTimeOut",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<string> UnavailableAnswerPointDirectoryNumber = RegisterProperty<string>(typeof(EmailQueue),
				new PropertyInfo<string>("UnavailableAnswerPointDirectoryNumber", "UnavailableAnswerPointDirectoryNumber")
			{
				FieldName = "UnavailableAnswerPointDirectoryNumber",
				FieldType = typeof(string),
			});

			public static PropertyInfo<bool> RealTimeEventsEnabled = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("RealTimeEventsEnabled", "RealTimeEventsEnabled")
			{
				FieldName = "RealTimeEventsEnabled",
				FieldType = typeof(bool),
			});

			/// <summary>
			/// IsMitaiEnabled is stored in IsEnabledForMitai, and IsWorkTimerIncluded below is
			/// stored in IncludeWorkTimer.
			/// </summary>
			public static PropertyInfo<bool> IsMitaiEnabled = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("IsMitaiEnabled", "IsMitaiEnabled")
			{
				FieldName = "IsEnabledForMitai",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<bool> IsWorkTimerIncluded = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("IsWorkTimerIncluded", "IsWorkTimerIncluded")
			{
				FieldName = "IncludeWorkTimer",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<Guid> OutboundCallbackWorkflowAbandonId = RegisterProperty<Guid>(typeof(EmailQueue),
				new PropertyInfo<Guid>("OutboundCallbackWorkflowAbandonId", "OutboundCallbackWorkflowAbandonId")
			{
				FieldName = "FKOutboundCallbackWorkflowAbandon",
				FieldType = typeof(Guid),
			});

			public static PropertyInfo<Guid> CallbackAbandonDestination = RegisterProperty<Guid>(typeof(EmailQueue),
				new PropertyInfo<Guid>("CallbackAbandonDestination", "CallbackAbandonDestination")
			{
				FieldName = "FKQueueDestinationAbandon",
				FieldType = typeof(Guid),
			});

			public static PropertyInfo<Guid> CallbackQueueConditionId = RegisterProperty<Guid>(typeof(EmailQueue),
				new PropertyInfo<Guid>("CallbackQueueConditionId", "CallbackQueueConditionId")
			{
				FieldName = "FKCallbackQueueCondition",
				FieldType = typeof(Guid),
			});

			public static PropertyInfo<string> CallbackQueueConditionData = RegisterProperty<string>(typeof(EmailQueue),
				new PropertyInfo<string>("CallbackQueueConditionData", "CallbackQueueConditionData")
			{
				FieldName = "CallbackQueueConditionData",
				FieldType = typeof(string),
			});

			public static PropertyInfo<bool> EnableQueueForWebCallbacks = RegisterProperty<bool>(typeof(EmailQueue),
				new PropertyInfo<bool>("EnableQueueForWebCallbacks", "EnableQueueForWebCallbacks")
			{
				FieldName = "EnableQueueForWebCallbacks",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<bool> IsAgentAutoAnswerEnabled = RegisterProperty<bool>(typeof(EmailQueue),
				new PropertyInfo<bool>("IsAgentAutoAnswerEnabled", "IsAgentAutoAnswerEnabled")
			{
				FieldName = "IsAgentAutoAnswerEnabled",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<bool> EnableQueueControl = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("EnableQueueControl", "EnableQueueControl")
			{
				FieldName = "EnableQueueControl",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<Guid> QueueControlPlanRefId = RegisterProperty<Guid>(typeof(EmailQueue), new PropertyInfo<Guid>("QueueControlPlanRefId", "QueueControlPlanRefId")
			{
				FieldName = "FKQueueControlPlan",
				FieldType = typeof(Guid),
			});

			public static PropertyInfo<Guid> QueueControlScheduleRefId = RegisterProperty<Guid>(typeof(EmailQueue),
				new PropertyInfo<Guid>("QueueControlScheduleRefId", "QueueControlScheduleRefId")
			{
				FieldName = "FKQueueControlSchedule",
				FieldType = typeof(Guid),
			});

			/// <summary>
			/// LinkedProperty describes a value taken from another table. Recording1DialableNumber
			/// is read from tblConfig_Attributes_Mitai_Queue, joining this row's Pkey to that
			/// table's FKQueue.
			/// </summary>
			public static PropertyInfo<string> Recording1Dialable = RegisterProperty<string>(typeof(EmailQueue), new PropertyInfo<string>("Recording1Dialable", "Recording1Dialable")
			{
				FieldName = "Recording1Dialable",
				FieldType = typeof(string),
				LinkedProperty = new PropertyInfo<string>("Recording1DialableNumber", "Recording1Dialable")
				{
					FieldName = "Recording1DialableNumber",
					FieldType = typeof(string),
					SecondaryTableName = "tblConfig_Attributes_Mitai_Queue",
					PrimaryJoinFieldName = "Pkey",
					SecondaryJoinFieldName = "FKQueue",
				},
			});

			/// <summary>
			/// The workflow foreign keys (FKInQueueRoutingWorkflow, FKHPiQWorkflow, and
			/// FKAgentWorkflow and FKMediaWorkflow above) are stored as Guid columns with matching
			/// names.
			/// </summary>
			public static PropertyInfo<Guid> FKInQueueRoutingWorkflow = RegisterProperty<Guid>(typeof(EmailQueue),
				new PropertyInfo<Guid>("FKInQueueRoutingWorkflow", "FKInQueueRoutingWorkflow")
			{
				FieldName = "FKInQueueRoutingWorkflow",
				FieldType = typeof(Guid),
			});

			public static PropertyInfo<bool> IsReseizeTimeEnabled = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("IsReseizeTimeEnabled", "IsReseizeTimeEnabled")
			{
				FieldName = "IsReseizeTimeEnabled",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<TimeSpan> ReseizeTimerValue = RegisterProperty<TimeSpan>(typeof(EmailQueue), new PropertyInfo<TimeSpan>("ReseizeTimerValue", "ReseizeTimerValue")
			{
				FieldName = "ReseizeTimerValue",
				FieldType = typeof(int),
			});

			public static PropertyInfo<Guid> FKHPiQWorkflow = RegisterProperty<Guid>(typeof(EmailQueue), new PropertyInfo<Guid>("FKHPiQWorkflow", "FKHPiQWorkflow")
			{
				FieldName = "FKHPiQWorkflow",
				FieldType = typeof(Guid),
			});

			/// <summary>
			/// MediaServerName is the Name column of the tblEnterpriseConfig_Node row whose Pkey
			/// equals this queue's FKNode, the same column that MediaServerRefId maps to.
			/// </summary>
			public static PropertyInfo<string> MediaServerName = RegisterProperty<string>(typeof(EmailQueue), new PropertyInfo<string>("MediaServerName", "MediaServerName")
			{
				FieldName = "MediaServerName",
				FieldType = typeof(string),
				LinkedProperty = new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name)
				{
					FieldName = "Name",
					FieldType = typeof(string),
					SecondaryTableName = "tblEnterpriseConfig_Node",
					PrimaryJoinFieldName = "FKNode",
					SecondaryJoinFieldName = "Pkey",
				},
			});

			public static PropertyInfo<Guid> MediaServerRefId = RegisterProperty<Guid>(typeof(EmailQueue),
				new PropertyInfo<Guid>("MediaServerRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.MediaServer)
			{
				FieldName = "FKNode",
				FieldType = typeof(Guid),
			});

			/// <summary>
			/// The column here is spelled isActive, with a lowercase first letter.
			/// </summary>
			public static PropertyInfo<bool> IsActive = RegisterProperty<bool>(typeof(EmailQueue),
				new PropertyInfo<bool>("IsActive", jaltaRen.Configuration.BusinessObjects.Properties.Resources.IsActive)
			{
				FieldName = "isActive",
				FieldType = typeof(bool),
			});

			/// <summary>
			/// SiteRefId is registered with an empty FieldName, so it has no column name of its
			/// own.
			/// </summary>
			public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(EmailQueue),
				new PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId)
			{
				FieldName = "",
				FieldType = typeof(Guid),
			});

			public static PropertyInfo<bool> IsRealTime = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("IsRealTime", "IsRealTime")
			{
				FieldName = "IsRealTime",
				FieldType = typeof(bool),
			});

			public static PropertyInfo<string> Reporting = RegisterProperty<string>(typeof(EmailQueue),
				new PropertyInfo<string>("Reporting", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Reporting)
			{
				FieldName = "Reporting",
				FieldType = typeof(string),
			});

			/// <summary>
			/// ExistsOnMediaServer is stored in the ExistsOnPBX column.
			/// </summary>
			public static PropertyInfo<bool> ExistsOnMediaServer = RegisterProperty<bool>(typeof(EmailQueue), new PropertyInfo<bool>("ExistsOnMediaServer", "ExistsOnMediaServer")
			{
				FieldName = "ExistsOnPBX",
				FieldType = typeof(bool),
			});

			/// <summary>
			/// MediaServerType follows FKNode to the matching tblEnterpriseConfig_Node row and
			/// reads that row's FKNodeType.
			/// </summary>
			public static PropertyInfo<NodeTypes> MediaServerType = RegisterProperty<NodeTypes>(typeof(EmailQueue), new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType")
			{
				FieldName = "MediaServerType",
				FieldType = typeof(int),
				LinkedProperty = new PropertyInfo<NodeTypes>("FKNodeType", "MediaServerType")
				{
					FieldName = "FKNodeType",
					FieldType = typeof(NodeTypes),
					SecondaryTableName = "tblEnterpriseConfig_Node",
					PrimaryJoinFieldName = "FKNode",
					SecondaryJoinFieldName = "Pkey",
				},
			});

			/// <summary>
			/// Two-step join: FKNode leads to the node row, whose FKNodeType leads to the
			/// tblLookup_NodeType row, whose FKNodeFamily gives the family value.
			/// </summary>
			public static PropertyInfo<NodeFamilies> MediaServerFamilyType = RegisterProperty<NodeFamilies>(typeof(EmailQueue),
				new PropertyInfo<NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType")
			{
				FieldName = "MediaServerFamilyType",
				FieldType = typeof(int),
				LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeType", "MediaServerFamilyType")
				{
					FieldName = "FKNodeType",
					FieldType = typeof(NodeFamilies),
					SecondaryTableName = "tblEnterpriseConfig_Node",
					PrimaryJoinFieldName = "FKNode",
					SecondaryJoinFieldName = "Pkey",
					LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeFamily", "MediaServerFamilyType")
					{
						FieldName = "FKNodeFamily",
						FieldType = typeof(NodeFamilies),
						SecondaryTableName = "tblLookup_NodeType",
						PrimaryJoinFieldName = "FKNodeType",
						SecondaryJoinFieldName = "Pkey",
					},
				},
			});

			/// <summary>
			/// ID shares the Pkey column with AttributesId; Initialize copies this FieldName onto
			/// Entity&lt;QueueBase&gt;.
			/// </summary>
			public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(EmailQueue), new PropertyInfo<Guid>("ID", "ID")
			{
				FieldName = "Pkey",
				FieldType = typeof(Guid),
			});

			public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(EmailQueue),
				new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name)
			{
				FieldName = "Name",
				FieldType = typeof(string),
			});

			/// <summary>
			/// The audit properties map to CreatedOn, ModifiedOn, CreatedBy and ModifiedBy.
			/// </summary>
			public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(EmailQueue),
				new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created)
			{
				FieldName = "CreatedOn",
				FieldType = typeof(DateTime),
			});

			public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(EmailQueue),
				new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified)
			{
				FieldName = "ModifiedOn",
				FieldType = typeof(DateTime),
			});

			public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(EmailQueue),
				new PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy)
			{
				FieldName = "CreatedBy",
				FieldType = typeof(string),
			});

			public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(EmailQueue),
				new PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy)
			{
				FieldName = "ModifiedBy",
				FieldType = typeof(string),
			});

			/// <summary>
			/// Cache from property name to PropertyInfo, built once by GetAll and shared by every
			/// caller; lLookupSync guards its first build.
			/// </summary>
			private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
			private static object lLookupSync = new object();

			/// <summary>
			/// On the first call, fills the cache from the properties registered for EmailQueue;
			/// later calls skip the build and return the same dictionary instance.
			/// </summary>
			public static IDictionary<string, IPropertyInfo> GetAll()
			{
				lock (lLookupSync)
				{
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
						// Assigning through the indexer means a second registration with the same
						// Name replaces the first instead of throwing, as Dictionary.Add would.
						Local.FieldManager.GetRegisteredProperties()
							.ForEach(aInfo => { mPropInfoLookup[aInfo.Name] = aInfo; });
					}
				}
				// Returned outside the lock; the dictionary is written only during the first
				// build.
				return mPropInfoLookup;
			}
			/// <summary>
			/// Uses the Dictionary indexer with the default comparer, so a name that is missing or
			/// has different letter case throws KeyNotFoundException rather than returning null.
			/// </summary>
			public static IPropertyInfo GetBy(string propertyName)
			{
				return Properties.GetAll()[propertyName];
			}
		}

		/// <summary>
		/// Defaults for instances built through the constructors. New then replaces the public
		/// folder name with "inbox", and loading overwrites all of these fields.
		/// </summary>
		protected string mPublicFolderName = string.Empty;
		string mExternalInterflowPoint = string.Empty;
		string mEmailSignFilePath = string.Empty;
		bool mRequeueOnLogout = true;
		bool mUseMailServerFromAddressWhenQueueAddressIsNotDefined = true;

		/// <summary>
		/// Parameterless constructor; Properties.Local creates its instance through it.
		/// </summary>
		protected EmailQueue()
		{
		}

		/// <summary>
		/// Construction from a query result, with the child flag, is handled by the base
		/// constructor.
		/// </summary>
		public EmailQueue(IQueryResult aResult, bool aIsChild)
			: base(aResult, aIsChild)
		{
		}

		public EmailQueue(Guid aId)
			: base(aId)
		{
		}

		[System.ComponentModel.Browsable(false)]
		[PropertyMetadata("IsEmailSignEnabled")]
		public bool IsEmailSignEnabled
		{
			// Like the other setters in this class, this one raises PropertyHasChanged only when
			// the value differs. Assigning the same value leaves the object unchanged and does not
			// re-run the rules tied to this property.
			get { return mIsEmailEnabled; }
			set
			{
				if (!mIsEmailEnabled.Equals(value))
				{
					mIsEmailEnabled = value;
					PropertyHasChanged(Properties.IsEmailSignEnabled.Name);
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		[PropertyMetadata("EmailSignFilePath")]
		public string EmailSignFilePath
		{
			get { return mEmailSignFilePath; }
			set
			{
				// A null current value always accepts the assignment and raises a change, even
				// when null is assigned again. A non-null current value treats a null new value as
				// different.
				if (mEmailSignFilePath == null || !mEmailSignFilePath.Equals(value))
				{
					mEmailSignFilePath = value;
					PropertyHasChanged(Properties.EmailSignFilePath.Name);
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		[PropertyMetadata("RequeueOnLogout")]
		public bool RequeueOnLogout
		{
			get { return mRequeueOnLogout; }
			set
			{
				if (!mRequeueOnLogout.Equals(value))
				{
					mRequeueOnLogout = value;
					PropertyHasChanged(Properties.RequeueOnLogout.Name);
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		[PropertyMetadata("PublicFolderName")]
		public string PublicFolderName
		{
			get { return mPublicFolderName; }
			set
			{
				// Equals is called on the current value, so mPublicFolderName must not be null
				// when this setter runs. The change is raised with the literal name rather than
				// through Properties.
				if (!mPublicFolderName.Equals(value))
				{
					mPublicFolderName = value;
					PropertyHasChanged("PublicFolderName");
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		[PropertyMetadata("ExternalInterflowPoint")]
		public string ExternalInterflowPoint
		{
			// Read-only. The value comes only from New (empty) or from loading, and it is written
			// back unchanged as a procedure parameter on save.
			get
			{
				return mExternalInterflowPoint;
			}
		}

		[System.ComponentModel.Browsable(false)]
		[PropertyMetadata("IsInterflowExternal")]
		public bool IsInterflowExternal
		{
			get { return mIsInterflowExternal; }
			set
			{
				if (!mIsInterflowExternal.Equals(value))
				{
					mIsInterflowExternal = value;
					// Raised with a literal name string, which matches
					// Properties.IsInterflowExternal.Name.
					PropertyHasChanged("IsInterflowExternal");
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		[PropertyMetadata("AllowPickFromAddress")]
		public bool AllowPickFromAddress
		{
			get
			{
				return mAllowPickFromAddress;
			}
			set
			{
				if (!mAllowPickFromAddress.Equals(value))
				{
					mAllowPickFromAddress = value;
					PropertyHasChanged(Properties.AllowPickFromAddress.Name);
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		[PropertyMetadata("UseMailServerFromAddressWhenQueueAddressIsNotDefined")]
		public bool UseMailServerFromAddressWhenQueueAddressIsNotDefined
		{
			get
			{
				return mUseMailServerFromAddressWhenQueueAddressIsNotDefined;
			}
			set
			{
				if (!mUseMailServerFromAddressWhenQueueAddressIsNotDefined.Equals(value))
				{
					mUseMailServerFromAddressWhenQueueAddressIsNotDefined = value;
					PropertyHasChanged(Properties.UseMailServerFromAddressWhenQueueAddressIsNotDefined.Name);
				}
			}
		}

		/// <summary>
		/// This is the first email address in the dialable string.
		/// </summary> 
		public string PrimaryEmailAddress
		{
			get
			{
				if (!string.IsNullOrEmpty(Dialable))
				{
					string[] lSplit = Dialable.Split(';');
					if (lSplit.Length > 0)
					{
						return lSplit[0];
					}
					else
					{
						return Dialable;
					}
				}
				else
				{
					return Dialable;
				}
			}
		}

		/// <summary>
		/// Replaces the whole address list, then calls AddBusinessRules again.
		/// </summary>
		public void ResetDialablesToEmails(string Emails)
		{
			Dialable = Emails;

			AddBusinessRules();
		}

		public List<string> AllEmailAddresses
		{
			get
			{
				string[] lSplit = Dialable.Split(new char[] { ';', ' ' },StringSplitOptions.RemoveEmptyEntries);
				return new List<string>(lSplit);
			}
		}


		#region Business Rules

		/// <summary>
		/// Runs only when a target is present and signing is enabled; otherwise it passes. The
		/// checks run in order: empty path, missing extension, invalid extension, path that does
		/// not exist, and path not equal to the default. The first failure sets the description and
		/// code and returns false.
		/// </summary>
		public static bool CheckValidSignFilePath(EmailQueue target, RuleArgs e)
		{
			if (target != null && target.IsEmailSignEnabled)
			{
				// Severity is set to Error before the checks, so every failure except the last
				// check is an error.
				e.Severity = RuleSeverity.Error;

				if (!Helper.CheckEmailSignFilePathEmpty(target.EmailSignFilePath, target.IsEmailSignEnabled))
				{
					e.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorEmailSignFilePathEmpty;
					e.ErrorMessageCode = "email_signature_filepath_required";
					return false;
				}
				else if (!Helper.CheckEmailSignFileExtensionMissing(target.EmailSignFilePath))
				{
					e.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorEmailSignFileExtensionMissing;
					e.ErrorMessageCode = "email_signature_file_extension_missing";
					return false;
				}
				else if (!Helper.CheckEmailSignFileExtensionInvalid(target.EmailSignFilePath))
				{
					e.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorEmailSignFileExtensionInvalid;
					e.ErrorMessageCode = "email_signature_file_extension_invalid";
					return false;
				}
				else if (!Helper.CheckEmailSignatureFilePathExist(target.EmailSignFilePath))
				{
					e.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorEmailSignFilePathDoesNotExist;
					e.ErrorMessageCode = "email_signature_filepath_does_not_exist";
					return false;
				}
				else if (!Helper.IsEmailSignatureFilePathSetToDefault(target.MediaServerRefId, target.EmailSignFilePath, target.IsEmailSignEnabled))
				{
					// The only non-blocking outcome is a path that passes every earlier check but
					// is not the default path for this queue's media server. It is reported as a
					// warning.
					e.Severity = RuleSeverity.Warning;
					e.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorEmailSignFilePathNotSetToDefaultPath;
					e.ErrorMessageCode = "email_signature_filepath_not_set_to_default_path";
					return false;
				}
			}
			return true;
		}

		public static bool CheckNonEmptyEmail(EmailQueue target, RuleArgs e)
		{
			// Queues that are not real-time always pass. Real-time queues defer to StringRequired
			// with the RuleArgs registered in AddBusinessRules, which carry the
			// empty_from_email_address warning.
			return !target.IsRealTime || Util.CommonRules.StringRequired(target, e);
		}

		public static bool CheckUniqueEmail(EmailQueue target, RuleArgs e)
		{
			// The check is skipped for queues that are not real-time and for queues with no
			// addresses.
			if (target.IsRealTime && target.AllEmailAddresses.Any()) // no need to check for dups if its not realtime
			{
				return !LookUpManager.Queue.Where(q => q is EmailQueue &&
					q.IsRealTime &&
					q.PKey != target.PKey &&
					(q.Dialable ?? string.Empty).Split(new char[] { ';', ' ' }, StringSplitOptions.RemoveEmptyEntries)
						.Any(a => target.AllEmailAddresses.Contains(a))).Any();
			}
			return true;
		}

		#endregion  // Business Rules
		/// <summary>
		/// Returns a newly loaded copy with the same ID instead of refreshing this instance.
		/// </summary>
		public override QueueBase Reload()
		{
			return GetByID(ID);
		}

		#region Methods

		/// <summary>
		/// The base class uses this table name when building its query for the extended attributes.
		/// </summary>
		protected override string GetAttributeTableName()
		{
			return cAttributeTableName;
		}

		protected override string GetProcedureName()
		{
			return cProcedureName;
		}

		/// <summary>
		/// Reads straight into the fields, bypassing the setters, so loading raises no change
		/// notifications. The columns read must match the ones added in
		/// AddChildSpecificExtendedAttributes.
		/// </summary>
		protected override void LoadChildSpecificExtendedAttributes(IQueryResult aQueryResult)
		{
			mPublicFolderName = aQueryResult.GetField<string>(Properties.PublicFolderName);
			mExternalInterflowPoint = aQueryResult.GetField<string>(Properties.ExternalInterflowPoint);
			mIsInterflowExternal = aQueryResult.GetField<bool>(Properties.IsInterflowExternal);
			mIsEmailEnabled = aQueryResult.GetField<bool>(Properties.IsEmailSignEnabled);
			mEmailSignFilePath = aQueryResult.GetField<string>(Properties.EmailSignFilePath);
			mRequeueOnLogout = aQueryResult.GetField<bool>(Properties.RequeueOnLogout);
			mAllowPickFromAddress = aQueryResult.GetField<bool>(Properties.AllowPickFromAddress);
			mUseMailServerFromAddressWhenQueueAddressIsNotDefined = aQueryResult.GetField<bool>(Properties
				.UseMailServerFromAddressWhenQueueAddressIsNotDefined);
		}

		/// <summary>
		/// Adds the eight email-specific columns to the query so
		/// LoadChildSpecificExtendedAttributes can read them. A new attribute has to be added here,
		/// in the load method and in the procedure parameters.
		/// </summary>
		protected override void AddChildSpecificExtendedAttributes(Dictionary<string, IPropertyInfo> aQueryProperties)
		{
			AddPropertyTo(aQueryProperties, Properties.PublicFolderName);
			AddPropertyTo(aQueryProperties, Properties.IsInterflowExternal);
			AddPropertyTo(aQueryProperties, Properties.ExternalInterflowPoint);
			AddPropertyTo(aQueryProperties, Properties.IsEmailSignEnabled);
			AddPropertyTo(aQueryProperties, Properties.EmailSignFilePath);
			AddPropertyTo(aQueryProperties, Properties.RequeueOnLogout);
			AddPropertyTo(aQueryProperties, Properties.AllowPickFromAddress);
			AddPropertyTo(aQueryProperties, Properties.UseMailServerFromAddressWhenQueueAddressIsNotDefined);
		}

		/// <summary>
		/// Adds one parameter per column, keyed by the same PropertyInfo entries used for loading.
		/// PublicFolderName is read through its getter; the other values come straight from the
		/// fields.
		/// </summary>
		protected override void AddChildSpecificProcedureParameters(IDbWrapper aDbWrapper, IDbCommand aCommand)
		{
			aDbWrapper.AddParamWithValue(aCommand, Properties.PublicFolderName, PublicFolderName);
			aDbWrapper.AddParamWithValue(aCommand, Properties.IsInterflowExternal, mIsInterflowExternal);
			aDbWrapper.AddParamWithValue(aCommand, Properties.ExternalInterflowPoint, mExternalInterflowPoint);
			aDbWrapper.AddParamWithValue(aCommand, Properties.IsEmailSignEnabled, mIsEmailEnabled);
			aDbWrapper.AddParamWithValue(aCommand, Properties.EmailSignFilePath, mEmailSignFilePath);
			// A null signature path is first added as a parameter and then set to database null.
			if (mEmailSignFilePath == null)
			{
				mDbWrapper.SetParamNull(aCommand, Properties.EmailSignFilePath);
			}
			aDbWrapper.AddParamWithValue(aCommand, Properties.RequeueOnLogout, mRequeueOnLogout);
			aDbWrapper.AddParamWithValue(aCommand, Properties.AllowPickFromAddress, mAllowPickFromAddress);
			aDbWrapper.AddParamWithValue(aCommand, Properties.UseMailServerFromAddressWhenQueueAddressIsNotDefined,
				mUseMailServerFromAddressWhenQueueAddressIsNotDefined);
		}

		/// <summary>
		/// Runs before the insert or update. It checks this queue's address against the mail
		/// server, then checks access to the signature file (passing whether signing is enabled),
		/// and only then runs the base pre-step. An exception from either check stops the sequence
		/// before the base step runs.
		/// </summary>
		protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
		{
			Helper.CheckForEmailMatchOnMailServer(this);
            Helper.CheckFileAccessByEnterpriseServer(mEmailSignFilePath, IsEmailSignEnabled);
            base.InsertUpdateQueryPreOp(aCommand, aConnection);
		}

		protected override void AddBusinessRules()
		{
			// The base class rules are added first, then the email rules.
			base.AddBusinessRules();
			// The priorities 1 to 4 order the rules: the presence warning, the address format
			// error, the uniqueness warning, and the signature path check.
			ValidationRules.AddRule<EmailQueue, RuleArgs>(CheckNonEmptyEmail,
				new RuleArgs(Properties.Dialable.Name, RuleSeverity.Warning)
				{
					Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.EmailFromAddressWarning,
					ErrorMessageCode = "empty_from_email_address"
				}, 1);
			ValidationRules.AddRule<EmailQueue, RuleArgs>(Util.CommonRules.EmailAddressListValidation,
				new RuleArgs(Properties.Dialable.Name, RuleSeverity.Error)
				{
					Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorInvalidEmailAddress,
					ErrorMessageCode = "email_address_invalid"
				}, 2);
			ValidationRules.AddRule<EmailQueue, RuleArgs>(CheckUniqueEmail, 
				new RuleArgs(Properties.Dialable.Name, RuleSeverity.Warning)
				{
					Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.EmailAddressUniqueWarning,
					ErrorMessageCode = "email_address_not_unique"
				}, 3);
			// No description is given here because CheckValidSignFilePath sets its own
			// description, code and severity for each failure.
			ValidationRules.AddRule<EmailQueue, RuleArgs>(CheckValidSignFilePath, 
				new RuleArgs(Properties.EmailSignFilePath.Name, RuleSeverity.Error), 4);
			// Because the last argument is true, a change to either IsEmailSignEnabled or
			// EmailSignFilePath re-runs the rules of the other, so turning signing on re-validates
			// the path.
			ValidationRules.AddDependentProperty(Properties.IsEmailSignEnabled, Properties.EmailSignFilePath, true);
		}

		#endregion
	}
}
