using System.Windows;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using Elderix.Routing.Workflow.Presentation.Properties;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    /// <summary>
    /// Interaction logic for AskDesigner.xaml
    /// </summary>
    public partial class AskDesigner
    {
        /// <summary>
        /// Public, mutable static key name for adding branches.
        /// </summary>
        public static string AddBranchKey = "AddBranchKey";

        #region Constructor(s)

        /// <summary>
        /// Constructs an instance of the AskDesigner class.
        /// </summary>
        public AskDesigner()
            : base()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because Matches is created by it. The hint text
            // tells users how to add match branches.
            this.Matches.HintText = Properties.Resources.RightClickToAddBranches;
        }

        #endregion Constructor(s)
    }
}
