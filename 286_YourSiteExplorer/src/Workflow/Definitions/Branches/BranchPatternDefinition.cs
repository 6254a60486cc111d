/*
 * Supplies designer behaviour for BranchPattern activities. In the property grid the Condition
 * shows as read-only text and is edited through ActivityDefinitionHelper.EditPatterns. The context
 * menu can edit the condition or move the branch one place left or right among its siblings. The
 * static dictionaries are built once when the type is initialized and are returned by the property
 * overrides, so all instances share them. Each move entry pairs an action with a predicate: the
 * predicate checks the branch's index in its parent ModelItemCollection, and the action shifts it
 * by one inside an editing scope.
 */
namespace YourSiteExplorer.Workflow.Definitions.Branches
{
    using System;
    using System.Activities;
    using System.Activities.Presentation;
    using System.Activities.Presentation.Model;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows;
    using Elderix.Routing.Workflow.Activities.Base;
    using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
    using Elderix.Routing.Workflow.Activities.Interfaces;
    using Elderix.Routing.Workflow.Presentation;
    using Elderix.Routing.Workflow.Presentation.Attributes;
    using Elderix.Routing.Workflow.Presentation.BranchDesigners;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
    using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
    using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;

    [Definition(typeof(BranchPattern), typeof(BranchDesigner), "Branch_DisplayName", "Branch_Description", "Branch_Icon", WorkflowToolboxVisibility.None)]
    public sealed class BranchPatternDefinition : ActivityDefinition<BranchPattern>
    {
        private static string EditCondition = "EditCondition";
        
        
        /// <summary>
        /// Static initializers run in textual order, so this must stay above both dictionaries that
        /// use it as a key. If it were moved below them, the key would still be null when they are
        /// built, and Dictionary would throw.
        /// </summary>
        private static PropertyInfo Condition = typeof(BranchPattern).GetProperty("Condition");
        
        /// <summary>
        /// The grid shows Condition with the ReadOnlyTextBox template, so the value cannot be typed
        /// in directly and is changed only through the EditCondition configuration.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
        {
                { Condition, new ObjectEditorSettings(Condition, ActivityDefinitionHelper.EditorSource["ReadOnlyTextBox"] as DataTemplate) }
        };
        
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings
             =  new Dictionary <PropertyInfo, IDictionary<string, PropertyConfiguration>> ()
        {
            {
                Condition, new Dictionary<string, PropertyConfiguration>
                {
                    {PropertyConfiguration.DefaultConfigKey, new PropertyConfiguration(typeof(BranchPattern).GetProperty("Condition"), EditCondition, (mp) => {ActivityDefinitionHelper.EditPatterns(mp); }) },
                    {EditCondition, new PropertyConfiguration(typeof(BranchPattern).GetProperty("Condition"), EditCondition, (mp) => {ActivityDefinitionHelper.EditPatterns(mp); }) },
                }
            }
        };

        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get
            {
                return mPropertyGridSettings;
            }
        }
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get
            {
                return mPropertyConfigSettings;
            }
        }

        public BranchPatternDefinition()
        {
        }

        public override bool ShowInToolbox(EditingContext context)
        {
            return false;
        }

        public override Activity Create(DependencyObject target)
        {
            BranchPattern branch = new BranchPattern();            
            return branch;            
        }

        private static void MoveBranchRight(ModelItem branch)
        {
            var parent = branch.Parent as ModelItemCollection;

            // Complete commits the move. If the scope were disposed without it, the EditingScope
            // would revert the change.
            using (var editingScope = parent.BeginEdit())
            {
                int oldIndex = parent.IndexOf(branch);
                // For example, a branch at index 1 in a three-item collection moves to index 2.
                // CanMoveBranchRight is what keeps this from running on the last item.
                parent.Move(oldIndex, oldIndex + 1);
                editingScope.Complete();
            }
        }

        /// <summary>
        /// With siblings at indices 0, 1 and 2, this returns false for index 2 and true for 0 and
        /// 1. It also returns false when the parent is not a ModelItemCollection.
        /// </summary>
        private static bool CanMoveBranchRight(ModelItem branch)
        {
            var parent = branch.Parent as ModelItemCollection;
            if (parent == null)
            {
                return false;
            }

            var branchIndex = parent.IndexOf(branch);
            return (branchIndex != parent.Count - 1);
        }

        private static void MoveBranchLeft(ModelItem branch)
        {
            var parent = branch.Parent as ModelItemCollection;


            using (var editingScope = parent.BeginEdit())
            {
                int oldIndex = parent.IndexOf(branch);
                parent.Move(oldIndex, oldIndex - 1);
                editingScope.Complete();
            }
        }

        /// <summary>
        /// Returns false for the first item (index 0) and when there is no collection parent, so
        /// the move left never asks for index -1 from the first position.
        /// </summary>
        private static bool CanMoveBranchLeft(ModelItem branch)
        {
            var parent = branch.Parent as ModelItemCollection;
            if (parent == null)
            {
                return false;
            }
            var branchIndex = parent.IndexOf(branch);
            return (branchIndex != 0);
        }

        /// <summary>
        /// Builds a new list on each call, ordered as edit condition, move right, move left. The
        /// edit entry's key, EditCondition, matches the key registered in the configuration
        /// dictionary.
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            List<IDynamicObject> contextMenuItems = new List<IDynamicObject>();

            contextMenuItems.Add(new ModelPropertyMenuItem("Condition", EditCondition)
            {
                Header = WorkflowLocalizationHelper.Conditions.EditCondition
            });
            contextMenuItems.Add(new ModelItemMenuItem(MoveBranchRight, CanMoveBranchRight)
            {
                Header = WorkflowLocalizationHelper.Branches.MoveBranchRight
            });
            contextMenuItems.Add(new ModelItemMenuItem(MoveBranchLeft, CanMoveBranchLeft)
            {
                Header = WorkflowLocalizationHelper.Branches.MoveBranchLeft
            });

            return contextMenuItems;
        }

        public override List<IDynamicObject> GetPropertyContextMenu(ModelProperty target)
        {
            // Only a property named ChildBranches gets a menu entry. Every other property gets an
            // empty list, not null.
            if (target.Name == "ChildBranches")
            {
                return new List<IDynamicObject>(
                    new[]
                    {
                        new ModelPropertyMenuItem("ChildBranches", EditCondition)
                        {
                            Header = WorkflowLocalizationHelper.Conditions.EditCondition
                        }
                    }
                );
            }
            return new List<IDynamicObject>();
        }

        /// <summary>
        /// Unlike the factories in BranchDefinition, this returns the BranchPattern itself rather
        /// than an ActivityAction. The pattern is assigned as the Condition before
        /// ActivityDefinitionHelper.SetDisplayName is called on the branch.
        /// </summary>
        public static BranchPattern Generate<T>(DependencyObject target, T parent, ConditionDigitPattern pattern) where T : Activity, IUniquelyIdentifiable
        {
            var branch = new BranchPatternDefinition().Create(target) as BranchPattern;
            branch.Condition = (ConditionBase)pattern;
            ActivityDefinitionHelper.SetDisplayName(target, branch);
            return branch;
        }
    }
}
