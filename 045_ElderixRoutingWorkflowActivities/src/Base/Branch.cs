/*
 * Defines a sequence branch that carries an optional condition and a reporting flag. The
 * constructor sets IsReportable to false, matching its DefaultValue attribute.
 */
using System.Activities;
using System.ComponentModel;
using Elderix.Routing.Workflow.Activities.Interfaces;
using jaltaRen.Framework.Common;

namespace Elderix.Routing.Workflow.Activities.Base
{
    public class Branch : SequenceActivity, IReportable
    {
        public Branch()
        {
            IsReportable = false;
        }

        /// <summary>
        /// Hidden from the property grid, so it is set in code rather than edited as a property.
        /// </summary>
        [Browsable(false)]
        [Category("Conditions")]
        [DefaultValue(null)]
        public ConditionBase Condition
        { get; set; }

        [GlobalizedProperty("IsReportable", Description = "Desc_IsReportable",
            Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Reporting")]
        [DefaultValue(false)]
        public bool IsReportable
        { get; set; }
    }
}
