/*
 * Defines a rule variable entity that links a rule (FKRule) to a call variable (FKCallVariable)
 * and carries an Action string. The static constructor sets the table name and copies column names
 * to the base registry before first use. LoadFields reads the three custom columns and
 * AdditionalParams writes them back. Both use the descriptors in the nested Properties class, so a
 * column change there affects loading and saving alike. Validation requires both keys to be
 * non-empty Guids and Action to be non-empty.
 */
#region

using System;
using System.Collections.Generic;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common.ExtensionMethods;

#endregion

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
	[Serializable]
	public class Variable:Entity<Variable>
	{
        #region Custom Properties
        /// <summary>
        /// Plain backing fields for the three custom properties, set through SetPropertyValue in
        /// the setters below.
        /// </summary>
        private string m_action;    
        private Guid m_fkRule;
        private Guid m_fkCallVariable;
		#endregion

		static Variable()
		{
			SetTableName(@"tblConfig_VWM_Rules_Variables");
			Properties.Initialize();
			
		}

		public static Variable EmptyVariable { get { return new Variable(); } }

		private Variable() { }
		internal Variable(Guid id) : base(id) { }
		public Variable(IQueryResult result, bool isChild) : base(result, isChild) { }

        #region Metadata properties implementations

        /// <summary>
        /// Empty column metadata, matching the empty FieldName of Properties.Name.
        /// </summary>
        [PropertyMetadata("")]
        public override String Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        [PropertyMetadata("Action")]
        public String Action
        {
            get { return m_action; }
            // After SetPropertyValue, the setter calls PropertyHasChanged("Action") once more.
            set
            {
                SetPropertyValue(ref m_action, value, new[] { "Action" });
                PropertyHasChanged("Action");
            }
        }

        [PropertyMetadata("FKSite")]
        public override Guid SiteRefId
        {
            get { return base.SiteRefId; }
            set { base.SiteRefId = value; }
        }
        /// <summary>
        /// Maps to the FKRule column. Its setter has no extra change call, unlike Action's.
        /// </summary>
        [PropertyMetadata("FKRule")]
        public Guid FKRule
        {
            get { return m_fkRule; }
            set { SetPropertyValue(ref m_fkRule, value, new[] { "FKRule" }); }
        }

        [PropertyMetadata("FKCallVariable")]
        public Guid FKCallVariable
        {
            get { return m_fkCallVariable; }
            set { SetPropertyValue(ref m_fkCallVariable, value, new[] { "FKCallVariable" }); }
        }

        #endregion

        #region Properties definitions

        public static class Properties
		{
			#region Local

			private static Variable local;

			static IDictionary<string, IPropertyInfo> mPropInfoLookup;

			static readonly object sync = new object();

			private static Variable Local
			{
				get
				{
					if (local == null)
					{
						lock (sync)
							local = new Variable();
					}
					return local;
				}
			}

			#endregion

            #region Property Registration

            /// <summary>
            /// Copies this class's column names for Name and ID into Entity&lt;Variable&gt;'s
            /// shared descriptors, so base-class queries use Pkey for the key.
            /// </summary>
            internal static void Initialize()
            {
                Entity<Variable>.Properties.Name.FieldName = Properties.Name.FieldName;
                Entity<Variable>.Properties.ID.FieldName = Properties.ID.FieldName;
            }
            /// <summary>
            /// Registered with an empty column name, so LoadFields and AdditionalParams never
            /// handle Name.
            /// </summary>
            public static readonly PropertyInfo<string> Name = RegisterProperty(typeof(Variable), new PropertyInfo<string>("Name", Resources.Name, string.Empty) { FieldName = "", FieldType = typeof(string) });

            public static readonly PropertyInfo<string> Action = RegisterProperty(typeof(Variable), new PropertyInfo<string>("Action", Resources.Action, string.Empty) { FieldName = "Action", FieldType = typeof(string) });

            public static readonly PropertyInfo<Guid> SiteRefId = RegisterProperty(typeof(Variable), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId) { FieldName = "FKSite", FieldType = typeof(Guid) });

            public static readonly PropertyInfo<Guid> FKRule = RegisterProperty(typeof(Variable), new PropertyInfo<Guid>("FKRule", "FKRule") { FieldName = "FKRule", FieldType = typeof(Guid) });

            public static readonly PropertyInfo<Guid> FKCallVariable = RegisterProperty(typeof(Variable), new PropertyInfo<Guid>("FKCallVariable", "FKCallVariable") { FieldName = "FKCallVariable", FieldType = typeof(Guid) });
			public static readonly PropertyInfo<Guid> ID = RegisterProperty(typeof(Variable), new PropertyInfo<Guid>("ID", "ID") { FieldName = "Pkey", FieldType = typeof(Guid) });

            public static readonly PropertyInfo<DateTime> Created = RegisterProperty(typeof(Variable), new PropertyInfo<DateTime>("Created", Resources.Created) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });

            public static readonly PropertyInfo<DateTime> LastModified = RegisterProperty(typeof(Variable), new PropertyInfo<DateTime>("LastModified", Resources.LastModified) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });

            public static readonly PropertyInfo<String> CreatedBy = RegisterProperty(typeof(Variable), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });

            public static readonly PropertyInfo<String> LastModifiedBy = RegisterProperty(typeof(Variable), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });

			#endregion

			#region Property Lookup

			static readonly object lLookupSync = new object();
			public static IPropertyInfo GetBy(string propertyName)
			{
				return GetAll()[propertyName];
			}
			/// <summary>
			/// Builds the lookup once under a lock, keyed by property name, and returns the same
			/// dictionary to every caller.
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
			#endregion
		}

		#endregion

        /// <summary>
        /// TableName here is the value set by SetTableName in the static constructor.
        /// </summary>
        override protected string[] ConstraintValues()
        {
            return new[] { TableName, Name };
        }
        #region OVERRIDES
        /// <summary>
        /// Assigns through the public setters, so SetPropertyValue runs for each loaded value.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            Action = aQueryResult.GetField<String>(Properties.Action);
            FKRule = aQueryResult.GetField<Guid>(Properties.FKRule);
            FKCallVariable = aQueryResult.GetField<Guid>(Properties.FKCallVariable);
        }

        /// <summary>
        /// Adds only the three custom columns; the base class supplies the rest of the parameters.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.Action, Action);
            AddParamTo(aParams, Properties.FKRule, FKRule);
            AddParamTo(aParams, Properties.FKCallVariable, FKCallVariable);
        }

        /// <summary>
        /// Keeps the base rules, then adds the foreign-key rules to the business set and the Action
        /// rule to the default set. For example, a variable whose FKRule is Guid.Empty fails with
        /// the not-selected message built from Resources.Rule.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

			ValidationRules.AddRule(Util.CommonRules.EmptyGuidValdation, new RuleArgs(Properties.FKCallVariable.Name, RuleSeverity.Error, String.Format(Resources.Invalid_NotSelected,Resources.Variable)), Csla.Core.RuleSet.BusinessSet);
			ValidationRules.AddRule(Util.CommonRules.EmptyGuidValdation, new RuleArgs(Properties.FKRule.Name, RuleSeverity.Error, String.Format(Resources.Invalid_NotSelected,Resources.Rule)), Csla.Core.RuleSet.BusinessSet);

            ValidationRules.AddRule(Util.CommonRules.StringRequired,
                                    new RuleArgs(Properties.Action)
                                    {
                                        Description = String.Format(Resources.Invalid_EmptyField,Resources.Value)
                                    }, Csla.Core.RuleSet.DefaultRuleSet);
            
        }

        #endregion

	}
}
