using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using Newtonsoft.Json.Linq;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Properties;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
using NsResources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;

namespace jaltaRen.Configuration.BusinessObjects.UserAlarm
{
    /// <summary>
    /// AlarmStatus entity base class
    /// </summary>
    /// <generated>This class will be completely regenerated</generated>
    [Serializable]
    public class AlarmStatus : Entity<AlarmStatus>
    {
        #region Business Rules Generated
        #region Constructors Generated
        /// <summary>
        /// Initializes the <see cref="AlarmStatus"/> class.
        /// </summary>
        static AlarmStatus()
        {
            // Same setup order as the other entity: the table name first, then the column mappings
            // for Name and ID.
            Entity<AlarmStatus>.SetTableName("tblConfig_AlarmStatus");
            Properties.Initialize();
        }

        /// <summary>
        /// Creates an empty AlarmStatus that is not marked old and holds no data.
        /// </summary>
        public static AlarmStatus EmptyAlarmStatus
        {
            // Each call builds a new, unsaved instance.
            get { return new AlarmStatus(); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmStatus"/> class.
        /// </summary>
        private AlarmStatus()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmStatus"/> class from a QueryResult,
        /// </summary>
        /// <param name="aResult">The query result.</param>
        /// <param name="aIsChild">Determines whether or not the object is to be loaded as "new".</param>
        public AlarmStatus(IQueryResult aResult, bool aIsChild): base(aResult, aIsChild)
        {
        }
        #endregion
        #region Backing Fields Generated

        private System.Guid mFKAlarmID = System.Guid.Empty;

        private System.Guid mFKEmployeeID = System.Guid.Empty;

        #endregion
        #region Parse/Construct methods
        /// <summary>
        /// Returns null and logs a warning on any parse failure. Unlike the sharing entity, this
        /// one also reads "name".
        /// </summary>
        public static AlarmStatus CreateFromJSON(JToken token){
            try{
                AlarmStatus newObj = Entity<AlarmStatus>.New(Guid.Parse(token["id"].ToString()));
                newObj.Name = token["name"].ToString();
                newObj.FKAlarmID = Guid.Parse(token["alarmId"].ToString());
                newObj.FKEmployeeID = Guid.Parse(token["employeeId"].ToString());
                // Setting IsAlarming here does not stamp either timestamp, because the object is
                // still new until MarkOld below.
                newObj.IsAlarming = token["isAlarming"].ToString() == "True";
                // The trigger times are optional; an absent key leaves the timestamp at
                // DateTime.MinValue. DateTimeOffset.Parse honours any offset in the text, and
                // UtcDateTime converts it, so "2020-01-01T10:00:00+02:00" is stored as 08:00 UTC.
                if(token["lastTimeClearTriggered"] != null){
                    newObj.LastTimeClearTriggered = DateTimeOffset.Parse(token["lastTimeClearTriggered"].ToString()).UtcDateTime;
                }
                if(token["lastTimeAlarmTriggered"] != null){
                    newObj.LastTimeAlarmTriggered = DateTimeOffset.Parse(token["lastTimeAlarmTriggered"].ToString()).UtcDateTime;
                }
                // When this key is absent, AlarmedConfigItems stays null, not the empty string
                // registered as its default.
                if(token["alarmedConfigItems"] != null){
                    newObj.AlarmedConfigItems = token["alarmedConfigItems"].ToString();
                }
                newObj.CreatedBy = token["createdBy"].ToString();
                // The audit dates go through Convert.ToDateTime, which does not convert to UTC,
                // unlike the trigger times above.
                newObj.Created = Convert.ToDateTime(token["createdOn"].ToString());
                newObj.LastModified = Convert.ToDateTime(token["modifiedOn"].ToString());
                newObj.LastModifiedBy = token["modifiedBy"].ToString();
                // MarkOld comes last so that later changes to IsAlarming do stamp trigger times.
                newObj.MarkOld();
                return newObj;
            }catch(Exception e){
                Logger.Log(Level.WARN, String.Format("Failed to create {0} from JSON {1}:  {2}", typeof(AlarmStatus).Name, token, e));
                return null;
            }
        }
        #endregion

        #region Property FKAlarmID

        /// <summary>
        /// Gets or sets the FK alarm ID.
        /// </summary>
        /// <value>The FK alarm ID.</value>
        [PropertyMetadata(nameof(FKAlarmID))]
        public System.Guid FKAlarmID
        {
            get { return mFKAlarmID; }
            set
            {
                SetPropertyValue(ref mFKAlarmID, value, Properties.FKAlarmID);
            }
        }

        #endregion
        #region Property FKEmployeeID

        /// <summary>
        /// Gets or sets the FK employee ID.
        /// </summary>
        /// <value>The FK employee ID.</value>
        [PropertyMetadata(nameof(FKEmployeeID))]
        public System.Guid FKEmployeeID
        {
            get { return mFKEmployeeID; }
            set
            {
                SetPropertyValue(ref mFKEmployeeID, value, Properties.FKEmployeeID);
            }
        }

        #endregion
        #region Property IsAlarming

        private bool mIsAlarming;

        /// <summary>
        /// Gets or sets the value indicating whether this <see cref="AlarmStatus"/> is alarming.
        /// </summary>
        /// <value>
        ///   <c>true</c> if alarming; otherwise, <c>false</c>.
        /// </value>
        [PropertyMetadata(nameof(IsAlarming))]
        public bool IsAlarming
        {
            get { return mIsAlarming; }
            set
            {
                // Only a persisted object records trigger times. Each assignment to an old object,
                // even one that repeats the current value, overwrites the matching timestamp with
                // the current UTC time.
                if (!IsNew)
                {
                    if (value)
                    {
                        // The timestamp is written to the backing field directly, so no property
                        // change is raised for it; only IsAlarming itself is notified below.
                        mLastTimeAlarmTriggered = DateTime.UtcNow;
                    }
                    else
                    {
                        mLastTimeClearTriggered = DateTime.UtcNow;
                    }                    
                }
                SetPropertyValue(ref mIsAlarming, value, Properties.IsAlarming);
            }
        }

        #endregion
        #region Property LastTimeAlarmTriggered

        private DateTime mLastTimeAlarmTriggered;

        /// <summary>
        /// Gets or sets the last time alarm triggered.
        /// </summary>
        /// <value>The last time alarm triggered.</value>
        [PropertyMetadata(nameof(LastTimeAlarmTriggered))]
        public DateTime LastTimeAlarmTriggered
        {
            get { return mLastTimeAlarmTriggered; }
            // The setter is internal, so code outside this assembly can change the trigger times
            // only through IsAlarming.
            internal set
            {
                SetPropertyValue(ref mLastTimeAlarmTriggered, value, Properties.LastTimeAlarmTriggered);
            }
        }

        #endregion
        #region Property LastTimeClearTriggered

        private DateTime mLastTimeClearTriggered;

        /// <summary>
        /// Gets or sets the last time clear triggered.
        /// </summary>
        /// <value>The last time clear triggered.</value>
        [PropertyMetadata(nameof(LastTimeClearTriggered))]
        public DateTime LastTimeClearTriggered
        {
            get { return mLastTimeClearTriggered; }
            internal set
            {
                SetPropertyValue(ref mLastTimeClearTriggered, value, Properties.LastTimeClearTriggered);
            }
        }

        #endregion
        #region Property AlarmedConfigItems

        private string mAlarmedConfigItems;

        /// <summary>
        /// Gets or sets the alarmedConfigItems.
        /// </summary>
        /// <value>The alarmed config items.</value>
        [PropertyMetadata(nameof(AlarmedConfigItems))]
        public string AlarmedConfigItems
        {
            get { return mAlarmedConfigItems; }
            set
            {
                SetPropertyValue(ref mAlarmedConfigItems, value, Properties.AlarmedConfigItems);
            }
        }

        #endregion
        #region Name Override
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [PropertyMetadata("")]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }
        #endregion

        #region Implementation of Abstract Methods Generated
        /// <summary>
        /// Gets the constraint values.  This is for checking to see if an alarm or item within
        /// an alarm is unique.
        ///
        /// For instance, in a case where the name of the alarm is used in an alarm action string,
        /// you need to be able to verify that that name is unique.  A string of constraint
        /// values may be something like:
        ///
        /// {New ConstraintValue("name", Me.Name)}
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[0];
        }

