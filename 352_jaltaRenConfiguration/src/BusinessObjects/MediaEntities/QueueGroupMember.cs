/*
 * Maps one row linking a queue to a queue group onto a CSLA-based entity with two Guid foreign
 * keys, FKQueue and FKQueueGroup, whose metadata names the join table tblConfig_QueueGroupMembers.
 * The static constructor registers column names and the table name once for the type. LoadFields
 * fills the keys from a query result, and AdditionalParams writes them out as named parameters.
 * Both use the same PropertyInfo objects from the nested Properties class, which also builds, on
 * first request, a name-to-PropertyInfo lookup from the fields registered on a shared instance.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Csla;
using Csla.Serialization;
using Csla.Validation;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    [Serializable]
    public class QueueGroupMember : Entity<QueueGroupMember>
    {
        /// <summary>
        /// Join table named in the link metadata of both key properties; the entity's own table,
        /// set in the static constructor, is a different one.
        /// </summary>
        private const string cJoinTableName = "tblConfig_QueueGroupMembers";
        /// <summary>
        /// Backing field for QueueRefId; LoadFields assigns it directly instead of going through
        /// SetPropertyValue.
        /// </summary>
        private Guid mQueueRefId;
        #region Static Methods and Properties

        /// <summary>
        /// Runs once for the type. Initialize first copies the Name and ID column names into the
        /// shared base property set, and then the table name is registered for the base class.
        /// </summary>
        static QueueGroupMember()
        {
            QueueGroupMember.Properties.Initialize();
            SetTableName("tblConfig_Queue");
        }

        /// <summary>
        /// Properties.Local uses this parameterless constructor to get an instance whose
        /// FieldManager lists the registered properties.
        /// </summary>
        internal QueueGroupMember() { }

        internal QueueGroupMember(Guid id)
            : base(id) { }

        /// <summary>
        /// Passes the query result and the child flag unchanged to the base constructor.
        /// </summary>
        public QueueGroupMember(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild) { }

        #endregion

        private Guid mQueueGroupRefId;

        /// <summary>
        /// Browsable(false) hides this key from property grids. The getter reads the field
        /// directly, and the setter goes through SetPropertyValue with the registered PropertyInfo.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("FKQueue")]
        [LinkPropertyMetadata("FKQueue", cJoinTableName, "FKQueue", "Pkey")]
        public Guid QueueRefId
        {
            get
            {
                return this.mQueueRefId;
            }
            set
            {
                SetPropertyValue(ref this.mQueueRefId, value, Properties.QueueRefId);
            }
        }
        [PropertyMetadata("FKQueueGroup")]
        [LinkPropertyMetadata("FKQueueGroup", cJoinTableName, "FKQueue", "Pkey")]
        public Guid QueueGroupRefId
        {
            get
            {
                return this.mQueueGroupRefId;
            }
            set
            {
                SetPropertyValue(ref this.mQueueGroupRefId, value, Properties.QueueGroupRefId);
            }
        }

        /// <summary>
        /// Two members are equal only when the base comparison holds and both have the same
        /// QueueGroupRefId; QueueRefId is not compared. A null or non-QueueGroupMember argument
        /// always gives false because of the reference check.
        /// </summary>
        public override bool Equals(Object other)
        {
            QueueGroupMember lOther = other as QueueGroupMember;
            return base.Equals(other) && !object.ReferenceEquals(lOther, null) && lOther.QueueGroupRefId == this.QueueGroupRefId;
        }

        /// <summary>
        /// XORs the group key's hash into the base hash, so members that are equal under Equals,
        /// with the same base hash and group id, get the same result.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ this.QueueGroupRefId.GetHashCode();
        }

        /// <summary>
        /// Returns an empty array, so this entity supplies no constraint values.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { };
        }

        /// <summary>
        /// Reads both keys by their PropertyInfo, whose FieldName maps them to the FKQueue and
        /// FKQueueGroup columns. The fields are assigned directly, so no setter runs.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            this.mQueueRefId = aQueryResult.GetField<Guid>(Properties.QueueRefId);
            this.mQueueGroupRefId = aQueryResult.GetField<Guid>(Properties.QueueGroupRefId);
        }

        /// <summary>
        /// Keys the parameters by the same PropertyInfo entries that LoadFields reads, so loading
        /// and writing use matching column names.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.QueueRefId, this.QueueRefId);
            AddParamTo(aParams, Properties.QueueGroupRefId, this.QueueGroupRefId);
        }

        #region Properties

        /// <summary>
        /// Static registry of this entity's PropertyInfo objects and their column names, with
        /// linked join-table metadata for the two keys.
        /// </summary>
        public static class Properties
        {
            #region Constructors
            private static QueueGroupMember mPropertyInfos;
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            private static object sync = new object();
            private static object lLookupSync = new object();

            /// <summary>
            /// Created on first access and reused afterwards; the instance is only a way to reach
            /// its FieldManager.
            /// </summary>
            private static QueueGroupMember Local
            {
                get
                {
                    if (object.ReferenceEquals(mPropertyInfos, null))
                    {
                        lock (sync)
                        {
                            mPropertyInfos = new QueueGroupMember();
                        }
                    }
                    return mPropertyInfos;
                }
            }
            #endregion

            #region Method

            /// <summary>
            /// After this runs, base-class Name maps to the Name column and ID maps to Pkey.
            /// </summary>
            internal static void Initialize()
            {
                Entity<QueueGroupMember>.Properties.Name.FieldName = Name.FieldName;
                Entity<QueueGroupMember>.Properties.ID.FieldName = ID.FieldName;
            }

            #endregion

            /// <summary>
            /// Maps to FKQueue and defaults to Guid.Empty; its linked property describes the join
            /// to tblConfig_QueueGroupMembers on Pkey and FKQueue.
            /// </summary>
            public static readonly PropertyInfo<Guid> QueueRefId = RegisterProperty(typeof(QueueGroupMember), new PropertyInfo<Guid>("QueueRefId", "QueueRefId", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKQueue", FieldType = typeof(Guid), LinkedProperty = new PropertyInfo<Guid>("FKQueue", "QueueRefId", RelationshipTypes.PrivateField) { FieldName = "FKQueue", FieldType = typeof(Guid), SecondaryTableName = cJoinTableName, PrimaryJoinFieldName = "Pkey", SecondaryJoinFieldName = "FKQueue" } });
            public static readonly PropertyInfo<Guid> QueueGroupRefId = RegisterProperty(typeof(QueueGroupMember), new PropertyInfo<Guid>("QueueGroupRefId", "QueueGroupRefId", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKQueueGroup", FieldType = typeof(Guid), LinkedProperty = new PropertyInfo<Guid>("FKQueueGroup", "QueueGroupRefId", RelationshipTypes.PrivateField) { FieldName = "FKQueueGroup", FieldType = typeof(Guid), SecondaryTableName = cJoinTableName, PrimaryJoinFieldName = "Pkey", SecondaryJoinFieldName = "FKQueue" } });
            /// <summary>
            /// ID maps to Pkey; below, Created maps to CreatedOn and LastModified to ModifiedOn.
            /// </summary>
            public static readonly PropertyInfo<Guid> ID = RegisterProperty(typeof(QueueGroupMember), new PropertyInfo<Guid>("ID", "ID", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static readonly PropertyInfo<string> Name = RegisterProperty(typeof(QueueGroupMember), new PropertyInfo<string>("Name", BusinessObjects.Properties.Resources.Name, string.Empty, RelationshipTypes.PrivateField) { FieldName = "Name", FieldType = typeof(string) });
            public static readonly PropertyInfo<DateTime> Created = RegisterProperty(typeof(QueueGroupMember), new PropertyInfo<DateTime>("Created", BusinessObjects.Properties.Resources.Created, DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static readonly PropertyInfo<DateTime> LastModified = RegisterProperty(typeof(QueueGroupMember), new PropertyInfo<DateTime>("LastModified", BusinessObjects.Properties.Resources.LastModified, DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            public static readonly PropertyInfo<string> CreatedBy = RegisterProperty(typeof(QueueGroupMember), new PropertyInfo<string>("CreatedBy", BusinessObjects.Properties.Resources.CreatedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static readonly PropertyInfo<string> LastModifiedBy = RegisterProperty(typeof(QueueGroupMember), new PropertyInfo<string>("LastModifiedBy", BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            public static readonly PropertyInfo<Guid> SiteRefId = RegisterProperty(typeof(QueueGroupMember), new PropertyInfo<Guid>("SiteRefId", BusinessObjects.Properties.Resources.SiteRefId, Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(Guid) });

            /// <summary>
            /// An unknown name makes the dictionary indexer throw KeyNotFoundException.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Builds the lookup once, under lLookupSync, from every property registered on the
            /// shared instance; later calls return the same dictionary. If a name repeats, the last
            /// registration wins.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Properties.Local.FieldManager.GetRegisteredProperties().ForEach((aInfo) =>
                        {
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }

                return mPropInfoLookup;
            }
            #endregion
        }
    }
}
