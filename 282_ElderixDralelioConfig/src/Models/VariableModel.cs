/*
 * Data holder describing a workflow variable: its description and display name, desktop and
 * toaster flags, read-only flag, value type and category.
 */
using Elderix.Routing.Workflow.Common.Variable;

namespace Elderix.DralelioConfig.Models
{
    public class VariableModel : ModelBase
    {
        public string Description { get; set; }
        public bool SendToDesktop { get; set; }
        public bool ShowOnAgentToaster { get; set; }
        public string DisplayName { get; set; }
        public bool IsReadOnly { get; set; }
        public VariableType Type { get; set; }
        public CategoryType CategoryType { get; set; }
    }
}
