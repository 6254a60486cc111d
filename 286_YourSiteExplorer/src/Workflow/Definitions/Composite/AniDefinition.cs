/*
 * Adds caller-ID (ANI) digit-pattern branching to a workflow designer: it creates the branch
 * activity, offers context-menu entries, and says when the activity may appear in the toolbox.
 * Static PropertyConfiguration delegates hold the Add, Import and Export actions, keyed by short
 * strings and filed under the ChildBranches property. The menu items built in
 * GetActivityContextMenu and GetPropertyContextMenu name that property and one of those keys, so
 * the designer can find the matching delegate. Each delegate opens a PatternForm. Branches that
 * the Add action builds are inserted at the front of the ChildBranches collection, and every
 * condition made here compares against the same "<<ANI>>" token.
 */
#region

using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using YourSiteExplorer.Dialogs.Ivr;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Workflow.Definitions.Branches;

#endregion

namespace YourSiteExplorer.Workflow.Definitions.Composite {
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Definition for ANIDigitPatternCompare. It only supplies designer behaviour through the
    /// overridden settings and menu members. The activity itself is built in Create.
    /// </summary>
    public sealed class AniDefinition : Elderix.Routing.Workflow.Presentation.Designer.Interfaces.ActivityDefinition<Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.ANIDigitPatternCompare> {
        /// <summary>
        /// These three keys link each menu item to its delegate. Each one appears both in the
        /// mPropertyConfigSettings map and in the ModelPropertyMenuItem constructors, so renaming a
        /// key in one place without the other leaves that menu entry with no action behind it.
        /// </summary>
        private static string AddConditionKey = "AddCondition";
        private static string ImportConditionsKey = "Import";
        private static string ExportConditionsKey = "Export";

        #region Fields

        /// <summary>
        /// Static field initializers run in the order they are written, so this reflected property
        /// must stay above AddCondition and mPropertyConfigSettings, which read it. If it were
        /// moved below them, they would see null. The name "ChildBranches" is a string, so renaming
        /// the property on ANIDigitPatternCompare would make GetProperty return null.
        /// </summary>
        private static System.Reflection.PropertyInfo ChildBranches = typeof (ANIDigitPatternCompare).GetProperty("ChildBranches");

