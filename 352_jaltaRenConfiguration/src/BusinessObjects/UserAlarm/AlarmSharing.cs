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
    /// AlarmSharing entity base class
    /// </summary>
    /// <generated>This class will be completely regenerated</generated>
    [Serializable]
    public class AlarmSharing : Entity<AlarmSharing>
    {
        #region Business Rules Generated
        #region Constructors Generated
        /// <summary>
        /// Initializes the <see cref="AlarmSharing"/> class.
        /// </summary>
        static AlarmSharing()
        {
            // The table name is set before Properties.Initialize so that both are in place before
            // any instance is created; Properties.Initialize then copies the Name and ID column
            // mappings onto the shared base-entity metadata.
            Entity<AlarmSharing>.SetTableName("tblConfig_AlarmSharing");
            Properties.Initialize();
        }

        /// <summary>
        /// Creates an empty AlarmSharing that is not marked old and holds no data.
        /// </summary>
        public static AlarmSharing EmptyAlarmSharing
        {
            // Each call returns a fresh instance, so callers never share or mutate one empty
            // object.
            get { return new AlarmSharing(); }
        }

        /// <summary>
        /// Creates an instance of AlarmSharing.
        /// </summary>
        AlarmSharing():base()
        {
	    }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmSharing"/> class from a QueryResult,
        /// </summary>
        /// <param name="aResult">The query result.</param>
        /// <param name="aIsChild">Determines whether or not the object is to be loaded as "new".</param>
        public AlarmSharing(IQueryResult aResult, bool aIsChild): base(aResult, aIsChild)
        {
        }
        #endregion
        #region Backing Fields Generated

        private System.Guid mFKAlarmID = System.Guid.Empty;

        private System.Guid mFKEmployeeID = System.Guid.Empty;

        private bool mIsRead;

        #endregion
        #region Parse/Construct methods
        /// <summary>
        /// Builds an existing record from a JSON token. Any missing key, bad GUID or bad date
        /// throws inside the try, and the method then logs a warning and returns null, so callers
        /// must check for null.
        /// </summary>
        public static AlarmSharing CreateFromJSON(JToken token){
            try{
                // Entity.New receives the parsed id, so the object carries the server's key rather
                // than a new one.
                AlarmSharing newObj = Entity<AlarmSharing>.New(Guid.Parse(token["id"].ToString()));
                newObj.FKAlarmID = Guid.Parse(token["alarmId"].ToString());
                newObj.FKEmployeeID = Guid.Parse(token["employeeId"].ToString());
                // Only the exact text "True" counts as read. JToken.ToString on a JSON boolean
                // yields "True" or "False", so any other spelling, such as "true" sent as a
                // string, reads as false.
                newObj.IsRead = token["isRead"].ToString() == "True";
                newObj.CreatedBy = token["createdBy"].ToString();
                // Convert.ToDateTime uses the current culture, so the date text must parse under
                // the culture of the calling thread.
                newObj.Created = Convert.ToDateTime(token["createdOn"].ToString());
                newObj.LastModified = Convert.ToDateTime(token["modifiedOn"].ToString());
                newObj.LastModifiedBy = token["modifiedBy"].ToString();
                // MarkOld runs last so that the property setters above do not leave the object
                // flagged as new. A later save is then treated as an update of an existing row.
                newObj.MarkOld();
                return newObj;
            }catch(Exception e){
                // The whole token and the exception go into the log, so the entry shows which
                // field failed.
                Logger.Log(Level.WARN, String.Format("Failed to create {0} from JSON {1}:  {2}", typeof(AlarmSharing).Name, token, e));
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
        #region Property IsRead

        /// <summary>
        /// Gets or sets the value indicating whether this <see cref="AlarmSharing"/> is read.
        /// </summary>
        /// <value>
        ///   <c>true</c> if read; otherwise, <c>false</c>.
        /// </value>
        [PropertyMetadata(nameof(IsRead))]
        public bool IsRead
        {
            get { return mIsRead; }
            set
            {
                SetPropertyValue(ref mIsRead, value, Properties.IsRead);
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
            // No constraint values are returned, so no uniqueness check applies to this entity.
            return new string[0];
        }

        /// <summary>
        /// Loads the fields.
        /// </summary>
        /// <param name="queryResult">The query result.</param>
        protected override void LoadFields(IQueryResult queryResult)
        {
            // A null result is rejected up front rather than failing inside GetField.
            if (queryResult == null)
            {
                throw new ArgumentNullException("queryResult");
            }
            // Loading assigns the backing fields directly and skips SetPropertyValue, so loading
            // raises no change notification and leaves the dirty state untouched.
            mFKAlarmID = queryResult.GetField<System.Guid>(AlarmSharing.Properties.FKAlarmID);
            mFKEmployeeID = queryResult.GetField<System.Guid>(AlarmSharing.Properties.FKEmployeeID);
            mIsRead = queryResult.GetField<bool>(AlarmSharing.Properties.IsRead);
        }

        /// <summary>
        /// Adds the additional parameters.
        /// </summary>
		/// <param name="aParams">The parameter list to add to.</param>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            // Only the entity-specific columns are added here; the common ID, name and audit
            // columns come from the base class.
            AddParamTo(aParams, AlarmSharing.Properties.FKAlarmID, FKAlarmID);
            AddParamTo(aParams, AlarmSharing.Properties.FKEmployeeID, FKEmployeeID);
            AddParamTo(aParams, AlarmSharing.Properties.IsRead, IsRead);
        }
	    #endregion
		#region SetAdditionalProperties Partial Method Generated

        /// <summary>
        /// Adds the additional business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Both foreign keys must be non-empty GUIDs. The descriptions are message keys, and
            // the trailing numbers set the order in which the rules are evaluated.
            base.ValidationRules.AddRule(CommonRules.EmptyGuidValdation, new RuleArgs(AlarmSharing.Properties.FKAlarmID, RuleSeverity.Error) { Description = "unknown_alarm_id" }, 1);

            base.ValidationRules.AddRule(CommonRules.EmptyGuidValdation, new RuleArgs(AlarmSharing.Properties.FKEmployeeID, RuleSeverity.Error) { Description = "unknown_employee_id" }, 2);
        }

	    #endregion
        #region Events Handling For Entity

        /// <summary>
        /// Handles Genereated_{EntityName}Deleted/Saved and Applied Methods raising Entity data change event
        /// </summary>
        protected override void GeneratedEntityChangedEvent()
        {
        }

        /// <summary>
        /// Generates the entity data changed event.
        /// </summary>
        /// <param name="entityDataChange">The entity data change.</param>
        protected override void GenerateEntityDataChangedEvent(EntityDataChange entityDataChange)
        {
        }
        #endregion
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
            private static AlarmSharing local;

            /// <summary>
            /// Gets the backing static instance of this entity.
            /// </summary>
            /// <value>The local.</value>
            private static AlarmSharing Local
            {
                // Only the creation step is under the lock, and there is no second null check
                // inside it. Two threads can each build an instance, and the last one assigned is
                // kept.
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new AlarmSharing();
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
                Entity<AlarmSharing>.Properties.Name.FieldName = Name.FieldName;
                Entity<AlarmSharing>.Properties.ID.FieldName = ID.FieldName;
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
            public static PropertyInfo<System.Guid> FKAlarmID = RegisterProperty<System.Guid>(typeof(AlarmSharing), new PropertyInfo<System.Guid>("FKAlarmID", "FKAlarmID", System.Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKAlarmID", FieldType = typeof(System.Guid) });
            /// <summary>
            /// Property declaration and metadata for FKEmployeeID
            /// </summary>
            public static PropertyInfo<System.Guid> FKEmployeeID = RegisterProperty<System.Guid>(typeof(AlarmSharing), new PropertyInfo<System.Guid>("FKEmployeeID", "FKEmployeeID", System.Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKEmployeeID", FieldType = typeof(System.Guid) });
            /// <summary>
            /// Property declaration and metadata for IsRead
            /// </summary>
            public static PropertyInfo<bool> IsRead = RegisterProperty<bool>(typeof(AlarmSharing), new PropertyInfo<bool>("IsRead", "IsRead", false, RelationshipTypes.PrivateField) { FieldName = "IsRead", FieldType = typeof(bool) });
            /// <summary>
            /// Property declaration and metadata for Name
            /// </summary>
            public static PropertyInfo<System.String> Name = RegisterProperty<System.String>(typeof(AlarmSharing), new PropertyInfo<System.String>("Name", NsResources.Name, string.Empty, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(System.String) });
            /// <summary>
            /// Property declaration and metadata for ID
            /// </summary>
            public static PropertyInfo<System.Guid> ID = RegisterProperty<System.Guid>(typeof(AlarmSharing), new PropertyInfo<System.Guid>("ID", "ID", System.Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(System.Guid) });
            /// <summary>
            /// Property declaration and metadata for Created
            /// </summary>
            public static PropertyInfo<System.DateTime> Created = RegisterProperty<System.DateTime>(typeof(AlarmSharing), new PropertyInfo<System.DateTime>("Created", NsResources.Created, new DateTime(), RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof(System.DateTime) });
            /// <summary>
            /// Property declaration and metadata for LastModified
            /// </summary>
            public static PropertyInfo<System.DateTime> LastModified = RegisterProperty<System.DateTime>(typeof(AlarmSharing), new PropertyInfo<System.DateTime>("LastModified", NsResources.LastModified, new DateTime(), RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(System.DateTime) });
            /// <summary>
            /// Property declaration and metadata for CreatedBy
            /// </summary>
            public static PropertyInfo<System.String> CreatedBy = RegisterProperty<System.String>(typeof(AlarmSharing), new PropertyInfo<System.String>("CreatedBy", NsResources.CreatedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(System.String) });
            /// <summary>
            /// Property declaration and metadata for LastModifiedBy
            /// </summary>
            public static PropertyInfo<System.String> LastModifiedBy = RegisterProperty<System.String>(typeof(AlarmSharing), new PropertyInfo<System.String>("LastModifiedBy", NsResources.LastModifiedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(System.String) });
            /// <summary>
            /// Property declaration and metadata for SiteRefId
            /// </summary>
            public static PropertyInfo<System.Guid> SiteRefId = RegisterProperty<System.Guid>(typeof(AlarmSharing), new PropertyInfo<System.Guid>("SiteRefId", NsResources.SiteRefId, System.Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(System.Guid) });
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
                // The dictionary indexer throws KeyNotFoundException for an unknown name.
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
                // The lookup is built once under lLookupSync and reused; later calls return the
                // same dictionary.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();

                        // Names come from the properties registered with the field manager, so a
                        // later duplicate name overwrites an earlier one rather than throwing.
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
