namespace Elderix.Routing.Workflow.Presentation.BranchDesigners
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Activities;
    using Activities.Branch;
    using BaseActivityDesigner;
    using BaseActivityDesigner.Base;
    using BaseActivityDesigner.Components;
    using Interfaces;

    /// <summary>
    ///   Interaction logic for BranchDesigner.xaml
    /// </summary>
    public partial class BranchDesigner : MiActivityDesignerTemplate
    {
        public BranchDesigner()
        {
            InitializeComponent();
            // The hint comes from localized resources, so it is set after InitializeComponent,
            // once the named presenter exists.
            Activities.HintText = Properties.Resources.DropActivitiesHere;
        }
    }
}