        /// <summary>
        /// Action for the "Add condition" menu entry. It opens the pattern dialog for the selected
        /// activity. On OK it turns the entered patterns into either one branch or one branch per
        /// pattern, depending on the choice held in the dialog's returned PatternContainer.
        /// </summary>
        private static Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices.PropertyConfiguration AddCondition =
            new Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices.PropertyConfiguration(ChildBranches, AddConditionKey,
                                                                                                         delegate(ModelProperty mp) {
                                                                                                             // mp.Parent is the ANIDigitPatternCompare model item
                                                                                                             // that owns ChildBranches. Its view becomes the
                                                                                                             // designer passed to the branch generator, and its
                                                                                                             // current value is the activity the new branches
                                                                                                             // belong to.
                                                                                                             MiActivityDesigner ani = mp.Parent.View as MiActivityDesigner;
                                                                                                             ANIDigitPatternCompare baseActivity = mp.Parent.GetCurrentValue() as ANIDigitPatternCompare;

                                                                                                             // The dialog takes the activity's display name, the
                                                                                                             // ANI resource text, the model item and a callback
                                                                                                             // that turns a list of patterns into a branch. The
                                                                                                             // using block disposes the form on every exit path,
                                                                                                             // including the early return in the
                                                                                                             // separate-conditions case.
                                                                                                             using (PatternForm creationWizard = new PatternForm(baseActivity.DisplayName, Resources.Ani, mp.Parent,
                                                                                                                                                                 delegate(List<string> variables) {
                                                                                                                                                                     // The callback puts all given patterns into a single
                                                                                                                                                                     // condition. For example, ["613", "514"] produces
                                                                                                                                                                     // one condition named "613,514".
                                                                                                                                                                     ConditionDigitPattern c =
                                                                                                                                                                         new ConditionDigitPattern {
                                                                                                                                                                                                       Patterns = variables
                                                                                                                                                                                                   };
                                                                                                                                                                     // Aggregate joins the items with commas. It throws
                                                                                                                                                                     // InvalidOperationException when the list is empty,
                                                                                                                                                                     // so this callback needs at least one pattern.
                                                                                                                                                                     c.ConditionName = string.Format("{0}", variables.Aggregate((x, y) => x + "," + y));
                                                                                                                                                                     c.VariableToCompareAgainst = "<<ANI>>";
                                                                                                                                                                     return
                                                                                                                                                                         BranchPatternDefinition.Generate
                                                                                                                                                                             <ANIDigitPatternCompare>(ani,
                                                                                                                                                                                                      mp.Parent.GetCurrentValue() as
                                                                                                                                                                                                      ANIDigitPatternCompare, c);
                                                                                                                                 }, ReportingLevel.ShowAll, true, true, false, true, false)) {
                                                                                                                 // Nothing is added unless the dialog closes with OK.
                                                                                                                 // Cancel or any other result leaves ChildBranches
                                                                                                                 // unchanged.
                                                                                                                 if (creationWizard.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                                                                                                                     PatternContainer pc = creationWizard.Tag as PatternContainer;

                                                                                                                     // Selects between two shapes. One branch per entered
                                                                                                                     // pattern, named by that pattern alone, or one
                                                                                                                     // branch that matches any of them.
                                                                                                                     if (pc.AddEachConditionSeparately) {
                                                                                                                         Stack<Elderix.Routing.Workflow.Activities.Interfaces.IUniquelyIdentifiable> stack =
                                                                                                                             new Stack<Elderix.Routing.Workflow.Activities.Interfaces.IUniquelyIdentifiable>();

                                                                                                                         // Each pattern gets its own single-pattern condition
                                                                                                                         // and branch, always inserted at index 0. As a
                                                                                                                         // result the new branches appear in reverse order:
                                                                                                                         // entering A, B, C leaves the collection starting C,
                                                                                                                         // B, A. An empty Items list adds nothing and still
                                                                                                                         // returns.
                                                                                                                         foreach (string variable in pc.Items) {
                                                                                                                             ConditionDigitPattern c = new ConditionDigitPattern {Patterns = new List<string> {variable}};
                                                                                                                             c.ConditionName = variable;
                                                                                                                             c.VariableToCompareAgainst = "<<ANI>>";

                                                                                                                             mp.Collection.Insert(0,
                                                                                                                                                  BranchPatternDefinition.Generate<ANIDigitPatternCompare>(ani,
                                                                                                                                                                                                           baseActivity, c));
                                                                                                                         }

                                                                                                                         // Return here so the combined-branch path below does
                                                                                                                         // not also run and add a second, merged branch.
                                                                                                                         return;
                                                                                                                     }

                                                                                                                     // The combined path shares the Items list itself as
                                                                                                                     // the condition's Patterns rather than copying it.
                                                                                                                     ConditionDigitPattern condition = new ConditionDigitPattern {Patterns = pc.Items};
                                                                                                                     // Here the name ends with "...", unlike in the
                                                                                                                     // dialog callback. Items "613", "514" give
                                                                                                                     // "613,514...". As above, Aggregate throws if Items
                                                                                                                     // is empty.
                                                                                                                     condition.ConditionName = string.Format("{0}...", pc.Items.Aggregate((x, y) => x + "," + y));
                                                                                                                     condition.VariableToCompareAgainst = "<<ANI>>";

                                                                                                                     mp.Collection.Insert(0,
                                                                                                                                          BranchPatternDefinition.Generate<ANIDigitPatternCompare>(ani, baseActivity,
                                                                                                                                                                                                   condition));
                                                                                                                 }
                                                                                                             }
                                                                                                         });

        /// <summary>
        /// Action for the Import menu entry. It builds a PatternForm whose callback creates
        /// conditions the same way as the Add callback, and then asks the form to import from a
        /// file. This delegate does not insert anything into the collection itself.
        /// </summary>
        private static Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices.PropertyConfiguration ImportCondition =
            new Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices.PropertyConfiguration(typeof (ANIDigitPatternCompare).GetProperty("ChildBranches"),
                                                                                                         ImportConditionsKey,
                                                                                                         delegate(ModelProperty mp) {
                                                                                                             Stack<Elderix.Routing.Workflow.Activities.Interfaces.IUniquelyIdentifiable> stack =
                                                                                                                                                                                                            new Stack
                                                                                                                                                                                                                <Elderix.Routing.Workflow.Activities.Interfaces.IUniquelyIdentifiable>();

                                                                                                             // This constructor call uses the ANI resource text
                                                                                                             // for both title arguments and passes the untyped
                                                                                                             // mp.Parent.View to the generator. It has no
                                                                                                             // ReportingLevel argument, unlike the Add dialog.
                                                                                                             using (
                                                                                                                 PatternForm creationWizard = new PatternForm(Resources.Ani, Resources.Ani, mp.Parent,
                                                                                                                                                              delegate(List<string> variables) {
                                                                                                                                                                  ConditionDigitPattern c =
                                                                                                                                                                      new ConditionDigitPattern {Patterns = variables};
                                                                                                                                                                  c.ConditionName = string.Format("{0}", variables.Aggregate((x, y) => x + "," + y));
                                                                                                                                                                  c.VariableToCompareAgainst = "<<ANI>>";
                                                                                                                                                                  return
                                                                                                                                                                      BranchPatternDefinition.Generate
                                                                                                                                                                          <ANIDigitPatternCompare>(mp.Parent.View,
                                                                                                                                                                                                   mp.Parent.GetCurrentValue() as
                                                                                                                                                                                                   ANIDigitPatternCompare, c);
                                                                                                                              }, true, true, false, true, false)) {
                                                                                                                 // The form is used only for ImportFromFile and is
                                                                                                                 // disposed as soon as that call returns.
                                                                                                                 creationWizard.ImportFromFile();
                                                                                                             }
                                                                                                         });

