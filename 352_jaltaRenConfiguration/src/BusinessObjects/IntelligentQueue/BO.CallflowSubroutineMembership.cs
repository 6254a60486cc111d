/*
 * Describes the link between a callflow and a subroutine as an entity. Its key and both foreign
 * keys carry metadata that joins the subroutine table to the callflow-subroutine join table
 * through FKSubroutine. The static constructor registers the properties and sets the main table.
 * Properties holds CSLA PropertyInfo registrations, each pairing a property with a column and, for
 * the key fields, a linked column in the join table. LoadFields reads the two foreign keys from a
 * query result and AdditionalParams writes them out as parameters, so both must stay in step with
 * the Properties registrations. Equality and hashing add the two foreign keys to the base
 * comparison.
 */
using System;
using System.Collections.Generic;

using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    [global::System.Serializable]
    public class CallflowSubroutineMember : Entity<CallflowSubroutineMember>
    {
        /// <summary>
        /// Join table named by the link metadata of ID, CallflowRefId and SubroutineRefId and by
        /// the linked PropertyInfo entries in Properties.
        /// </summary>
        const string cJoinTableName = "tblConfig_VWM_CallflowSubroutineMembers";

        #region Constructors

        /// <summary>
        /// Properties.Initialize runs first and copies the Name and ID column names into the base
        /// entity's registrations; only then is the main table set, which differs from the join
        /// table.
        /// </summary>
        static CallflowSubroutineMember()
        {
            Properties.Initialize();
            SetTableName("tblConfig_VWM_Subroutine");
        }

        internal CallflowSubroutineMember() { }

        internal CallflowSubroutineMember(Guid id)
            : base(id)
        {
        }

        public CallflowSubroutineMember(
            IQueryResult aResult,
            bool aIsChild
            )
                : base(aResult, aIsChild) { }

        #endregion

        #region Attributes

        // Property implementations

        [global::Csla.Indexable(global::Csla.IndexModeEnum.IndexModeAlways)]
        [global::System.ComponentModel.DataObjectField(true, true)]
        [PropertyMetadata("Pkey", "ID")]
        [LinkPropertyMetadata("Pkey", cJoinTableName, "FKSubroutine", "Pkey")]
        public override Guid ID
        {
            // Overridden only to attach key and link metadata; it returns the base ID unchanged.
            get { return base.ID; }
        }

        // Callflow
        private Guid mCallflowRefId;

        [PropertyMetadata("FKCallflow")]
        [LinkPropertyMetadata("FKCallflow", cJoinTableName, "FKSubroutine", "Pkey")]
        public Guid CallflowRefId
        {
            get { return mCallflowRefId; }
            // Writes go through SetPropertyValue with the matching registered PropertyInfo rather
            // than straight into the field.
            set { SetPropertyValue(ref mCallflowRefId, value, Properties.CallflowRefId); }
        }

        // Subroutine
        private Guid mSubroutineRefId;

        [PropertyMetadata("FKSubroutine")]
        [LinkPropertyMetadata("FKSubroutine", cJoinTableName, "FKSubroutine", "Pkey")]
        public Guid SubroutineRefId
        {
            get { return mSubroutineRefId; }
            set { SetPropertyValue(ref mSubroutineRefId, value, Properties.SubroutineRefId); }
        }
        
        #endregion

        #region Equality and hash impl

        public override bool Equals(object other)
        {
            var otherEntity = other as CallflowSubroutineMember;
            // Equal only when base equality holds and both foreign keys match; the as cast plus
            // the null check gives false for null or any other type.
            return base.Equals(other) && !ReferenceEquals(otherEntity, null) && otherEntity.CallflowRefId == CallflowRefId &&
                otherEntity.SubroutineRefId == SubroutineRefId;
        }

        public override int GetHashCode()
        {
            // XOR of the base hash and both key hashes, so objects equal under Equals share a hash
            // whenever the base hash agrees with base equality. Swapping the two ids gives the
            // same hash, which is allowed.
            return base.GetHashCode() ^ CallflowRefId.GetHashCode() ^ SubroutineRefId.GetHashCode();
        }

        #endregion

        #region Constraint impl

        protected override string[] ConstraintValues()
        {
            // Returns an empty array, so this entity declares no constraint values.
            return new string[] { };
        }

        #endregion

        #region Business Object impl

        /// <summary>
        /// This override reads only the two foreign keys, each looked up by its registered
        /// PropertyInfo.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // Properties
            mCallflowRefId = aQueryResult.GetField<Guid>(Properties.CallflowRefId);
            mSubroutineRefId = aQueryResult.GetField<Guid>(Properties.SubroutineRefId);
        }

        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            // Mirrors LoadFields with the same two properties; a field added to one side belongs
            // on the other as well.
            AddParamTo(aParams, Properties.CallflowRefId, CallflowRefId);
            AddParamTo(aParams, Properties.SubroutineRefId, SubroutineRefId);
        }

        #endregion

        #region Properties

        public static class Properties
        {
            /// <summary>
            /// Instance created on first use, only to reach its FieldManager's list of registered
            /// properties.
            /// </summary>
            static CallflowSubroutineMember local;
            /// <summary>
            /// Name-to-PropertyInfo cache, built on the first GetAll call under lLookupSync.
            /// </summary>
            static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;
            /// <summary>
            /// Separate locks: sync guards creation of Local, lLookupSync guards building the
            /// lookup.
            /// </summary>
            static object sync = new object();
            static object lLookupSync = new object();

            /// <summary>
            /// ID maps to Pkey; its LinkedProperty ties a join-table row whose FKSubroutine equals
            /// this Pkey.
            /// </summary>
            public static global::Csla.PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(CallflowSubroutineMember),
                new global::Csla.PropertyInfo<Guid>("ID", "ID", default(Guid), global::Csla.RelationshipTypes.PrivateField)
            {
                FieldName = "Pkey",
                FieldType = typeof(Guid),
                LinkedProperty = new global::Csla.PropertyInfo<Guid>("Pkey", "ID", global::Csla.RelationshipTypes.PrivateField)
                {
                    FieldName = "Pkey",
                    FieldType = typeof(Guid),
                    SecondaryTableName = cJoinTableName,
                    PrimaryJoinFieldName = "Pkey",
                    SecondaryJoinFieldName = "FKSubroutine"
                }
            });

            /// <summary>
            /// Maps to FKCallflow and names the same join-table link through Pkey and FKSubroutine.
            /// </summary>
            public static global::Csla.PropertyInfo<Guid> CallflowRefId = RegisterProperty<Guid>(typeof(CallflowSubroutineMember),
                new global::Csla.PropertyInfo<Guid>("CallflowRefId", "CallflowRefId", default(Guid), global::Csla.RelationshipTypes.PrivateField)
            {
                FieldName = "FKCallflow",
                FieldType = typeof(Guid),
                LinkedProperty = new global::Csla.PropertyInfo<Guid>("FKCallflow", "CallflowRefId", global::Csla.RelationshipTypes.PrivateField)
                {
                    FieldName = "FKCallflow",
                    FieldType = typeof(Guid),
                    SecondaryTableName = cJoinTableName,
                    PrimaryJoinFieldName = "Pkey",
                    SecondaryJoinFieldName = "FKSubroutine"
                }
            });

            public static global::Csla.PropertyInfo<Guid> SubroutineRefId = RegisterProperty<Guid>(typeof(CallflowSubroutineMember),
                new global::Csla.PropertyInfo<Guid>("SubroutineRefId", "SubroutineRefId", default(Guid), global::Csla.RelationshipTypes.PrivateField)
            {
                FieldName = "FKSubroutine",
                FieldType = typeof(Guid),
                LinkedProperty = new global::Csla.PropertyInfo<Guid>("FKSubroutine", "SubroutineRefId", global::Csla.RelationshipTypes.PrivateField)
                {
                    FieldName = "FKSubroutine",
                    FieldType = typeof(Guid),
                    SecondaryTableName = cJoinTableName,
                    PrimaryJoinFieldName = "Pkey",
                    SecondaryJoinFieldName = "FKSubroutine"
                }
            });

            /// <summary>
            /// Name and the audit properties take display names from Resources and have only a
            /// column name, with no LinkedProperty.
            /// </summary>
            public static global::Csla.PropertyInfo<string> Name = RegisterProperty<string>(typeof(CallflowSubroutineMember),
                new global::Csla.PropertyInfo<string>(
                    "Name",
                    Resources.Name,
                    string.Empty,
                    global::Csla.RelationshipTypes.PrivateField)
            {
                FieldName = "Name",
                FieldType = typeof(string)
            });


			/// <summary>
			/// Property names differ from column names here: Created maps to CreatedOn,
			/// LastModified to ModifiedOn and LastModifiedBy to ModifiedBy.
			/// </summary>
			public static global::Csla.PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(CallflowSubroutineMember),
                new global::Csla.PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime), global::Csla.RelationshipTypes.PrivateField)
            {
                FieldName = "CreatedOn",
                FieldType = typeof(DateTime)
            });

			public static global::Csla.PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(CallflowSubroutineMember),
                new global::Csla.PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime), global::Csla.RelationshipTypes.PrivateField)
            {
                FieldName = "ModifiedOn",
                FieldType = typeof(DateTime)
            });

			public static global::Csla.PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(CallflowSubroutineMember),
                new global::Csla.PropertyInfo<string>(
                    "CreatedBy",
                    Resources.CreatedBy,
                    string.Empty,
                    global::Csla.RelationshipTypes.PrivateField)
            {
                FieldName = "CreatedBy",
                FieldType = typeof(string)
            });

			public static global::Csla.PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(CallflowSubroutineMember),
                new global::Csla.PropertyInfo<string>(
                    "LastModifiedBy",
                    Resources.LastModifiedBy,
                    string.Empty,
                    global::Csla.RelationshipTypes.PrivateField)
            {
                FieldName = "ModifiedBy",
                FieldType = typeof(string)
            });

			public static global::Csla.PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(CallflowSubroutineMember),
                new global::Csla.PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, default(Guid), global::Csla.RelationshipTypes.PrivateField)
            {
                // Registered with an empty column name, so SiteRefId has no column of its own in
                // this mapping.
                FieldName = string.Empty,
                FieldType = typeof(Guid)
            });
            
            static CallflowSubroutineMember Local
            {
                get
                {
                    if (ReferenceEquals(local, null))
                    {
                        lock (sync)
                        {
                            local = new CallflowSubroutineMember();
                        }
                    }
                    return local;
                }
            }

            internal static void Initialize()
            {
                // Pushes this type's Name and Pkey column names into the base Entity
                // registrations, so base-level code uses the same columns.
                Entity<CallflowSubroutineMember>.Properties.Name.FieldName = Name.FieldName;
                Entity<CallflowSubroutineMember>.Properties.ID.FieldName = ID.FieldName;
            }

            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                // Uses the dictionary indexer, so an unregistered name throws
                // KeyNotFoundException.
                return GetAll()[propertyName];
            }

            public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    // Built only once; if two registrations share a name, the later one overwrites
                    // the earlier through the indexer.
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                        {
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }
                // Returned outside the lock, so every caller shares the same dictionary instance.
                return mPropInfoLookup;
            }
        }
    
        #endregion
        #region Non-serialized members

        #endregion
    }
}
