/*
 * Describes a variable-comparison activity to the workflow designer. Create makes the activity
 * with only a NoMatch branch, and comparison branches are added afterwards. The context menu
 * offers one item naming the ChildBranches property and the AddCondition key, and the
 * configuration table maps that same pair to the AddBranchKey action. That action opens a
 * condition editor; on OK it appends a generated branch to ChildBranches and sets the branch's
 * smart header. The settings tables are static and shared by every instance.
 */
#region Using Directives

using System.Collections.Generic;
using System.Reflection;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using YourSiteExplorer.Workflow.Definitions.Branches;
using YourSiteExplorer.Properties;

using System.Activities;
using System.Linq;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Windows;

using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using YourSiteExplorer.Dialogs.Ivr;

using System.Collections;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;

#endregion

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public sealed class VariableCompareDefinition : ActivityDefinition<VariableCompareActivity>
    {
        #region Property Grid & Config Settings
        /// <summary>
        /// The same key appears in the configuration table and in the context-menu item, so both
        /// must stay equal for the menu to reach the action.
        /// </summary>
        private static string AddConditionKey = "AddCondition";
        private static PropertyInfo ChildBranches = typeof(VariableCompareActivity).GetProperty("ChildBranches");
        /// <summary>
        /// The action receives mp as the ChildBranches model property; mp.Parent is the activity's
        /// model item, and mp.Collection holds its branches.
        /// </summary>
        private static PropertyConfiguration AddBranchKey = new PropertyConfiguration(
            ChildBranches, AddConditionKey, mp =>
            {              
                // This is a direct cast, so it throws InvalidCastException if the activity's view
                // is not a MiActivityDesigner.
                var wDesign = (MiActivityDesigner)mp.Parent.View;
                var wStack = new Stack<IUniquelyIdentifiable>();

                // The new condition starts with the default name from resources; AllowRename below
                // lets the user change it in the dialog.
                var wCond = new ConditionVariableCompare { ConditionName = Resources.VariableBranchDefaultName };

                // The dialog takes the editing context and theme from mp.Parent. AddValueGenerator
                // builds a branch for any condition the dialog supplies, from the activity's
                // current value; the as-cast passes null when that value is not a
                // VariableCompareActivity.
                ConditionEditorDialog wDialog = new ConditionEditorDialog(mp.Parent.GetEditingContext())
                { 
                    ActiveTheme = mp.Parent.GetEditingContext().Items.GetValue<WorkflowTheme>(),
                    Target = mp, 
                    Condition = wCond,
                    AllowRename = true,      
                    AddValueGenerator = cond => YourSiteExplorer.Workflow.Definitions.Branches.BranchVariableCompareDefinition.Generate<VariableCompareActivity>(wDesign, mp.Parent.GetCurrentValue() as VariableCompareActivity, cond as ConditionVariableCompare),
                };
                // ShowDialog returns a nullable bool, and only an explicit true adds a branch. A
                // false or null result leaves ChildBranches unchanged.
                var wResult = wDialog.ShowDialog();
                if (wResult.HasValue && wResult.Value)
                {
                    // The branch is generated from the dialog's Condition property, not from wCond
                    // directly.
                    BranchVariableCompare wBVC = YourSiteExplorer.Workflow.Definitions.Branches.BranchVariableCompareDefinition.Generate<VariableCompareActivity>(wDesign, mp.Parent.GetCurrentValue() as VariableCompareActivity, wDialog.Condition as ConditionVariableCompare);
                    // Reading IsChecked.Value throws InvalidOperationException if the checkbox is
                    // left indeterminate.
                    wBVC.IsReportable = wDialog.IsReportable.IsChecked.Value;
                    mp.Collection.Add(wBVC);
                    // The target model item is found by reference-comparing each item's current
                    // value with wBVC. SingleOrDefault gives null when there is no match and
                    // throws when there is more than one. The header value is wCond.ConditionName,
                    // with an empty string as the third argument.
                    ActivityDefinitionHelper.SetSmartHeaderValue(
                        ((ConditionVariableCompare)wDialog.Condition).GetSmartHeaderTitle(), wCond.ConditionName, string.Empty, mp.Collection.SingleOrDefault(mi => mi.GetCurrentValue() == wBVC));
                }
            });

        /// <summary>
        /// Left empty, so no property gets custom grid editor settings.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>();
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        { 
            {
                ChildBranches, new Dictionary<string, PropertyConfiguration>
                { 
                    { AddConditionKey, AddBranchKey },
                }
            },                                     
        };
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return mPropertyGridSettings; }
        }        
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return mPropertyConfigSettings; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Only the NoMatch branch is created here; comparison branches come later through the
        /// AddCondition menu action.
        /// </summary>
        public override Activity Create(DependencyObject target)
        {
            var wVdcBefore = new VariableCompareActivity { MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord") }; 
            var wVdc = wVdcBefore;
            ActivityDefinitionHelper.SetDisplayName(target, wVdc);
     
            wVdc.NoMatchBranch = BranchDefinition.NoMatchBranch(target, wVdc, WorkflowLocalizationHelper.Branches.NoMatch);

            return wVdc;
        }

        /// <summary>
        /// Returns true for every editing context, whatever platform, workflow type or license is
        /// read.
        /// </summary>
        public override bool ShowInToolbox(System.Activities.Presentation.EditingContext context)
        {
            var type = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            var wfType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            var license = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
            var licenseType = ActivityDefinitionHelper.GetLicenseType(license);

            return true;
        }

        /// <summary>
        /// Builds a new list on each call with one entry whose property name and key match the
        /// configuration table, under a localized header.
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            var wItems = new List<IDynamicObject>();
            wItems.Add(new ModelPropertyMenuItem(ChildBranches.Name, AddConditionKey) { Header = WorkflowLocalizationHelper.Menu.AddCompareVariableCond });
            return wItems;
        }
        #endregion
    }
}
