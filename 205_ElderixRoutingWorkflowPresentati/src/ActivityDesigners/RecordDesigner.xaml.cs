/*
 * Code-behind for a designer derived from MiActivityDesignerTemplate whose constructor only loads
 * the paired XAML through InitializeComponent.
 */
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    /// <summary>
    /// Interaction logic for RecordDesigner.xaml
    /// </summary>
    public partial class RecordDesigner : MiActivityDesignerTemplate
    {
        public RecordDesigner()
        {
            InitializeComponent();
        }
    }
}
