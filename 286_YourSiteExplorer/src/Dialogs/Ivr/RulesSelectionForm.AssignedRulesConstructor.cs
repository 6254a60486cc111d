using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace YourSiteExplorer.Dialogs.Ivr
{
    public partial class RulesSelectionForm
    {
        /// <summary>
        /// Edits the rule set of a workflow of that type: the assigned rules and the set's name
        /// (the NotAssigned placeholder while it has none); the other rules offered are those of
        /// the same workflow family (IsRuleWorkflowMatch) that are not assigned.
        /// </summary>
        public RulesSelectionForm(RulesCollection assignedRules, WorkflowType workflowType)
            : this()
        {
            m_Type = workflowType;
            m_Assigned = assignedRules;
            txtName.Text = string.IsNullOrEmpty(assignedRules.Name) ? Properties.Resources.NotAssigned : assignedRules.Name;
            m_UnAssigned_Source = new RulesCollection();
            m_UnAssigned_Source.AddAll(LookUpManager.RulesAll.Cast<Rules>()
                .Where(rule => IsRuleWorkflowMatch(rule.Type) && !assignedRules.Cast<Rules>().Any(assigned => assigned.ID == rule.ID))
                .ToArray());
        }
    }
}
