/*
 * Defines how a play-message activity behaves in the workflow designer: which editor each property
 * uses in the property grid, which named actions the prompt and barge-in properties offer, and how
 * a new activity is built. Each action key string is used both as the menu item's action name and
 * as the key of its PropertyConfiguration in mPropertyConfigSettings, which is how a context-menu
 * choice is paired with the lambda that changes the model property. Text-to-speech licensing
 * controls the add-text action in two places: the property context menu and the configuration
 * lookup. Two static factories build preset timeout and invalid-choice activities through Create.
 */
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.CustomControls;
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using PresentationResources = Elderix.Routing.Workflow.Presentation.Properties.Resources;

namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    using App = YourSiteExplorer.ObjectModel.App;
    public sealed class PlayMessageDefinition : ActivityDefinition<PlayMessageActivity>
    {
        /// <summary>
        /// Action keys. The same field serves as the dictionary key below and as the action name
        /// given to ModelPropertyMenuItem, so the pairing holds as long as each value stays unique
        /// within its property's map.
        /// </summary>
        private static string PlayPromptAddNewPrompt = "PlayPromptAddNewPrompt";
        private static string PlayPromptQuickAddPrompt = "PlayPromptQuickAddPrompt";
        private static string PlayPromptSelectExistingPrompt = "PlayPromptSelectExistingPrompt";
        private static string PlayPromptAddVar = "PlayPromptAddVar";
        private static string PlayPromptClearPrompt = "PlayPromptClearPrompt";
        private static string PlayPromptAddText = "PlayPromptAddText";
        private static string PlayBargeEnableFalse = "PlayBargeEnableFalse";
        private static string PlayBargeEnableTrue = "PlayBargeEnableTrue";
        private static string PlayPromptPlay = "PlayPromptPlay";

        /// <summary>
        /// Properties are found by name through reflection. A misspelled or renamed property yields
        /// null, and a null key in the dictionaries below makes Dictionary throw during static
        /// initialization.
        /// </summary>
        private static PropertyInfo BargeEnabled = typeof(PlayMessageActivity).GetProperty("BargeEnabled");
        private static PropertyInfo GreetingPromptRefID = typeof(PlayMessageActivity).GetProperty("GreetingPromptRefID");
        private static PropertyInfo BroadcastTo = typeof(PlayMessageActivity).GetProperty("BroadcastTo");

        /// <summary>
        /// Static initializers run in declaration order, so the key strings and PropertyInfo fields
        /// must stay above this point; moved below, they would still be null when these objects are
        /// built.
        /// </summary>
        private static PropertyConfiguration pPlayPromptAddNewPrompt = new PropertyConfiguration(GreetingPromptRefID, PlayPromptAddNewPrompt, mp =>
        {
            ActivityDefinitionHelper.AddNewPromptConfigurationForm(mp);
        });

        private static PropertyConfiguration pPlayPromptQuickAddPrompt = new PropertyConfiguration(GreetingPromptRefID, PlayPromptQuickAddPrompt, mp =>
        {
            ActivityDefinitionHelper.AddQuickAddPromptConfigurationForm(mp);
        });

        private static PropertyConfiguration pPlayPromptSelectExistingPrompt = new PropertyConfiguration(GreetingPromptRefID, PlayPromptSelectExistingPrompt, mp =>
        {
            ActivityDefinitionHelper.AddSelectExistingPromptConfigurationForm(mp);
        });

        private static PropertyConfiguration pPlayPromptAddText = new PropertyConfiguration(GreetingPromptRefID, PlayPromptAddText, mp =>
        {
            ActivityDefinitionHelper.AddTextToPrompt(mp);
        });

        private static PropertyConfiguration pPlayPromptAddVar = new PropertyConfiguration(GreetingPromptRefID, PlayPromptAddVar, mp =>
        {
            ActivityDefinitionHelper.AddVarPromptConfigurationForm(mp);
        });

        private static PropertyConfiguration pPlayPromptClearPrompt = new PropertyConfiguration(GreetingPromptRefID, PlayPromptClearPrompt, mp =>
        {
            // Clearing writes Guid.Empty into the prompt reference instead of removing the value.
            mp.SetValue(Guid.Empty);
        });

        private static PropertyConfiguration pPlayBargeEnableFalse = new PropertyConfiguration(BargeEnabled, PlayBargeEnableFalse, mp =>
        {
            mp.SetValue(false);
        });

        private static PropertyConfiguration pPlayBargeEnableTrue = new PropertyConfiguration(BargeEnabled, PlayBargeEnableTrue, mp =>
        {
            mp.SetValue(true);
        });

        private static PropertyConfiguration pPlayPromptPlay = new PropertyConfiguration(GreetingPromptRefID, PlayPromptPlay, mp =>
        {
            // The cast assumes the property currently holds a Guid.
            Guid promptId = (Guid)mp.ComputedValue;
            // A null result means the ID is not a known prompt, which the else branch below
            // handles.
            IPrompt prompt = LookUpManager.PromptAll[promptId];
            if (prompt != null)
            {
                List<IAudioFile> audioFiles = new List<IAudioFile>();
                List<PromptMember> members = LookUpManager.PromptMembers.GetPromptMembers(prompt.ID);
                if (members != null && members.Count > 0)
                {
                    foreach (PromptMember member in members)
                    {
                        // Only system recordings and recordings are collected. Members of any
                        // other type are skipped, so a prompt made only of such members still
                        // opens the dialog, but with an empty list.
                        if (member.PromptType == PromptTypes.SystemRecording || member.PromptType == PromptTypes.Recording)
                        {
                            audioFiles.Add(member.Value as PromptRecording);
                        }
                    }
                    // The dialog is modal, and the using block disposes it once it closes.
                    using (AudioForm audioForm = new AudioForm(audioFiles))
                    {
                        audioForm.ShowDialog();
                    }
                }
                else
                {
                    // Here the prompt exists but has no members, so there is nothing to play.
                    MessageBox.Show(PresentationResources.NoMembersPromptToPlayText, PresentationResources.NoMembersPromptToPlayCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                // If the ID is not a prompt, it is checked against the call variable list. A match
                // shows the invalid-prompt message, and the early return keeps the generic
                // no-prompt message from also appearing.
                if (LookupManagerEx.GetLookupValueList<CallVariableCollection>().FindByID(promptId) != null)
                {
                    MessageBox.Show(PresentationResources.InvalidPromptToPlayText, PresentationResources.InvalidPromptToPlayCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                MessageBox.Show(PresentationResources.NoPromptToPlayText, PresentationResources.NoPromptToPlayCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        });

        /// <summary>
        /// Property grid editors keyed by property. BroadcastTo's settings also take
        /// ShowBroadcastTo, a predicate over the editing context.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
        {
            { GreetingPromptRefID, new ObjectEditorSettings(GreetingPromptRefID, ActivityDefinitionHelper.EditorSource["PromptLookUp"] as System.Windows.DataTemplate) },
            { BargeEnabled, new ObjectEditorSettings(BargeEnabled, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as System.Windows.DataTemplate) },
            { BroadcastTo, new ObjectEditorSettings(BroadcastTo, ActivityDefinitionHelper.EditorSource["BroadcastToComboBox"] as System.Windows.DataTemplate, ShowBroadcastTo) }
        };

        /// <summary>
        /// Actions offered per property. BroadcastTo has no entry here; its context menu is a radio
        /// menu built in GetActivityContextMenu.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {
            {
                GreetingPromptRefID, new Dictionary<string, PropertyConfiguration>
                {
                    { PlayPromptAddNewPrompt, pPlayPromptAddNewPrompt },
                    { PlayPromptAddVar, pPlayPromptAddVar },
                    { PlayPromptQuickAddPrompt, pPlayPromptQuickAddPrompt },
                    { PlayPromptSelectExistingPrompt, pPlayPromptSelectExistingPrompt },
                    { PlayPromptClearPrompt, pPlayPromptClearPrompt },
                    { PlayPromptPlay, pPlayPromptPlay },
                    { PlayPromptAddText, pPlayPromptAddText }
                }
            },
            {
                BargeEnabled, new Dictionary<string, PropertyConfiguration>
                {
                    { PlayBargeEnableTrue, pPlayBargeEnableTrue },
                    { PlayBargeEnableFalse, pPlayBargeEnableFalse }
                }
            }
        };

        /// <summary>
        /// Decides from the workflow type. For example, Voice, IvrRouting and IvrSubroutine return
        /// true, and every other type returns false.
        /// </summary>
        private static bool ShowBroadcastTo(EditingContext context)
        {
            WorkflowType workflowType = ActivityDefinitionHelper.GetWorkflowType(context);
            switch (workflowType)
            {
                case WorkflowType.Voice:
                case WorkflowType.IvrRouting:
                case WorkflowType.IvrSubroutine:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns the shared static dictionary itself, so every instance sees the same object.
        /// </summary>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return mPropertyGridSettings; }
        }

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get
            {
                // With a TTS licence, the full map, including add-text, is returned.
                if (App.LicenseInfo.IsLicensedForTTS)
                {
                    return mPropertyConfigSettings;
                }
                // Without a licence, the add-text entry is removed from the static map itself, not
                // from a copy. The removal therefore persists for every later read in the process,
                // including reads after the licence check would pass.
                if (mPropertyConfigSettings.ContainsKey(GreetingPromptRefID))
                {
                    IDictionary<string, PropertyConfiguration> configurations;
                    // ContainsKey was checked first, so TryGetValue always finds an entry here and
                    // configurations is not null.
                    mPropertyConfigSettings.TryGetValue(GreetingPromptRefID, out configurations);
                    if (configurations.ContainsKey(PlayPromptAddText))
                    {
                        configurations.Remove(PlayPromptAddText);
                    }
                }
                return mPropertyConfigSettings;
            }
        }

        public override Activity Create(System.Windows.DependencyObject target)
        {
            // MediaRecord is bound to a Visual Basic expression that refers to the name
            // MediaRecord, which has to resolve in the activity's scope when the workflow runs.
            PlayMessageActivity activity = new PlayMessageActivity
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord")
            };
            // The display name is applied only after the activity object exists, because the
            // helper receives both the target and the activity.
            ActivityDefinitionHelper.SetDisplayName(target, activity);
            return activity;
        }

        public override bool ShowInToolbox(EditingContext context)
        {
            // The activity appears in the toolbox only when the designer's platform is
            // MiVoiceOffice or MiVoiceBusiness.
            PlatformType platform = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            return platform == PlatformType.MiVoiceOffice || platform == PlatformType.MiVoiceBusiness;
        }

        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            List<IDynamicObject> menu = new List<IDynamicObject>();

            // The Edit Prompts submenu is filled by GetPropertyContextMenu, so it shows exactly
            // the same prompt actions as the property's own context menu.
            DynamicMenuItem editPrompts = new DynamicMenuItem
            {
                ThemeSourceType = typeof(PlayMessageActivity),
                Header = WorkflowLocalizationHelper.Prompts.EditPrompts
            };
            editPrompts.Children = GetPropertyContextMenu(target.Properties["GreetingPromptRefID"]);
            menu.Add(editPrompts);

            // The radio labels come from resources looked up by bool.ToString(), so entries named
            // "True" and "False" must exist in the resource file.
            menu.Add(new ModelPropertyRadioMenu<bool>("BargeEnabled", new DisplayConverter<bool>(value => YourSiteExplorer.Properties.Resources.ResourceManager.GetString(value.ToString())), false)
            {
                Header = WorkflowLocalizationHelper.Prompts.SelectBargeEnabled
            });

            menu.Add(new ModelPropertyRadioMenu<CallLeg>("BroadcastTo", WorkflowLocalizationHelper.CallLegConverter, true)
            {
                Header = WorkflowLocalizationHelper.Broadcast.BroadcastTo
            });

            return menu;
        }

        public override List<IDynamicObject> GetPropertyContextMenu(ModelProperty target)
        {
            List<IDynamicObject> menu = new List<IDynamicObject>();
            // Only the prompt property gets items; any other property name gets an empty list.
            if (target.Name == "GreetingPromptRefID")
            {
                menu.Add(new ModelPropertyMenuItem(target.Name, PlayPromptAddNewPrompt) { Header = WorkflowLocalizationHelper.Prompts.AddNew });
                menu.Add(new ModelPropertyMenuItem(target.Name, PlayPromptAddVar) { Header = WorkflowLocalizationHelper.Prompts.AddVariable });

                // Licensing here comes from the editing context, while PropertyConfigSettings
                // reads App.LicenseInfo. The two checks use different sources.
                WorkflowDesignerRequirement<LicenseInformation> license = target.Parent.GetEditingContext().Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>();
                if (license.DataSource.IsLicensedForTTS)
                {
                    menu.Add(new ModelPropertyMenuItem(target.Name, PlayPromptAddText) { Header = WorkflowLocalizationHelper.Prompts.AddText });
                }

                // The order of the Add calls sets the order of the items in the menu.
                menu.Add(new ModelPropertyMenuItem(target.Name, PlayPromptClearPrompt) { Header = WorkflowLocalizationHelper.Prompts.Clear });
                menu.Add(new ModelPropertyMenuItem(target.Name, PlayPromptQuickAddPrompt) { Header = WorkflowLocalizationHelper.Prompts.QuickAdd });
                menu.Add(new ModelPropertyMenuItem(target.Name, PlayPromptSelectExistingPrompt) { Header = WorkflowLocalizationHelper.Prompts.AddExisting });
            }
            return menu;
        }

        /// <summary>
        /// Builds through Create so the MediaRecord binding and display-name handling are applied,
        /// then sets the timeout name and the system no-input prompt ID, and then calls
        /// SetDisplayName again with those values in place.
        /// </summary>
        public static PlayMessageActivity NoInputPrompt(System.Windows.DependencyObject target, Activity externalRoot)
        {
            PlayMessageActivity activity = new PlayMessageDefinition().Create(target) as PlayMessageActivity;
            activity.DisplayName = WorkflowLocalizationHelper.Branches.Timeout;
            activity.GreetingPromptRefID = SystemPromptsConstants.NoInputPrompt.ID;
            ActivityDefinitionHelper.SetDisplayName(target, activity);
            return activity;
        }

        /// <summary>
        /// Same steps as NoInputPrompt, but with the invalid branch name and the system
        /// invalid-choice prompt.
        /// </summary>
        public static PlayMessageActivity InvalidChoicePrompt(System.Windows.DependencyObject target, Activity externalRoot)
        {
            PlayMessageActivity activity = new PlayMessageDefinition().Create(target) as PlayMessageActivity;
            activity.DisplayName = WorkflowLocalizationHelper.Branches.Invalid;
            activity.GreetingPromptRefID = SystemPromptsConstants.InvalidChoicePrompt.ID;
            ActivityDefinitionHelper.SetDisplayName(target, activity);
            return activity;
        }
    }
}
