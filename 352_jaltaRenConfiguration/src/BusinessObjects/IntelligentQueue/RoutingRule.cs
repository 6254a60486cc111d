/*
 * Represents one routing rule row: a rule type, a value with its display text, an operator, a
 * sequence number and the parent rule it belongs to through FKRule. The static constructor sets
 * the table, maps the base Name and ID fields through Properties.Initialize and registers integer
 * converters for the two enum properties. LoadFields reads a query result into the properties and
 * AdditionalParams writes them back out as parameters, both keyed by the PropertyInfo entries of
 * the nested Properties class. The IGroupedByGuid members expose ID, SequenceNumber and Operator
 * so a grouping collection can order the rules and join them.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
    /// <summary>
    /// A business object representing a routing rule.
    /// </summary>
    [Serializable]
    public class RoutingRule : Entity<RoutingRule>, IGroupedByGuid<RuleOperators>
    {
        #region Attributes

        /// <summary>
        /// Backing fields for the bindable properties; in this class each one is written only
        /// through SetPropertyValue.
        /// </summary>
        private RuleTypes m_type;
        private string m_value;
        private string m_displayValue;
        private Guid m_fkRule;
        private RuleOperators m_operator;
        private int m_SequenceNumber;
        #endregion Attributes

        #region Constructors

        /// <summary>
        /// Supports the Client Factory
        /// </summary>
        static RoutingRule()
        {
            // The table name and the base field mapping are set here, once per type, before any
            // instance loads or saves.
            SetTableName("tblConfig_VWM_Rules_RoutingRules");
            Properties.Initialize();

            // Register Property Converters
            PropertyConverter lPropertyConverter = PropertyConverter.GetInstance();
            // Type and Operator are stored as integers; the converters cast in both directions, so
            // a stored number with no named member still converts to an enum value.
            lPropertyConverter.Register(Properties.Type, delegate(RuleTypes aType) { return (int)aType; }, delegate(int aInt) { return (RuleTypes)aInt; });
            lPropertyConverter.Register(Properties.Operator, delegate(RuleOperators aOperator) { return (int)aOperator; }, delegate(int aInt) { return (RuleOperators)aInt; });
        }

        /// <summary>
        /// Each read builds a new, separate instance rather than returning a shared one.
        /// </summary>
        public static RoutingRule EmptyRoutingRule
        {
            get
            {
                RoutingRule lRoutingRule = new RoutingRule();
                return lRoutingRule;
            }
        }

        public RoutingRule() : base() { }

        public RoutingRule(Guid id) : base(id) { }

        /// <summary>
        /// Builds a rule from a query result row through the base constructor.
        /// </summary>
        public RoutingRule(IQueryResult result, bool isChild) : base(result, isChild) { }

        #endregion Constructors

        #region Bindables

        [PropertyMetadata("Type", FieldType=typeof(int))]
        public RuleTypes Type
        {
            get { return m_type; }
            set
            {
                // Assigning the same type returns before anything changes, so Value and
                // DisplayValue are kept.
                if (m_type == value) return;
                SetPropertyValue(ref m_type, value, "Type");
                // A real type change resets Value and DisplayValue to empty strings, so they must
                // be set again after the type; until then the empty Value fails the
                // required-string rule.
                SetPropertyValue(ref m_value, string.Empty, "Value");
                SetPropertyValue(ref m_displayValue, string.Empty, "DisplayValue");
            }
        }

        [PropertyMetadata("Value")]
        public string Value
        {
            get { return m_value; }
            set { SetPropertyValue(ref m_value, value, "Value"); }
        }

        [PropertyMetadata("DisplayValue")]
        public string DisplayValue
        {
            get { return m_displayValue; }
            set { SetPropertyValue(ref m_displayValue, value, "DisplayValue"); }
        }

        [PropertyMetadata("SequenceNumber")]
        public int SequenceNumber
        {
            get { return m_SequenceNumber; }
            set { SetPropertyValue(ref m_SequenceNumber, value, "SequenceNumber"); }
        }

        [PropertyMetadata("Operator", FieldType = typeof(int))]
        public RuleOperators Operator
        {
            get { return m_operator; }
            set { SetPropertyValue(ref m_operator, value, "Operator"); }
        }

        [PropertyMetadata("FKRule")]
        public Guid FKRule
        {
            get { return m_fkRule; }
            set { SetPropertyValue(ref m_fkRule, value, "FKRule"); }
        }


        /// <summary>
        /// Provides access to the rule's name.
        /// </summary>
        [PropertyMetadata("")]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }
        #endregion Bindables

        #region Overrides

        /// <summary>
        /// The values supplied for the constraint check are the table name and the rule Name.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { TableName, this.Name };
        }

        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // Type is loaded before Value and DisplayValue because its setter clears both on a
            // change; loading it afterwards would wipe the values just read.
            Type = aQueryResult.GetField<RuleTypes>(Properties.Type);
            Value = aQueryResult.GetField<string>(Properties.Value);
            DisplayValue = aQueryResult.GetField<string>(Properties.DisplayValue);
            FKRule = aQueryResult.GetField<Guid>(Properties.FKRule);
            Operator = aQueryResult.GetField<RuleOperators>(Properties.Operator);
            SequenceNumber = aQueryResult.GetField<int>(Properties.SequenceNumber);
        }

        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            // Each property is added as a parameter under its PropertyInfo, matching the fields
            // read in LoadFields.
            AddParamTo(aParams, Properties.Type, Type);
            AddParamTo(aParams, Properties.Value, Value);
            AddParamTo(aParams, Properties.DisplayValue, DisplayValue);
            AddParamTo(aParams, Properties.FKRule, FKRule);
            AddParamTo(aParams, Properties.Operator, Operator);
            AddParamTo(aParams, Properties.SequenceNumber, SequenceNumber);
        }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            // Value must not be empty (priority 1) and FKRule must not be an empty Guid (priority
            // 2); both are errors, with descriptions built from resource strings.
            this.ValidationRules.AddRule(CommonRules.StringRequired
                , new RuleArgs(Properties.Value.Name, RuleSeverity.Error) { Description = string.Format(Resources.Invalid_EmptyField, Resources.Value) }, 1);

            this.ValidationRules.AddRule(CommonRules.EmptyGuidValdation
                , new RuleArgs(Properties.FKRule, RuleSeverity.Error) { Description = string.Format(Resources.Invalid_NotSelected, Resources.RoutingRule) }, 2);
        }
        #endregion Overrides

        #region Functions

        public void MarkAsClean()
        {
            // Clears the dirty state and marks the object as not new, so it is treated as already
            // stored.
            MarkClean();
            MarkOld();
        }

        #endregion Functions

        #region IGroupedByGuid

        /// <summary>
        /// Satisfying the interface
        /// </summary>
        public Guid GroupingID
        {
            // Groupings are keyed by the rule's own ID, the same key
            // RoutingRuleCollection.ToExpression uses to count parentheses.
            get { return this.ID; }
        }

        /// <summary>
        /// Satisfying the interface
        /// </summary>
        public int OrderedIndex
        {
            // The ordering index is the SequenceNumber itself, so setting it changes the persisted
            // SequenceNumber.
            get { return this.SequenceNumber; }
            set { SequenceNumber = value; }
        }

        /// <summary>
        /// Satisfying the interface
        /// </summary>
        public RuleOperators GroupingData
        {
            // The grouping data is the Operator that ToExpression writes between this rule and the
            // next one.
            get { return this.Operator; }
            set { this.Operator = value; }
        }
        #endregion IGroupedByGuid

        #region Properties
        /// <summary>
        /// Holds the PropertyInfo registrations for RoutingRule; the new modifier hides the
        /// Properties class of the Entity base.
        /// </summary>
        public new static class Properties
        {

            #region Attributes

            /// <summary>
            /// Name-to-PropertyInfo map built lazily by GetAll and guarded by lLookupSync.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            private static object lLookupSync = new object();

            //All of the fields that are available for this business object.
            public static PropertyInfo<RuleTypes> Type = RegisterProperty<RuleTypes>(typeof(RoutingRule), new PropertyInfo<RuleTypes>("Type", "Type", default(RuleTypes)) { FieldName = "Type", FieldType = typeof(int) });
            /// <summary>
            /// Each registration gives the property name, a display label and the column in
            /// FieldName; Type and Operator use an int FieldType because they are stored through
            /// the converters registered above.
            /// </summary>
            public static PropertyInfo<string> Value = RegisterProperty<string>(typeof(RoutingRule), new PropertyInfo<string>("Value", Resources.Value, string.Empty) { FieldName = "Value", FieldType = typeof(string) });
            public static PropertyInfo<string> DisplayValue = RegisterProperty<string>(typeof(RoutingRule), new PropertyInfo<string>("DisplayValue", "DisplayValue", string.Empty) { FieldName = "DisplayValue", FieldType = typeof(string) });
            public static PropertyInfo<int> SequenceNumber = RegisterProperty<int>(typeof(RoutingRule), new PropertyInfo<int>("SequenceNumber", "SequenceNumber", 0) { FieldName = "SequenceNumber", FieldType = typeof(int) });
            public static PropertyInfo<RuleOperators> Operator = RegisterProperty<RuleOperators>(typeof(RoutingRule), new PropertyInfo<RuleOperators>("Operator", "Operator", default(RuleOperators)) { FieldName = "Operator", FieldType = typeof(int) });
            public static PropertyInfo<Guid> FKRule = RegisterProperty<Guid>(typeof(RoutingRule), new PropertyInfo<Guid>("FKRule", "FKRule") { FieldName = "FKRule", FieldType = typeof(Guid) });

            /// <summary>
            /// Name and SiteRefId have an empty FieldName, so neither is tied to a column of this
            /// table; ID maps to the Pkey column.
            /// </summary>
            public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(RoutingRule), new PropertyInfo<string>("Name", Resources.Name, string.Empty) { FieldName = "", FieldType = typeof(string) });
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(RoutingRule), new PropertyInfo<Guid>("ID", "ID") { FieldName = "Pkey", FieldType = typeof(Guid) });
            /// <summary>
            /// The audit properties map to the CreatedOn, ModifiedOn, CreatedBy and ModifiedBy
            /// columns.
            /// </summary>
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(RoutingRule), new PropertyInfo<DateTime>("Created", Resources.Created) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(RoutingRule), new PropertyInfo<DateTime>("LastModified", Resources.LastModified) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(RoutingRule), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(RoutingRule), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(RoutingRule), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId) { FieldName = "", FieldType = typeof(Guid) });
            #endregion Attributes

            #region Constructor

            private static RoutingRule mLocal;
            private static readonly object sync = new object();

            /// <summary>
            /// An instance made on first use, used only to reach the field manager's registered
            /// properties in GetAll.
            /// </summary>
            private static RoutingRule Local
            {
                get
                {
                    if (mLocal == null)
                        lock (sync)
                            mLocal = new RoutingRule();
                    return mLocal;
                }
            }



            /// <summary>
            /// This method is used internally by the business object in order to map the "static" base Name and ID fields
            /// to the fields of this table, which can occur during object polymorphism.
            /// </summary>
            internal static void Initialize()
            {
                // Copies this table's Name and ID column names onto the base Entity<RoutingRule>
                // properties, so the base's Name and ID point at this table's columns.
                Entity<RoutingRule>.Properties.Name.FieldName = Properties.Name.FieldName;
                Entity<RoutingRule>.Properties.ID.FieldName = Properties.ID.FieldName;
            }
            #endregion Constructor

            #region Methods

            public static IPropertyInfo GetBy(string propertyName)
            {
                // Looks up by property name; a name that was never registered throws
                // KeyNotFoundException from the dictionary indexer.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Get a lookup dictionary of all the registered propertyInfos on the caller's type.
            /// </summary>
            /// <returns></returns>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // The null check and the fill both happen inside the lock, so the map is built
                // once and later calls get the same dictionary.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(delegate(IPropertyInfo aInfo)
                        {
                            // Entries are keyed by Name; if a name repeats, the later registration
                            // wins.
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }

                return mPropInfoLookup;
            }

            #endregion Methods
        }
        #endregion Properties
    }
}
