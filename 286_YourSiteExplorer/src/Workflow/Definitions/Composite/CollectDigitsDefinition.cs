/*
 * Supplies the workflow designer with everything needed to place and edit a digit-collection
 * activity. Reflected property handles key two static tables: one maps each property to a grid
 * editor template, the other maps properties to named actions that open dialogs and write results
 * into a ModelProperty. The context-menu methods build items from the same property names and
 * action keys that index the action table. Create builds a new activity whose timeout and invalid
 * branches already play a prompt and loop back to it. Static field order matters, because the
 * later tables read the earlier handle fields.
 */
using Csla;
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.ActivityDesigners;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Lookup;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Workflow.Definitions.Branches;
using YourSiteExplorer.Workflow.Definitions.Singleton;
using DataTemplate = System.Windows.DataTemplate;

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
    using App = YourSiteExplorer.ObjectModel.App;
    public sealed class CollectDigitsDefinition : ActivityDefinition<CollectDigitsActivity>
    {
        #region Properties

        /// <summary>
        /// Each handle is the key for both the grid-editor and action tables. These fields must
        /// stay above the initializers that read them, because static initializers run in textual
        /// order and a later-declared handle would still be null when read. GetProperty returns
        /// null if the activity has no public property of that name.
        /// </summary>
        private static PropertyInfo BargeIn = typeof(CollectDigitsActivity).GetProperty("BargeIn");
        private static PropertyInfo ConfirmDigit = typeof (CollectDigitsActivity).GetProperty("ConfirmDigit");
        private static PropertyInfo NoDigitTimeout = typeof (CollectDigitsActivity).GetProperty("NoDigitTimeout");
        private static PropertyInfo MultiDigitDelay = typeof (CollectDigitsActivity).GetProperty("MultiDigitDelay");
        private static PropertyInfo RetryCount = typeof (CollectDigitsActivity).GetProperty("RetryCount");
        private static PropertyInfo CollectedDataSettings = typeof (CollectDigitsActivity).GetProperty("CollectedDataSettings");
        private static PropertyInfo ConfirmInputPrompt = typeof (CollectDigitsActivity).GetProperty("ConfirmInputPrompt");
        private static PropertyInfo ConfirmRecognitionEnabled = typeof(CollectDigitsActivity).GetProperty("ConfirmRecognitionEnabled");
        private static PropertyInfo ConfirmConfidenceThreshold = typeof(CollectDigitsActivity).GetProperty("ConfirmConfidenceThreshold");
        private static PropertyInfo ConfirmRecognitionLanguage = typeof(CollectDigitsActivity).GetProperty("ConfirmRecognitionLanguage");
        private static PropertyInfo ConfirmSpeech = typeof(CollectDigitsActivity).GetProperty("ConfirmSpeech");

        #endregion Properties

        #region Configuration Context Action Setups

        #region AddNewPrompt

        /// <summary>
        /// Opens a property form on a fresh Prompt. On OK, the prompt is saved before its ID is
        /// written into the model property. On cancel, the property is left unchanged.
        /// </summary>
        private static PropertyConfiguration AddNewPrompt_AddNew = new PropertyConfiguration(ConfirmInputPrompt, CollectDigitsDesigner.AddNewPrompt_AddNew, delegate(ModelProperty mp)
        {
            using (PropertyForm form = new PropertyForm(Properties.Resources.Prompt, new PromptPage(), Entity<Prompt>.New()))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    var prompt = form.PropertyControl.DataSource as Prompt;

                    prompt.ForceSave();

                    mp.SetValue(prompt.ID);
                }
            }
        });

        /// <summary>
        /// Lets the user pick one call variable, with the page limited to the Collected_Data
        /// variable type, and stores that variable's ID in the confirmation prompt property.
        /// </summary>
        private static PropertyConfiguration AddNewPrompt_AddVariableToPrompt = new PropertyConfiguration(ConfirmInputPrompt, CollectDigitsDesigner.AddNewPrompt_AddVariableToPrompt, delegate(ModelProperty mp)
        {
            var selectedVariableTypes = new List<Elderix.Routing.Workflow.Common.Variable.VariableType> { Elderix.Routing.Workflow.Common.Variable.VariableType.Collected_Data };

            using (var form = new BrowseEntityCollectionDialog(Properties.Resources.AddVariableToPrompt_Text,
                new[] { CallVariable.Properties.DisplayName.Name }, true, false, new CallVariablePage(selectedVariableTypes)))
            {
                form.SetDataSource<CallVariableCollection, CallVariable>(CallVariable.New(), new CallVariableCollection());
                // With multi-select off, GetSelectedRecord below refers to the single chosen row.
                form.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (form.ShowDialog() == DialogResult.OK)
                {
                    mp.SetValue(form.GetSelectedRecord().ID);
                }
            }
        });

        /// <summary>
        /// Clearing overwrites the property with Guid.Empty rather than null.
        /// </summary>
        private static PropertyConfiguration AddNewPrompt_ClearPrompt = new PropertyConfiguration(ConfirmInputPrompt, CollectDigitsDesigner.AddNewPrompt_ClearPrompt, delegate(ModelProperty mp)
        {
            mp.SetValue(Guid.Empty);
        });

        /// <summary>
        /// Quick add builds a prompt straight from wave files. The recording language comes from
        /// the first site in the lookup list, or falls back to English_UnitedStates when there are
        /// no sites.
        /// </summary>
        private static PropertyConfiguration AddNewPrompt_QuickAdd = new PropertyConfiguration(ConfirmInputPrompt, CollectDigitsDesigner.AddNewPrompt_QuickAdd, delegate(ModelProperty mp)
        {
            Languages language = Languages.English_UnitedStates;

            // FirstOrDefault takes whichever site the lookup returns first, so the chosen language
            // depends on that order.
            Sites defaultSite = LookUpManager.Sites.FirstOrDefault();

            if (defaultSite != null)
            {
                language = defaultSite.LanguageRefId;
            }

            List<PromptRecording> records = PromptPage.GeneratePromptRecordingsFromWaveFiles(false, language);

            // If no recordings come back (null or empty), no prompt is created and no dialog is
            // shown.
            if (records != null && records.Count > 0)
            {
                Prompt prompt = Entity<Prompt>.New();

                // The new prompt is named after the first recording. For example, files yielding
                // recordings "Welcome" and "Hold" give a prompt named "Welcome" that holds both.
                prompt.Name = records[0].Name;

                prompt.AddToGroup(records.ToArray());

                prompt.GetCustomRecordingCollection().AddRange(records);

                using (PropertyForm form = new PropertyForm(YourSiteExplorer.Properties.Resources.Prompt, new PromptPage(), prompt))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        YourSiteExplorer.ObjectModel.Types.BusinessObjectContainer container = new YourSiteExplorer.ObjectModel.Types.BusinessObjectContainer(prompt);

                        //Do a save here so we can ensure master file recording data will be in mixed prompt wav file
                        container.Save();

                        // The ID is read from the form's data source, which is the prompt as
                        // edited in the dialog.
                        mp.SetValue(form.PropertyControl.DataSource.ID);
                    }
                }
            }
        });

        /// <summary>
        /// Text entry is handed to the shared helper. This action is registered under
        /// CollectDigitsDesigner.AddNewText in the action table below.
        /// </summary>
        private static PropertyConfiguration AddText = new PropertyConfiguration(ConfirmInputPrompt, CollectDigitsDesigner.AddNewText, delegate(ModelProperty mp)
        {
            ActivityDefinitionHelper.AddTextToPrompt(mp);
        });

        /// <summary>
        /// Browses existing prompts with name, category and description columns, auto-sized and
        /// single-select. The selected record is cast to Prompt to read its ID.
        /// </summary>
        private static PropertyConfiguration AddNewPrompt_ExistingPrompt = new PropertyConfiguration(ConfirmInputPrompt, CollectDigitsDesigner.AddNewPrompt_ExistingPrompt, delegate(ModelProperty mp)
        {
            using (BrowseEntityCollectionDialog form = new BrowseEntityCollectionDialog(YourSiteExplorer.Properties.Resources.SelectPromptTitle,
                new[] { Prompt.Properties.Name.FieldName, Prompt.Properties.Category.FieldName, Prompt.Properties.Description.FieldName }, true, true, new PromptPage()))
            {
                form.SetDataSource<PromptCollection, Prompt>(Entity<Prompt>.New());

                form.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;

                form.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (form.ShowDialog() == DialogResult.OK)
                {
                    mp.SetValue(((Prompt)form.GetSelectedRecord()).ID);
                }
            }
        });

        #endregion AddNewPrompt

        /// <summary>
        /// Uses the same helper as the default action for CollectedDataSettings, so the named menu
        /// action and the default open the same editor.
        /// </summary>
        private static PropertyConfiguration EditVariableSettings = new PropertyConfiguration(CollectedDataSettings, CollectDigitsDesigner.EditVariableSettings, delegate(ModelProperty mp)
        {
            ActivityDefinitionHelper.EditCollectDigits(mp);
        });

        private static PropertyConfiguration EditConfirmText = new PropertyConfiguration(ConfirmSpeech, CollectDigitsDesigner.EditConfirmText, delegate(ModelProperty mp)
        {
            ActivityDefinitionHelper.EditConfirmSpeech(mp);
        });

        /// <summary>
        /// Ignores the editing context and reads only the application-wide ASR licence flag. It is
        /// attached to the four speech-related grid entries so they show only when ASR is licensed.
        /// </summary>
        private static bool SpeechRecognitionVisible(System.Activities.Presentation.EditingContext context)
        {
            return App.LicenseInfo.IsLicensedForASR;
        }

        #endregion Configuration Context Action Setups

        #region PropertyGridSettings

        /// <summary>
        /// Maps each property to a data template looked up by key in the helper's EditorSource. The
        /// "as" cast gives null if a resource exists but is not a DataTemplate. Both timeout
        /// properties share the HH:MM:SS editor, and the four confirm-recognition and speech
        /// entries carry the ASR visibility callback.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
        {
            {
                BargeIn, new ObjectEditorSettings(BargeIn, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate)
            },
            {
				ConfirmDigit, new ObjectEditorSettings(ConfirmDigit, ActivityDefinitionHelper.EditorSource["eDigitNoDefaultComboBox"] as DataTemplate)
			},
            {
                NoDigitTimeout, new ObjectEditorSettings(NoDigitTimeout, ActivityDefinitionHelper.EditorSource["TimeSpanEditor_HHMMSS"] as DataTemplate)
            },
			{
                MultiDigitDelay, new ObjectEditorSettings(MultiDigitDelay, ActivityDefinitionHelper.EditorSource["TimeSpanEditor_HHMMSS"] as DataTemplate)
            },
            {
                RetryCount, new ObjectEditorSettings(RetryCount, ActivityDefinitionHelper.EditorSource["NumericUpDownBasic"] as DataTemplate)
            },
            {
                CollectedDataSettings, new ObjectEditorSettings(CollectedDataSettings, ActivityDefinitionHelper.EditorSource["ListVariableCollectionSettingsBox"] as DataTemplate)
            },
            {
                ConfirmInputPrompt, new ObjectEditorSettings(ConfirmInputPrompt, ActivityDefinitionHelper.EditorSource["PromptLookUp"] as DataTemplate)
            },
            {
                ConfirmRecognitionEnabled, new ObjectEditorSettings(ConfirmRecognitionEnabled, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate, SpeechRecognitionVisible)
            },
			{
				ConfirmRecognitionLanguage, new ObjectEditorSettings(ConfirmRecognitionLanguage, ActivityDefinitionHelper.EditorSource["LanguagesComboBox"] as DataTemplate, SpeechRecognitionVisible)
            },
            {
                ConfirmConfidenceThreshold, new ObjectEditorSettings(ConfirmConfidenceThreshold, ActivityDefinitionHelper.EditorSource["NumericUpDownPercentage"] as DataTemplate, SpeechRecognitionVisible)
            },
			{
				ConfirmSpeech, new ObjectEditorSettings(ConfirmSpeech, ActivityDefinitionHelper.EditorSource["ListStringTextBox"] as DataTemplate, SpeechRecognitionVisible)
			}
        };

        /// <summary>
        /// Returns the shared static dictionary itself, so any change a caller makes is seen by
        /// every instance.
        /// </summary>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get
            {
                return mPropertyGridSettings;
            }
        }

        #endregion PropertyGridSettings

        #region PropertyConfigsSettings

        /// <summary>
        /// ConfirmInputPrompt gets six named actions. CollectedDataSettings and ConfirmSpeech each
        /// get a default action plus one named action, and both of those call the same helper.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings =
            new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {
            {
                ConfirmInputPrompt, new Dictionary<string, PropertyConfiguration>
                {
                    {CollectDigitsDesigner.AddNewPrompt_AddNew, AddNewPrompt_AddNew},
                    {CollectDigitsDesigner.AddNewPrompt_AddVariableToPrompt, AddNewPrompt_AddVariableToPrompt},
                    {CollectDigitsDesigner.AddNewText, AddText},
                    {CollectDigitsDesigner.AddNewPrompt_QuickAdd, AddNewPrompt_QuickAdd},
                    {CollectDigitsDesigner.AddNewPrompt_ExistingPrompt, AddNewPrompt_ExistingPrompt},
                    {CollectDigitsDesigner.AddNewPrompt_ClearPrompt, AddNewPrompt_ClearPrompt}
                }
            },
            {
                CollectedDataSettings, new Dictionary<string, PropertyConfiguration>
                {
                    {PropertyConfiguration.DefaultConfigKey, PropertyConfiguration.BuildDefaultConfiguration(CollectedDataSettings, delegate(ModelProperty mp)
                    {
                        ActivityDefinitionHelper.EditCollectDigits(mp);
                    })},
                    {CollectDigitsDesigner.EditVariableSettings,EditVariableSettings}
                }
            },
            {ConfirmSpeech, new Dictionary<string, PropertyConfiguration>
            {
                    {PropertyConfiguration.DefaultConfigKey, PropertyConfiguration.BuildDefaultConfiguration(ConfirmSpeech, delegate(ModelProperty mp)
                    {
                        ActivityDefinitionHelper.EditConfirmSpeech(mp);
                    })},
                    {CollectDigitsDesigner.EditConfirmText,EditConfirmText}
                }},
        };

        /// <summary>
        /// The returned table depends on the TTS licence at the moment of the read.
        /// </summary>
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get
            {
                // Without a TTS licence, the text action is dropped from the confirmation prompt
                // actions. This changes the static dictionary in place, so the entry stays removed
                // for all later reads and every instance.
                if (!App.LicenseInfo.IsLicensedForTTS)
                {
                    if (mPropertyConfigSettings.ContainsKey(ConfirmInputPrompt))
                    {
                        IDictionary<string, PropertyConfiguration> properties;

                        // The ContainsKey check above ensures TryGetValue succeeds here, so
                        // properties is not null.
                        mPropertyConfigSettings.TryGetValue(ConfirmInputPrompt, out properties);

                        // The removal uses the MenuDesigner.AddNewText key, the same key
                        // GetPropertyContextMenu uses for its text item.
                        if (properties.ContainsKey(MenuDesigner.AddNewText))
                        {
                            properties.Remove(MenuDesigner.AddNewText);
                        }
                    }
                }

                return mPropertyConfigSettings;
            }
        }
    
        #endregion PropertyConfigsSettings

        #region ActivityInstantaniate

        /// <summary>
        /// Builds a new activity for the designer drop target and sets its display name from the
        /// target.
        /// </summary>
        public override Activity Create(System.Windows.DependencyObject target)
        {
            var collectDigits = new CollectDigitsActivity();

            // MediaRecord is bound to a Visual Basic expression naming a variable called
            // MediaRecord, which is resolved in the workflow scope where the activity runs.
            collectDigits.MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord");

            // digits and collectDigits refer to the same instance.
            var digits = collectDigits;

            ActivityDefinitionHelper.SetDisplayName(target, digits);

			// Each branch is created against the same activity, with a localized label. The
			// additions below depend on these assignments and on each Handler being a Branch.
			digits.TimeoutBranch = BranchDefinition.TimeoutBranch(target, collectDigits, WorkflowLocalizationHelper.Branches.Timeout);
			digits.InvalidBranch = BranchDefinition.InvalidBranch(target, collectDigits, WorkflowLocalizationHelper.Branches.Invalid);
			digits.FailureBranch = BranchDefinition.FailureBranch(target, collectDigits, WorkflowLocalizationHelper.Branches.Failure);
            // Only the timeout and invalid branches get content below: a prompt followed by a GoTo
            // back to this activity, so digit collection is retried. The failure and success
            // branches are left empty here.
            digits.SuccessBranch = BranchDefinition.SuccessBranch(target, collectDigits, WorkflowLocalizationHelper.Branches.Success);

			//No Digit Timeout Prompt
            ((digits.TimeoutBranch.Handler as Elderix.Routing.Workflow.Activities.Base.Branch).Activities).Add(PlayMessageDefinition.NoInputPrompt(target, collectDigits));
            //GoTo CollectDigits
			((digits.TimeoutBranch.Handler as Elderix.Routing.Workflow.Activities.Base.Branch).Activities).Add(GoToDefinition.GoTo(target, collectDigits));

            //Invalid Menu Choice Prompt
			((digits.InvalidBranch.Handler as Elderix.Routing.Workflow.Activities.Base.Branch).Activities).Add(PlayMessageDefinition.InvalidChoicePrompt(target, collectDigits));
            //GoTo Collect Digits
            ((digits.InvalidBranch.Handler as Elderix.Routing.Workflow.Activities.Base.Branch).Activities).Add(GoToDefinition.GoTo(target, collectDigits));

            // The activity is returned with all four branches set.
            return digits;
        }
     
        #endregion ActivityInstantaniate

        #region Context Customizing

        /// <summary>
        /// Presents the Dynamic Context Menu that is made by select an activity in the Workflow Designer
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            // Builds four entries in order: edit variable settings, a confirmation-prompt submenu,
            // a barge-in radio menu, and a confirm-digit radio menu.
            List<IDynamicObject> newContext = new List<IDynamicObject>();

            // Uses the CollectedDataSettings property name and the EditVariableSettings key, the
            // same key registered in the action table for that property.
            newContext.Add(new ModelPropertyMenuItem("CollectedDataSettings", CollectDigitsDesigner.EditVariableSettings)
            {
                Header = WorkflowLocalizationHelper.Variables.EditVariableSettings
            });

           // The submenu reuses GetPropertyContextMenu with the ConfirmInputPrompt model property,
           // so its items, including the TTS-gated text item, match the property menu.
           newContext.Add(new DynamicMenuItem()
            {
                Header = WorkflowLocalizationHelper.Prompts.EditConfirmationPrompts,
                Children = GetPropertyContextMenu(target.Properties["ConfirmInputPrompt"])
            });


            // The converter looks up a resource string by the bool's text. For example, true
            // becomes GetString("True") and false becomes GetString("False").
            newContext.Add(new ModelPropertyRadioMenu<bool>(
                        "BargeIn", new DisplayConverter<bool>(b => Properties.Resources.ResourceManager.GetString(b.ToString())), false)
                        {
                            Header = WorkflowLocalizationHelper.Prompts.SelectBargeEnabled
                        });

            // The confirm digit is chosen from the eDigitNoDefault values, shown through the
            // shared digit converter.
            newContext.Add(new ModelPropertyRadioMenu<Elderix.Routing.Workflow.Common.Telephony.eDigitNoDefault>(
                        "ConfirmDigit", WorkflowLocalizationHelper.DigitConverter, false)
                        {
                            Header = WorkflowLocalizationHelper.Prompts.SelectConfirmInputDigit
                        });

            // The caller receives the four entries in the order they were added.
            return newContext;

        }


        /// <summary>
        /// Presents the Dynamic Context Menu that is made by selecting a value type property in the activity properties grid
        /// </summary>
        /// <param name="target">Property of Node Selected</param>
        /// <returns></returns>
        public override List<IDynamicObject> GetPropertyContextMenu(ModelProperty target)
        {
            // Only ConfirmInputPrompt gets items. Any other property gets an empty list.
            List<IDynamicObject> newContext = new List<IDynamicObject>();

            if (target.Name == "ConfirmInputPrompt")
            {
                newContext.Add(new ModelPropertyMenuItem(target.Name, CollectDigitsDesigner.AddNewPrompt_AddNew)
                {
                    Header = WorkflowLocalizationHelper.Prompts.AddNew
                });

                newContext.Add(new ModelPropertyMenuItem(target.Name, CollectDigitsDesigner.AddNewPrompt_AddVariableToPrompt)
                {
                    Header = WorkflowLocalizationHelper.Prompts.AddVariable
                });

                // The licence here comes from the designer's editing context, while the
                // PropertyConfigSettings getter reads App.LicenseInfo instead.
                Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems.WorkflowDesignerRequirement<LicenseInformation> licenseInfo =
                    target.Parent.GetEditingContext().Items.GetValue<Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems.WorkflowDesignerRequirement<LicenseInformation>>();

                // The text item is offered only when TTS is licensed, matching the getter that
                // drops the text action otherwise.
                if (licenseInfo.DataSource.IsLicensedForTTS)
                {
                    newContext.Add(new ModelPropertyMenuItem(target.Name, MenuDesigner.AddNewText)
                    {
                        Header = WorkflowLocalizationHelper.Prompts.AddText
                    });
                }

                // Clear comes after the optional text item, so the menu order is: add new, add
                // variable, text when licensed, clear, quick add, existing.
                newContext.Add(new ModelPropertyMenuItem(target.Name, CollectDigitsDesigner.AddNewPrompt_ClearPrompt)
                {
                    Header = WorkflowLocalizationHelper.Prompts.Clear
                });

                newContext.Add(new ModelPropertyMenuItem(target.Name, CollectDigitsDesigner.AddNewPrompt_QuickAdd)
                {
                    Header = WorkflowLocalizationHelper.Prompts.QuickAdd
                });

                newContext.Add(new ModelPropertyMenuItem(target.Name, CollectDigitsDesigner.AddNewPrompt_ExistingPrompt)
                {
                    Header = WorkflowLocalizationHelper.Prompts.AddExisting
                });
            }
           

            // Each item carries the property name and an action key, and these match the keys in
            // the action table for ConfirmInputPrompt.
            return newContext;
        }
     
        #endregion Context Customizing
    }
}
