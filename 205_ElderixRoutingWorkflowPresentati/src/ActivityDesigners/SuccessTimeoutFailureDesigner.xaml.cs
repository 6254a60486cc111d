/*
 * Designer that only loads its markup-defined layout through the generated InitializeComponent.
 * Every other behavior comes from the shared designer template base.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Markup;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    /// <summary>
    /// Interaction logic for SuccessTimeoutFailureDesigner.xaml
    /// </summary>
    public partial class SuccessTimeoutFailureDesigner : MiActivityDesignerTemplate
    {
        public SuccessTimeoutFailureDesigner()
        {
            InitializeComponent();
        }

    }
}
