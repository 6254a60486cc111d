/*
 * Labels the branch condition "Expression" in the designer. During metadata caching it adds one
 * warning when any variable comparison's value contains "@example.com" in any letter case.
 */
namespace Elderix.Routing.Workflow.Activities.Base
{
    #region Using

    using System.Activities;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using global::Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
    using global::Elderix.Routing.Workflow.Activities.Properties;
    using jaltaRen.Framework.Common;
    #endregion

    /// <summary>
    /// Branch Variable Compare class
    /// </summary>
    public class BranchVariableCompare : BranchCondition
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
            // CacheMetadata below casts this value to ConditionVariableCompare, so the scan relies
            // on Condition holding that type.
            get { return base.Condition; }
            set { base.Condition = value; }
        }
        #endregion
	
        #region Overrides
        /// <summary>
        /// Overrides NativeActivity.CacheMetadata in  order to perform Workflow validation
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // Base caching runs before the scan, so the warning below is added after whatever the
            // base registers.
            base.CacheMetadata(metadata);

            //warn if value is a placeholder email address
            foreach (VariableCompareCondition variableCompareCondition in ((ConditionVariableCompare)Condition).VariableCompareConditions)
            {
                if (variableCompareCondition.ValueToEvaluate.ToLower().Contains("@example.com"))
                {
                    CacheWarning(metadata, Resources.EnterAValidEmailAddress);
                    // Stops at the first match, so at most one warning is cached no matter how
                    // many comparisons use the placeholder.
                    break;
                }
            }
        }
        #endregion
    }
}
