namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
	using Csla;
	using Csla.Core;
	using Csla.Validation;
	using jaltaRen.Configuration.BusinessObjects.DataProviders;
	using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
	using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
	using jaltaRen.Configuration.BusinessObjects.MediaSync;
    using jaltaRen.Configuration.BusinessObjects.Reusable;
	using jaltaRen.Configuration.BusinessObjects.Util;
    using jaltaRen.Framework.Common.Logging;
	using jaltaRen.Framework.ContactCenterManagement.Interfaces;
    using jaltaRen.Lookup;
    using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
    using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;

    [Serializable]
    public class MultimediaQueueBase : QueueBase
    {
        #region fields

        private Guid mAttributesId;

        
        private TimeSpan mInterflowTime;
        
        private TimeSpan mRequeueTime;

        private Guid mInterflowQueueRefId;

        private TimeSpan mNonAvailableRequeueTime;

        private bool mResponseEnabled;

        private int mMaxRouteToAgent;

        private  bool mDeviceIsOk;

        private NodeTypes mMultimediaServerType;
		private string mPublicEmailAddress = string.Empty;
		private string mBackOfficeURL = string.Empty;
		private TimeSpan mHoldRequeueTimeOut = TimeSpan.FromMinutes( 1 );

		#endregion fields

        #region nested types

        public new static class Properties
        {
            private static MultimediaQueueBase local;
            private static object sync = new object();
            private static object lLookupSync = new object();


            #region constructors

            private static MultimediaQueueBase Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new MultimediaQueueBase();
                        }
                    }
                    return local;
                }
            }
            #endregion constructors

            #region methods
            internal static void Initialize()
			{
                Entity<QueueBase>.Properties.Name.FieldName = Name.FieldName;
                Entity<QueueBase>.Properties.ID.FieldName = ID.FieldName;
			} //Initialize

            /// <summary>
            /// Get a property info using its name as a key
            /// </summary>
            /// <param name="propertyName">the name of the property to return</param>
            /// <returns>the property, or null if a matching property is not found</returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                IPropertyInfo lInfo;
                return GetAll().TryGetValue(propertyName, out lInfo) ? lInfo : null;
            }

            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            /// <summary>
            /// Get all the available properties. The results are cached for performance. Do not edit the result.
            /// </summary>
            /// <returns>a dictionary of registered properties by name</returns>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        // Transforms the list of registered properties combined with the
                        // properties in this type into a dictionary lookup by name.
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => { mPropInfoLookup[aInfo.Name] = aInfo; });
                    }
                }

                return mPropInfoLookup;
            }

            #endregion methods

            #region properties

            public static PropertyInfo<Guid> AttributesId = RegisterProperty<Guid>(typeof(MultimediaQueueBase), new PropertyInfo<Guid>("AttributesId", "AttributesId") { FieldName = "Pkey", FieldType = typeof(Guid) });

            public static PropertyInfo<Guid> QueueRefId = RegisterProperty<Guid>(typeof(MultimediaQueueBase), new PropertyInfo<Guid>("QueueRefId", "QueueRefId") { FieldName = "FKQueue", FieldType = typeof(Guid) });

            public static PropertyInfo<string> PublicEmailAddress = RegisterProperty<string>(typeof(MultimediaQueueBase), new PropertyInfo<string>("PublicEmailAddress", "PublicEmailAddress", string.Empty) { FieldName = "PublicMailAddress", FieldType = typeof(string) });

            public static PropertyInfo<TimeSpan> RequeueTime = RegisterProperty<TimeSpan>(typeof(MultimediaQueueBase), new PropertyInfo<TimeSpan>("RequeueTime", "RequeueTime") { FieldName = "RequeueTime", FieldType = typeof(int) });

            public static PropertyInfo<TimeSpan> HoldRequeueTimeOut = RegisterProperty<TimeSpan>( typeof( MultimediaQueueBase ), new PropertyInfo<TimeSpan>( "HoldRequeueTimeOut", "HoldRequeueTimeOut" ) { FieldName = "HoldRequeueTimeOut", FieldType = typeof( int ) } );

            public static PropertyInfo<Guid> InterflowQueueRefId = RegisterProperty<Guid>(typeof(MultimediaQueueBase), new PropertyInfo<Guid>("InterflowQueueRefId", "InterflowQueueRefId") { FieldName = "FKInterflowQueue", FieldType = typeof(Guid) });

            public static PropertyInfo<bool> ResponseEnabled = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("ResponseEnabled", "ResponseEnabled", false ) { FieldName = "ResponseEnabled", FieldType = typeof(bool) });

            public static PropertyInfo<string> BackOfficeURL = RegisterProperty<string>(typeof(MultimediaQueueBase), new PropertyInfo<string>("BackOfficeURL", "BackOfficeURL", string.Empty) { FieldName = "BackOfficeURL", FieldType = typeof(string) });

            public static PropertyInfo<int> MaxRouteToAgent = RegisterProperty<int>(typeof(MultimediaQueueBase), new PropertyInfo<int>("MaxRouteToAgent", "MaxRouteToAgent") { FieldName = "MaxRouteToAgent", FieldType = typeof(int) });

            public static PropertyInfo<TimeSpan> InterflowTime = RegisterProperty<TimeSpan>(typeof(MultimediaQueueBase), new PropertyInfo<TimeSpan>("InterflowTime", "InterflowTime") { FieldName = "InterflowTime", FieldType = typeof(int) });
            
            public static PropertyInfo<TimeSpan> NonAvailableRequeueTime = RegisterProperty<TimeSpan>(typeof(MultimediaQueueBase), new PropertyInfo<TimeSpan>("NonAvailableRequeueTime", "NonAvailableRequeueTime") { FieldName = "NonAvailableRequeueTime", FieldType = typeof(int) });

            public static PropertyInfo<bool> DeviceIsOk = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("DeviceIsOk", "DeviceIsOk", false ) { FieldName = "DeviceIsOk", FieldType = typeof(bool) });

            public static PropertyInfo<bool> InqueueWorkflowHasErrors = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("InqueueWorkflowHasErrors", "", false) { FieldName = "", FieldType = typeof(bool) });

            public static PropertyInfo<Callflow> InqueueRoutingWorkflowEntity = RegisterProperty<Callflow>(typeof(MultimediaQueueBase), new PropertyInfo<Callflow>("InqueueRoutingWorkflowEntity", "", (Callflow)Activator.CreateInstance(typeof(Callflow))) { FieldName = "", FieldType = typeof(Callflow) });

            public static PropertyInfo<bool> InqueueWorkflowHasWarnings = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("InqueueWorkflowHasWarnings", "", false) { FieldName = "", FieldType = typeof(bool) });

            public static PropertyInfo<bool> InqueueWorkflowNoUpiqPortsWarning = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("InqueueWorkflowNoUpiqPortsWarning", Resources.InqueueWorkflowNoUpiqPortsWarning, false) { FieldName = "", FieldType = typeof(bool) });

            public static PropertyInfo<bool> AgentWorkflowHasErrors = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("AgentWorkflowHasErrors", "", false) { FieldName = "", FieldType = typeof(bool) });

            public static PropertyInfo<bool> MediaWorkflowHasErrors = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("MediaWorkflowHasErrors", "", false) { FieldName = "", FieldType = typeof(bool) });

            public static PropertyInfo<Guid> FKMusicOnHoldPlaylist = RegisterProperty<Guid>(typeof(MultimediaQueueBase), new PropertyInfo<Guid>("FKMusicOnHoldPlaylist", "FKMusicOnHoldPlaylist") { FieldName = "FKMusicOnHoldPlaylist", FieldType = typeof(Guid) });

            public static PropertyInfo<Guid> FKAgentWorkflow = RegisterProperty<Guid>(typeof(MultimediaQueueBase), new PropertyInfo<Guid>("FKAgentWorkflow", "FKAgentWorkflow") { FieldName = "FKAgentWorkflow", FieldType = typeof(Guid) });

            public static PropertyInfo<Guid> FKMediaWorkflow = RegisterProperty<Guid>(typeof(MultimediaQueueBase), new PropertyInfo<Guid>("FKMediaWorkflow", "FKMediaWorkflow") { FieldName = "FKMediaWorkflow", FieldType = typeof(Guid) });

            public static PropertyInfo<Callflow> AgentWorkflow = RegisterProperty<Callflow>(typeof(MultimediaQueueBase), new PropertyInfo<Callflow>("AgentWorkflow", "", (Callflow)Activator.CreateInstance(typeof(Callflow))) { FieldName = "", FieldType = typeof(Callflow) });

            public static PropertyInfo<Callflow> MediaWorkflow = RegisterProperty<Callflow>(typeof(MultimediaQueueBase), new PropertyInfo<Callflow>("MediaWorkflow", "", (Callflow)Activator.CreateInstance(typeof(Callflow))) { FieldName = "", FieldType = typeof(Callflow) });

            public static PropertyInfo<bool> AgentWorkflowHasWarnings = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("AgentWorkflowHasWarnings", "", false) { FieldName = "", FieldType = typeof(bool) });

            public static PropertyInfo<bool> MediaWorkflowHasWarnings = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("MediaWorkflowHasWarnings", "", false) { FieldName = "", FieldType = typeof(bool) });

            public static PropertyInfo<QueueMemberCollection> Members = RegisterProperty<QueueMemberCollection>(typeof(MultimediaQueueBase), new PropertyInfo<QueueMemberCollection>("Members", "", (QueueMemberCollection)Activator.CreateInstance(typeof(QueueMemberCollection))) { FieldName = "", FieldType = typeof(QueueMemberCollection) });

            public static PropertyInfo<TimeSpan> ShortAbandon = RegisterProperty<TimeSpan>(typeof(MultimediaQueueBase), new PropertyInfo<TimeSpan>("ShortAbandon", Resources.ShortAbandon) { FieldName = "Short_Abd", FieldType = typeof(int) });

            public static PropertyInfo<TimeSpan> ShortTalk = RegisterProperty<TimeSpan>(typeof(MultimediaQueueBase), new PropertyInfo<TimeSpan>("ShortTalk", Resources.ShortTalk) { FieldName = "Short_Talk", FieldType = typeof(int) });

            public static PropertyInfo<TimeSpan> ServiceLevel = RegisterProperty<TimeSpan>(typeof(MultimediaQueueBase), new PropertyInfo<TimeSpan>("ServiceLevel", Resources.ServiceLevel) { FieldName = "Service_Level", FieldType = typeof(int) });

            public static PropertyInfo<QueueType> QueueType = RegisterProperty<QueueType>(typeof(MultimediaQueueBase), new PropertyInfo<QueueType>("QueueType", "QueueType") { FieldName = "QueueType", FieldType = typeof(int) });

            public static PropertyInfo<string> Dialable = RegisterProperty<string>(typeof(MultimediaQueueBase), new PropertyInfo<string>("Dialable", Resources.Dialable, string.Empty) { FieldName = "Dialable", FieldType = typeof(string) });

            public static PropertyInfo<int> ServiceLevelGoalPercentage = RegisterProperty<int>(typeof(MultimediaQueueBase), new PropertyInfo<int>("ServiceLevelGoalPercentage", Resources.ServiceLevelGoalPercentage) { FieldName = "ServiceLevelGoalPercentage", FieldType = typeof(short) });

            public static PropertyInfo<Guid> BusinessHoursRefId = RegisterProperty<Guid>(typeof(MultimediaQueueBase), new PropertyInfo<Guid>("BusinessHoursRefId", "BusinessHoursRefId") { FieldName = "FKBusinessHourProfileForRealTimeAndReporting", FieldType = typeof(Guid) });

            public static PropertyInfo<bool> GenerateStatsDuringBusinessHoursOnly = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("GenerateStatsDuringBusinessHoursOnly", "GenerateStatsDuringBusinessHoursOnly", false) { FieldName = "GenerateRealTimeStatsDuringBusHoursOnly", FieldType = typeof(bool) });

            public static PropertyInfo<int> Priority = RegisterProperty<int>(typeof(MultimediaQueueBase), new PropertyInfo<int>("Priority", "Priority") { FieldName = "Priority", FieldType = typeof(int) });

            public static PropertyInfo<TimeSpan> InterflowTimer = RegisterProperty<TimeSpan>(typeof(MultimediaQueueBase), new PropertyInfo<TimeSpan>("InterflowTimer", "InterflowTimer") { FieldName = "InterflowTimeSeconds", FieldType = typeof(int) });

            public static PropertyInfo<bool> InterflowEnabled = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("InterflowEnabled", "InterflowEnabled", false) { FieldName = "InterflowEnabled", FieldType = typeof(bool) });

            public static PropertyInfo<bool> IsWorkTimerCancelable = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("IsWorkTimerCancelable", "IsWorkTimerCancelable", false) { FieldName = "ClassificationCodeCancelsWorkTimer", FieldType = typeof(bool) });

            public static PropertyInfo<bool> IsClassificationCodeEnabled = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("IsClassificationCodeEnabled", "IsClassificationCodeEnabled", false) { FieldName = "IsClassificationCodeMandatory", FieldType = typeof(bool) });

            public static PropertyInfo<bool> IsWrapUpTimeEnabled = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("IsWrapUpTimeEnabled", "IsWrapUpTimeEnabled", false) { FieldName = "IsWrapUpTimeEnabled", FieldType = typeof(bool) });

            public static PropertyInfo<TimeSpan> WrapUpTimerValue = RegisterProperty<TimeSpan>(typeof(MultimediaQueueBase), new PropertyInfo<TimeSpan>("WrapUpTimerValue", "WrapUpTimerValue") { FieldName = "WrapUpTimerValue", FieldType = typeof(int) });

            public static PropertyInfo<bool> InterflowToThisQueueUsesThisQueuesPriority = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("InterflowToThisQueueUsesThisQueuesPriority", "InterflowToThisQueueUsesThisQueuesPriority", false) { FieldName = "Interflow", FieldType = typeof(bool) });

            public static PropertyInfo<string> InterflowDirectoryNumber = RegisterProperty<string>(typeof(MultimediaQueueBase), new PropertyInfo<string>("InterflowDirectoryNumber", "InterflowDirectoryNumber", string.Empty) { FieldName = "InterflowDirectoryNumber", FieldType = typeof(string) });

            public static PropertyInfo<bool> AllowOverflowToInterflowBeforeTimeOut = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("AllowOverflowToInterflowBeforeTimeOut", "AllowOverflowToInterflowBeforeTimeOut", false) { FieldName = "AllowOverflowToInterflowBeforeTimeOut", FieldType = typeof(bool) });

            public static PropertyInfo<string> UnavailableAnswerPointDirectoryNumber = RegisterProperty<string>(typeof(MultimediaQueueBase), new PropertyInfo<string>("UnavailableAnswerPointDirectoryNumber", "UnavailableAnswerPointDirectoryNumber", string.Empty) { FieldName = "UnavailableAnswerPointDirectoryNumber", FieldType = typeof(string) });

            public static PropertyInfo<bool> RealTimeEventsEnabled = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("RealTimeEventsEnabled", "RealTimeEventsEnabled", false) { FieldName = "RealTimeEventsEnabled", FieldType = typeof(bool) });

            public static PropertyInfo<bool> IsMitaiEnabled = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("IsMitaiEnabled", "IsMitaiEnabled", false) { FieldName = "IsEnabledForMitai", FieldType = typeof(bool) });

            public static PropertyInfo<bool> IsWorkTimerIncluded = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("IsWorkTimerIncluded", "IsWorkTimerIncluded", false) { FieldName = "IncludeWorkTimer", FieldType = typeof(bool) });

            public static PropertyInfo<Guid> OutboundCallbackWorkflowAbandonId = RegisterProperty<Guid>(typeof(MultimediaQueueBase), new PropertyInfo<Guid>("OutboundCallbackWorkflowAbandonId", "OutboundCallbackWorkflowAbandonId") { FieldName = "FKOutboundCallbackWorkflowAbandon", FieldType = typeof(Guid) });

            public static PropertyInfo<Guid> CallbackAbandonDestination = RegisterProperty<Guid>(typeof(MultimediaQueueBase), new PropertyInfo<Guid>("CallbackAbandonDestination", "CallbackAbandonDestination") { FieldName = "FKQueueDestinationAbandon", FieldType = typeof(Guid) });

            public static PropertyInfo<Guid> CallbackQueueConditionId = RegisterProperty<Guid>(typeof(MultimediaQueueBase), new PropertyInfo<Guid>("CallbackQueueConditionId", "CallbackQueueConditionId") { FieldName = "FKCallbackQueueCondition", FieldType = typeof(Guid) });

            public static PropertyInfo<string> CallbackQueueConditionData = RegisterProperty<string>(typeof(MultimediaQueueBase), new PropertyInfo<string>("CallbackQueueConditionData", "CallbackQueueConditionData", string.Empty) { FieldName = "CallbackQueueConditionData", FieldType = typeof(string) });

            public static PropertyInfo<bool> EnableQueueForWebCallbacks = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("EnableQueueForWebCallbacks", "EnableQueueForWebCallbacks", false) { FieldName = "EnableQueueForWebCallbacks", FieldType = typeof(bool) });

            public static PropertyInfo<bool> EnableQueueControl = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("EnableQueueControl", "EnableQueueControl", false) { FieldName = "EnableQueueControl", FieldType = typeof(bool) });

            public static PropertyInfo<Guid> QueueControlPlanRefId = RegisterProperty<Guid>(typeof(MultimediaQueueBase), new PropertyInfo<Guid>("QueueControlPlanRefId", "QueueControlPlanRefId") { FieldName = "FKQueueControlPlan", FieldType = typeof(Guid) });

            public static PropertyInfo<Guid> QueueControlScheduleRefId = RegisterProperty<Guid>(typeof(MultimediaQueueBase), new PropertyInfo<Guid>("QueueControlScheduleRefId", "QueueControlScheduleRefId") { FieldName = "FKQueueControlSchedule", FieldType = typeof(Guid) });

            public static PropertyInfo<string> Recording1Dialable = RegisterProperty<string>(typeof(MultimediaQueueBase), new PropertyInfo<string>("Recording1Dialable", "Recording1Dialable", string.Empty)
            {
                FieldName = "Recording1Dialable",
                FieldType = typeof(string),
                LinkedProperty = new PropertyInfo<string>("Recording1DialableNumber", "Recording1Dialable")
                {
                    FieldName = "Recording1DialableNumber",
                    FieldType = typeof(string),
                    SecondaryTableName = "tblConfig_Attributes_Mitai_Queue",
                    PrimaryJoinFieldName = "Pkey",
                    SecondaryJoinFieldName = "FKQueue"
                }
            });

            public static PropertyInfo<Guid> FKInQueueRoutingWorkflow = RegisterProperty<Guid>(typeof(MultimediaQueueBase), new PropertyInfo<Guid>("FKInQueueRoutingWorkflow", "FKInQueueRoutingWorkflow") { FieldName = "FKInQueueRoutingWorkflow", FieldType = typeof(Guid) });

            public static PropertyInfo<bool> IsReseizeTimeEnabled = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("IsReseizeTimeEnabled", "IsReseizeTimeEnabled", false) { FieldName = "IsReseizeTimeEnabled", FieldType = typeof(bool) });

            public static PropertyInfo<TimeSpan> ReseizeTimerValue = RegisterProperty<TimeSpan>(typeof(MultimediaQueueBase), new PropertyInfo<TimeSpan>("ReseizeTimerValue", "ReseizeTimerValue") { FieldName = "ReseizeTimerValue", FieldType = typeof(int) });

            public static PropertyInfo<string> MediaServerName = RegisterProperty<string>(typeof(MultimediaQueueBase), new PropertyInfo<string>("MediaServerName", "MediaServerName", string.Empty)
            {
                FieldName = "MediaServerName",
                FieldType = typeof(string),
                LinkedProperty = new PropertyInfo<string>("Name", Resources.Name)
                {
                    FieldName = "Name",
                    FieldType = typeof(string),
                    SecondaryTableName = "tblEnterpriseConfig_Node",
                    PrimaryJoinFieldName = "FKNode",
                    SecondaryJoinFieldName = "Pkey"
                }
            });

            public static PropertyInfo<Guid> MediaServerRefId = RegisterProperty<Guid>(typeof(MultimediaQueueBase), new PropertyInfo<Guid>("MediaServerRefId", Resources.MediaServer) { FieldName = "FKNode", FieldType = typeof(Guid) });

            public static PropertyInfo<bool> IsActive = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("IsActive", Resources.IsActive, false) { FieldName = "isActive", FieldType = typeof(bool) });

            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(MultimediaQueueBase), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId) { FieldName = "", FieldType = typeof(Guid) });

            public static PropertyInfo<bool> IsRealTime = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("IsRealTime", "IsRealTime", false) { FieldName = "IsRealTime", FieldType = typeof(bool) });

            public static PropertyInfo<string> Reporting = RegisterProperty<string>(typeof(MultimediaQueueBase), new PropertyInfo<string>("Reporting", Resources.Reporting, string.Empty) { FieldName = "Reporting", FieldType = typeof(string) });

            public static PropertyInfo<bool> ExistsOnMediaServer = RegisterProperty<bool>(typeof(MultimediaQueueBase), new PropertyInfo<bool>("ExistsOnMediaServer", "ExistsOnMediaServer", false) { FieldName = "ExistsOnPBX", FieldType = typeof(bool) });

            public static PropertyInfo<NodeTypes> MediaServerType = RegisterProperty<NodeTypes>(typeof(MultimediaQueueBase), new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType")
            {
                FieldName = "MediaServerType",
                FieldType = typeof(int),
                LinkedProperty = new PropertyInfo<NodeTypes>("FKNodeType", "MediaServerType")
                {
                    FieldName = "FKNodeType",
                    FieldType = typeof(NodeTypes),
                    SecondaryTableName = "tblEnterpriseConfig_Node",
                    PrimaryJoinFieldName = "FKNode",
                    SecondaryJoinFieldName = "Pkey"
                }
            });

            public static PropertyInfo<NodeFamilies> MediaServerFamilyType = RegisterProperty<NodeFamilies>(typeof(MultimediaQueueBase), new PropertyInfo<NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType")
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
                        SecondaryJoinFieldName = "Pkey"
                    }
                }
            });

            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(MultimediaQueueBase), new PropertyInfo<Guid>("ID", "ID") { FieldName = "Pkey", FieldType = typeof(Guid) });

            public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(MultimediaQueueBase), new PropertyInfo<string>("Name", Resources.Name, string.Empty) { FieldName = "Name", FieldType = typeof(string) });

            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(MultimediaQueueBase), new PropertyInfo<DateTime>("Created", Resources.Created) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });

            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(MultimediaQueueBase), new PropertyInfo<DateTime>("LastModified", Resources.LastModified) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });

            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(MultimediaQueueBase), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });

            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(MultimediaQueueBase), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            #endregion properties
        }

        #endregion nested types

        #region construction

		/// <summary>
		/// Creates a new instance of this object
		/// </summary>
		/// <returns>the newly created instance</returns>
		public new static MultimediaQueueBase New()
		{
			return New( Guid.NewGuid() );
		} //New

		/// <summary>
		/// Creates a new instance of this object
		/// </summary>
		/// <returns>the newly created instance</returns>
		public new static MultimediaQueueBase New(Guid aId)
        {
			var ret = DataPortal.Create<MultimediaQueueBase>( aId );
            SetCommonDefaultValues(ret);
			return ret;
		}

		public new static MultimediaQueueBase EmptyQueue
		{
			get { return new MultimediaQueueBase(); }
		}

		static MultimediaQueueBase()
		{
			Properties.Initialize();
			QueueBase.Properties.Initialize();

			var lConverter = PropertyConverter.GetInstance();
			lConverter.Register<TimeSpan, int>( Properties.InterflowTime,
				aTimeSpan => (int)aTimeSpan.TotalSeconds,
				aInt => TimeSpan.FromSeconds( aInt ) );
			lConverter.Register<TimeSpan, int>( Properties.RequeueTime,
				aTimeSpan => (int)aTimeSpan.TotalSeconds,
				aInt => TimeSpan.FromSeconds( aInt ) );
			lConverter.Register<TimeSpan, int>( Properties.NonAvailableRequeueTime,
				aTimeSpan => (int)aTimeSpan.TotalSeconds,
				aInt => TimeSpan.FromSeconds( aInt ) );
			lConverter.Register<TimeSpan, int>( Properties.HoldRequeueTimeOut,
				aTimeSpan => (int)aTimeSpan.TotalMinutes,
				aInt => TimeSpan.FromMinutes( aInt ) );
		} //.cctor

		protected MultimediaQueueBase()
		{
			/* require use of factory methods */
		} //.ctor

		public MultimediaQueueBase(IQueryResult aResult, bool aIsChild)
			: base( aResult, aIsChild )
		{
		} //.ctor

		public MultimediaQueueBase(Guid aId)
			: base( aId )
		{
		} //.ctor

		#endregion construction

		#region member access

		/// <summary>
		/// Gets the primary key for the parent QueueBase.
		/// </summary>
		[Browsable(false)]
		[PropertyMetadata("Pkey")]
		public Guid AttributesId
		{
			get { return mAttributesId; }
		}

		/// <summary>
		/// Gets the primary key for the parent QueueBase.
		/// </summary>
		[Browsable(false)]
		[PropertyMetadata("FKQueue")]
		public Guid QueueRefId
		{
			get { return ID; }
		}

		/// <summary>
		/// The HA Server type for this Queue
		/// </summary>
		[Browsable(false)]
		public NodeTypes ServerType
		{
			get { return mMultimediaServerType; }
			set
			{
				if( mMultimediaServerType != value )
				{
					mMultimediaServerType = value;
					PropertyHasChanged( "ServerType" );
				}
			}
		}

		protected static T GetChildById<T>(Guid id) where T : MultimediaQueueBase
		{
			var media = DataPortal.Fetch<T>( new EntityMembershipCriteria( id ) );

			// subclasses are grabbing the common fields through the common fetch routine
			// and then calling down for any media-specific fields.
			media.LoadExtendedAttributes();

			// attribute-derived fields have been set, call Validate for references
			// now loaded
			media.Validate();

			if( !( media.mFetchWithNoResults || media.ID == Guid.Empty ) )
				return media;
			else
				return null;
		} //GetChildById

		[PropertyMetadata("PublicMailAddress")]
        [Browsable(false)]
        public string PublicEmailAddress
		{
			get { return mPublicEmailAddress; }

			set
			{
				if( !mPublicEmailAddress.Equals( value ) )
				{
					mPublicEmailAddress = value;
					PropertyHasChanged( "PublicEmailAddress" );
				}
			}
		}

		/// <summary>
		/// Gets or sets the Requeue timer.
		/// </summary>
		[PropertyMetadata( "RequeueTime", FieldType = typeof( int ) )]
        [Browsable(false)]
        public TimeSpan RequeueTime
		{
			get { return mRequeueTime; }
			set
			{
				if( !mRequeueTime.Equals( value ) )
				{
					mRequeueTime = value;
					PropertyHasChanged( "RequeueTime" );
				}
   }
		}

		/// <summary>
		/// Gets or sets the Hold Requeue time-out.
		/// </summary>
		[PropertyMetadata( "HoldRequeueTimeOut", FieldType = typeof( int ) )]
		[Browsable( false )]
		public TimeSpan HoldRequeueTimeOut
		{
			get { return mHoldRequeueTimeOut; }
			set
			{
				SetPropertyValue<TimeSpan>( ref mHoldRequeueTimeOut, value,
					Properties.HoldRequeueTimeOut );
			}
		}

		[PropertyMetadata("FKInterflowQueue")]
        [Browsable(false)]
        public Guid InterflowQueueRefId
		{
			get { return mInterflowQueueRefId; }
			set
			{
				if( !mInterflowQueueRefId.Equals( value ) )
				{
					mInterflowQueueRefId = value;
					PropertyHasChanged( "InterflowQueueRefId" );
				}
			}
		}

		[PropertyMetadata("ResponseEnabled")]
        [Browsable(false)]
        public bool ResponseEnabled
		{
			get { return mResponseEnabled; }
			set
			{
				if( mResponseEnabled != value )
				{
					mResponseEnabled = value;
					PropertyHasChanged( "ResponseEnabled" );
				}
			}
		}

		[PropertyMetadata("BackOfficeURL")]
        [Browsable(false)]
        public string BackOfficeURL
		{
			get { return mBackOfficeURL; }
			set
			{
				if( !mBackOfficeURL.Equals( value ) )
				{
					mBackOfficeURL = value;
					PropertyHasChanged( "BackOfficeURL" );
				}
			}
		}

		[PropertyMetadata("MaxRouteToAgent")]
        [Browsable(false)]
        public int MaxRouteToAgent
		{
			get { return mMaxRouteToAgent; }
			set
			{
				if( mMaxRouteToAgent != value )
				{
					mMaxRouteToAgent = value;
					PropertyHasChanged( "MaxRouteToAgent" );
				}
			}
		}

		[PropertyMetadata("InterflowTime", FieldType = typeof(int))]
        [Browsable(false)]
        public TimeSpan InterflowTime
		{
			get { return mInterflowTime; }
			set
			{
				if( !mInterflowTime.Equals( value ) )
				{
					mInterflowTime = value;
					PropertyHasChanged( "InterflowTime" );
				}
			}
		}
        
		/// <summary>
		/// Gets or sets the Non-Available Requeue timer.
		/// </summary>
		[PropertyMetadata( "NonAvailableRequeueTime", FieldType = typeof( int ) )]
        [Browsable(false)]
        public TimeSpan NonAvailableRequeueTime
		{
			get { return mNonAvailableRequeueTime; }
			set
			{
				if( !mNonAvailableRequeueTime.Equals( value ) )
				{
					mNonAvailableRequeueTime = value;
					PropertyHasChanged( "NonAvailableRequeueTime" );
				}
   }
		}

		[PropertyMetadata("DeviceIsOk")]
        [Browsable(false)]
        public bool DeviceIsOk
		{
			get { return mDeviceIsOk; }
			set
			{
				if( mDeviceIsOk != value )
				{
					mDeviceIsOk = value;
					PropertyHasChanged( "DeviceIsOk" );
				}
			}
		}

		#endregion // member access

		#region overrides

        public override MediaEntityID MediaEntityID()
        {
            return new MediaEntityID(TableName, new KeyValuePair<string, string>("Dialable", this.Dialable), this.ID, this.MediaServerRefId);
        }

		/// <summary>
		/// Loads the common values of this object from the database
		/// </summary>
		/// <returns></returns>
		public override QueueBase Reload()
		{
			return GetByID( ID );
		} //Reload

	    public override IEntity Copy()
		{
			var copy = (MultimediaQueueBase)base.Copy();
			copy.mAttributesId = Guid.NewGuid();
			return copy;
		} //Copy

		/// <summary>
		/// Determines the entity-specific table name for the entity being fetched
		/// </summary>
		/// <returns>the name of this entity's table</returns>
		protected virtual string GetAttributeTableName()
		{
			AssertOverridden( "GetAttributeTableName" );
			return null; // not reached
		} //GetAttributeTableName

		protected virtual string GetProcedureName()
		{
			AssertOverridden( "GetProcedureName" );
			return null; // not reached
		} //GetProcedureName

		/// <summary>
		/// A notication queue is responsible for capturing any entity-specific
		/// properties from the query
		/// </summary>
		/// <param name="aQueryResult"></param>
		protected override void LoadExtendedAttributesFromResult(IQueryResult aQueryResult)
		{
			base.LoadExtendedAttributesFromResult( aQueryResult );

			LoadChildSpecificExtendedAttributes( aQueryResult );
            mMultimediaServerType = MediaServerType;

			mAttributesId = aQueryResult.GetField<Guid>( Properties.AttributesId );

			mPublicEmailAddress = aQueryResult.GetField<string>( Properties.PublicEmailAddress );

			mBackOfficeURL = aQueryResult.GetField<string>( Properties.BackOfficeURL );

			mRequeueTime = aQueryResult.GetField<TimeSpan>( Properties.RequeueTime );

			var lHoldRequeueTime = aQueryResult.GetField<TimeSpan>( Properties.HoldRequeueTimeOut );
			mHoldRequeueTimeOut = ( lHoldRequeueTime > TimeSpan.Zero ) ?
				lHoldRequeueTime : TimeSpan.FromMinutes( 1 );

			mNonAvailableRequeueTime = 
				aQueryResult.GetField<TimeSpan>( Properties.NonAvailableRequeueTime );

			mInterflowQueueRefId = aQueryResult.GetField<Guid>( Properties.InterflowQueueRefId );

			mMaxRouteToAgent = aQueryResult.GetField<int>( Properties.MaxRouteToAgent );

			mInterflowTime = aQueryResult.GetField<TimeSpan>( Properties.InterflowTime );

			mResponseEnabled = aQueryResult.GetField<bool>( Properties.ResponseEnabled );

        	mDeviceIsOk = aQueryResult.GetField<bool>( Properties.DeviceIsOk );
		} //LoadExtendedAttributesFromResult

		protected virtual void LoadChildSpecificExtendedAttributes(IQueryResult aQueryResult)
		{
			// nothing to do at base class
		} //LoadChildSpecificExtendedAttributes

		protected override DataProviderCriteria GetExtendedAttributesCriteria()
		{
			var queryProperties = new Dictionary<string, IPropertyInfo>();

			AddPropertyTo<Guid>( queryProperties, Properties.AttributesId );
			AddPropertyTo<string>( queryProperties, Properties.PublicEmailAddress );
			AddPropertyTo<string>( queryProperties, Properties.BackOfficeURL );
			AddPropertyTo<TimeSpan>( queryProperties, Properties.RequeueTime );
			AddPropertyTo<TimeSpan>( queryProperties, Properties.HoldRequeueTimeOut );
			AddPropertyTo<TimeSpan>( queryProperties, Properties.NonAvailableRequeueTime );
			AddPropertyTo<Guid>( queryProperties, Properties.InterflowQueueRefId );
			AddPropertyTo<Guid>( queryProperties, Properties.QueueRefId );
			AddPropertyTo<TimeSpan>( queryProperties, Properties.InterflowTime );
			AddPropertyTo<bool>( queryProperties, Properties.ResponseEnabled );
			AddPropertyTo<bool>( queryProperties, Properties.DeviceIsOk );
			AddPropertyTo<int>( queryProperties, Properties.MaxRouteToAgent );

			AddChildSpecificExtendedAttributes( queryProperties );

			return new DataProviderCriteria( GetType(), GetAttributeTableName(), queryProperties,
				new WhereInfo( Properties.QueueRefId, ID ) );
		} //GetExtendedAttributesCriteria

		protected virtual void AddChildSpecificExtendedAttributes(Dictionary<string, IPropertyInfo> aQueryProperties)
		{
			// nothing to do at base class
		} //AddChildSpecificExtendedAttributes

		protected override IDbCommand InsertUpdateCommand(IDbConnection connection)
		{
			return mDbWrapper.CommandFrom( connection, typeof( QueueBase ),
				CommandTypes.Insert );
		} //InsertUpdateCommand

		protected override void InsertUpdateCommandSetup(IDbCommand aCommand)
		{
			AddParams( aCommand );
		} //InsertUpdateCommandSetup

		protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
		{
            if (aCommand.Parameters.IndexOf(Properties.Dialable.FieldName) >= 0)
            {
                mDbWrapper.SetParamValue(aCommand, Properties.Dialable.FieldName, Properties.Dialable);
            }

			base.InsertUpdateQueryPreOp( aCommand, aConnection );
		} //InsertUpdateQueryPreOp

		protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
		{
			base.InsertUpdateQueryPostOp( aConnection );

			if( AttributesId.Equals( Guid.Empty ) )
				mAttributesId = Guid.NewGuid();

			var command = mDbWrapper.CommandFrom( aConnection, GetType(), CommandTypes.Insert );
			command.Parameters.Clear(); // avoid duplication

			command.CommandType = CommandType.StoredProcedure;
			command.CommandText = GetProcedureName();

            using (command)
            {
                mDbWrapper.AddParamWithValue<Guid>(command, Properties.AttributesId, AttributesId);
                mDbWrapper.AddParamWithValue<string>(command, Properties.PublicEmailAddress, PublicEmailAddress);
                mDbWrapper.AddParamWithValue<string>(command, Properties.BackOfficeURL, BackOfficeURL);
                mDbWrapper.AddParamWithValue<TimeSpan>(command, Properties.InterflowTime, InterflowTime);
                mDbWrapper.AddParamWithValue<TimeSpan>(command, Properties.RequeueTime, RequeueTime);
				mDbWrapper.AddParamWithValue<TimeSpan>( command, Properties.HoldRequeueTimeOut, HoldRequeueTimeOut );
                mDbWrapper.AddParamWithValue<TimeSpan>(command, Properties.NonAvailableRequeueTime, NonAvailableRequeueTime);
                mDbWrapper.AddParamWithValue<bool>(command, Properties.ResponseEnabled, ResponseEnabled);
                mDbWrapper.AddParamWithValue<Guid>(command, Properties.InterflowQueueRefId, InterflowQueueRefId);
				mDbWrapper.AddParamWithValue<Guid>( command, Properties.QueueRefId, ID );
				mDbWrapper.AddParamWithValue<int>(command, Properties.MaxRouteToAgent, MaxRouteToAgent);
				mDbWrapper.AddParamWithValue<bool>( command, Properties.DeviceIsOk, DeviceIsOk );

				AddChildSpecificProcedureParameters( mDbWrapper, command );

				// work around changed default value from Guid.Empty to null for better DomainUP constraint performance
				if ( InterflowQueueRefId == Guid.Empty )
				{
					DbParameter parameter = (DbParameter) command.Parameters[ "@" + Properties.InterflowQueueRefId.FieldName ];
					parameter.IsNullable = true;
					parameter.Value = DBNull.Value;
				}

                command.ExecuteNonQuery();
            }
		} //InsertUpdateQueryPostOp

		protected virtual void AddChildSpecificProcedureParameters(IDbWrapper aDbWrapper, IDbCommand aCommand)
		{
			// nothing to do in base class
		} //AddChildSpecificProcedureParameters

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
            ValidationRules.AddRule<IMediaEntity, RuleArgs>(
                CheckReportingNumber,
                new RuleArgs("Reporting", RuleSeverity.Error),
                5
                );
		} //AddBusinessRules

		protected static void SetCommonDefaultValues(MultimediaQueueBase aQueue)
		{
			aQueue.mAttributesId= Guid.NewGuid();

            MediaServerBase lDefaultMediaServer = LookUpManager.MediaServerNonHistoricalOnly.FirstOrDefault(m => m.MediaServerType.Equals(aQueue.mMultimediaServerType));

            if (lDefaultMediaServer != null)
                aQueue.MediaServerRefId = lDefaultMediaServer.ID;

            BusinessSchedule lDefaultBusinessHours =  BusinessScheduleCollection.GetAll().FirstOrDefault();

            if( lDefaultBusinessHours != null )
                aQueue.BusinessHoursRefId = lDefaultBusinessHours.ID;

			aQueue.mInterflowQueueRefId = Guid.Empty;
			aQueue.mPublicEmailAddress = "eg@example.com";
			aQueue.mBackOfficeURL = "http://www.example.com/";
			aQueue.mRequeueTime = TimeSpan.FromSeconds(1);
			aQueue.mHoldRequeueTimeOut = TimeSpan.FromMinutes( 10 );
			aQueue.mNonAvailableRequeueTime = TimeSpan.FromSeconds(1);
			aQueue.mMaxRouteToAgent = 1;
			aQueue.mInterflowTime = TimeSpan.FromSeconds(1);
			aQueue.mResponseEnabled = false;
			aQueue.mDeviceIsOk = true;

            aQueue.InterflowEnabled = false;
            aQueue.IsWorkTimerCancelable = true;
            aQueue.IsClassificationCodeEnabled = false;
            aQueue.IsWrapUpTimeEnabled = false;
            aQueue.InterflowToThisQueueUsesThisQueuesPriority = false;
            aQueue.AllowOverflowToInterflowBeforeTimeOut = false;
            aQueue.UnavailableAnswerPointDirectoryNumber = string.Empty;
        
            aQueue.IsWorkTimerIncluded = false;
            aQueue.CallbackQueueConditionData = string.Empty;
            aQueue.EnableQueueForWebCallbacks = false;
            aQueue.Recording1Dialable = string.Empty;
            aQueue.IsActive = true;

            CallbackGlobal callbackGlobal = GetAssociatedCallback(aQueue.SiteRefId);

            if (callbackGlobal != null)
            {
                aQueue.CallbackAbandonDestination = callbackGlobal.QueueIdForCallbackAbandon;
                aQueue.OutboundCallbackWorkflowAbandonId = callbackGlobal.OutboundCallbackWorfklowIdForAbandon;
            }
		} //SetCommonDefaultValues

		#endregion // overrides

		#region support methods

		private void AssertOverridden(string memberName)
		{
			if( GetType() == typeof( MultimediaQueueBase ) )
			{
				var ex = new NotSupportedException("Creating instances of the base class is not supported");
				Logger.Log( ex );
				throw ex;
			}
			else
			{
				var ex = new NotImplementedException(
					string.Format( "{0} must be overridden in base classes", memberName )
					);
				Logger.Log( ex );
				throw ex;
			}
		} //AssertOverridden

		#endregion support methods

        #region Business Rules

        static bool CheckReportingNumber(IMediaEntity aEntity, RuleArgs aArgs)
        {
            aArgs.Description = Resources.GenericQueueReportingRegex;
            aArgs.ErrorMessageCode = "reporting_number_must_be_from_1_to_7_chars";

            return CommonRules.RegExMatch(aEntity, new CommonRules.RegExRuleArgs(aArgs.PropertyName, @"^[a-zA-Z0-9]{1,7}$", RuleSeverity.Error));
        }
	 #endregion Business Rules
	}
}
