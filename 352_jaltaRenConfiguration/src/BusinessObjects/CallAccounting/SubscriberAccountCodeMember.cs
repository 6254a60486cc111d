/*
 * Maps one row that links a subscriber to an account code as an entity whose two foreign-key Guids
 * are read in LoadFields and written back through AdditionalParams. The static constructor
 * initializes the nested Properties class before it sets the table name, so property metadata is
 * registered before any instance is used. Properties holds one registered PropertyInfo per column,
 * and each names its database field. The two keys also describe a link through the join table.
 * GetAll builds a name-keyed lookup of the registered properties once and then shares it.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Core;
using Csla.Reflection;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    [Serializable]
    public class SubscriberAccountCodeMember : Entity<SubscriberAccountCodeMember>
    {
        #region Constants     
        /// <summary>
        /// Join table named both by the LinkPropertyMetadata attributes and by the LinkedProperty
        /// definitions of the two key properties; the entity's own table name is set separately in
        /// the static constructor.
        /// </summary>
        private const string cJoinTableName = "tblConfig_CA_SubscriberAccountCodeMembers";
        #endregion

        #region Class Constructor
        static SubscriberAccountCodeMember()
        {
            // Initialize reads Name and ID, which forces the static fields of Properties to be
            // registered first, so their field names exist before they are copied onto the base
            // entity's properties.
            Properties.Initialize();
            SetTableName("tblConfig_AccountCode");
        }
        /// <summary>
        /// Used by Properties.Local to get an instance whose FieldManager can list the registered
        /// properties.
        /// </summary>
        internal SubscriberAccountCodeMember()
        {

        }

        internal SubscriberAccountCodeMember(Guid id)
            : base(id)
        {

        }

        public SubscriberAccountCodeMember(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }
        #endregion
        #region Fields

        /// <summary>
        /// Backing fields for the two foreign keys; LoadFields fills them directly rather than
        /// through the setters.
        /// </summary>
        private Guid mSubscriberRefId;
        private Guid mAccountCodeRefId;

        #endregion

        #region Properties

        [PropertyMetadata("FKSubscriber")]
        [LinkPropertyMetadata("FKSubscriber", cJoinTableName, "FKAccountCode", "Pkey")]
        public Guid SubscriberRefId
        {
            get { return mSubscriberRefId; }
            // The write goes through SetPropertyValue with the registered property info instead of
            // assigning the field directly.
            set { SetPropertyValue(ref mSubscriberRefId, value, Properties.SubscriberRefId); }
        }

        [PropertyMetadata("FKAccountCode")]
        [LinkPropertyMetadata("FKAccountCode", cJoinTableName, "FKAccountCode", "Pkey")]
        public Guid AccountCodeRefId
        {
            get { return mAccountCodeRefId; }
            set { SetPropertyValue(ref mAccountCodeRefId, value, Properties.AccountCodeRefId); }
        }

        #endregion

        #region Overridden Methods       
        /// <summary>
        /// An empty array means this entity contributes no constraint values to the base.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[0];
        }
        /// <summary>
        /// Each key is read by its PropertyInfo, whose FieldName is FKSubscriber or FKAccountCode,
        /// and stored straight into the backing field.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            mSubscriberRefId = aQueryResult.GetField<Guid>(Properties.SubscriberRefId);
            mAccountCodeRefId = aQueryResult.GetField<Guid>(Properties.AccountCodeRefId);
        }

        /// <summary>
        /// Adds both foreign keys, keyed by their property infos, to the parameter set the base
        /// builds, so a save carries the link values.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.SubscriberRefId, SubscriberRefId);
            AddParamTo(aParams, Properties.AccountCodeRefId, AccountCodeRefId);
        }
        #endregion
        #region Properties Class
        /// <summary>
        /// Registry of this entity's property metadata; its static fields are initialized in the
        /// order written the first time the class is touched.
        /// </summary>
        public static class Properties
        {
        
            static private object sync = new object();
            static private object lLookupSync = new object();

            private static SubscriberAccountCodeMember local;
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            
            /// <summary>
            /// Creates one instance lazily, only to reach its FieldManager from GetAll.
            /// </summary>
            private static SubscriberAccountCodeMember Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new SubscriberAccountCodeMember();

                        }

                    }
                    return local;
                }
            }

            /// <summary>
            /// Copies the field names of Name and ID, which are Name and Pkey, onto the shared
            /// Entity&lt;SubscriberAccountCodeMember&gt;.Properties so the base uses this table's
            /// columns.
            /// </summary>
            internal static void Initialize()
            {
                Entity<SubscriberAccountCodeMember>.Properties.Name.FieldName = Name.FieldName;
                Entity<SubscriberAccountCodeMember>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Subscriber key in column FKSubscriber; its LinkedProperty names the same column
            /// reached through the join table, joining Pkey to FKAccountCode.
            /// </summary>
            public static PropertyInfo<Guid> SubscriberRefId = RegisterProperty(typeof(SubscriberAccountCodeMember), new PropertyInfo<Guid>("SubscriberRefId", "SubscriberRefId", default(Guid), RelationshipTypes.Child) { FieldName = "FKSubscriber", FieldType = typeof(Guid), 
                                                                                LinkedProperty = new PropertyInfo<Guid>("FKSubscriber", "SubscriberRefId", RelationshipTypes.Child) { FieldName = "FKSubscriber", FieldType = typeof(Guid), SecondaryTableName = cJoinTableName, PrimaryJoinFieldName="Pkey", SecondaryJoinFieldName = "FKAccountCode" }});
            
            /// <summary>
            /// Account code key in column FKAccountCode, linked through the join table with the
            /// same Pkey to FKAccountCode join.
            /// </summary>
            public static PropertyInfo<Guid> AccountCodeRefId = RegisterProperty(typeof(SubscriberAccountCodeMember), new PropertyInfo<Guid>("AccountCodeRefId", "AccountCodeRefId", default(Guid), RelationshipTypes.Child) { FieldName = "FKAccountCode", FieldType = typeof(Guid), 
                                                                                LinkedProperty = new PropertyInfo<Guid>("FKAccountCode", "AccountCodeRefId", RelationshipTypes.Child) { FieldName = "FKAccountCode", FieldType = typeof(Guid), SecondaryTableName = cJoinTableName, PrimaryJoinFieldName="Pkey", SecondaryJoinFieldName = "FKAccountCode" }});
            
            public static PropertyInfo<Guid> ID = RegisterProperty(typeof(SubscriberAccountCodeMember), new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(Guid) });
            
            public static PropertyInfo<string> Name = RegisterProperty(typeof(SubscriberAccountCodeMember), new PropertyInfo<string>("Name", BusinessObjects.Properties.Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "Name", FieldType = typeof(string) });
            
            public static PropertyInfo<DateTime> Created = RegisterProperty(typeof(SubscriberAccountCodeMember), new PropertyInfo<DateTime>("Created", BusinessObjects.Properties.Resources.Created, default(DateTime), RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            
            public static PropertyInfo<DateTime> LastModified = RegisterProperty(typeof(SubscriberAccountCodeMember), new PropertyInfo<DateTime>("LastModified", BusinessObjects.Properties.Resources.LastModified, default(DateTime), RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            
            public static PropertyInfo<string> CreatedBy = RegisterProperty(typeof(SubscriberAccountCodeMember), new PropertyInfo<string>("CreatedBy", BusinessObjects.Properties.Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });
            
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty(typeof(SubscriberAccountCodeMember), new PropertyInfo<string>("LastModifiedBy", BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty(typeof(SubscriberAccountCodeMember), new PropertyInfo<Guid>("SiteRefId", BusinessObjects.Properties.Resources.SiteRefId, default(Guid), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Guid) });
            
            /// <summary>
            /// An unknown name makes the dictionary indexer throw KeyNotFoundException.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Under lLookupSync the lookup is filled once from the registered properties, keyed by
            /// Name, and the same dictionary instance is returned on later calls; a repeated name
            /// would replace the earlier entry.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();

                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                return mPropInfoLookup;
            }
        }
        #endregion

    }
}
