/*
 * Defines the designer behaviour for a DNISDigitPatternCompare activity. Create adds a NoMatch
 * branch, and the context menu offers Add, Export and Import commands on ChildBranches. Each
 * command's key is looked up in mPropertyConfigSettings, and the matching PropertyConfiguration
 * opens a PatternForm. Every generated branch compares its patterns against "<<DNIS>>". Static
 * fields initialize in textual order, so the keys and the ChildBranches lookup must precede the
 * configurations and dictionaries that use them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Activities;
using System.Activities.Presentation.Model;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using YourSiteExplorer.Dialogs.Ivr;
using YourSiteExplorer.Workflow.Definitions.Branches;

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
    public sealed class DnisDefinition : ActivityDefinition<DNISDigitPatternCompare>
    {
        #region Static Members

        /// <summary>
        /// These key strings must match between the menu items and the configuration dictionary, or
        /// a menu item finds no action.
        /// </summary>
        private static string AddConditionKey = "AddCondition";
        private static string ImportConditionsKey = "Import";
        private static string ExportConditionsKey = "Export";
        
        private static System.Reflection.PropertyInfo ChildBranches = typeof(DNISDigitPatternCompare).GetProperty("ChildBranches");

        /// <summary>
        /// Add command. It opens a PatternForm titled with the activity's display name and, on OK,
        /// reads the chosen patterns from the PatternContainer in form.Tag. Each new branch is
        /// inserted at index 0. Inserting patterns one at a time reverses their order: items
        /// "800","888" end up as branches "888" then "800".
        /// </summary>
        private static PropertyConfiguration DnisCondition = new PropertyConfiguration(ChildBranches, AddConditionKey,
          (mp) =>
          {
              var activity = mp.Parent.GetCurrentValue() as DNISDigitPatternCompare;

              using (var form = new PatternForm(activity.DisplayName, Properties.Resources.DNIS,
                  mp.Parent, (p) =>
                  {
                      // Generator callback handed to the form. It names the condition by
                      // comma-joining the patterns, with no trailing "...". Aggregate without a
                      // seed throws on an empty list, so p must hold at least one pattern.
                      var condition = new ConditionDigitPattern() { Patterns = p, ConditionName = string.Format("{0}", p.Aggregate((x, y) => { return string.Concat(x, ",", y); })), VariableToCompareAgainst = "<<DNIS>>" };
                      return BranchPatternDefinition.Generate(mp.Parent.View, (mp.Parent.GetCurrentValue() as DNISDigitPatternCompare), condition);

                  }, ReportingLevel.ShowAll, true, true, false, true, false))
              {
                  // Any result other than OK leaves ChildBranches untouched.
                  if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                  {
                      PatternContainer container = (form.Tag as PatternContainer);
                      // Separate mode makes one single-pattern branch per item, named by the
                      // pattern itself.
                      if (container.AddEachConditionSeparately)
                      {
                          foreach (string pattern in container.Items)
                          {
                              var condition = new ConditionDigitPattern() { Patterns = new List<string> { pattern }, ConditionName = pattern, VariableToCompareAgainst = "<<DNIS>>" };
                              mp.Collection.Insert(0, BranchPatternDefinition.Generate(mp.Parent.View, activity, condition));
                          }
                      }
                      else
                      {
                          // Combined mode makes one branch holding every item, with a name such as
                          // "800,888..."; as with the callback, an empty Items list would make
                          // Aggregate throw.
                          var condition = new ConditionDigitPattern() { Patterns = container.Items, ConditionName = string.Format("{0}...", container.Items.Aggregate((x, y) => { return string.Concat(x, ",", y); })), VariableToCompareAgainst = "<<DNIS>>" };
                          mp.Collection.Insert(0, BranchPatternDefinition.Generate(mp.Parent.View, activity, condition));
                      }
                  }
              }
          });

        /// <summary>
        /// Export command. It builds a PatternForm with the same generator callback, under a
        /// constructor overload that has no ReportingLevel argument, and calls ExportPatterns
        /// directly without showing the dialog.
        /// </summary>
        private static PropertyConfiguration ExportConditions = new PropertyConfiguration(ChildBranches, ExportConditionsKey,
          (mp) =>
          {
              using (PatternForm form = new PatternForm(Properties.Resources.DNIS, Properties.Resources.DNIS, mp.Parent, (p) =>
                    {
                        var condition = new ConditionDigitPattern() { Patterns = p, ConditionName = string.Format("{0}", p.Aggregate((x, y) => { return string.Concat(x, ",", y); })), VariableToCompareAgainst = "<<DNIS>>" };
                        return BranchPatternDefinition.Generate(mp.Parent.View, (mp.Parent.GetCurrentValue() as DNISDigitPatternCompare), condition);
                    }, true, true, false, true, false))

              form.ExportPatterns(Properties.Resources.Text_ExportDnisConditions);
          });

        /// <summary>
        /// Import command. It builds the same form and calls ImportFromFile; any change to the
        /// branches happens inside the form.
        /// </summary>
        private static PropertyConfiguration ImportConditions = new PropertyConfiguration(ChildBranches, ImportConditionsKey,
          (mp) =>
          {
              using (PatternForm form = new PatternForm(Properties.Resources.DNIS, Properties.Resources.DNIS, mp.Parent, (p) =>
              {
                  var condition = new ConditionDigitPattern() { Patterns = p, ConditionName = string.Format("{0}", p.Aggregate((x, y) => { return string.Concat(x, ",", y); })), VariableToCompareAgainst = "<<DNIS>>" };
                  return BranchPatternDefinition.Generate(mp.Parent.View, (mp.Parent.GetCurrentValue() as DNISDigitPatternCompare), condition);
              }, true, true, false, true, false))

              form.ImportFromFile();
          });
        #endregion

        #region Overridden Members

        /// <summary>
        /// Empty, so no property gets a custom grid editor.
        /// </summary>
        static Dictionary<System.Reflection.PropertyInfo, ObjectEditorSettings> mPropertyGridSettings =
          new Dictionary<System.Reflection.PropertyInfo, ObjectEditorSettings>()
          {
          };

        /// <summary>
        /// Maps each of the three command keys on ChildBranches to its configuration.
        /// </summary>
        static Dictionary<System.Reflection.PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings =
          new Dictionary
              <System.Reflection.PropertyInfo, IDictionary<string, PropertyConfiguration>>()
          {
              {
                  ChildBranches, new Dictionary<string, PropertyConfiguration>()
                  {
                      {AddConditionKey, DnisCondition},
                      {ExportConditionsKey, ExportConditions},
                      {ImportConditionsKey, ImportConditions},
                  }
              }
          };

        public override IDictionary<System.Reflection.PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get
            {
                return mPropertyGridSettings;
            }
        }

        public override IDictionary<System.Reflection.PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get
            {
                return mPropertyConfigSettings;
            }
        }

        //returns the new dnisdigitpatterncompare
        public override Activity Create(System.Windows.DependencyObject target)
        {
            // MediaRecord is bound to the Visual Basic expression "MediaRecord". The NoMatch
            // branch is built against this activity and attached to it before it is returned.
            var activity = new DNISDigitPatternCompare { MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord") };
            ActivityDefinitionHelper.SetDisplayName(target, activity);
            activity.NoMatchBranch = Workflow.Definitions.Branches.BranchDefinition.NoMatchBranch(target, activity, WorkflowLocalizationHelper.Branches.NoMatch);
            return activity;
        }

        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            // Each item pairs ChildBranches with one command key; choosing it runs the
            // configuration stored under that key.
            var menu = new List<IDynamicObject>
            {
              new ModelPropertyMenuItem("ChildBranches", DnisDefinition.AddConditionKey)
                  { Header = WorkflowLocalizationHelper.Conditions.AddCondition },
              new ModelPropertyMenuItem("ChildBranches", DnisDefinition.ExportConditionsKey)
                  { Header = WorkflowLocalizationHelper.Conditions.ExportCondition },
              new ModelPropertyMenuItem("ChildBranches", DnisDefinition.ImportConditionsKey)
                  { Header = WorkflowLocalizationHelper.Conditions.ImportCondition },
            };

            return menu;
        }

        #endregion
    }
}