        /// <summary>
        /// Action for the Export menu entry. It builds the same kind of form and callback as
        /// Import, then calls ExportPatterns with the export-specific resource text.
        /// </summary>
        private static Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices.PropertyConfiguration ExportCondition =
            new Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices.PropertyConfiguration(typeof (ANIDigitPatternCompare).GetProperty("ChildBranches"),
                                                                                                         ExportConditionsKey,
                                                                                                         delegate(ModelProperty mp) {
                                                                                                             using (
                                                                                                                 PatternForm creationWizard = new PatternForm(Resources.Ani, Resources.Ani, mp.Parent,
                                                                                                                                                              delegate(List<string> variables) {
                                                                                                                                                                  ConditionDigitPattern c =
                                                                                                                                                                      new ConditionDigitPattern {Patterns = variables};
                                                                                                                                                                  c.ConditionName = string.Format("{0}", variables.Aggregate((x, y) => x + "," + y));
                                                                                                                                                                  c.VariableToCompareAgainst = "<<ANI>>";
                                                                                                                                                                  return
                                                                                                                                                                      BranchPatternDefinition.Generate
                                                                                                                                                                          <ANIDigitPatternCompare>(mp.Parent.View,
                                                                                                                                                                                                   mp.Parent.GetCurrentValue() as
                                                                                                                                                                                                   ANIDigitPatternCompare, c);
                                                                                                                              }, true, true, false, true, false)) {
                                                                                                                 // The form is disposed as soon as the export call
                                                                                                                 // returns, just as in the Import action.
                                                                                                                 creationWizard.ExportPatterns(Resources.Text_ExportAniConditions);
                                                                                                             }
                                                                                                         });

        /// <summary>
        /// No property-grid editor settings are registered for this activity. The getter always
        /// returns this empty, shared static dictionary.
        /// </summary>
        private static Dictionary<System.Reflection.PropertyInfo, Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ObjectEditorSettings> mPropertyGridSettings =
            new Dictionary<System.Reflection.PropertyInfo, ObjectEditorSettings>();

        /// <summary>
        /// Maps the ChildBranches property to its three actions, stored by key. The map is static,
        /// so every AniDefinition instance shares it. The keys here must match those used by the
        /// menu items below.
        /// </summary>
        private static Dictionary<System.Reflection.PropertyInfo, IDictionary<string, Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices.PropertyConfiguration>>
            mPropertyConfigSettings =
                new Dictionary<System.Reflection.PropertyInfo, IDictionary<string, Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices.PropertyConfiguration>> {
                                                                                                                                                                            {
                                                                                                                                                                                ChildBranches,
                                                                                                                                                                                new Dictionary
                                                                                                                                                                                    <string, Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices.PropertyConfiguration>
                                                                                                                                                                                {
                                                                                                                                                                                    {
                                                                                                                                                                                        AddConditionKey, AddCondition
                                                                                                                                                                                        },
                                                                                                                                                                                    {
                                                                                                                                                                                        ExportConditionsKey, ExportCondition
                                                                                                                                                                                        },
                                                                                                                                                                                    {
                                                                                                                                                                                        ImportConditionsKey, ImportCondition
                                                                                                                                                                                        }
                                                                                                                                                                                }
                                                                                                                                                                            }
                                                                                                                                                                        };

        #endregion

        #region Public Members

        #region Properties

        /// <summary>
        /// Returns the shared static empty map rather than a new one on each call.
        /// </summary>
        public override IDictionary<System.Reflection.PropertyInfo, ObjectEditorSettings> PropertyGridSettings {
            get { return mPropertyGridSettings; }
        }

