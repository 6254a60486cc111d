using System;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace Elderix.Routing
{
    /// <summary>
    /// The workflow a device or media provider is about to run: its entity's id, name, type and
    /// validation flag, and the path of the entity's latest compiled XAML file. With no entity the
    /// path is empty, which callers take as "nothing to run".
    /// </summary>
    public class ExecutingWorkflow
    {
        public ExecutingWorkflow()
        {
            FilePath = string.Empty;
        }

        public ExecutingWorkflow(IWorkflowEntity workflow)
            : this()
        {
            if (workflow == null)
                return;

            Workflow = workflow;
            ID = workflow.ID;
            Name = workflow.Name;
            Type = workflow.Type;
            EnableForValidation = workflow.EnableValidationRule;
            FilePath = workflow.GetXamlFile() ?? string.Empty;
        }

        public IWorkflowEntity Workflow { get; private set; }
        public Guid ID { get; private set; }
        public string Name { get; private set; }
        public WorkflowType Type { get; private set; }
        public bool EnableForValidation { get; private set; }
        public string FilePath { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
