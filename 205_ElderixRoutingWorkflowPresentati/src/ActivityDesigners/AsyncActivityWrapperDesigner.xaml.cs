using System.Activities.Presentation.Model;
using System.Activities.Presentation.View;
using System.Activities.Presentation.Toolbox;
using System.Xaml;
using System.Windows;
using System.Activities;
using System.Activities.Presentation;
using System.Windows.Controls;
using System.Activities.Presentation.Validation;
using System.Activities.Statements;
using System.Windows.Automation.Peers;


namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    /// <summary>
    /// Interaction logic for AsyncActivityWrapperDesigner.xaml
    /// </summary>
    public partial class AsyncActivityWrapperDesigner : ActivityDesigner
    {
        /// <summary>
        /// InitializeComponent is called here, so the layout declared in the paired XAML is
        /// loaded by the designer.
        /// </summary>
        public AsyncActivityWrapperDesigner()
        {
            InitializeComponent();
        }
    }
}
