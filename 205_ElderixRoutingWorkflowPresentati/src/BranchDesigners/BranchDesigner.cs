/*
 * Branch designer template whose constructor loads its XAML content and then sets the drop-area
 * hint of Activities from the localized DropActivitiesHere resource.
 */
namespace Elderix.Routing.Workflow.Presentation.BranchDesigners
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Activities;
    using BaseActivityDesigner;
    using BaseActivityDesigner.Components;

    /// <summary>
    ///   Interaction logic for BranchDesigner.xaml
    /// </summary>
    public partial class BranchDesigner : MiActivityDesignerTemplate
    {
        public BranchDesigner()
        {
            InitializeComponent();
            Activities.HintText = Properties.Resources.DropActivitiesHere;
        }
    }
}