        /// <summary>
        /// Loads the fields.
        /// </summary>
        /// <param name="queryResult">The query result.</param>
        protected override void LoadFields(IQueryResult queryResult)
        {
            if (queryResult == null)
            {
                throw new ArgumentNullException("queryResult");
            }
            // All six columns are read straight into the fields, so loading never stamps trigger
            // times.
            mFKAlarmID = queryResult.GetField<System.Guid>(AlarmStatus.Properties.FKAlarmID);
            mFKEmployeeID = queryResult.GetField<System.Guid>(AlarmStatus.Properties.FKEmployeeID);
            mIsAlarming = queryResult.GetField<bool>(AlarmStatus.Properties.IsAlarming);
            mLastTimeAlarmTriggered = queryResult.GetField<System.DateTime>(AlarmStatus.Properties.LastTimeAlarmTriggered);
            mLastTimeClearTriggered = queryResult.GetField<System.DateTime>(AlarmStatus.Properties.LastTimeClearTriggered);
            mAlarmedConfigItems = queryResult.GetField<System.String>(AlarmStatus.Properties.AlarmedConfigItems);
        }

        /// <summary>
        /// Adds the additional parameters.
        /// </summary>
		/// <param name="aParams">The parameter list to add to.</param>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, AlarmStatus.Properties.FKAlarmID, FKAlarmID);
            AddParamTo(aParams, AlarmStatus.Properties.FKEmployeeID, FKEmployeeID);
            AddParamTo(aParams, AlarmStatus.Properties.IsAlarming, IsAlarming);
            // AlarmedConfigItems is always sent, and may be null.
            AddParamTo(aParams, AlarmStatus.Properties.AlarmedConfigItems, AlarmedConfigItems);
            // DateTime.MinValue means the time was never set. The parameter is then left out
            // entirely rather than sent, so its column receives no value from this entity.
            if(LastTimeAlarmTriggered != DateTime.MinValue) {
            AddParamTo(aParams, AlarmStatus.Properties.LastTimeAlarmTriggered, LastTimeAlarmTriggered);
            }
            if(LastTimeClearTriggered != DateTime.MinValue) {
            AddParamTo(aParams, AlarmStatus.Properties.LastTimeClearTriggered, LastTimeClearTriggered);
            }
        }
	    #endregion
		#region SetAdditionalProperties Partial Method Generated

