/*
 * Shows a branch's condition in the designer as the localized "Condition" property under the
 * Conditions category. It also attaches a constraint that reports "Duplicate Condition with
 * Sibling" when another sibling branch holds an equal condition.
 */
namespace Elderix.Routing.Workflow.Activities.Base
{
    #region Using

    using System;
    using global::Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
    using global::Elderix.Routing.Workflow.Activities.Properties;
    using jaltaRen.Framework.Common;
    #endregion

    /// <summary>
    /// Branch condition class
    /// </summary>
    public class BranchCondition : Branch
    {
        #region Properties
        /// <summary>
        /// Condition
        /// </summary>
        [GlobalizedProperty("Condition", Description = "Desc_Condition", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Conditions")]
        public new ConditionBase Condition
        {
            // Both accessors pass through to the inherited Condition, so hiding it with new
            // changes only the designer attributes, not where the value is stored.
            get { return base.Condition; }
            set { base.Condition = value; }
        }
        #endregion

        #region CTOR

        public BranchCondition()
        {
            // The sibling check passes for the branch itself or when the two conditions differ.
            // Two distinct siblings that both have a null Condition, or whose conditions Equals
            // reports as equal, fail it.
            this.Constraints.Add(MetadataHelper.GetSiblingConstraint<BranchCondition, BranchCondition>(this, SiblingConstraint, "Duplicate Condition with Sibling", true));
        }
        #endregion

        #region Constraints
        /// <summary>
        /// Sibling Constraint
        /// </summary>
        private static Func<BranchCondition, BranchCondition, bool> SiblingConstraint = (This, Sibling) => This == Sibling || !(This.Condition == null ? Sibling.Condition == null : This.Condition.Equals(Sibling.Condition));
        #endregion
    }
}
