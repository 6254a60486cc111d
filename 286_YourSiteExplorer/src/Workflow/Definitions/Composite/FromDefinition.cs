using System.Activities;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Reflection;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using static Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper;
using YourSiteExplorer.Workflow.Definitions.Branches;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using System.Windows;
using Elderix.Routing.Workflow.Common.Variable;
using Elderix.Routing.Workflow.Activities.Base;
using Microsoft.VisualBasic.Activities;

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
    /// <summary>
    /// Definition information to generate <see cref="Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.FromActivity"/> Activity
    /// </summary>
    public sealed class FromDefinition : ActivityDefinition<FromActivity>
    {
        // create some static fields to avoid re-allocating them each time
        private static string AddConditionKey = "AddCondition";
        /// <summary>
        /// Looked up by name once per type, so renaming ChildBranches on FromActivity makes this
        /// null and the keyed lookups below stop matching.
        /// </summary>
        private static PropertyInfo ChildBranches = typeof(FromActivity).GetProperty("ChildBranches");

        /// <summary>
        /// The AddCondition action opens the variable compare dialog against the call variable
        /// mapped to "&lt;&lt;From&gt;&gt;", with "ConditionBranch" as the branch kind to create.
        /// </summary>
        private static PropertyConfiguration AddBranchKey = new PropertyConfiguration(
            ChildBranches,
            AddConditionKey,
            (mp) => { ActivityDefinitionHelper.LaunchVariableCompareDialog(mp, Entity<CallVariable>.GetByID(SystemVariableConstants.CallVariableMapping["<<From>>"]), "ConditionBranch"); });

        /// <summary>
        /// Control the configuration of default property grid settings
        /// </summary>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return mPropertyGridSettings; }
        }
        /// <summary>
        /// Empty and static, so every FromDefinition instance shares the same grid defaults.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>();

        /// <summary>
        /// Control the configuration of each property in the property grid
        /// </summary>
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return mPropertyConfigSettings; }
        }
        /// <summary>
        /// The string key here must match the key passed to ModelPropertyMenuItem in
        /// GetActivityContextMenu, or the menu item has no action to run.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings =
            new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
            {
                // ChildBranches Property (via dynamic branches) definition:
                { ChildBranches,
                    new Dictionary<string, PropertyConfiguration>
                        {
                            { AddConditionKey, AddBranchKey }
                        }
                },
            };

        /// <summary>
        /// Controls how instances of the activity are created when they are dragged onto the design surface
        /// </summary>
        public override Activity Create(System.Windows.DependencyObject target)
        {
            // MediaRecord is bound to the workflow variable named "MediaRecord", so the step reads
            // the call it was triggered with.
            FromActivity ret = new FromActivity
            {
                MediaRecord = new VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord")
            };
            
            // The display name is set before the branches are built, since BranchDefinition
            // receives this same activity.
            ActivityDefinitionHelper.SetDisplayName<FromActivity>(target, ret);

            // configure the IfNoBranch property (via dynamic branch)
            ret.NoMatchBranch = BranchDefinition.NoMatchBranch(target, ret, Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Branches.NoMatch);

            return ret;
        }

        /// <summary>
        /// Override this to customize the context menu when right clicking on the elements on the design surface
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            List<IDynamicObject> items = new List<IDynamicObject>();
            // The property name must match the ChildBranches property that mPropertyConfigSettings
            // is keyed on.
            items.Add(new ModelPropertyMenuItem("ChildBranches", AddConditionKey) { Header = Menu.AddFromCondition });
            return items;
        }
    }
}
