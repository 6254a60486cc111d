/*
 * Defines an entity for a scoring stop term stored in tblConfig_ScoringStopTerm, together with its
 * collection. The static constructor fixes the table name and device type. It then copies the Term
 * and Pkey column names into the base entity's Name and ID property metadata. The nested
 * Properties class registers the property metadata. It also builds, on first request, a name-keyed
 * lookup of that metadata from a cached private instance. Validation keeps the term between 3 and
 * 255 characters, and the collection reads rows from a data reader and uses the entity's table
 * name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Resources;

using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
    [Serializable]
    public class ScoringStopTerm : Entity<ScoringStopTerm>
    {
        private static readonly ResourceManager mResources = jaltaRen.Configuration.Properties.Resources.ResourceManager;

        /// <summary>
        /// Runs once, before the type is first used. Calling Properties.Initialize touches the
        /// nested class, which registers all its PropertyInfo fields before their FieldName values
        /// are copied into the base metadata.
        /// </summary>
        static ScoringStopTerm()
        {
            ScoringStopTerm.SetTableName("tblConfig_ScoringStopTerm");
            ScoringStopTerm.mDeviceType = DeviceTypes.ScoringStopTerm;
            Properties.Initialize();
        }

        private ScoringStopTerm() { /* require use of factory methods */ }

        internal ScoringStopTerm(Guid id) : base(id) { }

        public ScoringStopTerm(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        #region + Static Props +

        /// <summary>
        /// Each read builds a fresh instance through the private constructor, and nothing is cached
        /// between callers.
        /// </summary>
        public static ScoringStopTerm EmptyScoringStopTerm
        {
            get { return new ScoringStopTerm(); }
        }

        #endregion

        #region + Props +

        public bool CreatingDefault { get; set; }

        #endregion

        #region + IEntity Props +

        /// <summary>
        /// Reads pass the stored text through the resource manager, so the value returned may be a
        /// translation rather than the raw value. Writes turn null into an empty string, so the
        /// required rule sees empty text rather than null.
        /// </summary>
        [PropertyMetadata("Term")]
        public override string Name { get { return Util.ResourceUtil.GetTranslatedString(mResources, base.Name); } set { base.Name = value ?? string.Empty; } }
        #endregion

        #region + Business Rules +

        /// <summary>
        /// The trailing numbers set rule priority. For example, an empty term fails the required
        /// rule. "ab" passes that rule but fails the 3-character minimum, and a 256-character term
        /// fails the 255 maximum. All three rules have Error severity, so any one of them makes the
        /// object invalid.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs(
                Properties.Name, RuleSeverity.Error) { Description = string.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.Term) }, 1);
            this.ValidationRules.AddRule(CommonRules.StringMaxLength, new DecoratedRuleArgs(Properties.Name, RuleSeverity.Error, new Dictionary<string, object> { { "MaxLength", 255 } })
            { Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorTermMaxLength255 }, 2);
            this.ValidationRules.AddRule(CommonRules.StringMinLength, new DecoratedRuleArgs(Properties.Name, RuleSeverity.Error, new Dictionary<string, object> { { "MinLength", 3 } })
            { Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorTermMinLength3 }, 3);
        }
        #endregion

        #region + Overrides +

        /// <summary>
        /// this.Name goes through the translating getter, so the value returned with the table name
        /// is the possibly translated term, not necessarily the stored one.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[]
            {
                TableName,
                this.Name,
            };
        }

        /// <summary>
        /// Left empty, so no fields are read beyond what the base class loads and no parameters are
        /// added to the base's set.
        /// </summary>
        protected override void LoadFields(IQueryResult queryResult){}

        protected override void AdditionalParams(IDictionary<string, object> parameters){}

        /// <summary>
        /// The cast throws if the base copy is not a ScoringStopTerm, and the result is still
        /// returned typed as IEntity.
        /// </summary>
        public override IEntity Copy()
        {
            return (ScoringStopTerm)base.Copy();
        }

        #endregion

        #region + Authorization +
        /// <summary>
        /// Registers CommonRules.Deny as the write rule for CreatedBy, which is the only property
        /// given a write rule here.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            this.AddCanWriteRule(Properties.CreatedBy, CommonRules.Deny<ScoringStopTerm>);
        }

        /// <summary>
        /// Builds a rule handler that reports whether the given stop term is still new; the rule
        /// arguments are ignored.
        /// </summary>
        private static RuleHandler<ScoringStopTerm, RuleArgs> IsScoringStopTermNew()
        {
            return (scoringStopTerm, args) => scoringStopTerm.IsNew;
        }
        #endregion


        public static class Properties
        {
            #region + Props +

            private static ScoringStopTerm local = null;
            private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup = null;
            private static object sync = new object();
            private static object lLookupSync = new object();
            #endregion

            #region + Declaration Local Props +

            /// <summary>
            /// Created on first access inside the sync lock and then kept for the life of the
            /// process. GetAll uses it solely to reach the registered properties through its
            /// FieldManager.
            /// </summary>
            private static ScoringStopTerm Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new ScoringStopTerm();
                        }
                    }
                    return local;
                }
            }
            #endregion

            #region + Props +
            /// <summary>
            /// Stored in the Term column; Initialize copies this column name onto the base entity's
            /// Name metadata.
            /// </summary>
            public static Csla.PropertyInfo<string> Name = RegisterProperty<string>(typeof(ScoringStopTerm), new Csla.PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Term, string.Empty)
            {
                FieldName = "Term",
                FieldType = typeof(string)
            });

            public static Csla.PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(ScoringStopTerm), new Csla.PropertyInfo<Guid>("ID", "ID", new Guid())
            {
                FieldName = "Pkey",
                FieldType = typeof(Guid)
            });

            public static Csla.PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(ScoringStopTerm), new Csla.PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, new DateTime())
            {
                FieldName = "CreatedOn",
                FieldType = typeof(DateTime)
            });

            public static Csla.PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(ScoringStopTerm), new Csla.PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, new DateTime())
            {
                FieldName = "ModifiedOn",
                FieldType = typeof(DateTime)
            });

            public static Csla.PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(ScoringStopTerm), new Csla.PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, String.Empty)
            {
                FieldName = "CreatedBy",
                FieldType = typeof(string)
            });

            public static Csla.PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(ScoringStopTerm), new Csla.PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, String.Empty)
            {
                FieldName = "ModifiedBy",
                FieldType = typeof(string)
            });

            public static Csla.PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(ScoringStopTerm), new Csla.PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, new Guid())
            {
                FieldName = "",
                FieldType = typeof(Guid)
            });
                        #endregion

            internal static void Initialize()
            {
                Entity<ScoringStopTerm>.Properties.Name.FieldName = Name.FieldName;
                Entity<ScoringStopTerm>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Indexes the dictionary directly, so a name that was never registered raises
            /// KeyNotFoundException.
            /// </summary>
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                return Properties.GetAll()[propertyName];
            }

            /// <summary>
            /// The lookup is built once, under lLookupSync, from the registered properties of the
            /// cached Local instance and keyed by property name. A later property with the same
            /// name replaces an earlier one. Every caller gets the same dictionary instance, so a
            /// change made by one caller is seen by all.
            /// </summary>
            public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach((Csla.Core.IPropertyInfo aInfo) => { mPropInfoLookup[aInfo.Name] = aInfo; });
                    }
                }
                return mPropInfoLookup;
            }

        }
    }


    [Serializable]
    public class ScoringStopTermCollection : EntityCollection<ScoringStopTermCollection, ScoringStopTerm>
    {
        /// <summary>
        /// An internal factory that wraps the private constructor, which hands the reader to the
        /// base collection.
        /// </summary>
        internal static ScoringStopTermCollection Get(IDataReader aDataReader)
        {
            return new ScoringStopTermCollection(aDataReader);
        }

        public ScoringStopTermCollection()
        { }

        private ScoringStopTermCollection(IDataReader aDataReader):base(aDataReader)
        { }

        #region + PrimaryKey +
        /// <summary>
        /// Reuses the table name set in ScoringStopTerm's static constructor, so the collection and
        /// its items name the same table.
        /// </summary>
        protected override string TableName
        {
            get { return ScoringStopTerm.TableName; }
        }
        #endregion 
    }
}
