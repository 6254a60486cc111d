/*
 * Defines an entity for a warning reason stored in tblConfig_WarningReason, together with its
 * collection. The static constructor sets the table name and device type, then copies the Name and
 * Pkey column names into the base entity's Name and ID metadata. The nested Properties class
 * registers the property metadata and builds, on first request, a name-keyed lookup of it from a
 * cached private instance. A name is required, and a name longer than 255 characters draws only a
 * warning. The collection loads from a data reader and shares the entity's table name.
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
    public class WarningReason : Entity<WarningReason>
    {
        private static readonly ResourceManager mResources = jaltaRen.Configuration.Properties.Resources.ResourceManager;

        /// <summary>
        /// Properties.Initialize first forces the nested class's static fields to register, so
        /// Name.FieldName and ID.FieldName are already set when they are copied.
        /// </summary>
        static WarningReason()
        {
            WarningReason.SetTableName("tblConfig_WarningReason");
            WarningReason.mDeviceType = DeviceTypes.WarningReason;
            Properties.Initialize();
        }

        private WarningReason() { /* require use of factory methods */ }

        internal WarningReason(Guid id) : base(id) { }

        public WarningReason(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        #region + Static Props +

        /// <summary>
        /// Returns a new object on every read, built through the private constructor.
        /// </summary>
        public static WarningReason EmptyWarningReason
        {
            get { return new WarningReason(); }
        }

        #endregion

        #region + Props +

        public bool CreatingDefault { get; set; }

        #endregion

        #region + IEntity Props +

        /// <summary>
        /// The getter passes the stored text through the resource manager, so callers may see a
        /// translation. The setter stores an empty string instead of null, and the required rule
        /// then flags it.
        /// </summary>
        [PropertyMetadata("Name")]
        public override string Name { get { return Util.ResourceUtil.GetTranslatedString(mResources, base.Name); } set { base.Name = value ?? string.Empty; } }
        #endregion

        #region + Business Rules +

        /// <summary>
        /// The required rule is an error, but the 255-character limit is registered as a warning.
        /// Example: "" fails rule 1 and makes the object invalid. A 256-character name breaks only
        /// rule 2, which reports the problem but leaves the object valid. No minimum length
        /// applies.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs(
                Properties.Name, RuleSeverity.Error) { Description = string.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name) }, 1);

            Dictionary<string, object> lParams = new Dictionary<string, object> { { "MaxLength", 255 } };
            this.ValidationRules.AddRule(CommonRules.StringMaxLength, new DecoratedRuleArgs(Properties.Name, RuleSeverity.Warning, lParams)
            { Description = string.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorNameMaxLength255, jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name) }, 2);
        }
        #endregion

        #region + Overrides +

        /// <summary>
        /// Returns the table name and the Name as read through the translating getter, for the base
        /// class to use.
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
        /// No fields beyond the base's are loaded, and no parameters are added.
        /// </summary>
        protected override void LoadFields(IQueryResult queryResult){}

        protected override void AdditionalParams(IDictionary<string, object> parameters){}

        /// <summary>
        /// The cast throws InvalidCastException if the base copy is some other type, and callers
        /// still receive an IEntity.
        /// </summary>
        public override IEntity Copy()
        {
            return (WarningReason)base.Copy();
        }

        #endregion

        #region + Authorization +
        /// <summary>
        /// CreatedBy is the only property given a write rule, and that rule is CommonRules.Deny.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            this.AddCanWriteRule(Properties.CreatedBy, CommonRules.Deny<WarningReason>);
        }

        /// <summary>
        /// Produces a handler that returns whether the warning reason is new; its rule arguments
        /// are ignored.
        /// </summary>
        private static RuleHandler<WarningReason, RuleArgs> IsWarningReasonNew()
        {
            return (warningReason, args) => warningReason.IsNew;
        }
        #endregion


        public static class Properties
        {
            #region + Props +

            private static WarningReason local = null;
            private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup = null;
            private static object sync = new object();
            private static object lLookupSync = new object();
            #endregion

            #region + Declaration Local Props +

            /// <summary>
            /// Created on first read under the sync lock and kept afterwards. GetAll uses it solely
            /// to list the registered properties through its FieldManager.
            /// </summary>
            private static WarningReason Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new WarningReason();
                        }
                    }
                    return local;
                }
            }
            #endregion

            #region + Props +
            /// <summary>
            /// Maps to the Name column; Initialize copies this onto the base entity's Name
            /// metadata.
            /// </summary>
            public static Csla.PropertyInfo<string> Name = RegisterProperty<string>(typeof(WarningReason), new Csla.PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty)
            {
                FieldName = "Name",
                FieldType = typeof(string)
            });

            public static Csla.PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(WarningReason), new Csla.PropertyInfo<Guid>("ID", "ID", new Guid())
            {
                FieldName = "Pkey",
                FieldType = typeof(Guid)
            });

            public static Csla.PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(WarningReason), new Csla.PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, new DateTime())
            {
                FieldName = "CreatedOn",
                FieldType = typeof(DateTime)
            });

            public static Csla.PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(WarningReason), new Csla.PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, new DateTime())
            {
                FieldName = "ModifiedOn",
                FieldType = typeof(DateTime)
            });

            public static Csla.PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(WarningReason), new Csla.PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, String.Empty)
            {
                FieldName = "CreatedBy",
                FieldType = typeof(string)
            });

            public static Csla.PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(WarningReason), new Csla.PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, String.Empty)
            {
                FieldName = "ModifiedBy",
                FieldType = typeof(string)
            });

            public static Csla.PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(WarningReason), new Csla.PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, new Guid())
            {
                FieldName = "",
                FieldType = typeof(Guid)
            });
                        #endregion

            /// <summary>
            /// Overwrites the base entity's Name and ID field names with Name and Pkey, so the
            /// inherited properties carry this table's column names.
            /// </summary>
            internal static void Initialize()
            {
                Entity<WarningReason>.Properties.Name.FieldName = Name.FieldName;
                Entity<WarningReason>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Indexes the shared lookup directly, so an unknown property name raises
            /// KeyNotFoundException.
            /// </summary>
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                return Properties.GetAll()[propertyName];
            }

            /// <summary>
            /// Built once under lLookupSync by walking Local's registered properties and keying
            /// each by its Name, with later duplicates overwriting earlier ones. Every call returns
            /// that same dictionary instance.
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
    public class WarningReasonCollection : EntityCollection<WarningReasonCollection, WarningReason>
    {
        /// <summary>
        /// An internal factory over the private constructor, which hands the reader to the base
        /// collection.
        /// </summary>
        internal static WarningReasonCollection Get(IDataReader aDataReader)
        {
            return new WarningReasonCollection(aDataReader);
        }

        public WarningReasonCollection()
        { }

        private WarningReasonCollection(IDataReader aDataReader):base(aDataReader)
        { }

        #region + PrimaryKey +
        /// <summary>
        /// Returns the table name set by WarningReason's static constructor.
        /// </summary>
        protected override string TableName
        {
            get { return WarningReason.TableName; }
        }
        #endregion 
    }
}
