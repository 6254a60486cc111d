/*
 * Holds one callback prioritization rule: a priority number, a rule type and the id of the
 * callback global setting it belongs to, kept in the tblConfig_VWM_CallbackPrioritizationRules
 * table. The static constructor registers that table, copies column names onto the base entity's
 * Name and ID properties and registers an int conversion for the rule type. LoadFields fills three
 * backing fields from a query row, and AdditionalParams hands the same three values back as
 * command parameters. Setting Priority while the rule sits in a
 * CallbackPrioritizationRuleCollection swaps numbers with any sibling already holding the new
 * value, and validation rejects priorities below 1.
 */
using jaltaRen.Configuration.BusinessObjects.Reusable;
using Csla;
using Csla.Core;
using System;
using System.Collections.Generic;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    [Serializable]
    public class CallbackPrioritizationRule : Entity<CallbackPrioritizationRule>, IComparable<CallbackPrioritizationRule>
    {
        /// <summary>
        /// Backing fields for PriorityRule, Priority and CallbackGlobalSettingId; LoadFields writes
        /// them directly, bypassing the setters, so loading raises no change notification and
        /// triggers no priority swap.
        /// </summary>
        private PriorityRuleTypes m_priorityRuleTypes;
        private int m_priority;
        private Guid m_callbackGlobalSetting;

        /// <summary>
        /// Registered property metadata for this type: FieldName gives each property's column and
        /// FieldType its stored type, so PriorityRule is kept as an int in the PriorityType column.
        /// </summary>
        public static class Properties
        {
            private static CallbackPrioritizationRule local;
            static object sync = new object();

            /// <summary>
            /// Instance built with the private constructor only so GetAll can read the registered
            /// properties from its FieldManager; it is created on first access and reused
            /// afterwards.
            /// </summary>
            private static CallbackPrioritizationRule Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new CallbackPrioritizationRule();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// Name-to-property lookup shared by all callers, filled once by GetAll under
            /// lLookupSync and then returned as is.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            static object lLookupSync = new object();

            public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(CallbackPrioritizationRule),
                    new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(string) });


            public static PropertyInfo<Guid> CallbackGlobalSettingId = RegisterProperty<Guid>(typeof(CallbackPrioritizationRule), new PropertyInfo<Guid>("CallbackGlobalSettingId", "CallbackGlobalSettingId", default(Guid), RelationshipTypes.Child) { FieldName = "FKCallbackGlobalSetting", FieldType = typeof(Guid) });
            public static PropertyInfo<int> Priority = RegisterProperty<int>(typeof(CallbackPrioritizationRule), new PropertyInfo<int>("Priority", "Priority", 0, RelationshipTypes.Child) { FieldName = "Priority", FieldType = typeof(int) });
            public static PropertyInfo<PriorityRuleTypes> PriorityRule = RegisterProperty<PriorityRuleTypes>(typeof(CallbackPrioritizationRule), new PropertyInfo<PriorityRuleTypes>("PriorityRule", "PriorityRule", PriorityRuleTypes.CallerPreferredDateTime, RelationshipTypes.Child) { FieldName = "PriorityType", FieldType = typeof(int) });

            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(CallbackPrioritizationRule), new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(CallbackPrioritizationRule), new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime), RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(CallbackPrioritizationRule), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime), RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(CallbackPrioritizationRule),
               new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(CallbackPrioritizationRule),
               new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(CallbackPrioritizationRule),
               new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, default(Guid), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Guid) });
            /// <summary>
            /// Copies this type's column names onto the base
            /// Entity&lt;CallbackPrioritizationRule&gt; properties, so the base entity's ID maps to
            /// Pkey and its Name takes the same FieldName as here; the static constructor calls it
            /// once.
            /// </summary>
            internal static void Initialize()
            {
                Entity<CallbackPrioritizationRule>.Properties.Name.FieldName = Properties.Name.FieldName;
                Entity<CallbackPrioritizationRule>.Properties.ID.FieldName = Properties.ID.FieldName;
            }
            /// <summary>
            /// Indexes the GetAll dictionary, so a name that was never registered throws
            /// KeyNotFoundException.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return Properties.GetAll()[propertyName];
            }
            /// <summary>
            /// On the first call the dictionary is filled from Local's registered properties, keyed
            /// by property name; if two shared a name the later one would overwrite the earlier.
            /// Every later call returns the same dictionary.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Properties.Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                        {
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }

                return mPropInfoLookup;
            }
        }


        /// <summary>
        /// Runs once before the type is first used, in this order: set the table name, copy field
        /// names to the base properties, then register with the shared PropertyConverter a two-way
        /// cast between PriorityRuleTypes and int for PriorityRule.
        /// </summary>
        static CallbackPrioritizationRule()
        {
            SetTableName("tblConfig_VWM_CallbackPrioritizationRules");
            Properties.Initialize();
            jaltaRen.Configuration.BusinessObjects.Util.PropertyConverter.GetInstance().Register<PriorityRuleTypes, int>(Properties.PriorityRule,
                aRule => (int)aRule, aInt => (PriorityRuleTypes)aInt);
        }

        /// <summary>
        /// Private, so outside code creates rules through New; the nested Properties class uses it
        /// to build Local.
        /// </summary>
        CallbackPrioritizationRule() { /* require use of factory method */ }

        internal CallbackPrioritizationRule(Guid id)
            : base(id)
        {

        }

        public CallbackPrioritizationRule(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
        {

        }
        /// <summary>
        /// Returns a new CallbackPrioritizationRule
        /// </summary>
        /// <returns></returns>
        public static CallbackPrioritizationRule New(Guid id)
        {
            // Creation goes through the CSLA data portal with the id as its criteria instead of
            // calling a constructor directly.
            return DataPortal.Create<CallbackPrioritizationRule>(id);
        }
        [PropertyMetadata("")]
        public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }
        [PropertyMetadata("FKCallbackGlobalSetting")]
        public Guid CallbackGlobalSettingId
        {
            get
            {
                return m_callbackGlobalSetting;
            }
            set
            {
                SetPropertyValue(ref m_callbackGlobalSetting, value, "CallbackGlobalSettingId");
            }
        }

        [PropertyMetadata("Priority")]
        public int Priority
        {
            get
            {
                return m_priority;
            }
            // Does nothing unless the value changes. The new value is stored and announced first;
            // then, if the parent is a CallbackPrioritizationRuleCollection, a sibling already
            // holding that number receives the old one, so the two swap. Example: A=1, B=2, C=3;
            // setting A to 3 gives C the value 1 through C's own setter, which finds no other rule
            // with 1 and stops. A rule without such a parent can hold a duplicate unchecked.
            set
            {
                if (!m_priority.Equals(value))
                {
                    int priorityOldValue = m_priority;
                    m_priority = value;
                    PropertyHasChanged("Priority");

                    CallbackPrioritizationRuleCollection parent = Parent as CallbackPrioritizationRuleCollection;
                    if (parent != null)
                    {
                        // Make sure the member of the same parent can't have the same priority.
                        CallbackPrioritizationRule repeatedMember = parent.Find(aMember => aMember != this && aMember.Priority.Equals(value));
                        if (repeatedMember != null)
                        {
                            repeatedMember.Priority = priorityOldValue;
                        }
                    }

                }
            }
        }
        /// <summary>
        /// The column holds an int; the converter registered in the static constructor casts
        /// between it and the enum.
        /// </summary>
        [PropertyMetadata("PriorityType", FieldType = typeof(int))]
        public PriorityRuleTypes PriorityRule
        {
            get
            {
                return m_priorityRuleTypes;
            }
            set
            {
                SetPropertyValue(ref m_priorityRuleTypes, value, "PriorityRule");
            }
        }
        #region IComparable<CallbackPrioritizationRule> Members

        /// <summary>
        /// Compares Priority values only, so an ascending sort puts priority 1 first and two rules
        /// with equal numbers compare as equal.
        /// </summary>
        public int CompareTo(CallbackPrioritizationRule aMember)
        {
            return this.Priority.CompareTo(aMember.Priority);
        }

        #endregion
        /// <summary>
        /// Only Priority, PriorityRule and CallbackGlobalSettingId are added here. Other columns
        /// are left to the base entity.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.Priority, Priority);
            AddParamTo(aParams, Properties.PriorityRule, PriorityRule);
            AddParamTo(aParams, Properties.CallbackGlobalSettingId, CallbackGlobalSettingId);
        }

        /// <summary>
        /// Each value is read through the column named in its Properties entry, e.g. PriorityRule
        /// comes from the PriorityType column.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            m_priority = aQueryResult.GetField<int>(Properties.Priority);
            m_priorityRuleTypes = aQueryResult.GetField<PriorityRuleTypes>(Properties.PriorityRule);
            m_callbackGlobalSetting = aQueryResult.GetField<Guid>(Properties.CallbackGlobalSettingId);
        }
        protected override string[] ConstraintValues()
        {
            return new string[] { };
        }

        protected override void InsertUpdateQueryPreOp(System.Data.IDbCommand aCommand, System.Data.IDbConnection aConnection)
        {
 
        }
        /// <summary>
        /// Priority must be above zero, so the field's default of 0 fails with
        /// Resources.ErrorPriority at error severity; the last argument is the rule's priority
        /// within CSLA's rule ordering.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<CallbackPrioritizationRule, Csla.Validation.RuleArgs>(ValidatePriority, new Csla.Validation.RuleArgs(Properties.Priority.Name, Csla.Validation.RuleSeverity.Error, Resources.ErrorPriority), 2);
        }

        private static bool ValidatePriority(CallbackPrioritizationRule aObj, Csla.Validation.RuleArgs aArgs)
        {
            return aObj.Priority > 0;
        }
    }
}
