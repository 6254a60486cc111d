/*
 * Code-behind for the agent workflow canvas designer; its constructor only loads the XAML-defined
 * content through InitializeComponent.
 */
using Elderix.Routing.Workflow.Presentation.Properties;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    /// <summary>
    /// Interaction logic for AgentWorkflowCanvasDesigner.xaml
    /// </summary>
    public partial class AgentWorkflowCanvasDesigner
    {
        public AgentWorkflowCanvasDesigner()
        {
            InitializeComponent();
        }
    }
}
