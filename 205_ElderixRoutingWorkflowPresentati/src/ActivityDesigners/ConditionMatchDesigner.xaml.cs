using System.Windows;
using System.Activities.Presentation;

using Elderix.Routing.Workflow.Presentation.Properties;
using System.Activities.Presentation.Model;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    /// <summary>
    /// Interaction logic for ConditionMatchDesigner.xaml
    /// </summary>
    public partial class ConditionMatchDesigner
    {
        #region Constructor(s)

        /// <summary>
        /// Constructs an instance of the ConditionMatchDesigner class.
        /// </summary>
        public ConditionMatchDesigner()
            : base()
        {
            // Loads the Matches and NoMatch presenters from the XAML template.
            InitializeComponent();
            // Set after InitializeComponent so that Matches exists.
            this.Matches.HintText = Properties.Resources.RightClickToAddBranches;
        }

        #endregion Constructor(s)
    }
}
