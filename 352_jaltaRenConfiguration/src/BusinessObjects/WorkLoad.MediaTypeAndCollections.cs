/*
 * Defines the persisted settings for one media type of a workload, plus collections of these
 * entries and of workloads, and an exception for failed workload deletes. The static constructor
 * sets the table name, copies column names into the base entity's property infos and registers the
 * enum-to-int conversion for MediaType before any instance is used. Each persisted value has a
 * private field, a property whose setter goes through SetPropertyValue with its PropertyInfo, and
 * a registration in the nested Properties class. LoadFields reads the columns into the properties
 * and AdditionalParams writes them back out. Adding a column means changing all four places.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Csla;
using Csla.Core;
using Csla.Data;

using jaltaRen.BAL;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects
{
    using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;
    /// <summary>
    /// Entity stored in the table set by the static constructor; each instance belongs to one
    /// workload through WorkLoadID.
    /// </summary>
    [Serializable()]
    public class WorkLoadMediaType : Entity<WorkLoadMediaType>
    {
        #region private fields
        /// <summary>
        /// Backing fields for the persisted properties; each one is read and written only through
        /// its property so SetPropertyValue sees every change.
        /// </summary>
        private Guid mWorkLoadID;
        private WorkLoadMediaOptions mMediaType;
        /// <summary>
        /// A parameterless construction starts with 1 here, while New overwrites it with 0, so the
        /// starting value depends on which path created the object.
        /// </summary>
        private int mMaxContacts = 1;
        /// <summary>
        /// All exclusion and on-hold flags start false and stay false unless loaded or set.
        /// </summary>
        private bool mIsExcludedForVoice = false;
        private bool mIsExcludedForChat = false;
        private bool mIsExcludedForEmail = false;
        private bool mIsExcludedForOpenMedia = false;
        private bool mIsExcludedForSMS = false;
        private bool mIsOnHoldForVoice = false;
        private bool mIsOnHoldForChat = false;
        private bool mIsOnHoldForEmail = false;
        private bool mIsOnHoldForOpenMedia = false;
        private bool mIsOnHoldForSMS = false;
        #endregion

        #region static ctors
        static WorkLoadMediaType()
        {
            // Must run before any load or save, since TableName feeds both the collection queries
            // and ConstraintValues.
            SetTableName("tblConfig_WorkloadMediaType");

            // Touching Properties here forces its static PropertyInfo registrations to exist
            // before the base entity's Name and ID column names are overwritten from them.
            Properties.Initialize();

            // MediaType is held in memory as WorkLoadMediaOptions but declared with FieldType int,
            // so this pair of lambdas converts both ways, e.g. an enum member with underlying
            // value 2 is stored as 2 and 2 reads back as that member.
            PropertyConverter.GetInstance().Register<WorkLoadMediaOptions, int>(Properties.MediaType,
                    (aMediaType) => {return (int)aMediaType;}, (aInt) => {return (WorkLoadMediaOptions)aInt;});
        }
        #endregion

        #region Construction
        /// <summary>
        /// Parameterless constructor; Properties also uses it to build a throwaway instance for
        /// looking up registered properties.
        /// </summary>
        public WorkLoadMediaType() { }

        /// <summary>
        /// Builds an instance around an existing ID, passed straight to the base entity.
        /// </summary>
        internal WorkLoadMediaType(Guid id) : base(id) { }

        /// <summary>
        /// Builds an instance from a query result; aIsChild is passed to the base to mark whether
        /// this entry is owned by a parent object.
        /// </summary>
        public WorkLoadMediaType(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        /// <summary>
        /// Creates a new entry through the data portal with a fresh Guid as its ID, then links it
        /// to the workload and media type.
        /// </summary>
        public static WorkLoadMediaType New(Guid aWorkLoadID, WorkLoadMediaOptions aMediaType)
        {
            WorkLoadMediaType lWorkLoadMediaType = DataPortal.Create<WorkLoadMediaType>(Guid.NewGuid());

            lWorkLoadMediaType.WorkLoadID = aWorkLoadID;
            lWorkLoadMediaType.MediaType = aMediaType;
            // Entries made here start with MaxContacts 0, not the field default of 1.
            lWorkLoadMediaType.MaxContacts = 0;

            return lWorkLoadMediaType;
        }

        /// <summary>
        /// For uniqueness check to work the Table name has to be specified.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            // The uniqueness check uses the pair of table name and Name, so two entries collide
            // only when both match.
            return new string[] { TableName, Name };
        }
        #endregion


        #region overrides
        /// <summary>
        /// OVERRIDE: Load the values into the private members
        /// </summary>
        /// <param name="aQueryResult"></param>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // The property setters are used instead of the fields so each loaded value passes
            // through SetPropertyValue with its PropertyInfo.
            WorkLoadID = aQueryResult.GetField<Guid>(Properties.WorkLoadID);
            // The stored value is an int column; the converter registered in the static
            // constructor turns it into WorkLoadMediaOptions.
            MediaType = aQueryResult.GetField<WorkLoadMediaOptions>(Properties.MediaType);
            MaxContacts = aQueryResult.GetField<int>(Properties.MaxContacts);
            // The ten flags are read in the same order as they are written in AdditionalParams;
            // keep the two lists matched when adding a flag.
            IsExcludedForVoice = aQueryResult.GetField<bool>(Properties.IsExcludedForVoice);
            IsExcludedForChat = aQueryResult.GetField<bool>(Properties.IsExcludedForChat);
            IsExcludedForEmail = aQueryResult.GetField<bool>(Properties.IsExcludedForEmail);
            IsExcludedForOpenMedia = aQueryResult.GetField<bool>(Properties.IsExcludedForOpenMedia);
            IsExcludedForSMS = aQueryResult.GetField<bool>(Properties.IsExcludedForSMS);
            IsOnHoldForVoice = aQueryResult.GetField<bool>(Properties.IsOnHoldForVoice);
            IsOnHoldForChat = aQueryResult.GetField<bool>(Properties.IsOnHoldForChat);
            IsOnHoldForEmail = aQueryResult.GetField<bool>(Properties.IsOnHoldForEmail);
            IsOnHoldForOpenMedia = aQueryResult.GetField<bool>(Properties.IsOnHoldForOpenMedia);
            IsOnHoldForSMS = aQueryResult.GetField<bool>(Properties.IsOnHoldForSMS);
        }

        /// <summary>
        /// OVERRIDE: Add the parameters to the call
        /// </summary>
        /// <param name="aParams"></param>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            // Each parameter is keyed by its PropertyInfo, so the column name comes from the
            // FieldName given in Properties, not from the property name.
            AddParamTo(aParams, Properties.WorkLoadID, WorkLoadID);
            // MediaType goes out as the enum value; its FieldType of int and the registered
            // converter cover the column's integer type.
            AddParamTo(aParams, Properties.MediaType, MediaType);
            AddParamTo(aParams, Properties.MaxContacts, MaxContacts);
            AddParamTo(aParams, Properties.IsExcludedForVoice, IsExcludedForVoice);
            AddParamTo(aParams, Properties.IsExcludedForChat, IsExcludedForChat);
            AddParamTo(aParams, Properties.IsExcludedForEmail, IsExcludedForEmail);
            AddParamTo(aParams, Properties.IsExcludedForOpenMedia, IsExcludedForOpenMedia);
            AddParamTo(aParams, Properties.IsExcludedForSMS, IsExcludedForSMS);
            AddParamTo(aParams, Properties.IsOnHoldForVoice, IsOnHoldForVoice);
            AddParamTo(aParams, Properties.IsOnHoldForChat, IsOnHoldForChat);
            AddParamTo(aParams, Properties.IsOnHoldForEmail, IsOnHoldForEmail);
            AddParamTo(aParams, Properties.IsOnHoldForOpenMedia, IsOnHoldForOpenMedia);
            AddParamTo(aParams, Properties.IsOnHoldForSMS, IsOnHoldForSMS);
        }
        #endregion

        #region public methods
        /// <summary>
        /// Name is a plain auto-property outside SetPropertyValue; with empty metadata and an empty
        /// FieldName it is neither loaded nor sent as a parameter, yet ConstraintValues still uses
        /// it.
        /// </summary>
        [PropertyMetadata("")]
        public override string Name { get; set; }
        #endregion

        #region properties
        /// <summary>
        /// Guid of the owning workload; default is the all-zero Guid until New or LoadFields sets
        /// it.
        /// </summary>
        [PropertyMetadata("WorkLoadID")]
        public Guid WorkLoadID { get { return mWorkLoadID; } set { SetPropertyValue(ref mWorkLoadID, value, Properties.WorkLoadID); } }

        /// <summary>
        /// FieldType int on the metadata matches the Properties registration and the registered
        /// converter.
        /// </summary>
        [PropertyMetadata("MediaType", FieldType = typeof(int))]
        public WorkLoadMediaOptions MediaType { get { return mMediaType; } set { SetPropertyValue(ref mMediaType, value, Properties.MediaType); } }

        /// <summary>
        /// Largest number of contacts for this media type; New sets it to 0, a parameterless
        /// construction leaves it at 1.
        /// </summary>
        [PropertyMetadata("MaxContacts")]
        public int MaxContacts { get { return mMaxContacts; } set { SetPropertyValue(ref mMaxContacts, value, Properties.MaxContacts); } }

        /// <summary>
        /// Exclusion flags, one per media channel, each persisted to a column of the same name.
        /// </summary>
        [PropertyMetadata("IsExcludedForVoice")]
        public bool IsExcludedForVoice { get { return mIsExcludedForVoice; } set { SetPropertyValue(ref mIsExcludedForVoice, value, Properties.IsExcludedForVoice); } }

        [PropertyMetadata("IsExcludedForChat")]
        public bool IsExcludedForChat { get { return mIsExcludedForChat; } set { SetPropertyValue(ref mIsExcludedForChat, value, Properties.IsExcludedForChat); } }

        [PropertyMetadata("IsExcludedForEmail")]
        public bool IsExcludedForEmail { get { return mIsExcludedForEmail; } set { SetPropertyValue(ref mIsExcludedForEmail, value, Properties.IsExcludedForEmail); } }

        [PropertyMetadata("IsExcludedForOpenMedia")]
        public bool IsExcludedForOpenMedia { get { return mIsExcludedForOpenMedia; } set { SetPropertyValue(ref mIsExcludedForOpenMedia, value, Properties.IsExcludedForOpenMedia); } }

        [PropertyMetadata("IsExcludedForSMS")]
        public bool IsExcludedForSMS { get { return mIsExcludedForSMS; } set { SetPropertyValue(ref mIsExcludedForSMS, value, Properties.IsExcludedForSMS); } }

        /// <summary>
        /// On-hold flags, one per media channel, each persisted to a column of the same name.
        /// </summary>
        [PropertyMetadata("IsOnHoldForVoice")]
        public bool IsOnHoldForVoice { get { return mIsOnHoldForVoice; } set { SetPropertyValue(ref mIsOnHoldForVoice, value, Properties.IsOnHoldForVoice); } }

        [PropertyMetadata("IsOnHoldForChat")]
        public bool IsOnHoldForChat { get { return mIsOnHoldForChat; } set { SetPropertyValue(ref mIsOnHoldForChat, value, Properties.IsOnHoldForChat); } }

        [PropertyMetadata("IsOnHoldForEmail")]
        public bool IsOnHoldForEmail { get { return mIsOnHoldForEmail; } set { SetPropertyValue(ref mIsOnHoldForEmail, value, Properties.IsOnHoldForEmail); } }

        [PropertyMetadata("IsOnHoldForOpenMedia")]
        public bool IsOnHoldForOpenMedia { get { return mIsOnHoldForOpenMedia; } set { SetPropertyValue(ref mIsOnHoldForOpenMedia, value, Properties.IsOnHoldForOpenMedia); } }

        [PropertyMetadata("IsOnHoldForSMS")]
        public bool IsOnHoldForSMS { get { return mIsOnHoldForSMS; } set { SetPropertyValue(ref mIsOnHoldForSMS, value, Properties.IsOnHoldForSMS); } }
        #endregion

        #region static class
        /// <summary>
        /// Holds the PropertyInfo registrations that tie each property to its column name, type and
        /// default, plus lookups of them by name.
        /// </summary>
        public static class Properties
        {
            #region Static Fields

            /// <summary>
            /// Instance made lazily only so its FieldManager can list the registered properties for
            /// GetAll.
            /// </summary>
            private static WorkLoadMediaType Local
            {
                get
                {
                    if (local == null)
                    {
                        // The lock serializes the creation itself; the null test runs outside it.
                        lock (sync)
                        {
                            local = new WorkLoadMediaType();
                        }
                    }
                    return local;
                }
            }
            /// <summary>
            /// Backing store for Local; remains null until GetAll first needs it.
            /// </summary>
            private static WorkLoadMediaType local = null;
            /// <summary>
            /// Name-to-PropertyInfo cache built once by GetAll and shared by all callers
            /// afterwards.
            /// </summary>
            private static IDictionary<String, IPropertyInfo> mPropInfoLookup = null;
            /// <summary>
            /// Guards creation of the Local instance.
            /// </summary>
            static object sync = new object();
            /// <summary>
            /// Guards the building of the lookup cache, separate from the lock used for Local.
            /// </summary>
            static object lLookupSync = new object();

            #endregion


            #region Initialize

            /// <summary>
            /// Overwrites the base entity's Name and ID column names with this type's, so base code
            /// that uses them reads the empty name and Pkey.
            /// </summary>
            internal static void Initialize()
            {
                // Name.FieldName is empty, so the base Name property is mapped to no column.
                Entity<WorkLoadMediaType>.Properties.Name.FieldName = Name.FieldName;
                // ID.FieldName is Pkey, so the base ID maps to the Pkey column.
                Entity<WorkLoadMediaType>.Properties.ID.FieldName = ID.FieldName;
            }
            #endregion

            #region Property Definitions
            /// <summary>
            /// Empty FieldName keeps Name out of column mapping; its display text comes from the
            /// resources.
            /// </summary>
            public static PropertyInfo<String> Name = RegisterProperty<String>(typeof(WorkLoadMediaType), new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(string) });

            /// <summary>
            /// Default value is the all-zero Guid.
            /// </summary>
            public static PropertyInfo<System.Guid> WorkLoadID = RegisterProperty<System.Guid>(typeof(WorkLoadMediaType), new PropertyInfo<System.Guid>("WorkLoadID", "WorkLoadID", new Guid(), RelationshipTypes.Child) { FieldName = "WorkLoadID", FieldType = typeof(System.Guid) });

            /// <summary>
            /// Stored as int while typed as WorkLoadMediaOptions; default is the enum's zero value.
            /// </summary>
            public static PropertyInfo<WorkLoadMediaOptions> MediaType = RegisterProperty<WorkLoadMediaOptions>(typeof(WorkLoadMediaType), new PropertyInfo<WorkLoadMediaOptions>("MediaType", "MediaType", default(WorkLoadMediaOptions), RelationshipTypes.Child) { FieldName = "MediaType", FieldType = typeof(int) });


            /// <summary>
            /// Registered default 0 differs from the field initializer of 1 for mMaxContacts.
            /// </summary>
            public static PropertyInfo<int> MaxContacts = RegisterProperty<int>(typeof(WorkLoadMediaType), new PropertyInfo<int>("MaxContacts", "MaxContacts", 0, RelationshipTypes.Child) { FieldName = "MaxContacts", FieldType = typeof(int) });

            /// <summary>
            /// Every flag registration uses its property name as column name and false as default.
            /// </summary>
            public static PropertyInfo<bool> IsExcludedForVoice = RegisterProperty<bool>(typeof(WorkLoadMediaType), new PropertyInfo<bool>("IsExcludedForVoice", "IsExcludedForVoice", false, RelationshipTypes.Child) { FieldName = "IsExcludedForVoice", FieldType = typeof(bool) });

            public static PropertyInfo<bool> IsExcludedForChat = RegisterProperty<bool>(typeof(WorkLoadMediaType), new PropertyInfo<bool>("IsExcludedForChat", "IsExcludedForChat", false, RelationshipTypes.Child) { FieldName = "IsExcludedForChat", FieldType = typeof(bool) });

            public static PropertyInfo<bool> IsExcludedForEmail = RegisterProperty<bool>(typeof(WorkLoadMediaType), new PropertyInfo<bool>("IsExcludedForEmail", "IsExcludedForEmail", false, RelationshipTypes.Child) { FieldName = "IsExcludedForEmail", FieldType = typeof(bool) });

            public static PropertyInfo<bool> IsExcludedForOpenMedia = RegisterProperty<bool>(typeof(WorkLoadMediaType), new PropertyInfo<bool>("IsExcludedForOpenMedia", "IsExcludedForOpenMedia", false, RelationshipTypes.Child) { FieldName = "IsExcludedForOpenMedia", FieldType = typeof(bool) });

            public static PropertyInfo<bool> IsExcludedForSMS = RegisterProperty<bool>(typeof(WorkLoadMediaType), new PropertyInfo<bool>("IsExcludedForSMS", "IsExcludedForSMS", false, RelationshipTypes.Child) { FieldName = "IsExcludedForSMS", FieldType = typeof(bool) });

            public static PropertyInfo<bool> IsOnHoldForVoice = RegisterProperty<bool>(typeof(WorkLoadMediaType), new PropertyInfo<bool>("IsOnHoldForVoice", "IsOnHoldForVoice", false, RelationshipTypes.Child) { FieldName = "IsOnHoldForVoice", FieldType = typeof(bool) });

            public static PropertyInfo<bool> IsOnHoldForChat = RegisterProperty<bool>(typeof(WorkLoadMediaType), new PropertyInfo<bool>("IsOnHoldForChat", "IsOnHoldForChat", false, RelationshipTypes.Child) { FieldName = "IsOnHoldForChat", FieldType = typeof(bool) });

            public static PropertyInfo<bool> IsOnHoldForEmail = RegisterProperty<bool>(typeof(WorkLoadMediaType), new PropertyInfo<bool>("IsOnHoldForEmail", "IsOnHoldForEmail", false, RelationshipTypes.Child) { FieldName = "IsOnHoldForEmail", FieldType = typeof(bool) });

            public static PropertyInfo<bool> IsOnHoldForOpenMedia = RegisterProperty<bool>(typeof(WorkLoadMediaType), new PropertyInfo<bool>("IsOnHoldForOpenMedia", "IsOnHoldForOpenMedia", false, RelationshipTypes.Child) { FieldName = "IsOnHoldForOpenMedia", FieldType = typeof(bool) });

            public static PropertyInfo<bool> IsOnHoldForSMS = RegisterProperty<bool>(typeof(WorkLoadMediaType), new PropertyInfo<bool>("IsOnHoldForSMS", "IsOnHoldForSMS", false, RelationshipTypes.Child) { FieldName = "IsOnHoldForSMS", FieldType = typeof(bool) });

            /// <summary>
            /// Base entity ID; the property name ID differs from its column Pkey.
            /// </summary>
            public static PropertyInfo<System.Guid> ID = RegisterProperty<System.Guid>(typeof(WorkLoadMediaType), new PropertyInfo<System.Guid>("ID", "ID", new Guid(), RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(Guid) });

            /// <summary>
            /// Audit columns: Created maps to CreatedOn and LastModified to ModifiedOn, both
            /// defaulting to DateTime's minimum value.
            /// </summary>
            public static PropertyInfo<System.DateTime> Created = RegisterProperty<System.DateTime>(typeof(WorkLoadMediaType), new PropertyInfo<System.DateTime>("Created", Resources.Created, new DateTime(), RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });

            public static PropertyInfo<System.DateTime> LastModified = RegisterProperty<System.DateTime>(typeof(WorkLoadMediaType), new PropertyInfo<System.DateTime>("LastModified", Resources.LastModified, new DateTime(), RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });

            /// <summary>
            /// CreatedBy keeps its name as column; LastModifiedBy maps to ModifiedBy.
            /// </summary>
            public static PropertyInfo<System.String> CreatedBy = RegisterProperty<System.String>(typeof(WorkLoadMediaType), new PropertyInfo<System.String>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });

            public static PropertyInfo<System.String> LastModifiedBy = RegisterProperty<System.String>(typeof(WorkLoadMediaType), new PropertyInfo<System.String>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });

            /// <summary>
            /// Empty FieldName, so SiteRefId maps to no column of this table.
            /// </summary>
            public static PropertyInfo<System.Guid> SiteRefId = RegisterProperty<System.Guid>(typeof(WorkLoadMediaType), new PropertyInfo<System.Guid>("SiteRefId", Resources.SiteRefId, new Guid(), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(System.Guid) });


            #endregion

            #region static methods
            /// <summary>
            /// Gets the IPropertyInfo of the property specified by the propertyName parameter
            /// </summary>
            /// <param name="propertyName"></param>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // Uses the dictionary indexer, so an unknown or wrongly cased name throws
                // KeyNotFoundException instead of returning null.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Gets a Dictinary with the property name as key and IPropertyInfo returned as values
            /// </summary>
            public static IDictionary<String, IPropertyInfo> GetAll()
            {
                // The whole check-and-build runs under the lock, so the cache is filled exactly
                // once even with concurrent first calls.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<String, IPropertyInfo>();
                        // Reads every property registered for the type through the Local
                        // instance's field manager, which forces Local to be created on first use.
                        Local.FieldManager.GetRegisteredProperties().ForEach((aInfo) =>
                        {
                            // Keyed by property name, not column name; a repeated name would keep
                            // the last registration.
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });

                    }
                }
                // Returns the shared cache, not a copy, so callers that change it change it for
                // everyone.
                return mPropInfoLookup;
            }
            #endregion
        }


        #endregion
    }

    /// <summary>
    /// Collection of media-type entries, loaded from a data reader or built empty.
    /// </summary>
    [Serializable()]
    public class WorkLoadMediaTypeCollection : EntityCollection<WorkLoadMediaTypeCollection, WorkLoadMediaType>
    {
        #region factory methods
        /// <summary>
        /// Gets an instance of this class
        /// </summary>
        /// <param name="aDataReader"></param>
        internal static WorkLoadMediaTypeCollection Get(IDataReader aDataReader)
        {
            // Internal factory, so loading from a data reader is kept to this assembly.
            return new WorkLoadMediaTypeCollection(aDataReader);
        }

        /// <summary>
        /// Create workLoadMediaCollection
        /// </summary>
        public WorkLoadMediaTypeCollection() { }

        /// <summary>
        /// Passes the reader to the base collection, which builds the entries from it.
        /// </summary>
        private WorkLoadMediaTypeCollection(IDataReader aDataReader) : base(aDataReader) { }
        #endregion

        #region OVERRIDES
        /// <summary>
        /// OVERRIDE: This property holds the table name of this collection of entities
        /// </summary>
        protected override string TableName { get { return Entity<WorkLoadMediaType>.TableName; } }
        #endregion

        #region methods needed by the consolidated controls to work correctly
        /// <summary>
        /// Checks to see if this collection of WorkLoadMediaTypes contain the named WorkLoadMediaType
        /// </summary>
        public bool Contains(string WorkLoadMediaType)
        {
            // True when some entry's Name matches, ignoring case; relies on Find returning null
            // when nothing matches.
            return Find(delegate (WorkLoadMediaType type)
                {
                    // Compares upper-cased forms, e.g. "voice" and "Voice" both become "VOICE" and
                    // match; a null argument or an entry with a null Name throws
                    // NullReferenceException.
                    return type.Name.ToUpper() == WorkLoadMediaType.ToUpper();
                }) != null;
        }
        #endregion

    }

    /// <summary>
    /// Represents a collection of WorkLoads
    /// </summary>
    [Serializable()]
    public class WorkLoadCollection : EntityCollection<WorkLoadCollection, WorkLoad>
    {
        #region factory methods
        /// <summary>
        /// Gets an instance of this class
        /// </summary>
        /// <param name="aDataReader"></param>
        internal static WorkLoadCollection Get(IDataReader aDataReader)
        {
            // Internal factory, so loading from a data reader is kept to this assembly.
            return new WorkLoadCollection(aDataReader);
        }

        /// <summary>
        /// Create WorkLoadCollection
        /// </summary>
        public WorkLoadCollection() { }

        /// <summary>
        /// Passes the reader to the base collection, which builds the workloads from it.
        /// </summary>
        private WorkLoadCollection(IDataReader aDataReader) : base(aDataReader) { }

#endregion

        #region OVERRIDES
        /// <summary>
        /// OVERRIDE: This property holds the table name of this collection of entities
        /// </summary>
        protected override string TableName { get { return Entity<WorkLoad>.TableName; } }
        #endregion

        #region methods needed by the consolidated controls to work correctly
        /// <summary>
        /// Checks to see if this collection of WorkLoads contain the named WorkLoad
        /// </summary>
        public bool Contains(string WorkLoad)
        {
            // True when any workload's Name matches, ignoring case; relies on Find returning null
            // when nothing matches.
            return Find(delegate(WorkLoad type)
                {
                    // Upper-cases both sides, so "sales" matches "Sales"; a null argument or a
                    // workload with a null Name throws NullReferenceException.
                    return type.Name.ToUpper() == WorkLoad.ToUpper();
                }) != null;
        }
        #endregion

        #region overrides to deal with the new sites stuff
        /// <summary>
        /// Use the outer join to site and where to implement siteRefId and IsShared properties
        /// </summary>
        protected override WorkLoadCollection WhereAssociatedToSite()
        {
            // Hands this collection to the shared generic helper, so the site filter stays the
            // same as in other collections that use it.
            return Helper.WhereStandardAssociatedToSiteClause<WorkLoadCollection, WorkLoad>(this);
        }
        #endregion
    }

    #region WorkLoadDeleteException
    /// <summary>
    /// This exception is thrown when a delete on a workLoad is attempted
    /// </summary>
    [Serializable()]
    public class WorkLoadDeleteException : ConfigException
    {
        /// <summary>
        /// Create a new instance of WorkLoadDeleteException
        /// </summary>
        /// <param name="aMessage"></param>
        public WorkLoadDeleteException(string aMessage)
            : base(aMessage) { }
        /// <summary>
        /// Create WorkLoadDeleteException
        /// </summary>
        public WorkLoadDeleteException() { }
        /// <summary>
        /// OVERRIDE: The serialization constructor
        /// </summary>
        public WorkLoadDeleteException(System.Runtime.Serialization.SerializationInfo aInfo,
            System.Runtime.Serialization.StreamingContext aContext) : base(aInfo, aContext) { }
    }
    #endregion
}
