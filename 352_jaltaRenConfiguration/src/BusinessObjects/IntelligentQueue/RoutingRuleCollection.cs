/*
 * Holds routing rules and renders them as a textual expression. ToExpression walks the rules in
 * collection order, wraps each in as many opening and closing parentheses as Groupings records for
 * its ID, and joins consecutive rules with the earlier rule's Operator. Groupings and Members
 * satisfy the grouping interface, with Members returning the collection itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Csla;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Common;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    /// <summary>
    /// A collection of business objects.
    /// </summary>
    [Serializable]
    public class RoutingRuleCollection : EntityCollection<RoutingRuleCollection, RoutingRule> , IGroupByGuid<RoutingRule, RuleOperators>
    {

        internal static RoutingRuleCollection Get(IDataReader dataReader)
        {
            return new RoutingRuleCollection(dataReader);
        }

        #region Constructor

        public RoutingRuleCollection() : base() { }

        #endregion Constructor

        #region Overrides

        private RoutingRuleCollection(IDataReader dataReader): base(dataReader) { }

        protected override string TableName
        {
            // This is the same table that RoutingRule's static constructor sets.
            get { return "tblConfig_VWM_Rules_RoutingRules"; }
        }

        #endregion

        /// <summary>
        /// Satisfying the interface 
        /// </summary>
        private GuidGroupingContainer m_groupings = null;
        public GuidGroupingContainer Groupings 
        {
            get 
            {
                // Created on first read, and again after null is assigned, so the getter never
                // returns null.
                if (m_groupings == null)
                    m_groupings = new GuidGroupingContainer();
                return m_groupings;
            }
            set { this.m_groupings = value; }
        }

        public string ToExpression()
        {
            StringBuilder builder = new StringBuilder();
            int index = 0;
            foreach (RoutingRule rule in this)
            {
                String[] Categories;
                // The parenthesis counts come from Groupings, keyed by the rule ID.
                int startGroup = this.Groupings.GetNumberOfStartingGroupingsByGuid(rule.ID);
                int endTable = this.Groupings.GetNumberOfEndingGroupingsByGuid(rule.ID);
                builder.Append('(', startGroup);
                if (rule.Type == RuleTypes.CallDirection || rule.Type == RuleTypes.OnNetwork || rule.Type == RuleTypes.CalledNumberRegularExpression || rule.Type == RuleTypes.RegularExpressionEmail)
                {
                    // For these four types a comma-separated DisplayValue becomes an Or list in
                    // its own parentheses; for example, CallDirection with "In,Out" gives
                    // (CallDirection=In OR CallDirection=Out), while "In" alone gives
                    // CallDirection=In.
                    if (rule.DisplayValue.Contains(","))
                    {
                        Categories = rule.DisplayValue.Split(',');
                        builder.Append("(");
                        for (int CategoriesIndex = 0; CategoriesIndex < Categories.Length - 1; CategoriesIndex++)
                        {
                            builder.Append(string.Format("{0}={1} OR ", rule.Type, Categories[CategoriesIndex]));
                        }
                        builder.Append(string.Format("{0}={1})", rule.Type, Categories[Categories.Length - 1]));
                    }
                    else
                    {
                        builder.Append(string.Format("{0}={1}", rule.Type, rule.DisplayValue));
                    }
                }
                else if (rule.Type == RuleTypes.CallVariableData)
                {
                    // Call variable rules print as type=display value, with no splitting on
                    // commas.
                    builder.Append(string.Format("{0}={1}", rule.Type, rule.DisplayValue));                        
                }
                else
                {                    
                    // Any other type contributes only its DisplayValue, with no type prefix.
                    builder.Append(string.Format("{0}", rule.DisplayValue));
                }
                builder.Append(')', endTable);

                // The operator is written only between rules and never after the last one; for
                // example, rule A with And followed by rule B gives A And B.
                if (++index < this.Count)
                {
                    builder.Append(string.Format(" {0} ", rule.Operator));
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Satisfying the interface
        /// </summary>
        public IList<RoutingRule> Members
        {
            get { return this; }
        }
    }
}
