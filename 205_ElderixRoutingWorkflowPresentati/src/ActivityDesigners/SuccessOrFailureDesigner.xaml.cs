/*
 * Designer that adds nothing beyond loading its markup-defined layout onto the shared designer
 * template base.
 */
namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    /// <summary>
    /// Interaction logic for SuccessOrFailureDesigner.xaml
    /// </summary>
    public partial class SuccessOrFailureDesigner : BaseActivityDesigner.MiActivityDesignerTemplate
    {
        public SuccessOrFailureDesigner()
        {
            InitializeComponent();
        }
    }
}
