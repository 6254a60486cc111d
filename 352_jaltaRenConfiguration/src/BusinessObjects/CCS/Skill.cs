/*
 * Defines the skill-type entity, mapped to the "tblCCS_SkillType" table, with its ID and Name
 * stored in the SkillTypeID and DisplayName columns. The static constructor sets the table name
 * and then copies those two column names onto the base entity's property descriptors. A nested
 * static class registers every property with CSLA and builds a name-keyed lookup of them on first
 * use. A validation rule attached to Name loads all stored skills through SkillCollection and
 * rejects a blank name or one that another skill already uses, ignoring case.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    [Serializable]
    public class Skill : Entity<Skill>
    {
        #region Constructor

        static Skill()
        {
            // The table name is set before Initialize runs, so the base class knows the table by
            // the time the column mappings are copied.
            SetTableName("tblCCS_SkillType");
            // Touching Properties runs its registrations; Initialize then points the inherited
            // Name and ID descriptors at DisplayName and SkillTypeID.
            Properties.Initialize();
        }

        /// <summary>
        /// Used only by Properties.Local to get an instance whose FieldManager exposes the
        /// registered properties.
        /// </summary>
        private Skill() { /* Prevent direct creation */ }
        internal Skill(Guid id) : base(id) { /* Prevent direct creation */ }
        public Skill(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }
        #endregion
        #region Field Getters/Setters

        /// <summary>
        /// An empty metadata string maps the audit properties to no column, matching the empty
        /// FieldName registered for them below.
        /// </summary>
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
        public override String CreatedBy
        {
            get { return base.CreatedBy; }
            set { base.CreatedBy = value; }
        }
        [PropertyMetadata("")]
        public override String LastModifiedBy
        {
            get { return base.LastModifiedBy; }
            set { base.LastModifiedBy = value; }
        }
        /// <summary>
        /// ID has a getter only, so it is set through the base constructors and not assigned from
        /// outside.
        /// </summary>
        [PropertyMetadata("SkillTypeID")]
        public override Guid ID
        {
            get { return base.ID; }
        }
        [PropertyMetadata("DisplayName")]
        public override String Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }
        #endregion
        #region Static Methods

        static public class Properties
        {
            static private Skill Local
            {
                get
                {
                    // The instance is made once and then reused on every later call.
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new Skill();
                        }
                    }

                    return local;
                }
            }
            static private Skill local;
            /// <summary>
            /// Stays null until the first GetAll call fills it; after that the same dictionary is
            /// returned.
            /// </summary>
            static private IDictionary<String, IPropertyInfo> mPropInfoLookup = null;
            static private object sync = new object();
            static private object lLookupSync = new object();
            static public PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(Skill), new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(DateTime) });
            static public PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(Skill), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(DateTime) });
            static public PropertyInfo<String> CreatedBy = RegisterProperty<String>(typeof(Skill), new PropertyInfo<String>("CreatedBy", Resources.CreatedBy, String.Empty, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(String) });
            static public PropertyInfo<String> LastModifiedBy = RegisterProperty<String>(typeof(Skill), new PropertyInfo<String>("LastModifiedBy", Resources.LastModifiedBy, String.Empty, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(String) });
            static public PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(Skill), new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.Child) { FieldName = "SkillTypeID", FieldType = typeof(Guid) });
            static public PropertyInfo<String> Name = RegisterProperty<String>(typeof(Skill), new PropertyInfo<String>("Name", Resources.DisplayName, String.Empty, RelationshipTypes.Child) { FieldName = "DisplayName", FieldType = typeof(String) });
            /// <summary>
            /// SiteRefId is registered with no column and has no public property on Skill, so it
            /// appears only in the GetAll lookup.
            /// </summary>
            static public PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(Skill), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, default(Guid), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Guid) });
            static internal void Initialize()
            {
                Entity<Skill>.Properties.Name.FieldName = Name.FieldName;
                Entity<Skill>.Properties.ID.FieldName = ID.FieldName;
            }
            static public IPropertyInfo GetBy(String propertyName)
            {
                // Uses the Dictionary indexer, so a name that was never registered throws
                // KeyNotFoundException rather than returning null.
                return GetAll()[propertyName];
            }
            static public IDictionary<String, IPropertyInfo> GetAll()
            {
                // The check and the fill happen under one lock, so only one thread builds the
                // lookup.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<String, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(delegate (IPropertyInfo aInfo)
                        {
                            // Entries are keyed by property name, such as "Name" or "SiteRefId",
                            // not by column name; a repeated name overwrites the earlier entry.
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }

                return mPropInfoLookup;
            }

        }
        #endregion
        #region Utility Methods

        protected override Boolean SupportsLastModified()
        {
            // LastModified is registered with an empty FieldName, so this returns false and the
            // base class treats the table as having no last-modified column.
            return !String.IsNullOrEmpty(Properties.LastModified.FieldName);
        }

        protected override void AdditionalParams(IDictionary<String, Object> aParams)
        {
            
        }

        protected override void LoadFields(IQueryResult aQueryResult)
        {
            
        }

        protected override UniqueConstraintException GenerateUniquenessException()
        {
            // The exception carries the clashing name so the caller can report which skill already
            // exists.
            return new UniqueConstraintException(this.Name);
        }

        protected override String[] ConstraintValues()
        {
            // An empty array supplies no extra constraint values; uniqueness is enforced by
            // NameValidation instead.
            return new String[] { };
        }
        #endregion
        #region Business Rules

        protected override void AddBusinessRules()
        {
            // Failing this rule is an Error, so a skill with a blank or duplicate name counts as
            // invalid.
            ValidationRules.AddRule(NameValidation, new RuleArgs(Properties.Name, RuleSeverity.Error));
        }

        static private Boolean NameValidation(Object target, RuleArgs e)
        {
            Boolean result = true;
            Skill lSkill = (Skill)target;

            // A null, empty or whitespace-only name fails this check; any other name goes on to
            // the uniqueness scan.
            if (lSkill.Name == null || lSkill.Name.Trim().Length == 0)
            {
                e.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorNameRequired;
                result = false;
            }
            else
            {
                // Each run reads every stored skill, so the cost grows with the size of the table.
                foreach (IEntity lEntity in new SkillCollection().Load())
                {
                    // The matching ID is skipped so a saved skill never clashes with itself. For
                    // example, a new skill "agent" fails when a different skill is stored as
                    // "Agent". Names are not trimmed here, so "agent " and "Agent" are treated as
                    // different.
                    if (lSkill.ID != lEntity.ID && String.Equals(lSkill.Name, lEntity.Name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        e.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorNameMustBeUnique;
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }
        #endregion
    }
}
