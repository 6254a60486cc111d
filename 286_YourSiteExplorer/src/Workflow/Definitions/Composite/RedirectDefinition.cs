/*
 * Supplies the designer behaviour for the redirect digit-pattern comparison activity: creating it
 * with a no-match branch, and three context-menu actions on its ChildBranches collection. Each
 * context-menu item carries a string key, and the same key indexes mPropertyConfigSettings, which
 * maps it to the PropertyConfiguration whose callback runs the action. Adding opens a PatternForm
 * dialog and inserts one or more ConditionDigitPattern branches that compare against the
 * <<Redirect>> variable. Import and export reuse the same dialog without showing it. The static
 * fields rely on textual order, because each initializer reads fields declared above it.
 */
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner;
using Elderix.Routing.Workflow.Presentation.Designer;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using static Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Activities.Base;
using System.Windows;
using YourSiteExplorer.Dialogs.Ivr;
using System.Windows.Forms;
using System.Activities.Presentation.Model;
using YourSiteExplorer.Workflow.Definitions.Branches;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public sealed class RedirectDefinition : ActivityDefinition<RedirectDigitPatternCompare>
    {
        /// <summary>
        /// These keys are the only link between the menu items in GetActivityContextMenu and the
        /// entries in mPropertyConfigSettings, so changing a key on one side alone detaches that
        /// action.
        /// </summary>
        private static string AddConditionKey = "AddCondition";

        private static string ImportConditionsKey = "Import";
        
        private static string ExportConditionsKey = "Export";

        /// <summary>
        /// This property is looked up by name through reflection, so renaming the activity property
        /// yields null here. Static initializers run in textual order, so this field must stay
        /// above every configuration and dictionary that uses it.
        /// </summary>
        private static PropertyInfo ChildBranches = typeof(RedirectDigitPatternCompare).GetProperty("ChildBranches");

        /// <summary>
        /// This is the add-condition action. mp is the ChildBranches property, mp.Parent is the
        /// activity's model item, and mp.Collection receives the new branch model items.
        /// </summary>
        private static PropertyConfiguration RedirectCondition = new PropertyConfiguration(ChildBranches, AddConditionKey, 
            mp =>
            {
                var designer = mp.Parent.View as MiActivityDesigner;

                var digitPattern = mp.Parent.GetCurrentValue() as RedirectDigitPatternCompare;

                // The callback given to the form builds one branch from a pattern list and names
                // it with the patterns joined by commas, e.g. ["12","34"] gives "12,34".
                using (var form = new PatternForm(digitPattern.DisplayName, Resources.Redirect, mp.Parent,
                    p =>
                    {
                        var branch = new ConditionDigitPattern
                            {
                                Patterns = p,
                                ConditionName = string.Format("{0}", p.Aggregate((x, y) => x + "," + y)),
                                VariableToCompareAgainst = "<<Redirect>>"
                            };
                        return BranchPatternDefinition.Generate<RedirectDigitPatternCompare>(designer, mp.Parent.GetCurrentValue() as RedirectDigitPatternCompare, branch);
                    },
                    ReportingLevel.ShowAll, true, true, false, true, false))
                {
                    // If the dialog is cancelled or closed, the collection stays untouched.
                    if (form.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    // The dialog returns the entered patterns through its Tag, not through a
                    // return value.
                    var results = form.Tag as PatternContainer;

                    // In separate mode each pattern gets its own branch, named after that pattern.
                    // Because every branch is inserted at index 0, the order is reversed: patterns
                    // ["1","2"] leave branch "2" ahead of branch "1".
                    if (results.AddEachConditionSeparately)
                    {
                        foreach (var p in results.Items)
                        {
                            var branch = new ConditionDigitPattern
                            {
                                Patterns = new List<string> { p },
                                ConditionName = p,
                                VariableToCompareAgainst = "<<Redirect>>"
                            };
                            mp.Collection.Insert(0, BranchPatternDefinition.Generate<RedirectDigitPatternCompare>(designer, digitPattern, branch));
                        }
                    }
                    else
                    {
                        // In combined mode a single branch holds all the patterns. Its name is the
                        // comma-joined list plus an ellipsis, e.g. ["1","2"] gives "1,2...",
                        // unlike the callback's naming, which has no ellipsis.
                        var branch = new ConditionDigitPattern
                        {
                            Patterns = results.Items,
                            ConditionName = string.Format("{0}...", results.Items.Aggregate((x, y) => x + "," + y)),
                            VariableToCompareAgainst = "<<Redirect>>"
                        };
                        // Inserting at index 0 places the new branch ahead of the existing ones.
                        mp.Collection.Insert(0, BranchPatternDefinition.Generate<RedirectDigitPatternCompare>(designer, digitPattern, branch));
                    }
                }
            });

        /// <summary>
        /// This is the export action. It builds the same branch callback as the add action, but
        /// passes Resources.Redirect as both of the first two arguments and omits the
        /// ReportingLevel argument.
        /// </summary>
        private static PropertyConfiguration ExportConditions = new PropertyConfiguration(ChildBranches, ExportConditionsKey,
            mp =>
            {
                var designer = mp.Parent.View as MiActivityDesigner;

                using (var form = new PatternForm(Resources.Redirect, Resources.Redirect, mp.Parent,
                    p =>
                    {
                        var branch = new ConditionDigitPattern
                        {
                            Patterns = p,
                            ConditionName = string.Format("{0}", p.Aggregate((x, y) => x + "," + y)),
                            VariableToCompareAgainst = "<<Redirect>>"
                        };
                        return BranchPatternDefinition.Generate<RedirectDigitPatternCompare>(designer, mp.Parent.GetCurrentValue() as RedirectDigitPatternCompare, branch);
                    }, true, true, false, true, false))
                {
                    // The dialog is never shown modally here, only used for ExportPatterns.
                    form.ExportPatterns(Resources.Text_ExportRedirectConditions);
                }
            });

        private static PropertyConfiguration ImportConditions = new PropertyConfiguration(ChildBranches, ImportConditionsKey,
            mp =>
            {
                var designer = mp.Parent.View as MiActivityDesigner;

                // The import action mirrors export: the dialog is constructed but not shown, and
                // ImportFromFile does the work.
                using (var form = new YourSiteExplorer.Dialogs.Ivr.PatternForm(YourSiteExplorer.Properties.Resources.Redirect, YourSiteExplorer.Properties.Resources.Redirect, mp.Parent,
                    p =>
                    {
                        var branch = new ConditionDigitPattern
                        {
                            Patterns = p,
                            ConditionName = string.Format("{0}", p.Aggregate((x, y) => x + "," + y)),
                            VariableToCompareAgainst = "<<Redirect>>"
                        };
                        return BranchPatternDefinition.Generate<RedirectDigitPatternCompare>(designer, mp.Parent.GetCurrentValue() as RedirectDigitPatternCompare, branch);
                    }, true, true, false, true, false))
                {
                    form.ImportFromFile();
                }
            });

        /// <summary>
        /// This dictionary is empty, so no property of this activity gets a custom property-grid
        /// editor.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>();
        /// <summary>
        /// Every configuration referenced here is declared above, so each one is already
        /// initialized when this dictionary is built.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {
            { 
                ChildBranches, 
                new Dictionary<string, PropertyConfiguration>
                { 
                    { AddConditionKey, RedirectCondition },
                    { ImportConditionsKey, ImportConditions },
                    { ExportConditionsKey, ExportConditions }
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

        public override Activity Create(DependencyObject target)
        {
            // MediaRecord is bound to a Visual Basic expression naming MediaRecord, which is
            // resolved when the workflow runs, not at design time.
            var redirectCompare = new RedirectDigitPatternCompare { MediaRecord = new Microsoft.VisualBasic.Activities.VisualBasicValue<IMediaRecord>("MediaRecord") };
            ActivityDefinitionHelper.SetDisplayName(target, redirectCompare);
            // The no-match branch receives the new activity and the localized NoMatch label.
            redirectCompare.NoMatchBranch = BranchDefinition.NoMatchBranch(target, redirectCompare, Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Branches.NoMatch);
            return redirectCompare;
        }

        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            // Each item names the ChildBranches property and a key, and that key matches one entry
            // in mPropertyConfigSettings.
            var list = new List<IDynamicObject>
            {
                new ModelPropertyMenuItem("ChildBranches", AddConditionKey)
                {
                    Header = Conditions.AddCondition
                },
                new ModelPropertyMenuItem("ChildBranches", ExportConditionsKey)
                {
                    Header = Conditions.ExportCondition
                },
                new ModelPropertyMenuItem("ChildBranches", ImportConditionsKey)
                {
                    Header = Conditions.ImportCondition
                }
                
            };
            return list;
        }
    }
}