        /// <summary>
        /// The designer looks up menu actions here using a property and a key.
        /// </summary>
        public override IDictionary<System.Reflection.PropertyInfo, IDictionary<string, Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices.PropertyConfiguration>> PropertyConfigSettings {
            get { return mPropertyConfigSettings; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds a new ANI branching activity for the given drop target. It sets the media-record
        /// expression, the display name and the no-match branch before returning it.
        /// </summary>
        public override System.Activities.Activity Create(DependencyObject target) {
            // MediaRecord is bound to a Visual Basic expression that reads a variable named
            // "MediaRecord". That variable must exist in the scope where the activity is placed
            // for the expression to resolve.
            ANIDigitPatternCompare mib = new ANIDigitPatternCompare {
                                                                        MediaRecord = new
                                                                                          Microsoft.VisualBasic.Activities.VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>
                                                                                          ("MediaRecord")
                                                                    };

            ANIDigitPatternCompare branch = mib;
            // The display name is set before the no-match branch is created, so the helper below
            // gets a fully named parent.
            ActivityDefinitionHelper.SetDisplayName(target, branch);

            // Every new activity starts with a no-match branch, labelled with the localized
            // NoMatch text. Condition branches are added later through the menu actions.
            branch.NoMatchBranch = BranchDefinition.NoMatchBranch(target, branch, Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Branches.NoMatch);

            return branch;
        }

        /// <summary>
        /// Activity-level menu with Add, Export and Import, in that order. Each item names the
        /// ChildBranches property and one key, which the designer resolves through
        /// PropertyConfigSettings. A new list is built on every call.
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target) {
            List<IDynamicObject> contextMenu = new List<IDynamicObject> {
                                                                            new ModelPropertyMenuItem("ChildBranches", AddConditionKey) {
                                                                                                                                            Header =
                                                                                                                                                Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Conditions.AddCondition
                                                                                                                                        },
                                                                            new ModelPropertyMenuItem("ChildBranches", ExportConditionsKey) {
                                                                                                                                                Header =
                                                                                                                                                    Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Conditions
                                                                                                                                                    .ExportCondition
                                                                                                                                            },
                                                                            new ModelPropertyMenuItem("ChildBranches", ImportConditionsKey) {
                                                                                                                                                Header =
                                                                                                                                                    Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Conditions
                                                                                                                                                    .ImportCondition
                                                                                                                                            }
                                                                        };

            return contextMenu;
        }

        public override List<IDynamicObject> GetPropertyContextMenu(ModelProperty target) {
            // Only the ChildBranches property gets a menu. It holds a single Add item, which
            // reuses the Add key under a different, ANI-specific header.
            if (target.Name == "ChildBranches") {
                List<IDynamicObject> contextMenu = new List<IDynamicObject> {
                                                                                new ModelPropertyMenuItem("ChildBranches", AddConditionKey) {
                                                                                                                                                Header =
                                                                                                                                                    Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Menu.AddAniCond
                                                                                                                                            }
                                                                            };

                return contextMenu;
            }

            // Other properties get an empty list rather than null.
            return new List<IDynamicObject>();
        }

        /// <summary>
        /// Decides whether the activity appears in the toolbox. The answer depends only on the
        /// platform type and workflow type read from the editing context.
        /// </summary>
        public override bool ShowInToolbox(System.Activities.Presentation.EditingContext context) {
            // Each requirement is read from the designer's context items through its DataSource.
            PlatformType platformType = context.Items.GetValue<Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems.WorkflowDesignerRequirement<PlatformType>>().DataSource;
            WorkflowType workflowType = context.Items.GetValue<Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems.WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            LicenseInformation information = context.Items.GetValue<Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems.WorkflowDesignerRequirement<LicenseInformation>>().DataSource;

            // On SX2000 the activity is offered in six workflow types: the three menu and survey
            // types and their "Ready" variants. Any other workflow type hides it.
            if (platformType == PlatformType.SX2000) {
                switch (workflowType) {
                    case WorkflowType.MainMenu:
                    case WorkflowType.MenuChoices:
                    case WorkflowType.ProgressiveCallFlowSurvey:
                    case WorkflowType.MainMenuReady:
                    case WorkflowType.MenuChoicesReady:
                    case WorkflowType.ProgressiveCallFlowSurveyReady:
                        return true;
                }

                return false;
            }

            // ImplicitACD allows the same six workflow types plus EmailOverflow. For example, an
            // EmailOverflow workflow shows the activity here but not on SX2000.
            if (platformType == PlatformType.ImplicitACD) {
                switch (workflowType) {
                    case WorkflowType.MainMenu:
                    case WorkflowType.MenuChoices:
                    case WorkflowType.ProgressiveCallFlowSurvey:
                    case WorkflowType.MainMenuReady:
                    case WorkflowType.MenuChoicesReady:
                    case WorkflowType.ProgressiveCallFlowSurveyReady:
                    case WorkflowType.EmailOverflow:
                        return true;
                }

                return false;
            }

            // Any platform other than these two never shows the activity.
            return false;
        }

        #endregion

        #endregion
    }
}
