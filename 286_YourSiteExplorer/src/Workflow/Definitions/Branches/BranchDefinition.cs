/*
 * Builds Branch activities for the workflow designer and wraps each in an ActivityAction labelled
 * with a name the caller supplies. The Definition attribute pairs Branch with BranchDesigner and
 * sets toolbox visibility to None, and ShowInToolbox also returns false, so users cannot drag
 * branches in from the toolbox and branches come only from the static factories. Every factory
 * follows the same steps: it makes a new BranchDefinition, calls Create to get a Branch with an
 * empty DisplayName, sets the name, and copies that name onto a new ActivityAction whose Handler
 * is the Branch.
 */
using System.Activities;
using System.Activities.Presentation;
using System.Collections.Generic;
using System.Windows;
using System.Reflection;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Attributes;
using Elderix.Routing.Workflow.Presentation.BranchDesigners;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Activities.Interfaces;

namespace YourSiteExplorer.Workflow.Definitions.Branches
{
    /// <summary>
    /// Registers Branch with BranchDesigner and passes resource keys for the display name,
    /// description and icon, with WorkflowToolboxVisibility.None.
    /// </summary>
    [Definition(typeof(Branch), typeof(BranchDesigner), "Branch_DisplayName", "Branch_Description", "Branch_Icon", WorkflowToolboxVisibility.None)]
    public sealed class BranchDefinition : ActivityDefinition<Branch>
    {
        private static readonly Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>();
        private static readonly Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>();
        
        
        public BranchDefinition()
        {
        }
        
        
        /// <summary>
        /// Returns a new Branch whose DisplayName is an empty string, without reading target. The
        /// factories below overwrite that name right after calling this.
        /// </summary>
        public override Activity Create(DependencyObject target)
        {
            Branch newBranch =  new Branch
            {
                DisplayName = string.Empty
            };
            
            return newBranch;
        }
        
        /// <summary>
        /// Returns false for every context, which matches the None visibility in the attribute.
        /// </summary>
        public override bool ShowInToolbox(EditingContext context)
        {
            return false;
        }
        
        /// <summary>
        /// For example, NamedBranch(target, menu, "Sales") returns an ActivityAction named "Sales"
        /// whose Handler is a Branch also named "Sales". The constraint requires T to be both an
        /// Activity and an IUniquelyIdentifiable.
        /// </summary>
        public static ActivityAction NamedBranch<T>(DependencyObject target, T parent, string branchName) where T : Activity, IUniquelyIdentifiable
        {
            var activity = new BranchDefinition().Create(target) as Branch;
            // This must run before the action is built, because the action's name is copied from
            // the activity. If the two steps were swapped, the action would get the empty name set
            // by Create.
            activity.DisplayName = branchName;

            // The name is copied once as a string. Renaming the Branch later does not change the
            // action's DisplayName.
            ActivityAction action = new ActivityAction{Handler = activity, DisplayName = activity.DisplayName};
            return action;
        }

        /// <summary>
        /// Runs the same steps as NamedBranch. Nothing on the returned Branch marks it as a success
        /// branch, so the result can be told apart from other branches only by branchName.
        /// </summary>
        public static ActivityAction SuccessBranch<T>(DependencyObject target, T parent, string branchName) where T : Activity, IUniquelyIdentifiable
        {
            var activity = new BranchDefinition().Create(target) as Branch;
            activity.DisplayName = branchName;

            ActivityAction action = new ActivityAction { Handler = activity, DisplayName = activity.DisplayName };
            return action;
        }

        public static ActivityAction FailureBranch<T>(DependencyObject target, T parent, string branchName) where T : Activity, IUniquelyIdentifiable
        {
            var activity = new BranchDefinition().Create(target) as Branch;
            activity.DisplayName = branchName;

            ActivityAction action = new ActivityAction { Handler = activity, DisplayName = activity.DisplayName };
            return action;
        }

        /// <summary>
        /// Same steps as NamedBranch; only the branchName passed in labels the branch as a timeout
        /// branch.
        /// </summary>
        public static ActivityAction TimeoutBranch<T>(DependencyObject target, T parent, string branchName) where T : Activity, IUniquelyIdentifiable
        {
            var activity = new BranchDefinition().Create(target) as Branch;
            activity.DisplayName = branchName;

            ActivityAction action = new ActivityAction { Handler = activity, DisplayName = activity.DisplayName };
            return action;
        }