        /// <summary>
        /// Adds the additional business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.ValidationRules.AddRule(CommonRules.EmptyGuidValdation, new RuleArgs(AlarmStatus.Properties.FKAlarmID, RuleSeverity.Error) { Description = "unknown_alarm_id" }, 1);

            base.ValidationRules.AddRule(CommonRules.EmptyGuidValdation, new RuleArgs(AlarmStatus.Properties.FKEmployeeID, RuleSeverity.Error) { Description = "unknown_employee_id" }, 2);
        }

	    #endregion
        #region Events Handling For Entity

        /// <summary>
        /// Handles Genereated_{EntityName}Deleted/Saved and Applied Methods raising Entity data change event
        /// </summary>
        protected override void GeneratedEntityChangedEvent()
        {
        }
        #endregion

        // ReSharper disable once ArrangeTypeMemberModifiers
        ///  <inheritdoc />
        protected override bool VerifyOverwriteForEntity
        {
            get
            {
                // Returning false turns off the base class's overwrite check for this entity.
                return false;
            }
        }

        /// <summary>
        /// Generates the entity data changed event.
        /// </summary>
        /// <param name="entityDataChange">The entity data change.</param>
        protected override void GenerateEntityDataChangedEvent(EntityDataChange entityDataChange)
        {
        }
        #endregion
        #region Common Properties Generated
        /// <summary>
        /// Static Property Info class
        /// </summary>
        /// <insert></insert>
        public static class Properties
        {
            /// <summary>
            /// A static instance of this entity.  It is used mainly for registering property infos.
            /// </summary>
            private static AlarmStatus local;

            /// <summary>
            /// Gets the backing static instance of this entity.
            /// </summary>
            /// <value>The local.</value>
            private static AlarmStatus Local
            {
                get
                {
                    // The same unguarded lazy creation as AlarmSharing: racing threads may each
                    // construct an instance.
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new AlarmStatus();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// Initializes the fields from `Local`.
            /// </summary>
            internal static void Initialize()
            {
                // Set the name and id column names.
                Entity<AlarmStatus>.Properties.Name.FieldName = Name.FieldName;
                Entity<AlarmStatus>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Static syncronization object
            /// </summary>
            private static object sync = new object();
            /// <summary>
            /// Static syncronization object - for property info only
            /// </summary>
            private static object lLookupSync = new object();

            #region Items
            /// <summary>
            /// Property declaration and metadata for FKAlarmID
            /// </summary>
            public static PropertyInfo<System.Guid> FKAlarmID = RegisterProperty<System.Guid>(typeof(AlarmStatus), new PropertyInfo<System.Guid>("FKAlarmID", "FKAlarmID", System.Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKAlarmID", FieldType = typeof(System.Guid) });
            /// <summary>
            /// Property declaration and metadata for FKEmployeeID
            /// </summary>
            public static PropertyInfo<System.Guid> FKEmployeeID = RegisterProperty<System.Guid>(typeof(AlarmStatus), new PropertyInfo<System.Guid>("FKEmployeeID", "FKEmployeeID", System.Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKEmployeeID", FieldType = typeof(System.Guid) });
            /// <summary>
            /// Property declaration and metadata for IsAlarming
            /// </summary>
            public static PropertyInfo<bool> IsAlarming = RegisterProperty<bool>(typeof(AlarmStatus), new PropertyInfo<bool>("IsAlarming", "IsAlarming", false, RelationshipTypes.PrivateField) { FieldName = "IsAlarming", FieldType = typeof(bool) });
            /// <summary>
            /// Property declaration and metadata for LastTimeAlarmTriggered
            /// </summary>
            public static PropertyInfo<System.DateTime> LastTimeAlarmTriggered = RegisterProperty<System.DateTime>(typeof(AlarmStatus), new PropertyInfo<System.DateTime>("LastTimeAlarmTriggered", "LastTimeAlarmTriggered", new DateTime(), RelationshipTypes.PrivateField) { FieldName = "LastTimeAlarmTriggered", FieldType = typeof(System.DateTime) });
            /// <summary>
            /// Property declaration and metadata for LastTimeClearTriggered
            /// </summary>
            public static PropertyInfo<System.DateTime> LastTimeClearTriggered = RegisterProperty<System.DateTime>(typeof(AlarmStatus), new PropertyInfo<System.DateTime>("LastTimeClearTriggered", "LastTimeClearTriggered", new DateTime(), RelationshipTypes.PrivateField) { FieldName = "LastTimeClearTriggered", FieldType = typeof(System.DateTime) });
            /// <summary>
            /// Property declaration and metadata for AlarmedConfigItems
            /// </summary>
            public static PropertyInfo<System.String> AlarmedConfigItems = RegisterProperty<System.String>(typeof(AlarmStatus), new PropertyInfo<System.String>("AlarmedConfigItems", "AlarmedConfigItems", string.Empty, RelationshipTypes.PrivateField) { FieldName = "AlarmedConfigItems", FieldType = typeof(System.String) });
            /// <summary>
            /// Property declaration and metadata for Name
            /// </summary>
            public static PropertyInfo<System.String> Name = RegisterProperty<System.String>(typeof(AlarmStatus), new PropertyInfo<System.String>("Name", NsResources.Name, string.Empty, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(System.String) });
            /// <summary>
            /// Property declaration and metadata for ID
            /// </summary>
            public static PropertyInfo<System.Guid> ID = RegisterProperty<System.Guid>(typeof(AlarmStatus), new PropertyInfo<System.Guid>("ID", "ID", System.Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(System.Guid) });
            /// <summary>
            /// Property declaration and metadata for Created
            /// </summary>
            public static PropertyInfo<System.DateTime> Created = RegisterProperty<System.DateTime>(typeof(AlarmStatus), new PropertyInfo<System.DateTime>("Created", NsResources.Created, new DateTime(), RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof(System.DateTime) });
            /// <summary>
            /// Property declaration and metadata for LastModified
            /// </summary>
            public static PropertyInfo<System.DateTime> LastModified = RegisterProperty<System.DateTime>(typeof(AlarmStatus), new PropertyInfo<System.DateTime>("LastModified", NsResources.LastModified, new DateTime(), RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(System.DateTime) });
            /// <summary>
            /// Property declaration and metadata for CreatedBy
            /// </summary>
            public static PropertyInfo<System.String> CreatedBy = RegisterProperty<System.String>(typeof(AlarmStatus), new PropertyInfo<System.String>("CreatedBy", NsResources.CreatedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(System.String) });
            /// <summary>
            /// Property declaration and metadata for LastModifiedBy
            /// </summary>
            public static PropertyInfo<System.String> LastModifiedBy = RegisterProperty<System.String>(typeof(AlarmStatus), new PropertyInfo<System.String>("LastModifiedBy", NsResources.LastModifiedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(System.String) });
            /// <summary>
            /// Property declaration and metadata for SiteRefId
            /// </summary>
            public static PropertyInfo<System.Guid> SiteRefId = RegisterProperty<System.Guid>(typeof(AlarmStatus), new PropertyInfo<System.Guid>("SiteRefId", NsResources.SiteRefId, System.Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(System.Guid) });
            #endregion

            #region Listing

            /// <summary>
            /// Gets a specific <see cref="IPropertyInfo" /> by its name.
            /// 
            /// This can be useful for instances where the property name is determined programmatically
            /// (ex, forms development or data binding).
            /// </summary>
            /// <param name="propertyName">Name of the property.</param>
            /// <returns>IPropertyInfo.</returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // An unknown property name throws KeyNotFoundException.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// The backing lookup for the property infos.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            /// <summary>
            /// Gets all <see cref="IPropertyInfo" /> objects in the entity, keyed by property name.
            /// 
            /// This can be useful for instances where the property name is determined programmatically
            /// (ex, forms development or data binding).
            /// </summary>
            /// <returns>An <see cref="IDictionary{TKey,TValue}" /> of all <see cref="IPropertyInfo" /> in the entity.</returns> 
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // The lookup is built once under lock and shared by all later calls.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();

                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                        {
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }
                return mPropInfoLookup;
            }
            #endregion
        }
        #endregion
    }
}
