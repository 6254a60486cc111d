/*
 * Code-behind for a menu designer: it publishes string keys for prompt, variable, text, barge-in
 * and branch-key choices, loads its XAML layout, then sets the hint text shown on Matches from the
 * project's resources.
 */
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner;
using Elderix.Routing.Workflow.Presentation.Properties;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Windows;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    public partial class MenuDesigner : MiActivityDesignerTemplate
    {
        public static string AddNewPrompt = "AddNewPrompt";
        public static string AddVar = "AddVar";
        public static string ClearPrompt = "ClearPrompt";
        public static string QuickAddPrompt = "QuickAddPrompt";
        public static string SelectExistingPrompt = "SelectExistingPrompt";
        /// <summary>
        /// AddNewText is the only key here whose value, AddText, differs from its field name.
        /// </summary>
        public static string AddNewText = "AddText";
        public static string BargeEnableFalse = "BargeEnableFalse";
        public static string BargeEnableTrue = "BargeEnableTrue";
        public static string AddBranchKey = "AddBranchKey";

        public MenuDesigner()
        {
            InitializeComponent();
            // This comes after InitializeComponent so the XAML layout is loaded before Matches is
            // used.
            Matches.HintText = global::Elderix.Routing.Workflow.Presentation.Properties.Resources.RightClickToAddBranches;
        }
    }
}