        public static ActivityAction InvalidBranch<T>(DependencyObject target, T parent, string branchName) where T : Activity, IUniquelyIdentifiable
        {
            var activity = new BranchDefinition().Create(target) as Branch;
            activity.DisplayName = branchName;

            ActivityAction action = new ActivityAction { Handler = activity, DisplayName = activity.DisplayName };
            return action;
        }

        public static ActivityAction NoMatchBranch<T>(DependencyObject target, T parent, string branchName) where T : Activity, IUniquelyIdentifiable
        {
            var activity = new BranchDefinition().Create(target) as Branch;
            activity.DisplayName = branchName;

            ActivityAction action = new ActivityAction { Handler = activity, DisplayName = activity.DisplayName };
            return action;
        }

        public static ActivityAction AbandonedBranch<T>(DependencyObject target, T parent, string branchName) where T : Activity, IUniquelyIdentifiable
        {
            var activity = new BranchDefinition().Create(target) as Branch;
            activity.DisplayName = branchName;

            ActivityAction action = new ActivityAction { Handler = activity, DisplayName = activity.DisplayName };
            return action;
        }

        /// <summary>
        /// Each call creates its own BranchDefinition and Branch. Two calls with the same
        /// branchName give two separate handlers that share only the label.
        /// </summary>
        public static ActivityAction BusyDestinationBranch<T>(DependencyObject target, T parent, string branchName) where T : Activity, IUniquelyIdentifiable
        {
            var activity = new BranchDefinition().Create(target) as Branch;
            activity.DisplayName = branchName;

            ActivityAction action = new ActivityAction { Handler = activity, DisplayName = activity.DisplayName };
            return action;
        }

        public static ActivityAction ClientDisconnectedBranch<T>(DependencyObject target, T parent, string branchName) where T : Activity, IUniquelyIdentifiable
        {
            var activity = new BranchDefinition().Create(target) as Branch;
            activity.DisplayName = branchName;

            ActivityAction action = new ActivityAction { Handler = activity, DisplayName = activity.DisplayName };
            return action;
        }

        /// <summary>
        /// Same steps as NamedBranch, so the returned action and its Branch always carry the same
        /// DisplayName.
        /// </summary>
        public static ActivityAction AgentDisconnectedBranch<T>(DependencyObject target, T parent, string branchName) where T : Activity, IUniquelyIdentifiable
        {
            var activity = new BranchDefinition().Create(target) as Branch;
            activity.DisplayName = branchName;

            ActivityAction action = new ActivityAction { Handler = activity, DisplayName = activity.DisplayName };
            return action;
        }

        public static ActivityAction NoPortAvailableBranch<T>(DependencyObject target, T parent, string branchName) where T : Activity, IUniquelyIdentifiable
        {
            var activity = new BranchDefinition().Create(target) as Branch;
            activity.DisplayName = branchName;

            ActivityAction action = new ActivityAction { Handler = activity, DisplayName = activity.DisplayName };
            return action;
        }

        public static ActivityAction NormalBranch<T>(DependencyObject target, T parent, string branchName) where T : Activity, IUniquelyIdentifiable
        {
            var activity = new BranchDefinition().Create(target) as Branch;
            activity.DisplayName = branchName;

            ActivityAction action = new ActivityAction { Handler = activity, DisplayName = activity.DisplayName };
            return action;
        }

        /// <summary>
        /// If branchName is empty, the result is the same as Create's default: both the Branch and
        /// the action have an empty DisplayName.
        /// </summary>
        public static ActivityAction EmergencyBranch<T>(DependencyObject target, T parent, string branchName) where T : Activity, IUniquelyIdentifiable
        {
            var activity = new BranchDefinition().Create(target) as Branch;
            activity.DisplayName = branchName;

            ActivityAction action = new ActivityAction { Handler = activity, DisplayName = activity.DisplayName };
            return action;
        }
    }
}
