/*
 * Two workflow-designer definitions for branch activities live here: one for BranchQueue, whose
 * condition is a ConditionQueue, and one for BranchSchedule, whose condition is a
 * ConditionSchedule. Each definition keeps static property-grid and property-configuration maps
 * keyed by the reflected Condition property. The configuration delegate opens a
 * ConditionEditorDialog on a clone of the branch's condition. On a true result it writes a fresh
 * clone back through the ModelProperty, copies IsReportable and updates the smart header. Context
 * menus route "edit condition" to that delegate and move a branch one slot within its parent
 * collection, and Generate builds a branch around a supplied condition.
 */
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Statements;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;

using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Attributes;
using Elderix.Routing.Workflow.Presentation.BranchDesigners;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;

using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Dialogs.Ivr;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Workflow.Definitions.Branches
{
    using Resources = YourSiteExplorer.Properties.Resources;
    #region Branch Definitions

    #region BranchQueue

    /// <summary>
    /// Binds BranchQueue to BranchDesigner, with empty object, workflow-type and platform-type
    /// arrays and the resource keys for the display name, description and icon.
    /// </summary>
    [Definition(typeof(BranchQueue),
        typeof(BranchDesigner),
        new object[] { }, new WorkflowType[] { }, new PlatformType[] { },
        default(WorkflowToolboxVisibility),
        "Branch_DisplayName", "Branch_Description", "Branch_Icon")]
    public sealed class BranchQueueDefinition : ActivityDefinition<BranchQueue>
    {
        // Command key handed to the PropertyConfiguration below.
        private static readonly string EditCondition = "EditCondition";

        // Reflected once and used as the key in both settings maps. If the property were missing,
        // GetProperty would return null, and the dictionary initializers would throw while the
        // type initializes.
        private static readonly PropertyInfo Condition = typeof(BranchQueue).GetProperty("Condition");

        // The editor template is looked up by the "ConditionEntity" key and cast with as, so a
        // resource that is not a DataTemplate yields a null template rather than an exception.
        private static readonly Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings =
            new Dictionary<PropertyInfo, ObjectEditorSettings>
            {
                 { Condition, new ObjectEditorSettings(Condition, ActivityDefinitionHelper.EditorSource["ConditionEntity"] as DataTemplate) }
            };

        // Holds a single entry under DefaultConfigKey, which is the same key the "Condition"
        // context-menu item asks for. The menu item therefore runs this delegate.
        private static readonly Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings =
            new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
            {
                {
                    Condition, new Dictionary<string, PropertyConfiguration>
                    {
                        { PropertyConfiguration.DefaultConfigKey,
                            new PropertyConfiguration(typeof(BranchQueue).GetProperty("Condition"), EditCondition, mp =>
                            {
                                // mp is the Condition ModelProperty, so mp.Parent is the branch
                                // ModelItem and GetCurrentValue returns the BranchQueue instance
                                // behind it.
                                var selectedActivity = mp.Parent.GetCurrentValue();
                                // If the activity is not a BranchQueue, or its condition is not a
                                // ConditionQueue, the delegate does nothing.
                                if (selectedActivity is BranchQueue)
                                {
                                    var branch = selectedActivity as BranchQueue;
                                    if(branch.Condition is ConditionQueue)
                                    {
                                        var parentValue     = mp.Parent.Parent.Parent.GetCurrentValue();
                                        // This looks three model levels up from the branch. When
                                        // that item has no view, the whole edit is skipped and no
                                        // dialog appears.
                                        var view            = mp.Parent.Parent.Parent.View;
                                        if (view != null)
                                        {
                                            // The dialog edits a clone, so a cancelled dialog
                                            // leaves the stored condition untouched. ConditionName
                                            // is seeded from the branch's display name.
                                            ConditionQueue condition  = (branch.Condition as ConditionQueue).Clone() as ConditionQueue;
                                            condition.ConditionName   = ActivityDefinitionHelper.GetDisplayName(mp.Parent);

                                            // The dialog gets the editing context and its theme,
                                            // the property being edited, and the branch display
                                            // name as its title. Renaming is allowed.
                                            var ConditionDialog = new ConditionEditorDialog(mp.Parent.GetEditingContext())
                                            {
                                                ActiveTheme = mp.Parent.GetEditingContext().Items.GetValue<WorkflowTheme>(),
                                                Target      = mp,
                                                Condition   = condition,
                                                Title       = ActivityDefinitionHelper.GetDisplayName(mp.Parent),
                                                AllowRename = true,
                                            };

                                            // ShowDialog returns a nullable bool, and only an
                                            // explicit true commits anything. False or null
                                            // discards the clone.
                                            if (ConditionDialog.ShowDialog() is var response && response.HasValue && response.Value is bool saveSuccessful && saveSuccessful)
                                            {
                                                // The old header title is captured before the
                                                // write-back so SetSmartHeaderValue can compare it
                                                // with the new one.
                                                var prevSmartHeader = (branch.Condition as ConditionQueue).GetSmartHeaderTitle();

                                                (ConditionDialog.Condition as ConditionQueue).Expression = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions.QueueExpression((ConditionDialog.Condition as ConditionQueue).CreateQueueExpressionString());

                                                // The Expression has just been rebuilt from the
                                                // dialog's queue settings. The clone stored here
                                                // carries that expression and is a separate object
                                                // from the one the dialog holds.
                                                var branchObject = (ConditionDialog.Condition as ConditionQueue).Clone();

                                                // Writing through the ModelProperty, rather than
                                                // assigning branch.Condition, lets the designer
                                                // model see the change.
                                                mp.SetValue(branchObject);

                                                // IsChecked is a nullable bool, so .Value needs the
                                                // checkbox to hold true or false.
                                                mp.Parent.Properties["IsReportable"].SetValue(ConditionDialog.IsReportable.IsChecked.Value);

                                                // The new header title, the possibly renamed
                                                // condition name and the previous title are all
                                                // passed together so the helper can decide what to
                                                // show on the branch.
                                                ActivityDefinitionHelper.SetSmartHeaderValue((ConditionDialog.Condition as ConditionQueue).GetSmartHeaderTitle(), 
                                                    ConditionDialog.Condition.ConditionName, prevSmartHeader, mp.Parent);
                                            }
                                        }
                                    }
                                }
                            })
                        }
                    }
                }
            };

        // Static map, shared by every instance of this definition.
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings => mPropertyGridSettings;
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings => mPropertyConfigSettings;

        // The move runs inside a model editing scope so it is one edit. Without Complete,
        // disposing the scope would revert the move.
        private static void MoveBranchRight(ModelItem branch)
        {
            var branches = branch.Parent as ModelItemCollection;

            using (var editingScope = branches.BeginEdit())
            {
                var currentIndex = branches.IndexOf(branch);
                branches.Move(currentIndex, currentIndex + 1);

                editingScope.Complete();
            }
        }

        // Returns false only for the last branch. For example, with three branches the one at
        // index 2 equals Count - 1 and cannot move right.
        private static bool CanMoveBranchRight(ModelItem branch)
        {
            var branches = branch.Parent as ModelItemCollection;

            return (branches.IndexOf(branch) != branches.Count - 1);
        }

        // This mirrors MoveBranchRight but moves the branch to index minus one, again inside a
        // completed editing scope.
        private static void MoveBranchLeft(ModelItem branch)
        {
            var branches = branch.Parent as ModelItemCollection;

            using (var editingScope = branches.BeginEdit())
            {
                var currentIndex = branches.IndexOf(branch);
                branches.Move(currentIndex, currentIndex - 1);

                editingScope.Complete();
            }
        }

        // Returns false only for the branch at index 0.
        private static bool CanMoveBranchLeft(ModelItem branch)
        {
            var branches = branch.Parent as ModelItemCollection;

            return (branches.IndexOf(branch) != 0);
        }

        // Branches are never offered in the toolbox; they are created through Generate.
        public override bool ShowInToolbox(EditingContext context) => false;
        // The target argument is ignored, so every call returns a new BranchQueue with no
        // condition.
        public override Activity Create(DependencyObject target) => new BranchQueue();

        // The first menu item opens the Condition editor delegate through DefaultConfigKey. The
        // move items are enabled only when the matching CanMove check returns true.
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            return new List<IDynamicObject>
            {
                new ModelPropertyMenuItem("Condition", PropertyConfiguration.DefaultConfigKey)
                {
                    Header = WorkflowLocalizationHelper.Conditions.EditCondition
                },

                new ModelItemMenuItem(MoveBranchRight, CanMoveBranchRight)
                {
                    Header = WorkflowLocalizationHelper.Branches.MoveBranchRight
                },

                new ModelItemMenuItem(MoveBranchLeft, CanMoveBranchLeft)
                {
                    Header = WorkflowLocalizationHelper.Branches.MoveBranchLeft
                }
            };
        }

#region Static members

        // A fresh definition instance creates the branch, the given condition is attached as-is
        // without cloning, and the display name is set from target.
        public static BranchQueue Generate<T>(DependencyObject target, T parent, Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionQueue condition) where T : Activity, Elderix.Routing.Workflow.Activities.Interfaces.IUniquelyIdentifiable
        {
            var branch = new BranchQueueDefinition().Create(target) as BranchQueue;
            branch.Condition = condition;

            ActivityDefinitionHelper.SetDisplayName(target, branch);

            return branch;
        }

#endregion

    }

