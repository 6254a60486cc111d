/*
 * Defines how a menu activity behaves in the workflow designer: how a new one is built, which
 * editor each property gets in the property grid, and what its context menus do. The property grid
 * and context menus are looked up by reflected PropertyInfo keys. The context menu items carry the
 * same MenuDesigner key strings that name the PropertyConfiguration actions in the static tables.
 * Each action opens a modal dialog and writes its result back through the model property it
 * receives. Licence flags decide whether the text-to-speech "add text" entry appears and whether
 * the speech recognition properties are visible.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Reflection;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Common.Variable;
using MethodVB = Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.ActivityDesigners;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Dialogs.Ivr;
using YourSiteExplorer.Workflow.Definitions.Branches;
using YourSiteExplorer.Workflow.Definitions.Singleton;
using YourSiteExplorer.Controls;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Lookup;

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// All state is static, so every instance of this definition shares the same reflected
    /// properties, editor tables and action tables.
    /// </summary>
    public sealed class MenuDefinition : ActivityDefinition<MenuActivity>
    {
        /// <summary>
        /// Each lookup takes the property by its string name, so the name must match a public
        /// property of MenuActivity; otherwise GetProperty returns null and the dictionaries below
        /// would receive a null key.
        /// </summary>
        private static PropertyInfo InstructionPromptRefID = typeof(MenuActivity).GetProperty("InstructionPromptRefID");
        private static PropertyInfo AttemptsInvalidDigit = typeof(MenuActivity).GetProperty("AttemptsInvalidDigit");
        private static PropertyInfo AttemptsTimeout = typeof(MenuActivity).GetProperty("AttemptsTimeout");
        private static PropertyInfo MultiDigitDelay = typeof(MenuActivity).GetProperty("MultiDigitDelay");
        private static PropertyInfo NoDigitTimeout = typeof(MenuActivity).GetProperty("NoDigitTimeout");
        private static PropertyInfo BargeIn = typeof(MenuActivity).GetProperty("BargeIn");
        /// <summary>
        /// Static fields are initialized in textual order, so these PropertyInfo fields must stay
        /// above the configurations and dictionaries that read them, or those would see null.
        /// </summary>
        private static PropertyInfo ChildBranches = typeof(MenuActivity).GetProperty("ChildBranches");
        private static PropertyInfo RecognitionEnabled = typeof(MenuActivity).GetProperty("RecognitionEnabled");
        private static PropertyInfo ConfidenceThreshold = typeof(MenuActivity).GetProperty("ConfidenceThreshold");
        private static PropertyInfo RecognitionLanguage = typeof(MenuActivity).GetProperty("RecognitionLanguage");

        /// <summary>
        /// Sets "BargeIn" to false.
        /// </summary>
        private static PropertyConfiguration BargeInEnableFalse = new PropertyConfiguration(BargeIn, MenuDesigner.BargeEnableFalse, (mp) => mp.SetValue(false));

        /// <summary>
        /// Sets "BargeIn" to true.
        /// </summary>
        private static PropertyConfiguration BargeInEnableTrue = new PropertyConfiguration(BargeIn, MenuDesigner.BargeEnableTrue, (mp) => mp.SetValue(true));

        /// <summary>
        /// Adds a new prompt.
        /// </summary>
        private static PropertyConfiguration AddNewPrompt = new PropertyConfiguration(InstructionPromptRefID, MenuDesigner.AddNewPrompt,
            (mp) =>
            {
                // Opens the prompt page on a freshly created Prompt entity; nothing is written
                // unless the dialog closes with OK.
                using (PropertyForm dialog = new PropertyForm(Properties.Resources.Prompt, new PromptPage(), Entity<Prompt>.New()))
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // Only the new prompt's ID is stored in InstructionPromptRefID, not the
                        // prompt object itself; this action does not call Save itself.
                        mp.SetValue(dialog.PropertyControl.DataSource.ID);
                    }
                }
            });

        /// <summary>
        /// Quick add prompt.
        /// </summary>
        private static PropertyConfiguration QuickAddPrompt = new PropertyConfiguration(
            InstructionPromptRefID,
            MenuDesigner.QuickAddPrompt,
            (mp) =>
            {
                // Recordings are generated for the first site's language, falling back to
                // English_UnitedStates when there are no sites.
                Languages siteLocalization = Languages.English_UnitedStates;
                Sites site = LookUpManager.Sites.FirstOrDefault();
                if (site != null)
                {
                    siteLocalization = site.LanguageRefId;
                }

                // Get a file name or set of file names.
                List<PromptRecording> generatedPromptRecordings = PromptPage.GeneratePromptRecordingsFromWaveFiles(false, siteLocalization);
                // A null or empty list ends the action without opening any dialog or changing the
                // property.
                if (generatedPromptRecordings != null && generatedPromptRecordings.Count > 0)
                {
                    //Load the selected items into a prompt and bring up the prompt dialog.
                    Prompt newPrompt = Entity<Prompt>.New();
                    // The new prompt takes the first recording's name, so for recordings named
                    // "Welcome" and "Menu" the prompt is named "Welcome".
                    newPrompt.Name = generatedPromptRecordings[0].Name;
                    // The same recordings are added both to the prompt's group and to its custom
                    // recording collection before the dialog opens.
                    newPrompt.AddToGroup(generatedPromptRecordings.ToArray());
                    newPrompt.GetCustomRecordingCollection().AddRange(generatedPromptRecordings);
                    using (PropertyForm dialog = new PropertyForm(Properties.Resources.Prompt, new PromptPage(), newPrompt))
                    {
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            // The result is read back from the dialog's data source, so any edits
                            // made in the page replace the local object.
                            newPrompt = (Prompt)dialog.PropertyControl.DataSource;
                            // Unlike AddNewPrompt, this action saves the prompt explicitly before
                            // its ID is stored.
                            newPrompt.Save(true);

                            mp.SetValue(newPrompt.ID);
                        }
                    }
                }
            });

        /// <summary>
        /// Prompts for a variable to add to the prompt.
        /// </summary>
        private static PropertyConfiguration AddVar = new PropertyConfiguration(InstructionPromptRefID, MenuDesigner.AddVar,
            (mp) =>
            {
                //create a list of variable type to filter on
                List<VariableType> types = new List<VariableType>() { VariableType.Collected };
                // The browse list is filtered to Collected call variables and shows only the
                // display name column.
                using (var popup = new BrowseEntityCollectionDialog(YourSiteExplorer.Properties.Resources.AddVariableToPrompt_Text, new string[] { CallVariable.Properties.DisplayName.Name }, true, false, new CallVariablePage(types)))
                {
                    // The dialog gets a new CallVariable as a template and an empty collection as
                    // its starting data source.
                    popup.SetDataSource<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariableCollection,
                        jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable>(CallVariable.New(), new CallVariableCollection());
                    // With multi-select off, GetSelectedRecord refers to the single variable the
                    // user picked.
                    popup.GroupingFilteredpagedList.AllowMultiSelect = false;
                    if (popup.ShowDialog() == DialogResult.OK)
                    {
                        mp.SetValue(popup.GetSelectedRecord().ID);
                    }
                }
            });

        /// <summary>
        /// Clears the prompt.
        /// </summary>
        private static PropertyConfiguration ClearPrompt = new PropertyConfiguration(InstructionPromptRefID, MenuDesigner.ClearPrompt,
            (mp) =>
            {
                // Clearing stores the ID of a prompt entity created with Guid.Empty, rather than
                // setting null or a real prompt.
                mp.SetValue(Entity<Prompt>.New(Guid.Empty).ID);
            });

        /// <summary>
        /// Adds an existing prompt to the field.
        /// </summary>
        private static PropertyConfiguration SelectExistingPrompt = new PropertyConfiguration(InstructionPromptRefID, MenuDesigner.SelectExistingPrompt,
            (mp) =>
            {
                //Add prompt.
                using (BrowseEntityCollectionDialog dialog = new BrowseEntityCollectionDialog(YourSiteExplorer.Properties.Resources.SelectPromptTitle, new string[] { Prompt.Properties.Name.FieldName, Prompt.Properties.Category.FieldName, Prompt.Properties.Description.FieldName }, true, true,
                    new PromptPage()))
                {
                    // The browser lists prompts by name, category and description; a new Prompt is
                    // passed as the template record.
                    dialog.SetDataSource<PromptCollection, Prompt>(Prompt.New());

                    //Set view options
                    var categoryview = App.Options.GetCategoryView(App.PromptCategoryIdentifier);
                    // Saved column widths are applied only when the category view, its page view
                    // and its column infos all exist; if any is missing, the grid relies on
                    // ColumnAutoSize alone.
                    if (categoryview != null)
                    {
                        var pageview = App.Options.GetPageView(categoryview);
                        if (pageview != null)
                        {
                            var columninfos = pageview.ColumnInfos;
                            if (columninfos != null)
                            {
                                GridColSizeHelper sizing = new GridColSizeHelper();
                                // The helper is wired to the grid before it applies the widths.
                                sizing.WireGrid(dialog.GroupingFilteredpagedList.GroupingFilteredList.Grid);
                                sizing.DisplayColumnWidths(columninfos, false, DisplayLayout.Horizontal);
                            }
                        }
                    }

                    // These grid options are set on every path, whether or not saved widths were
                    // applied.
                    dialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                    dialog.GroupingFilteredpagedList.AllowMultiSelect = false;
                    // As in the other actions, a cancelled dialog leaves the prompt reference
                    // unchanged.
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        mp.SetValue(dialog.GetSelectedRecord().ID);
                    }
                }
            });

        /// <summary>
        /// Adds a new text to a prompt.
        /// </summary>
        private static PropertyConfiguration AddText = new PropertyConfiguration(InstructionPromptRefID, MenuDesigner.AddNewText, (mp) => ActivityDefinitionHelper.AddTextToPrompt(mp));

        /// <summary>
        /// Property configuration for adding branches that match to the menu activity
        /// </summary>
        private static PropertyConfiguration AddBranchKey = new PropertyConfiguration(ChildBranches, MenuDesigner.AddBranchKey,
            (mp) =>
            {
                // The designer view and the current MenuActivity come from the parent of the
                // ChildBranches property, so this action only works when invoked on that property.
                MiActivityDesigner menu = mp.Parent.View as MiActivityDesigner;
                MenuActivity bo = mp.Parent.GetCurrentValue() as MenuActivity;
                // The delegate builds a branch from a pattern list, named by joining the patterns;
                // for ["1","2"] the name is "1,2". Aggregate has no seed, so it needs at least one
                // pattern.
                PatternForm dialog = new PatternForm(bo.DisplayName, Properties.Resources.ActivityMenu, mp.Parent, delegate(List<string> patterns)
                {
                    ConditionDigitPattern pattern =
                        new ConditionDigitPattern
                        {
                            Patterns = patterns,
                            ConditionName = string.Format("{0}", patterns.Aggregate((x, y) => x + "," + y)),
                            VariableToCompareAgainst = "<<LastMenuCollectedDigits>>"
                        };

                    // Every generated branch compares against the "<<LastMenuCollectedDigits>>"
                    // variable.
                    return BranchPatternDefinition.Generate(menu, mp.Parent.GetCurrentValue() as MenuActivity, pattern);
                },
                    true,
                    ReportingLevel.ShowAll,
                    true,
                    true,
                    true,
                    true,
                    YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForASR)
                { ShowSearchBox = false };

                // The dialog is created outside the using block, but the using statement still
                // disposes it after ShowDialog returns.
                using (dialog)
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // The chosen patterns come back in the dialog's Tag as a PatternContainer,
                        // not as a return value.
                        PatternContainer container = dialog.Tag as PatternContainer;

                        //Multiple branches.
                        if (container.AddEachConditionSeparately)
                        {
                            //Generate a branch for each pattern
                            foreach (var pattern in container.Items)
                            {
                                // In separate mode each pattern gets its own condition, named
                                // after that single pattern.
                                ConditionDigitPattern cdp = new ConditionDigitPattern
                                {
                                    Patterns = new List<string>() { pattern },
                                    ConditionName = pattern,
                                    VariableToCompareAgainst = "<<LastMenuCollectedDigits>>"
                                };

                                // Each branch is inserted at index 0, so the order ends up
                                // reversed: patterns "1","2","3" leave the collection starting
                                // with the branches for 3, 2, 1.
                                mp.Collection.Insert(0, BranchPatternDefinition.Generate(menu, bo, cdp));
                            }

                            // Returning here skips the combined branch below, so a single dialog
                            // result never produces both kinds of branch.
                            return;
                        }

                        // In combined mode one condition holds all patterns, and its name gets a
                        // trailing "..."; for "1","2" the name is "1,2...". As above, Aggregate
                        // needs at least one item.
                        ConditionDigitPattern cd = new ConditionDigitPattern
                        {
                            Patterns = container.Items,
                            ConditionName = string.Format("{0}...", container.Items.Aggregate((x, y) => x + "," + y)),
                            VariableToCompareAgainst = "<<LastMenuCollectedDigits>>"
                        };

                        // The combined branch is also placed first in the collection, ahead of any
                        // branches already there.
                        mp.Collection.Insert(0, BranchPatternDefinition.Generate(menu, bo, cd));
                    }
                }
            });

        /// <summary>
        /// Determines if the control should be displayed based on the ASR license.
        /// </summary>
        /// <param name="context">Registered context instance.</param>
        /// <returns>A value indicating whether the property should be visible.</returns>
        private static bool SpeechRecognitionVisible(EditingContext context)
        {
            // The editing context is ignored; visibility depends only on the application-wide ASR
            // licence flag.
            return App.LicenseInfo.IsLicensedForASR;
        }

        /// <summary>
        /// Gets the collection of settings for custom property grid editors.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
        {
            {
                InstructionPromptRefID, new ObjectEditorSettings(
                    InstructionPromptRefID,
                    ActivityDefinitionHelper.EditorSource["PromptLookUp"] as DataTemplate)
            },
            {
                AttemptsInvalidDigit, new ObjectEditorSettings(
                    AttemptsInvalidDigit,
                    ActivityDefinitionHelper.EditorSource["NumericUpDownBasic"] as DataTemplate)
            },
                                        {
                AttemptsTimeout, new ObjectEditorSettings(
                    AttemptsTimeout,
                    ActivityDefinitionHelper.EditorSource["NumericUpDownBasic"] as DataTemplate)
            },
                                        {
                MultiDigitDelay, new ObjectEditorSettings(
                    MultiDigitDelay,
                    ActivityDefinitionHelper.EditorSource["TimeSpanEditor_HHMMSS"] as DataTemplate)
            },
                                        {
                NoDigitTimeout, new ObjectEditorSettings(
                    NoDigitTimeout,
                    ActivityDefinitionHelper.EditorSource["TimeSpanEditor_HHMMSS"] as DataTemplate)
            },
                                        {
                BargeIn, new ObjectEditorSettings(
                    BargeIn,
                    ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate)
            },
                                        {
                RecognitionEnabled,
                new ObjectEditorSettings(RecognitionEnabled, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate, SpeechRecognitionVisible)
            },
            {
                ConfidenceThreshold,
                new ObjectEditorSettings(ConfidenceThreshold, ActivityDefinitionHelper.EditorSource["NumericUpDownPercentage"] as DataTemplate, SpeechRecognitionVisible)
            },
            {
                RecognitionLanguage,
                new ObjectEditorSettings(RecognitionLanguage, ActivityDefinitionHelper.EditorSource["LanguagesComboBox"] as DataTemplate, SpeechRecognitionVisible)
            }
        };

        /// <summary>
        /// Gets the collection of settings to build custom menus for property grid editors.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {
            {
                InstructionPromptRefID, new Dictionary<string, PropertyConfiguration>
                {
                    { MenuDesigner.AddNewPrompt, AddNewPrompt },
                    { MenuDesigner.QuickAddPrompt, QuickAddPrompt },
                    { MenuDesigner.AddVar, AddVar },
                    { MenuDesigner.SelectExistingPrompt, SelectExistingPrompt },
                    { MenuDesigner.AddNewText, AddText },
                    { MenuDesigner.ClearPrompt, ClearPrompt }
                }
            },
                                        {
                ChildBranches, new Dictionary<string, PropertyConfiguration>
                {
                    { MenuDesigner.AddBranchKey, AddBranchKey }
                }
            },
                                        {
                BargeIn, new Dictionary<string, PropertyConfiguration>
                {
                    { MenuDesigner.BargeEnableTrue,BargeInEnableTrue },
                    { MenuDesigner.BargeEnableFalse, BargeInEnableFalse }
                }
            }
        };

        /// <summary>
        /// Gets a collection of ObjectEditorSetting for property grid editors.
        /// </summary>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            // Always returns the same static table: prompt lookup, numeric, time span and checkbox
            // editors, plus three speech entries gated by SpeechRecognitionVisible.
            get { return mPropertyGridSettings; }
        }

        /// <summary>
        /// Gets a collection of PropertyConfigurations for prompt context menus.
        /// </summary>
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            // Reads App.LicenseInfo, whereas GetPropertyContextMenu reads the licence from the
            // designer's editing context.
            get
            { 
                // With a TTS licence the full table is returned, including AddNewText.
                if (App.LicenseInfo.IsLicensedForTTS) { return mPropertyConfigSettings; }
                else
                {
                    // Without a TTS licence, the AddNewText entry is removed from the shared
                    // static dictionary. It is not put back later, so it stays missing for later
                    // reads in this process, even after a TTS licence.
                    if (mPropertyConfigSettings.ContainsKey(InstructionPromptRefID))
                    {
                        var dic = mPropertyConfigSettings[InstructionPromptRefID];
                        // The key is checked first, so repeated reads without a licence do nothing
                        // after the first removal.
                        if (dic.ContainsKey(Elderix.Routing.Workflow.Presentation.ActivityDesigners.MenuDesigner.AddNewText)) 
                        {
                            dic.Remove(Elderix.Routing.Workflow.Presentation.ActivityDesigners.MenuDesigner.AddNewText);
                        }
                    }

                    // Both branches return the same dictionary instance, never a copy.
                    return mPropertyConfigSettings;
                }
            }
        }

        /// <summary>
        /// Creates the activity.
        /// </summary>
        /// <returns>An instance of MenuActivity.</returns>
        public override Activity Create(DependencyObject target)
        {
            //Create a new instance of the activity.
            MenuActivity activity = new MenuActivity
            {
                MediaRecord = new MethodVB.VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord"),
                NoDigitTimeout = TimeSpan.FromSeconds(5)
            };

            // By this point the activity has a MediaRecord expression that refers to a variable
            // named "MediaRecord", and a NoDigitTimeout of five seconds; the display name is set
            // before the branches are built from the activity.
            ActivityDefinitionHelper.SetDisplayName(target, activity);
            // The timeout, no-match and failure branches are created here, before their handlers
            // are filled below.
            activity.TimeoutBranch = BranchDefinition.TimeoutBranch(target, activity, Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Branches.Timeout);
            activity.NoMatchBranch = BranchDefinition.InvalidBranch(target, activity, Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Branches.NoMatch);
            // The failure branch is left with no activities added.
            activity.FailureBranch = BranchDefinition.FailureBranch(target, activity, Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Branches.Failure);

            (activity.TimeoutBranch.Handler as Branch).Activities.Add(PlayMessageDefinition.NoInputPrompt(target, activity));
            (activity.TimeoutBranch.Handler as Branch).Activities.Add(GoToDefinition.GoTo(target, activity));
            (activity.NoMatchBranch.Handler as Branch).Activities.Add(PlayMessageDefinition.InvalidChoicePrompt(target, activity));
            (activity.NoMatchBranch.Handler as Branch).Activities.Add(GoToDefinition.GoTo(target, activity));
            (activity.NoMatchBranch.Handler as Branch).DisplayName = WorkflowLocalizationHelper.Branches.Invalid;

            // The timeout branch now contains a no-input prompt followed by a GoTo built from this
            // menu activity, and the no-match branch an invalid-choice prompt followed by a GoTo.
            // The no-match branch was created with the NoMatch name, then its handler renamed to
            // Invalid.
            return activity;
        }

        /// <summary>
        /// Gets an activity specific context menu.
        /// </summary>
        /// <returns>Collection of dynamic menu items.</returns>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            // The first item uses the "ChildBranches" name and AddBranchKey key, which match the
            // ChildBranches entry in mPropertyConfigSettings.
            var menu = new List<IDynamicObject>()
            {
                new ModelPropertyMenuItem("ChildBranches", MenuDesigner.AddBranchKey)
                {
                    // The second item nests the prompt submenu built by GetPropertyContextMenu for
                    // InstructionPromptRefID.
                    Header = WorkflowLocalizationHelper.Menu.AddBranch
                },
                new DynamicMenuItem()
                {
                    Header = WorkflowLocalizationHelper.Prompts.EditInstructionsPrompts,
                    Children = GetPropertyContextMenu(target.Properties["InstructionPromptRefID"])
                },
                new ModelPropertyRadioMenu<bool>("BargeIn", new DisplayConverter<bool>(b => Resources.ResourceManager.GetString(b.ToString())), false)
                {
                    // The radio menu's converter looks up resource strings by bool.ToString(), so
                    // resources named "True" and "False" supply the labels.
                    Header = WorkflowLocalizationHelper.Menu.BargeIn
                }
            };

            // A new list is built on every call, so callers may change it without affecting later
            // menus.
            return menu;
        }

        /// <summary>
        /// Gets a property context menu.
        /// </summary>
        /// <param name="target">Target model property.</param>
        /// <returns>Collection of dynamic menu items.</returns>
        public override List<IDynamicObject> GetPropertyContextMenu(ModelProperty target)
        {
            // Any property other than InstructionPromptRefID, or a null target, gets this empty
            // list.
            List<IDynamicObject> properties = new List<IDynamicObject>();

            if (target != null)
            {
                // Properties are matched by name against the reflected PropertyInfo, not by
                // reference.
                if (target.Name == InstructionPromptRefID.Name)
                {
                    // Each item pairs the property name with the MenuDesigner key under which the
                    // matching action is stored in mPropertyConfigSettings.
                    properties.Add(
                        new ModelPropertyMenuItem(target.Name, MenuDesigner.AddNewPrompt)
                        {
                            Header = WorkflowLocalizationHelper.Prompts.AddNew
                        });

                    properties.Add(
                        new ModelPropertyMenuItem(target.Name, MenuDesigner.QuickAddPrompt)
                        {
                            Header = WorkflowLocalizationHelper.Prompts.QuickAdd
                        });

                    // The licence is read from the designer's editing context, which must hold a
                    // WorkflowDesignerRequirement<LicenseInformation>.
                    var editingContext = target.Parent.GetEditingContext();
                    var licenseInfo = editingContext.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>();

                    // Without a TTS licence the "add text" item is left out, so the menu has five
                    // items instead of six.
                    if (licenseInfo.DataSource.IsLicensedForTTS)
                    {
                        properties.Add(
                            new ModelPropertyMenuItem(target.Name, MenuDesigner.AddNewText)
                            {
                                Header = WorkflowLocalizationHelper.Prompts.AddText
                            });
                    }

                    // The remaining items are added on every path, in the order add variable,
                    // clear, select existing.
                    properties.Add(
                        new ModelPropertyMenuItem(target.Name, MenuDesigner.AddVar)
                        {
                            Header = WorkflowLocalizationHelper.Prompts.AddVariable
                        });

                    properties.Add(
                        new ModelPropertyMenuItem(target.Name, MenuDesigner.ClearPrompt)
                        {
                            Header = WorkflowLocalizationHelper.Prompts.Clear
                        });

                    properties.Add(
                        new ModelPropertyMenuItem(target.Name, MenuDesigner.SelectExistingPrompt)
                        {
                            Header = WorkflowLocalizationHelper.Prompts.AddExisting
                        });
                }
            }

            // Items appear in the order they were added, which sets their order in the context
            // menu.
            return properties;
        }
    }
}
