/*
 * Defines a billing period option entity stored in tblConfig_CA_BillingPeriodOption, with a
 * description, markup, surcharge, recurrence type and two flags. The static constructor sets the
 * table name and runs Properties.Initialize to copy the Name and ID column names onto the generic
 * base entries. It then registers the enum-to-int converter for the recurrence column. Rows come
 * in through LoadFields, which fills the backing fields without raising change notifications, and
 * go out through AdditionalParams, which lists the same six values. The IsPercentage flag drives
 * three write rules, and validation requires Name and Description.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using Csla;
using Csla.Core;
using Csla.Validation;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    [Serializable]
    public class BillingPeriodOption : Entity<BillingPeriodOption>
    {
        #region Datamembers
        /// <summary>
        /// Backing fields for the six columns specific to this table; LoadFields writes them
        /// directly, while the public setters go through a change check.
        /// </summary>
        private string m_description;
        private decimal m_simplePercentMarkup;
        private decimal m_surchargeAmount;
        private ReOccuranceType m_reoccurrance;
        private bool m_ispercentage;
        private bool m_applytoSubtotal;
        #endregion

        #region Properties
        /// <summary>
        /// The column holds an int, so the metadata declares FieldType int while the property
        /// exposes the enum; the converter registered in the static constructor maps between the
        /// two.
        /// </summary>
        [PropertyMetadata("ReOccuranceType", FieldType = typeof(int))]
        public ReOccuranceType ReOccurrance
        {
            get { return m_reoccurrance; }
            // Each setter assigns and calls PropertyHasChanged only when the new value differs, so
            // setting an equal value raises no change notification.
            set { if (m_reoccurrance != value) { m_reoccurrance = value; PropertyHasChanged("ReOccurrance"); } }
        }

        [PropertyMetadata("SurchargeAmount")]
        public decimal SurchargeAmount
        {
            get { return m_surchargeAmount; }
            set { if (m_surchargeAmount != value) { m_surchargeAmount = value; PropertyHasChanged("SurchargeAmount"); } }
        }

        [PropertyMetadata("SimplePercentMarkup")]
        public decimal SimplePercentMarkup
        {
            get { return m_simplePercentMarkup; }
            set { if (m_simplePercentMarkup != value) { m_simplePercentMarkup = value; PropertyHasChanged("SimplePercentMarkup"); } }
        }

        [PropertyMetadata("Description")]
        public string Description
        {
            get { return m_description; }
            set { if (m_description != value) { m_description = value; PropertyHasChanged("Description"); } }
        }

        [PropertyMetadata("IsPercentage")]
        public bool IsPercentage
        {
            get { return m_ispercentage; }
            set { if (m_ispercentage != value) { m_ispercentage = value; PropertyHasChanged("IsPercentage"); } }
        }
        [PropertyMetadata("ApplyToSubtotal")]
        public bool ApplyToSubtotal
        {
            get { return m_applytoSubtotal; }
            set { if (m_applytoSubtotal != value) { m_applytoSubtotal = value; PropertyHasChanged("ApplyToSubtotal"); } }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Order matters here: the table name is set first, then Initialize copies column names
        /// onto the base entries, and only then is the converter bound to Properties.ReOccurrance.
        /// </summary>
        static BillingPeriodOption()
        {
            SetTableName("tblConfig_CA_BillingPeriodOption");
            Properties.Initialize();
            // Two-way mapping for the recurrence column: the enum is cast to its int value one way
            // and the int cast back to ReOccuranceType the other.
            PropertyConverter.GetInstance().Register<ReOccuranceType, int>
                (Properties.ReOccurrance, aRecurrenceType => (int)aRecurrenceType, aInt => (ReOccuranceType)aInt);
        }

        /// <summary>
        /// Returns a new instance on every call, never a shared one, so callers may change the
        /// result freely.
        /// </summary>
        public static BillingPeriodOption Empty
        {
            get { return new BillingPeriodOption(); }
        }

        /// <summary>
        /// Private so outside code gets a blank instance only through Empty; the nested Properties
        /// class also uses it to build its Local instance.
        /// </summary>
        private BillingPeriodOption() { }

        internal BillingPeriodOption(Guid id) : base(id) { }

        public BillingPeriodOption(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }
        #endregion

        #region Business Rules

        /// <summary>
        /// The base rules are added first, then three rules that all read IsPercentage, so changing
        /// that flag changes the result of all three.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();

            AddCanWriteRule("ApplyToSubtotal", IsApplyTosubtotalReadOnly);
            AddCanWriteRule("SurchargeAmount", IsSurchargeReadOnly);
            AddCanWriteRule("SimplePercentMarkup", IsSimplePercentMarkupReadOnly);
        }

        /// <summary>
        /// Returns true when IsPercentage is false, the opposite of the two rules below, so the
        /// surcharge and the markup and subtotal properties always get opposite results from the
        /// same flag.
        /// </summary>
        private static bool IsSurchargeReadOnly(BillingPeriodOption aBillingPeriod, RuleArgs aArgs)
        {
            return !aBillingPeriod.IsPercentage;
        }

        /// <summary>
        /// Same result as the subtotal rule below: true exactly when IsPercentage is true.
        /// </summary>
        private static bool IsSimplePercentMarkupReadOnly(BillingPeriodOption aBillingPeriod, RuleArgs aArgs)
        {
            return aBillingPeriod.IsPercentage;
        }

        private static bool IsApplyTosubtotalReadOnly(BillingPeriodOption aBillingPeriod, RuleArgs aArgs)
        {
            return aBillingPeriod.IsPercentage;
        }

        /// <summary>
        /// The trailing numbers are the rule priorities, with the Name check at 1 and the
        /// Description check at 2.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(Util.CommonRules.StringRequired,
                new RuleArgs("Name", RuleSeverity.Error)
                {
                    Description = Resources.ErrorEmptyName
                }, 1);

            // The message is built by inserting the localized Description label into the
            // Invalid_EmptyField format.
            ValidationRules.AddRule(Util.CommonRules.StringRequired,
                new RuleArgs("Description", RuleSeverity.Error)
                {
                    Description = string.Format(Resources.Invalid_EmptyField, Resources.Description)
                }, 2);
        }
        #endregion

        #region Overridden Implementation
        /// <summary>
        /// Returns two values, the table name and then the current Name, so any two options with
        /// the same name yield the same pair.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { TableName, Name };
        }

        /// <summary>
        /// Reads only the six columns specific to this table, straight into the backing fields, so
        /// loading a row raises no PropertyHasChanged calls; Name and ID are not read here.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            m_description = aQueryResult.GetField<string>(Properties.Description);
            m_simplePercentMarkup = aQueryResult.GetField<decimal>(Properties.SimplePercentMarkup);
            m_surchargeAmount = aQueryResult.GetField<decimal>(Properties.SurchargeAmount);
            // The row value is requested as ReOccuranceType even though the column is declared as
            // int.
            m_reoccurrance = aQueryResult.GetField<ReOccuranceType>(Properties.ReOccurrance);
            m_ispercentage = aQueryResult.GetField<bool>(Properties.IsPercentage);
            m_applytoSubtotal = aQueryResult.GetField<bool>(Properties.ApplyToSubtotal);
        }

        /// <summary>
        /// Lists the same six properties as LoadFields; when a column is added, this method,
        /// LoadFields and the registrations below must all change together.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.Description, Description);
            AddParamTo(aParams, Properties.SimplePercentMarkup, SimplePercentMarkup);
            AddParamTo(aParams, Properties.SurchargeAmount, SurchargeAmount);
            AddParamTo(aParams, Properties.ReOccurrance, ReOccurrance);
            AddParamTo(aParams, Properties.IsPercentage, IsPercentage);
            AddParamTo(aParams, Properties.ApplyToSubtotal, ApplyToSubtotal);
        }
        #endregion

        /// <summary>
        /// Registers the property metadata for this entity, including the database column name and
        /// type for each property, and offers lookup by property name.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Lazily creates one instance through the private constructor under the sync lock;
            /// GetAll reads its FieldManager to list the registered properties.
            /// </summary>
            private static BillingPeriodOption Local { get { if (local == null) lock (sync) local = new BillingPeriodOption(); return local; } }

            /// <summary>
            /// Copies the column names registered here onto the generic base's Name and ID entries;
            /// for example, the base ID entry gets the column name Pkey.
            /// </summary>
            internal static void Initialize()
            {
                Entity<BillingPeriodOption>.Properties.Name.FieldName = Name.FieldName;
                Entity<BillingPeriodOption>.Properties.ID.FieldName = ID.FieldName;

            }

            /// <summary>
            /// Returns a single property by it's name.
            /// </summary>
            /// <param name="propertyName"></param>
            /// <returns></returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // Uses the Dictionary indexer, so an unknown name throws KeyNotFoundException
                // rather than returning null.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Returns all properties of this object in a lookup by property name.
            /// </summary>
            /// <returns>prop.name,prop</returns>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // The dictionary is built only once, under lLookupSync; later calls return the
                // same instance.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Entries are keyed by property name, so if two registrations share a
                        // name, the later one overwrites the earlier one.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }


                return mPropInfoLookup;
            }

            /// <summary>
            /// The cached lookup, the lazy instance and their two lock objects; each lock object
            /// guards only its own lazy value.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            private static BillingPeriodOption local;
            private static readonly object sync = new object();
            private static readonly object lLookupSync = new object();

            /// <summary>
            /// Defaults to ReOccuranceType.Flat, and the column is named ReOccuranceType with type
            /// int, so the property name and the column name differ.
            /// </summary>
            public static PropertyInfo<ReOccuranceType> ReOccurrance =
            RegisterProperty<ReOccuranceType>(
                typeof(BillingPeriodOption),
                new PropertyInfo<ReOccuranceType>(
                    "ReOccurrance",
                    Resources.ReOccurrance,
                    ReOccuranceType.Flat,
                    RelationshipTypes.PrivateField)
                { FieldName = "ReOccuranceType", FieldType = typeof(int) });

            /// <summary>
            /// Each registration pairs a property name with a localized display name from
            /// Resources, a default value, and a column name and type; here the column name matches
            /// the property name.
            /// </summary>
            public static PropertyInfo<decimal> SurchargeAmount =
            RegisterProperty<decimal>(
                typeof(BillingPeriodOption),
                new PropertyInfo<decimal>(
                    "SurchargeAmount",
                    Resources.SurchargeAmount,
                    default(decimal),
                    RelationshipTypes.PrivateField)
                { FieldName = "SurchargeAmount", FieldType = typeof(decimal) });

            public static PropertyInfo<decimal> SimplePercentMarkup =
            RegisterProperty<decimal>(
                typeof(BillingPeriodOption),
                new PropertyInfo<decimal>(
                    "SimplePercentMarkup",
                    Resources.SimplePercentMarkup,
                    default(decimal),
                    RelationshipTypes.PrivateField)
                { FieldName = "SimplePercentMarkup", FieldType = typeof(decimal) });

            public static PropertyInfo<string> Description =
            RegisterProperty<string>(
                typeof(BillingPeriodOption),
                new PropertyInfo<string>(
                    "Description",
                    Resources.Description,
                    string.Empty,
                    RelationshipTypes.PrivateField)
                { FieldName = "Description", FieldType = typeof(string) });

            public static PropertyInfo<bool> IsPercentage =
            RegisterProperty<bool>(
                typeof(BillingPeriodOption),
                new PropertyInfo<bool>(
                    "IsPercentage",
                    Resources.IsPercentage,
                    false,
                    RelationshipTypes.PrivateField)
                { FieldName = "IsPercentage", FieldType = typeof(bool) });

            public static PropertyInfo<bool> ApplyToSubtotal =
            RegisterProperty<bool>(
                typeof(BillingPeriodOption),
                new PropertyInfo<bool>(
                    "ApplyToSubtotal",
                    Resources.ApplyToSubtotal,
                    false,
                    RelationshipTypes.PrivateField)
                { FieldName = "ApplyToSubtotal", FieldType = typeof(bool) });

            /// <summary>
            /// The key property is stored in the column Pkey, which Initialize also copies onto the
            /// base ID entry.
            /// </summary>
            public static PropertyInfo<Guid> ID =
            RegisterProperty<Guid>(
                typeof(BillingPeriodOption),
                new PropertyInfo<Guid>(
                    "ID",
                    "ID",
                    default(Guid),
                    RelationshipTypes.PrivateField)
                { FieldName = "Pkey", FieldType = typeof(Guid) });

            public static PropertyInfo<string> Name =
            RegisterProperty<string>(
                typeof(BillingPeriodOption),
                new PropertyInfo<string>(
                    "Name",
                    Resources.Name,
                    string.Empty,
                    RelationshipTypes.PrivateField)
                { FieldName = "Name", FieldType = typeof(string) });

            /// <summary>
            /// The audit properties use different column names from their property names: Created
            /// maps to CreatedOn, LastModified to ModifiedOn and LastModifiedBy to ModifiedBy.
            /// </summary>
            public static PropertyInfo<DateTime> Created =
            RegisterProperty<DateTime>(
                typeof(BillingPeriodOption),
                new PropertyInfo<DateTime>(
                    "Created",
                    Resources.Created,
                    default(DateTime),
                    RelationshipTypes.PrivateField)
                { FieldName = "CreatedOn", FieldType = typeof(DateTime) });

            public static PropertyInfo<DateTime> LastModified =
            RegisterProperty<DateTime>(
                typeof(BillingPeriodOption),
                new PropertyInfo<DateTime>(
                    "LastModified",
                    Resources.LastModified,
                    default(DateTime),
                    RelationshipTypes.PrivateField)
                { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });

            public static PropertyInfo<string> CreatedBy =
            RegisterProperty<string>(
                typeof(BillingPeriodOption),
                new PropertyInfo<string>(
                    "CreatedBy",
                    Resources.CreatedBy,
                    string.Empty,
                    RelationshipTypes.PrivateField)
                { FieldName = "CreatedBy", FieldType = typeof(string) });

            public static PropertyInfo<string> LastModifiedBy =
            RegisterProperty<string>(
                typeof(BillingPeriodOption),
                new PropertyInfo<string>(
                    "LastModifiedBy",
                    Resources.LastModifiedBy,
                    string.Empty,
                    RelationshipTypes.PrivateField)
                { FieldName = "ModifiedBy", FieldType = typeof(string) });

            public static PropertyInfo<Guid> SiteRefId =
            RegisterProperty<Guid>(
                typeof(BillingPeriodOption),
                new PropertyInfo<Guid>(
                    "SiteRefId",
                    Resources.SiteRefId,
                    default(Guid),
                    RelationshipTypes.PrivateField)
                { FieldName = "", FieldType = typeof(Guid) });

        }
    }
}
