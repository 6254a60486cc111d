/*
 * Defines a CSLA entity that links an employee to a skill type with a skill level, stored in the
 * tblCCS_EmployeeSkillTypeRelation table, plus a collection type over the same table. The nested
 * Properties class registers each property's metadata. FieldName gives the column, and Name is
 * read from DisplayName in tblCCS_SkillType through a join on SkillTypeID. The static constructor
 * sets the table name and copies field names into the base Entity's shared properties. LoadFields
 * reads the three columns, AdditionalParams supplies them for saves, and SetupDeleteCommand finds
 * the row by its employee and skill type pair.
 */
using System;
using System.Collections.Generic;
using csla = Csla.Core;
using Csla.Validation;

using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;


namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    [Serializable]
    public class EmployeeSkill : Entity<EmployeeSkill>
    {
        /// <summary>
        /// Registered property metadata for EmployeeSkill. An empty FieldName marks a property with
        /// no column mapped here; SupportsLastModified relies on that for LastModified.
        /// </summary>
        public static class Properties
        {
            static EmployeeSkill local;
            static IDictionary<string, csla.IPropertyInfo> mPropInfoLookup;
            static object sync = new object();
            static object lLookupSync = new object();
            public static Csla.PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(EmployeeSkill), new Csla.PropertyInfo<DateTime>("Created", Resources.Created) { FieldName = "", FieldType = typeof(DateTime) });
            public static Csla.PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(EmployeeSkill), new Csla.PropertyInfo<DateTime>("LastModified", Resources.LastModified) { FieldName = "", FieldType = typeof(DateTime) });
            public static Csla.PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(EmployeeSkill), new Csla.PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "", FieldType = typeof(string) });
            public static Csla.PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(EmployeeSkill), new Csla.PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "", FieldType = typeof(string) });
            /// <summary>
            /// Name has no column of its own. LinkedProperty tells the data layer to fetch
            /// DisplayName from tblCCS_SkillType, joining this table's SkillTypeID to the skill
            /// type's SkillTypeID.
            /// </summary>
            public static Csla.PropertyInfo<string> Name = RegisterProperty<string>(typeof(EmployeeSkill), new Csla.PropertyInfo<string>("Name", Resources.DisplayName, string.Empty) { FieldName = "DisplayName", FieldType = typeof(string), LinkedProperty = new Csla.PropertyInfo<string>("DisplayName", Resources.DisplayName) { FieldName = "DisplayName", FieldType = typeof(string), SecondaryTableName = "tblCCS_SkillType", PrimaryJoinFieldName = "SkillTypeID", SecondaryJoinFieldName = "SkillTypeID" } });
            public static Csla.PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(EmployeeSkill), new Csla.PropertyInfo<Guid>("ID", "") { FieldName = "", FieldType = typeof(Guid) });
            public static Csla.PropertyInfo<System.Guid> EmployeeID = RegisterProperty<Guid>(typeof(EmployeeSkill), new Csla.PropertyInfo<System.Guid>("EmployeeID", Resources.EmployeeID) { FieldName = "EmployeeID", FieldType = typeof(Guid) });
            public static Csla.PropertyInfo<System.Guid> SkillTypeID = RegisterProperty<Guid>(typeof(EmployeeSkill), new Csla.PropertyInfo<System.Guid>("SkillTypeID", "SkillTypeID") { FieldName = "SkillTypeID", FieldType = typeof(Guid) });
            /// <summary>
            /// The property name and the column differ: SkillLevel is stored in the
            /// EmployeeSkillLevel column.
            /// </summary>
            public static Csla.PropertyInfo<System.Int16> SkillLevel = RegisterProperty<Int16>(typeof(EmployeeSkill), new Csla.PropertyInfo<System.Int16>("SkillLevel", "SkillLevel") { FieldName = "EmployeeSkillLevel", FieldType = typeof(Int16) });
            public static Csla.PropertyInfo<System.Guid> SiteRefId = RegisterProperty<Guid>(typeof(EmployeeSkill), new Csla.PropertyInfo<System.Guid>("SiteRefId", Resources.SiteRefId) { FieldName = "", FieldType = typeof(Guid) });

            /// <summary>
            /// Instance created on first use through the private constructor. GetAll needs it only
            /// to reach FieldManager's list of registered properties.
            /// </summary>
            static EmployeeSkill Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new EmployeeSkill();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// Points the base class's shared Name and ID metadata at this entity's columns. After
            /// this, Name maps to DisplayName and ID maps to an empty field name. The static
            /// constructor calls it.
            /// </summary>
            internal static void Initialize()
            {
                Entity<EmployeeSkill>.Properties.Name.FieldName = Name.FieldName;
                Entity<EmployeeSkill>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Gets the associated PropertyInfo by 
            /// prop name.
            /// </summary>
            /// <param name="propertyName">Property name.</param>
            /// <returns>Associated prop info.</returns>
            public static csla.IPropertyInfo GetBy(string propertyName)
            {
                // Plain dictionary lookup, so a name that was never registered throws
                // KeyNotFoundException instead of returning null.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Gets all registered properties.
            /// </summary> 
            /// <returns>Boiiiig dictionary o' props.</returns>
            public static IDictionary<string, csla.IPropertyInfo> GetAll()
            {
                // Builds the lookup once under its lock, keyed by each property's Name. Later
                // calls return the same dictionary instance.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, csla.IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                return mPropInfoLookup;
            }
        }
        #region Private Members

        /// <summary>
        /// Backing fields start as Guid.Empty and zero until LoadFields or a setter fills them.
        /// </summary>
        System.Guid mEmployeeID = new Guid();
        System.Guid mSkillTypeID = new Guid();
        System.Int16 mSkillLevel = 0;
        #endregion
        /// <summary>
        /// Initializes the (static) <see cref="EmployeeSkill"/> class.
        /// </summary>
        static EmployeeSkill()
        {
            // Runs once, before the type is first used, so the table name and field mapping are in
            // place before instances are loaded or saved.
            Entity<EmployeeSkill>.SetTableName("tblCCS_EmployeeSkillTypeRelation");
            Properties.Initialize();
        }

        /// <summary>
        /// Used only by Properties.Local to get an instance for reading registered properties.
        /// </summary>
        private EmployeeSkill()
        {
        }

        internal EmployeeSkill(System.Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Builds an entity from a query result, passing the child flag through to the base class.
        /// </summary>
        public EmployeeSkill(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        { }

        #region Public Properties

        [PropertyMetadata("")]
        public override DateTime Created
        {
            get { return base.Created; }
            set { base.Created = value; }
        }

        [PropertyMetadata("")]
        public override DateTime LastModified
        {
            get { return base.LastModified; }
            set { base.LastModified = value; }
        }

        [PropertyMetadata("")]
        public override string CreatedBy
        {
            get { return base.CreatedBy; }
            set { base.CreatedBy = value; }
        }

        [PropertyMetadata("")]
        public override string LastModifiedBy
        {
            get { return base.LastModifiedBy; }
            set { base.LastModifiedBy = value; }
        }

        /// <summary>
        /// Holds the linked skill type's display name, not a value stored in the relation table.
        /// </summary>
        [PropertyMetadata("DisplayName")]
        [LinkPropertyMetadata("DisplayName", "tblCCS_SkillType", "SkillTypeID", "SkillTypeID")]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        /// <summary>
        /// Read-only here; the key comes from the base class.
        /// </summary>
        [PropertyMetadata("")]
        public override Guid ID
        {
            get { return base.ID; }
        }

        [PropertyMetadata("EmployeeID")]
        public System.Guid EmployeeID
        {
            get { return mEmployeeID; }
            // Goes through SetPropertyValue with the registered PropertyInfo so CSLA tracks the
            // change, instead of writing the field directly.
            set { this.SetPropertyValue<System.Guid>(ref mEmployeeID, value, Properties.EmployeeID); }
        }

        [PropertyMetadata("SkillTypeID")]
        public System.Guid SkillTypeID
        {
            get { return mSkillTypeID; }
            set { this.SetPropertyValue<System.Guid>(ref mSkillTypeID, value, Properties.SkillTypeID); }
        }

        [PropertyMetadata("EmployeeSkillLevel")]
        public System.Int16 SkillLevel
        {
            get { return mSkillLevel; }
            set { this.SetPropertyValue<System.Int16>(ref mSkillLevel, value, Properties.SkillLevel); }
        }
        #endregion
        #region Common Methods

        /// <summary>
        /// Two skills are equal when both EmployeeID and SkillTypeID match, whatever their ID or
        /// level. For example, employee E with skill S at level 1 equals employee E with skill S at
        /// level 3. A non-EmployeeSkill argument or null gives false.
        /// </summary>
        public override bool Equals(object other)
        {
            EmployeeSkill lItem = other as EmployeeSkill;

            if (lItem == null)
            {
                return false;
            }

            if (this == lItem)
            {
                return true;
            }

            if (this.EmployeeID.Equals(lItem.EmployeeID))
            {
                return this.SkillTypeID.Equals(lItem.SkillTypeID);
            }

            return false;
        }

        public override int GetHashCode()
        {
            // XOR of the two hashes matches Equals: equal pairs always give equal hashes. Swapped
            // pairs, such as (A,B) and (B,A), collide but still compare unequal.
            return EmployeeID.GetHashCode() ^ SkillTypeID.GetHashCode();  // pair
        }

        #endregion

        protected override bool SupportsLastModified()
        {
            // LastModified is registered with FieldName "", so this returns false and the entity
            // does not track a last-modified column.
            return !string.IsNullOrEmpty(EmployeeSkill.Properties.LastModified.FieldName);
        }

        /// <summary>
        /// The delete targets the row by its employee and skill type pair rather than by ID.
        /// </summary>
        protected override void SetupDeleteCommand(System.Data.IDbCommand command, EntityCriteria criteria)
        {
            mDbWrapper.SetParamValue(command, Properties.EmployeeID, this.EmployeeID);
            mDbWrapper.SetParamValue(command, Properties.SkillTypeID, this.SkillTypeID);
        }

        protected override void AddBusinessRules()
        {
            // Both rules have Error severity and priority 1, and their messages report the
            // employee or the skill as not selected.
            this.ValidationRules.AddRule(CommonRules.EmptyGuidValdation,
                new RuleArgs(Properties.EmployeeID, RuleSeverity.Error)
                {
                    Description = string.Format(Resources.Invalid_NotSelected, Resources.Employee)
                }, 1);

            this.ValidationRules.AddRule(CommonRules.EmptyGuidValdation,
                new RuleArgs(Properties.SkillTypeID, RuleSeverity.Error)
                {
                    Description = string.Format(Resources.Invalid_NotSelected, Resources.Skill)
                }, 1);
        }

        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            // Supplies the three mapped columns as save parameters, keyed by their PropertyInfo.
            AddParamTo(aParams, Properties.EmployeeID, this.mEmployeeID);
            AddParamTo(aParams, Properties.SkillTypeID, this.mSkillTypeID);
            AddParamTo(aParams, Properties.SkillLevel, SkillLevel);
        }

        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // Reads straight into the backing fields, bypassing the setters, so loading does not
            // go through SetPropertyValue.
            mEmployeeID = aQueryResult.GetField<Guid>(Properties.EmployeeID);
            mSkillTypeID = aQueryResult.GetField<Guid>(Properties.SkillTypeID);
            mSkillLevel = aQueryResult.GetField<Int16>(Properties.SkillLevel);
        }

        /// <summary>
        /// Reports a uniqueness violation using the linked skill type's display name.
        /// </summary>
        protected override UniqueConstraintException GenerateUniquenessException() { return new UniqueConstraintException(this.Name); }

        /// <summary>
        /// Returns no values for uniqueness checks.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { };
        }

    }

    #region Collection Support
    /// <summary>
    /// Collection of EmployeeSkill entities filled from a data reader.
    /// </summary>
    [Serializable()]
    public class EmployeeSkillCollection : EntityCollection<EmployeeSkillCollection, EmployeeSkill>
    {
        #region Factory Methods
        public EmployeeSkillCollection() { }

        private EmployeeSkillCollection(System.Data.IDataReader aDataReader)
            : base(aDataReader)
        { }
        #endregion

        #region Data Access

        /// <summary>
        /// Internal factory; the base constructor consumes the reader to build the items.
        /// </summary>
        internal static EmployeeSkillCollection Get(System.Data.IDataReader aDataReader)
        {
            return new EmployeeSkillCollection(aDataReader);
        }

        protected override string TableName
        {
            get
            {
                // Uses the table name that EmployeeSkill registers, so the collection and the
                // entity read the same table.
                return EmployeeSkill.TableName;
            }
        }
        #endregion
    }
    #endregion
}
