using System.Activities;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using static Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper;
using Elderix.Routing.Workflow.Activities;
using Elderix.Routing.Workflow.Activities.Interfaces;
using YourSiteExplorer.Workflow.Definitions.Branches;
using YourSiteExplorer.Dialogs.Ivr;
using System.Windows;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Variable;
using Microsoft.VisualBasic.Activities;

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
    /// <summary>
    /// Definition information to generate <see cref="Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.HuntGroupDigitPatternCompare"/> Activity
    /// </summary>
    public sealed class HuntGroupDefinition : ActivityDefinition<HuntGroupDigitPatternCompare>
    {
        // staic fields
        private static string AddConditionKey = "AddCondition";
        /// <summary>
        /// These keys tie each context-menu item to its entry in mPropertyConfigSettings, so they
        /// must stay identical in both places.
        /// </summary>
        private static string ImportConditionsKey = "Import";
        private static string ExportConditionsKey = "Export";

        // notice that we are picking the specific property from the activity,
        // so we get a meta object representing that specific property
        private static PropertyInfo ChildBranches = typeof(HuntGroupDigitPatternCompare).GetProperty("ChildBranches");

        /// <summary>
        /// Launch the pattern dialog when the AddCondition context menu is clicked
        /// </summary>
        private static PropertyConfiguration HuntGroupCondition = new PropertyConfiguration(
            ChildBranches,
            AddConditionKey,
            (mp) =>
            {
                // mp.Parent is the activity that owns ChildBranches; its display name becomes the
                // dialog title.
                HuntGroupDigitPatternCompare activity = mp.Parent.GetCurrentValue() as HuntGroupDigitPatternCompare;
            
                // The callback turns a pattern list into a branch, e.g. ["12","34"] gives a
                // condition named "12,34" compared against <<HuntGroup>>.
                using (PatternForm dlg = new PatternForm(
                    activity.DisplayName,
                    Properties.Resources.HuntGroup,
                    mp.Parent,
                    p =>
                    {
                        // create the digit pattern condition
                        ConditionDigitPattern cond = new ConditionDigitPattern
                        {
                            Patterns = p,
                            ConditionName = string.Format("{0}", string.Join(",", p)),
                            VariableToCompareAgainst = "<<HuntGroup>>"
                        };

                        // create a new branch and populate it with the condition
                        return BranchPatternDefinition.Generate<HuntGroupDigitPatternCompare>(mp.Parent.View, mp.Parent.GetCurrentValue() as HuntGroupDigitPatternCompare, cond);
                    },
                    ReportingLevel.ShowAll,
                    true,
                    true,
                    false, //not numeric only
                    true,
                    false))
                {
                    // Cancelling the dialog adds nothing.
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // The dialog returns its chosen patterns through Tag as a
                        // PatternContainer.
                        PatternContainer container = dlg.Tag as PatternContainer;
                        
                        // Add each condition separately
                        if (container.AddEachConditionSeparately)
                        {
                            // One branch per pattern, each inserted at index 0, so for items A, B,
                            // C the branches end up in the order C, B, A ahead of the existing
                            // ones.
                            foreach (string item in container.Items)
                            {
                                // create the digit pattern condition
                                ConditionDigitPattern cond = new ConditionDigitPattern
                                {
                                    Patterns = new List<string>{item},
                                    ConditionName = item,
                                    VariableToCompareAgainst = "<<HuntGroup>>"
                                };

                                // create a new branch and populate it with the condition
                                mp.Collection.Insert(0, BranchPatternDefinition.Generate<HuntGroupDigitPatternCompare>(mp.Parent.View, activity, cond));
                            }
                            
                            // Return here so the grouped branch in the else part is never added as
                            // well.
                            return;
                        }
                        // Add the group of conditions under one condition
                        else
                        {
                            // create the digit pattern condition
                            ConditionDigitPattern cond = new ConditionDigitPattern
                            {
                                Patterns = container.Items,
                                ConditionName = string.Format("{0}...", string.Join(",", container.Items)),
                                VariableToCompareAgainst = "<<HuntGroup>>"
                            };

                            // create a new branch and populate it with the condition
                            mp.Collection.Insert(0, BranchPatternDefinition.Generate<HuntGroupDigitPatternCompare>(mp.Parent.View, activity, cond));
                        }
                    }
                }
            });

        /// <summary>
        /// Launch the export dialog when the ExportConditions context menu is clicked
        /// </summary>
        private static PropertyConfiguration ExportConditions = new PropertyConfiguration(ChildBranches, ExportConditionsKey, (mp) =>
        {
        
            // Export builds a dialog only to call ExportPatterns on it, so the dialog is never
            // shown.
            using (PatternForm dlg = new PatternForm(
                Properties.Resources.HuntGroup,
                Properties.Resources.HuntGroup,
                mp.Parent,
                p =>
                {
                    // create the digit pattern condition
                    ConditionDigitPattern cond = new ConditionDigitPattern
                    {
                        Patterns = p,
                        ConditionName = string.Format("{0}", string.Join(",", p)),
                        VariableToCompareAgainst = "<<HuntGroup>>"
                    };
                    
                    // create a new branch and populate it with the condition
                    return BranchPatternDefinition.Generate<HuntGroupDigitPatternCompare>(mp.Parent.View, mp.Parent.GetCurrentValue() as HuntGroupDigitPatternCompare, cond);
                },
                true,
                true,
                false, //not numeric only
                true,
                false))
            {
                // The resource string passed here is the title text used for the export.
                dlg.ExportPatterns(Properties.Resources.Text_ExportHuntGroupConditions);
            }
        });

        /// <summary>
        /// Launch the import dialog when the ImportConditions context menu is clicked
        /// </summary>
        private static PropertyConfiguration ImportConditions = new PropertyConfiguration(ChildBranches, ImportConditionsKey, (mp) =>
        {
        
            // Import uses the same branch factory as AddCondition, so imported patterns become
            // branches in the same way.
            using (PatternForm dlg = new PatternForm(
                Properties.Resources.HuntGroup,
                Properties.Resources.HuntGroup,
                mp.Parent,
                p =>
                {
                    // create the digit pattern condition
                    ConditionDigitPattern cond = new ConditionDigitPattern
                    {
                        Patterns = p,
                        ConditionName = string.Format("{0}", string.Join(",", p)),
                        VariableToCompareAgainst = "<<HuntGroup>>"
                    };
                    
                    // create a new branch and populate it with the condition
                    return BranchPatternDefinition.Generate<HuntGroupDigitPatternCompare>(mp.Parent.View, mp.Parent.GetCurrentValue() as HuntGroupDigitPatternCompare, cond);
                },
                true,
                true,
                false, //not numeric only
                true,
                false))
            {
                // ImportFromFile is called without showing the dialog.
                dlg.ImportFromFile();
            }
        });

        /// <summary>
        /// Control the configuration of default property grid settings
        /// </summary>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return mPropertyGridSettings; }
        }
        /// <summary>
        /// Static and empty, so all instances share the same grid defaults.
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
        /// All three context-menu actions are registered under ChildBranches, and their keys must
        /// match the ones used in GetActivityContextMenu.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {
            // ChildBranches Property (via dynamic branches) definition:
            {   
                ChildBranches,
                new Dictionary<string, PropertyConfiguration>
                {
                    { AddConditionKey, HuntGroupCondition },
                    { ImportConditionsKey, ImportConditions },
                    { ExportConditionsKey, ExportConditions }
                }
            }
        };
        
        /// <summary>
        /// Controls how instances of the activity are created when they are dragged onto the design surface
        /// </summary>
        public override Activity Create(System.Windows.DependencyObject target)
        {
            // MediaRecord is bound to the workflow variable named "MediaRecord", the call the
            // event was raised with.
            HuntGroupDigitPatternCompare ret = new HuntGroupDigitPatternCompare
            {
                // Configure the MediaRecord input to point to the well known variable of MediaRecord 
                //  i.e. the call information the workflow OnInbound() event was called with.
                //  - This is only neccessary if your activity must interact with the media (a folder or call) that current event was triggered with.
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord")
            };

            // notice that the we just set the display name
            ActivityDefinitionHelper.SetDisplayName<HuntGroupDigitPatternCompare>(target, ret);

            // configure the IfNoBranch property (via dynamic branch)
            ret.NoMatchBranch = BranchDefinition.NoMatchBranch(target, ret, Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Branches.NoMatch);

            // The new step starts with only its no-match branch; match branches are added later
            // from the context menu.
            return ret;
        }

        /// <summary>
        /// Override this to customize the context menu when right clicking on the elements on the design surface
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            // The menu items are listed as Add, Export, Import, and this is the order shown to the
            // user.
            List<IDynamicObject> items = new List<IDynamicObject>
            {
                new ModelPropertyMenuItem("ChildBranches", AddConditionKey) { Header = Conditions.AddCondition},
                new ModelPropertyMenuItem("ChildBranches", ExportConditionsKey){ Header = Conditions.ExportCondition},
                new ModelPropertyMenuItem("ChildBranches", ImportConditionsKey){ Header = Conditions.ImportCondition}
            };
    
            return items;
        }
    }
}
