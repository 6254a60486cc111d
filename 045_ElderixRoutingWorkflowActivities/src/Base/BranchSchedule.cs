/*
 * Relabels the inherited branch condition as the localized "Expression" property in the designer's
 * Conditions category, and keeps BranchCondition's duplicate-sibling constraint.
 */
namespace Elderix.Routing.Workflow.Activities.Base
{
    #region Using

    using jaltaRen.Framework.Common;
    #endregion

    /// <summary>
    /// Branch Schedule class
    /// </summary>
    public class BranchSchedule : BranchCondition
    {
        #region Properties
        /// <summary>
        /// ConditionExpression
        /// </summary>
        [GlobalizedProperty("Expression", Description = "Desc_Expression", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Conditions")]
        public new ConditionBase Condition
        {
            // Passes straight through to the base Condition; only the designer attributes differ
            // from the inherited property.
            get { return base.Condition; }
            set { base.Condition = value; }
        }
        #endregion
    }
}