#endregion

#region BranchSchedule

    /// <summary>
    /// Uses the same designer and resource keys as the queue definition, bound to BranchSchedule.
    /// </summary>
    [Definition(typeof(BranchSchedule),
        typeof(BranchDesigner),
        new object[] { }, new WorkflowType[] { }, new PlatformType[] { },
        default(WorkflowToolboxVisibility),
        "Branch_DisplayName", "Branch_Description", "Branch_Icon")]
    public sealed class BranchScheduleDefinition : ActivityDefinition<BranchSchedule>
    {
        // Command key handed to the PropertyConfiguration below.
        private static readonly string EditCondition = "EditCondition";

        // If this property were missing, GetProperty would return null, and the map initializers
        // would throw during type initialization.
        private static readonly PropertyInfo Condition = typeof(BranchSchedule).GetProperty("Condition");

        // The same "ConditionEntity" template used by the queue branch edits schedule conditions.
        private static readonly Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings =
            new Dictionary<PropertyInfo, ObjectEditorSettings>
            {
                 { Condition, new ObjectEditorSettings(Condition, ActivityDefinitionHelper.EditorSource["ConditionEntity"] as DataTemplate) }
            };

        // Only DefaultConfigKey is configured, and the "Condition" menu item targets that key.
        private static readonly Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings =
            new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
            {
                {
                    Condition, new Dictionary<string, PropertyConfiguration>
                    {
                        { PropertyConfiguration.DefaultConfigKey,
                            new PropertyConfiguration(typeof(BranchSchedule).GetProperty("Condition"), EditCondition, mp =>
                            {
                                // mp.Parent is the branch ModelItem, and its current value is
                                // checked against BranchSchedule.
                                var selectedActivity = mp.Parent.GetCurrentValue();
                                if (selectedActivity is BranchSchedule)
                                {
                                    var branch = selectedActivity as BranchSchedule;
                                    // The delegate proceeds only when the condition is a
                                    // ConditionSchedule. Unlike the queue branch, it does not
                                    // first require a view before opening the dialog.
                                    if(branch.Condition is Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionSchedule)
                                    {
                                        var parentValue     = mp.Parent.Parent.Parent.GetCurrentValue();
                                        var view            = mp.Parent.Parent.Parent.View;

                                        var scheduleActivity= parentValue as Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.ScheduleActivity;

                                        // The dialog edits a clone, and its name is seeded from
                                        // the branch's display name.
                                        var condition = 
                                            (branch.Condition as Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionSchedule).Clone() as 
                                                Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionSchedule;
                                        condition.ConditionName = ActivityDefinitionHelper.GetDisplayName(mp.Parent);

                                        // No Title is set here, unlike the queue dialog.
                                        var ConditionDialog = new ConditionEditorDialog(mp.Parent.GetEditingContext())
                                        {
                                            ActiveTheme = mp.Parent.GetEditingContext().Items.GetValue<WorkflowTheme>(),
                                            Target      = mp,
                                            Condition   = condition,
                                            AllowRename = true,
                                        };

                                        // Only an explicit true result from the dialog commits the
                                        // edit.
                                        if (ConditionDialog.ShowDialog() is var response && response.HasValue && response.Value is bool saveSuccessful && saveSuccessful)
                                        {
                                            // The dialog's condition is cloned before it is
                                            // stored, so the model does not share the dialog's
                                            // instance.
                                            var branchObject = (ConditionDialog.Condition as Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionSchedule).Clone();
                                            var prevSmartHeader = (branch.Condition as Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionSchedule).GetSmartHeaderTitle();

                                            // The value is written through the ModelProperty so
                                            // the designer model records the new condition.
                                            mp.SetValue(branchObject);

                                            // This needs the checkbox to hold true or false,
                                            // because .Value on a null IsChecked throws.
                                            mp.Parent.Properties["IsReportable"].SetValue(ConditionDialog.IsReportable.IsChecked.Value);

                                            // Unlike the queue branch, the new header comes from
                                            // the dialog's Expression text box instead of
                                            // GetSmartHeaderTitle.
                                            ActivityDefinitionHelper.SetSmartHeaderValue(ConditionDialog.Expression.Text, ConditionDialog.Condition.ConditionName, prevSmartHeader, mp.Parent);
                                        }
                                    }
                                }
                            })
                        }
                    }
                }
            };

        // Static map, shared by every instance of this definition.
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings => mPropertyGridSettings;
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings => mPropertyConfigSettings;

        // Same move as in the queue definition. Completing the scope keeps the reorder.
        private static void MoveBranchRight(ModelItem branch)
        {
            var branches = branch.Parent as ModelItemCollection;

            using (var editingScope = branches.BeginEdit())
            {
                var currentIndex = branches.IndexOf(branch);
                branches.Move(currentIndex, currentIndex + 1);

                editingScope.Complete();
            }
        }

        // False only when the branch is last in its parent collection.
        private static bool CanMoveBranchRight(ModelItem branch)
        {
            var branches = branch.Parent as ModelItemCollection;

            return (branches.IndexOf(branch) != branches.Count - 1);
        }

        // Moves the branch one index left inside a single editing scope.
        private static void MoveBranchLeft(ModelItem branch)
        {
            var branches = branch.Parent as ModelItemCollection;

            using (var editingScope = branches.BeginEdit())
            {
                var currentIndex = branches.IndexOf(branch);
                branches.Move(currentIndex, currentIndex - 1);

                editingScope.Complete();
            }
        }

        // False only at index 0.
        private static bool CanMoveBranchLeft(ModelItem branch)
        {
            var branches = branch.Parent as ModelItemCollection;

            return (branches.IndexOf(branch) != 0);
        }

        // Hidden from the toolbox; Generate is how schedule branches are built.
        public override bool ShowInToolbox(EditingContext context) => false;
        // The target is ignored and the branch starts with no condition.
        public override Activity Create(DependencyObject target) => new BranchSchedule();

        // The first item's header uses the local Resources.Edit string rather than the shared
        // localization helper.
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            return new List<IDynamicObject>
            {
                new ModelPropertyMenuItem("Condition", PropertyConfiguration.DefaultConfigKey)
                {
                    Header = Resources.Edit
                },

                new ModelItemMenuItem(MoveBranchRight, CanMoveBranchRight)
                {
                    Header = WorkflowLocalizationHelper.Branches.MoveBranchRight
                },

                new ModelItemMenuItem(MoveBranchLeft, CanMoveBranchLeft)
                {
                    Header = WorkflowLocalizationHelper.Branches.MoveBranchLeft
                }
            };
        }

#region Static members
        // Creates the branch through Create, attaches the given condition without cloning, and
        // sets the display name from target.
        public static BranchSchedule Generate<T>(DependencyObject target, T parent, Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionSchedule condition) where T : Activity, Elderix.Routing.Workflow.Activities.Interfaces.IUniquelyIdentifiable
        {
            var branch = new BranchScheduleDefinition().Create(target) as BranchSchedule;
            branch.Condition = condition;

            ActivityDefinitionHelper.SetDisplayName(target, branch);

            return branch;
        }

#endregion
    }

#endregion

#endregion
}
