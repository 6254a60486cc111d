/*
 * Defines how the workflow designer presents an execute-process activity. It creates the activity
 * with its success, failure and timeout branches, and decides whether it appears in the toolbox
 * based on the platform type and the IVR license. It also builds the activity and property context
 * menus and runs dialog-driven edits of the Process and waiting-prompt properties. Each menu item
 * carries a property name and a string key. PropertyConfigSettings maps that same property and key
 * to a PropertyConfiguration whose lambda runs when the item is chosen. Static fields initialize
 * in textual order, so keys and PropertyInfo fields must stay above the configurations and
 * dictionaries that read them.
 */
using Csla;
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Dialogs.Ivr;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Pages;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Lookup;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Execution;
using Elderix.Routing.Workflow.Activities.Inbound;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Variable;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Presentation.Properties;
using YourSiteExplorer.Workflow.Definitions.Branches;
using System.Windows.Controls;
using Microsoft.VisualBasic.Activities;

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
    using Resources = Elderix.Routing.Workflow.Presentation.Properties.Resources;
    /// <summary>
    /// Designer definition for ExecuteActivity. All lookup data is static, so every instance
    /// returns the same shared dictionaries.
    /// </summary>
    public class ExecuteDefinition : ActivityDefinition<ExecuteActivity>
    {
        #region PreloadedContextKeys
        /// <summary>
        /// Each key is referenced both by the menu items built below and by
        /// mPropertyConfigSettings. Changing a key's value keeps the two in step, but removing a
        /// key from one place leaves a menu item with no matching configuration.
        /// </summary>
        private static string AddNewProcessExecutableKey = "AddNewProcessExecutable";
        private static string AddNewProcessCRMKey = "AddNewProcessCRM";
        private static string AddNewProcessPowerShellKey = "AddNewProcessPowerShell";
        private static string AddNewProcessWebServiceKey = "AddNewProcessWebService";
        private static string EditProcessAnyKey = "EditProcessAny";
        private static string AddNewPromptKey = "AddNewPrompt";
        private static string QuickAddPromptKey = "QuickAddPrompt";
        private static string SelectExistingPromptKey = "SelectExistingPrompt";
        private static string AddVarPromptKey = "AddVarPrompt";
        private static string ClearPromptKey = "ClearPrompt";
        #endregion

        #region PropertyReferences

        /// <summary>
        /// GetProperty returns null when no public property has the given name. A null here would
        /// later be added as a dictionary key, which throws and fails type initialization, so these
        /// strings must track the property names on ExecuteActivity.
        /// </summary>
        private static PropertyInfo CutOffPromptOnExecutionComplete = typeof(ExecuteActivity).GetProperty("CutOffPromptOnExecutionComplete");
        private static PropertyInfo Process = typeof(ExecuteActivity).GetProperty("Process");
        private static PropertyInfo WaitForCompletion = typeof(ExecuteActivity).GetProperty("WaitForCompletion");
        private static PropertyInfo WaitingForExecutionPromptRefID = typeof(ExecuteActivity).GetProperty("WaitingForExecutionPromptRefID");
        /// <summary>
        /// The field is named Timeout, but it reflects the ExecuteTimeout property.
        /// </summary>
        private static PropertyInfo Timeout = typeof(ExecuteActivity).GetProperty("ExecuteTimeout");
        
        #endregion

        #region PropertyConfigurations

        #region ProcessPropertyConfigurations

        /// <summary>
        /// Opens the setup form with a fresh executable-process object. Only on OK is the resulting
        /// process written to the Process model property and the activity header updated.
        /// Cancelling leaves the property as it was, and the using block disposes the form either
        /// way.
        /// </summary>
        private static PropertyConfiguration AddNewProcessExecutable =
            new PropertyConfiguration(Process, AddNewProcessExecutableKey, mp =>
                {
                    using (ProcessSetupForm executeScriptForm = new ProcessSetupForm(new Elderix.Routing.Workflow.Activities.Execution.ExecuteProcessExecutable(), WorkflowLocalizationHelper.Menu.AddExecuteScript))
                    {
                        if (executeScriptForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            mp.SetValue(executeScriptForm.Process);
                            // Header text is "<display name> - <command>". For example, if the
                            // resource were "Execute" and the command string were "run.bat", the
                            // text would be "Execute - run.bat".
                            string displayText = string.Format("{0} - {1}", Resources.Execute_DisplayName, executeScriptForm.Process.DisplayCommandString);

                            // Passes an empty string as the third argument and the resource name
                            // as the second. EditProcessAny instead passes the previous formatted
                            // text and the parent's current display name.
                            ActivityDefinitionHelper.SetSmartHeaderValue(displayText, Resources.Execute_DisplayName, string.Empty, mp.Parent);
                        }
                    }
                });

        /// <summary>
        /// Same flow as the executable variant, but it seeds the form with a new CRM process
        /// object.
        /// </summary>
        private static PropertyConfiguration AddNewProcessCRM =
            new PropertyConfiguration(Process, AddNewProcessCRMKey, mp =>
                {
                    using (ProcessSetupForm executeMSCRMForm = new ProcessSetupForm(new ExecuteProcessCrm(), WorkflowLocalizationHelper.Menu.AddExecuteMSCRM))
                    {
                        if (executeMSCRMForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            mp.SetValue(executeMSCRMForm.Process);
                            string displayText = string.Format("{0} - {1}", Resources.Execute_DisplayName, executeMSCRMForm.Process.DisplayCommandString);

                            ActivityDefinitionHelper.SetSmartHeaderValue(displayText, Resources.Execute_DisplayName, string.Empty, mp.Parent);
                        }
                    }
                });

        /// <summary>
        /// Same flow as the executable variant, but it seeds the form with a new PowerShell process
        /// object.
        /// </summary>
        private static PropertyConfiguration AddNewProcessPowerShell =
            new PropertyConfiguration(Process, AddNewProcessPowerShellKey, mp =>
                {
                    using (ProcessSetupForm executePowerShellForm = new ProcessSetupForm(new ExecuteProcessPowerShell(), WorkflowLocalizationHelper.Menu.AddExecutePowerShell))
                    {
                        if (executePowerShellForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            mp.SetValue(executePowerShellForm.Process);
                            string displayText = string.Format("{0} - {1}", Resources.Execute_DisplayName, executePowerShellForm.Process.DisplayCommandString);

                            ActivityDefinitionHelper.SetSmartHeaderValue(displayText, Resources.Execute_DisplayName, string.Empty, mp.Parent);
                        }
                    }
                });

        /// <summary>
        /// Same flow as the executable variant, but it seeds the form with a new web service
        /// process object.
        /// </summary>
        private static PropertyConfiguration AddNewProcessWebService =
            new PropertyConfiguration(Process, AddNewProcessWebServiceKey, mp =>
                {
                    using (ProcessSetupForm executeWebServiceForm = new ProcessSetupForm(new ExecuteProcessWebService(), WorkflowLocalizationHelper.Menu.AddExecuteWebService))
                    {
                        if (executeWebServiceForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            mp.SetValue(executeWebServiceForm.Process);
                            string displayText = string.Format("{0} - {1}", Resources.Execute_DisplayName, executeWebServiceForm.Process.DisplayCommandString);

                            ActivityDefinitionHelper.SetSmartHeaderValue(displayText, Resources.Execute_DisplayName, string.Empty, mp.Parent);
                        }
                    }
                });

        /// <summary>
        /// Edits whichever process is already assigned, whatever its concrete type, through the
        /// shared setup form. When no process is set, it shows an error instead of opening the
        /// form.
        /// </summary>
        private static PropertyConfiguration EditProcessAny = 
            new PropertyConfiguration(Process, EditProcessAnyKey, mp =>
                {
                    //check that it's not null & grab the display command string first
                    IExecuteProcess originRoute = (IExecuteProcess)mp.ComputedValue;

                    // ComputedValue is cast directly, so a non-null value that does not implement
                    // IExecuteProcess would throw here.
                    if (originRoute != null)
                    {
                        // The command string is captured before cloning and editing, so the old
                        // header text reflects the process as it was before the dialog.
                        string originTransferResult = originRoute.DisplayCommandString;
                        // The dialog edits a clone. Cancelling discards the changes, and the
                        // model's stored process is replaced only through SetValue on OK.
                        originRoute = originRoute.Clone();

                        using (ProcessSetupForm executeProcessForm = new ProcessSetupForm(originRoute, WorkflowLocalizationHelper.Menu.EditProcess))
                        {
                            if (executeProcessForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                mp.SetValue(executeProcessForm.Process);
                                string newDisplayText = string.Format("{0} - {1}", Resources.Execute_DisplayName, executeProcessForm.Process.DisplayCommandString);
                                // Rebuilds the header text the add paths would have produced for
                                // the old process. SetSmartHeaderValue can then compare it with
                                // the current header.
                                string oldDisplayText = string.Format("{0} - {1}", Resources.Execute_DisplayName, originTransferResult);
                                // Takes the current display name from the parent activity rather
                                // than the resource. A header the user renamed is therefore passed
                                // along as it now reads.
                                ActivityDefinitionHelper.SetSmartHeaderValue(newDisplayText, ActivityDefinitionHelper.GetDisplayName(mp.Parent), oldDisplayText, mp.Parent);
                            }
                        }
                    }
                    else
                    {
                        // Reached when the Process property is still empty, for example when Edit
                        // Process is chosen from the activity menu before any process was added.
                        System.Windows.Forms.MessageBox.Show(YourSiteExplorer.Properties.Resources.Error_SelectExecutionProcess, YourSiteExplorer.Properties.Resources.ErrorText, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                });

        #endregion

        #region PromptPropertyConfigurations

        /// <summary>
        /// Creates a brand-new Prompt in the property form. On OK the prompt is force-saved first
        /// and only then is its ID stored in WaitingForExecutionPromptRefID, so the activity
        /// references a prompt that has been saved.
        /// </summary>
        private static PropertyConfiguration ExecPromptAddNewPrompt =
            new PropertyConfiguration(WaitingForExecutionPromptRefID, AddNewPromptKey, mp =>
                {
                    using (PropertyForm promptForm = new PropertyForm(YourSiteExplorer.Properties.Resources.Prompt, new PromptPage(), Entity<Prompt>.New()))
                    {
                        if (promptForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // The form's data source is the edited Prompt, read back after the
                            // dialog closes.
                            Prompt newRPrompt = (Prompt)promptForm.PropertyControl.DataSource;
                            newRPrompt.ForceSave();
                            mp.SetValue(newRPrompt.ID);
                        }
                    }
                });

        /// <summary>
        /// Builds a prompt directly from wave files the user picks, then lets them review it in the
        /// property form before saving. If no recordings are produced, nothing happens and the
        /// property keeps its value.
        /// </summary>
        private static PropertyConfiguration ExecPromptQuickAddPrompt =
            new PropertyConfiguration(WaitingForExecutionPromptRefID, QuickAddPromptKey, mp =>
                {
                    // English (United States) is the fallback language. The first site in the
                    // lookup, when any exists, overrides it with that site's language.
                    Languages language = Languages.English_UnitedStates;
                    Sites defaultSite = LookUpManager.Sites.FirstOrDefault();
                    if (defaultSite != null)
                    {
                        language = defaultSite.LanguageRefId;
                    }
                    // Checks for both null and an empty list, because either result means there is
                    // nothing to build a prompt from.
                    var promptRecordings = PromptPage.GeneratePromptRecordingsFromWaveFiles(false, language);
                    if (promptRecordings != null && promptRecordings.Count > 0)
                    {
                        Prompt newRPrompt = Entity<Prompt>.New();
                        // The prompt takes its name from the first recording. For example, picking
                        // three files names the prompt after the first one returned.
                        newRPrompt.Name = promptRecordings[0].Name;
                        // The recordings are both grouped on the prompt and added to its custom
                        // recording collection, so the new prompt holds all of them before the
                        // form opens.
                        newRPrompt.AddToGroup(promptRecordings.ToArray());
                        newRPrompt.GetCustomRecordingCollection().AddRange(promptRecordings);
                        using (PropertyForm promptForm = new PropertyForm(YourSiteExplorer.Properties.Resources.Prompt, new PromptPage(), newRPrompt))
                        {
                            if (promptForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                // Saves through a BusinessObjectContainer wrapping the prompt,
                                // unlike the add-new path, which calls ForceSave.
                                BusinessObjectContainer container = new BusinessObjectContainer(newRPrompt);
                                container.Save();
                                // The ID is read from the form's data source after the save.
                                // Cancelling the form discards the generated prompt without saving
                                // it.
                                mp.SetValue(promptForm.PropertyControl.DataSource.ID);
                            }
                        }
                    }
                });

        /// <summary>
        /// Lets the user pick one existing prompt from a browsable list showing name, category and
        /// description, and stores its ID.
        /// </summary>
        private static PropertyConfiguration ExecPromptSelectExistingPrompt =
            new PropertyConfiguration(WaitingForExecutionPromptRefID, SelectExistingPromptKey, mp =>
                {
                    using (BrowseEntityCollectionDialog promptDialog = new BrowseEntityCollectionDialog(YourSiteExplorer.Properties.Resources.SelectPromptTitle, new[] { Prompt.Properties.Name.FieldName, Prompt.Properties.Category.FieldName, Prompt.Properties.Description.FieldName }, true, true, new PromptPage()))
                    {
                        // A new, empty Prompt is passed to SetDataSource.
                        promptDialog.SetDataSource<PromptCollection, Prompt>(Entity<Prompt>.New());
                        promptDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                        // Multi-select is turned off, so GetSelectedRecord yields the single
                        // chosen prompt.
                        promptDialog.GroupingFilteredpagedList.AllowMultiSelect = false;
                        if (promptDialog.ShowDialog() == DialogResult.OK)
                        {
                            // The selected record is cast to Prompt. This relies on the data
                            // source set above holding only prompts.
                            Prompt selectedPrompt = (Prompt)promptDialog.GetSelectedRecord();
                            mp.SetValue(selectedPrompt.ID);
                        }
                    }
                });

        /// <summary>
        /// Stores a call variable's ID in the same WaitingForExecutionPromptRefID property. That
        /// property can therefore hold either a prompt ID or a variable ID.
        /// </summary>
        private static PropertyConfiguration ExecPromptAddVar =
            new PropertyConfiguration(WaitingForExecutionPromptRefID, AddVarPromptKey, mp =>
                {
                    // Only User variables are offered by the page.
                    List<VariableType> userTypes = new List<VariableType> { VariableType.User };
                    using (BrowseEntityCollectionDialog variableDialog = new BrowseEntityCollectionDialog(YourSiteExplorer.Properties.Resources.AddVariableToPrompt_Text, new[] { CallVariable.Properties.DisplayName.Name }, true, false, new CallVariablePage(userTypes)))
                    {
                        variableDialog.SetDataSource(CallVariable.New(), new CallVariableCollection());
                        variableDialog.GroupingFilteredpagedList.AllowMultiSelect = false;
                        if (variableDialog.ShowDialog() == DialogResult.OK)
                        {
                            var selectedVariable = variableDialog.GetSelectedRecord();
                            mp.SetValue(selectedVariable.ID);
                        }
                    }
                });

        /// <summary>
        /// Runs without a dialog and writes Guid.Empty to the prompt reference.
        /// </summary>
        private static PropertyConfiguration ExecPromptClearPrompt =
            new PropertyConfiguration(WaitingForExecutionPromptRefID, ClearPromptKey,
                                       mp => mp.SetValue(Guid.Empty));

        #endregion

        #endregion

        #region NonStaticDefinitions

        /// <summary>
        /// Returns true only when the editing context's platform is IP or Hybrid. The property grid
        /// and GetActivityContextMenu both use it, so the waiting-prompt settings appear or hide
        /// together in both places.
        /// </summary>
        private static Func<System.Activities.Presentation.EditingContext, bool> MaintainConnectionSettingsVisibility =
        context =>
        {
            var type = ActivityDefinitionHelper.GetPlatformType(context);
            return ((type == PlatformType.IP) || (type == PlatformType.Hybrid));
        };

        /// <summary>
        /// Property grid editors for the five reflected properties.
        /// CutOffPromptOnExecutionComplete, WaitForCompletion and WaitingForExecutionPromptRefID
        /// receive the platform visibility function; Process and Timeout are given none. Each
        /// template is looked up by key with "as", so a missing key or non-DataTemplate resource
        /// yields a null template.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings =
            new Dictionary<PropertyInfo, ObjectEditorSettings>
                {      
                    {
                        CutOffPromptOnExecutionComplete,
                        new ObjectEditorSettings
                            (
                                CutOffPromptOnExecutionComplete,
                                ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate,
                                MaintainConnectionSettingsVisibility
                            )
                    },
                    {
                        Process,
                        new ObjectEditorSettings
                            (
                                Process, 
                                ActivityDefinitionHelper.EditorSource["IExecuteProcEntity"] as DataTemplate
                            )
                    },
                    {
                        WaitForCompletion,
                        new ObjectEditorSettings
                            (
                                WaitForCompletion,
                                ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate,
                                MaintainConnectionSettingsVisibility
                            )
                    },
                    {
                        WaitingForExecutionPromptRefID,
                        new ObjectEditorSettings
                            (
                                WaitingForExecutionPromptRefID, 
                                ActivityDefinitionHelper.EditorSource["PromptLookUp"] as DataTemplate,
                                MaintainConnectionSettingsVisibility
                            )
                    },
                    {
                        Timeout,
                        new ObjectEditorSettings
                            (
                                Timeout, 
                                ActivityDefinitionHelper.EditorSource["TimeSpanEditor_HHMMSS"] as DataTemplate
                            )
                    }
                };

        /// <summary>
        /// Maps each property and menu key to the action to run. Process has the four add actions
        /// plus edit, and WaitingForExecutionPromptRefID has five prompt actions. This dictionary
        /// reads the configuration fields, so it must stay below them.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings =
            new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
                {             
                    {
                       Process,
                       new Dictionary<string, PropertyConfiguration>
                           {
                               { AddNewProcessExecutableKey, AddNewProcessExecutable },
                               { AddNewProcessCRMKey, AddNewProcessCRM },
                               { AddNewProcessPowerShellKey, AddNewProcessPowerShell },
                               { AddNewProcessWebServiceKey, AddNewProcessWebService },
                               { EditProcessAnyKey, EditProcessAny }
                           } 
                    },
                    { 
                       WaitingForExecutionPromptRefID, new Dictionary<string, PropertyConfiguration>()
                        { 
                            { AddNewPromptKey, ExecPromptAddNewPrompt },
                            { AddVarPromptKey, ExecPromptAddVar },
                            { QuickAddPromptKey, ExecPromptQuickAddPrompt },
                            { SelectExistingPromptKey, ExecPromptSelectExistingPrompt },
                            { ClearPromptKey, ExecPromptClearPrompt }
                        }
                    }
                };

        /// <summary>
        /// Returns the shared static dictionary itself. A caller that mutates it changes the
        /// settings for every ExecuteDefinition.
        /// </summary>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return mPropertyGridSettings; }
        }

        /// <summary>
        /// Also returns the shared static dictionary, used to resolve a menu item's property name
        /// and key to its PropertyConfiguration.
        /// </summary>
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return mPropertyConfigSettings; }
        }
        #endregion

        #region Members

        /// <summary>
        /// Builds a new ExecuteActivity for the designer surface. It sets the display name, then
        /// attaches success, failure and timeout branches, each created with this activity as the
        /// owner.
        /// </summary>
        public override Activity Create(DependencyObject target)
        {
            // MediaRecord is bound to a Visual Basic expression naming MediaRecord, so at run time
            // it resolves to whatever variable or argument of that name is in scope.
            ExecuteActivity activity = new ExecuteActivity
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord")
            };

            ActivityDefinitionHelper.SetDisplayName(target, activity);
            activity.SuccessBranch = BranchDefinition.SuccessBranch(target, activity, WorkflowLocalizationHelper.Branches.Success);
            activity.FailureBranch = BranchDefinition.FailureBranch(target, activity, WorkflowLocalizationHelper.Branches.Failure);
            activity.TimeoutBranch = BranchDefinition.TimeoutBranch(target, activity, WorkflowLocalizationHelper.Branches.Timeout);

            return activity;
        }

        /// <summary>
        /// Decides toolbox visibility from the platform type and license stored in the editing
        /// context. IP and Hybrid require the Ivr license flag. MSLync, AWSConnect, GenesysV2 and
        /// Free are always shown, and any other platform is hidden.
        /// </summary>
        public override bool ShowInToolbox(System.Activities.Presentation.EditingContext context)
        {
            var platformType = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            var licenseInformation = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
            // The license information is reduced to IvrLicenseType flags so the IP and Hybrid
            // cases can test for Ivr with HasFlag.
            IvrLicenseType ivrLicenseType = ActivityDefinitionHelper.GetLicenseType(licenseInformation);

            switch (platformType)
            {
                case PlatformType.IP:
                    return ivrLicenseType.HasFlag(IvrLicenseType.Ivr);
                // For example, a Hybrid platform whose license flags lack Ivr returns false here
                // and the activity is hidden.
                case PlatformType.Hybrid:
                    return ivrLicenseType.HasFlag(IvrLicenseType.Ivr);
                case PlatformType.MSLync:
                case PlatformType.AWSConnect:
                case PlatformType.GenesysV2:
                case PlatformType.Free:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Builds the activity's right-click menu in three parts. First comes a New Process submenu
        /// with the four add items. Next comes a waiting-prompt submenu, added only on IP or Hybrid
        /// platforms. Last is a top-level Edit Process item. Each item's property name and key
        /// select an entry in PropertyConfigSettings.
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            List<IDynamicObject> menusToPreload = new List<IDynamicObject>
                {
                    new DynamicMenuItem
                        {
                            // The submenu takes its theme from ExecuteActivity, while the prompt
                            // submenu below uses PlayMessageActivity.
                            ThemeSourceType = typeof (ExecuteActivity),
                            Header = WorkflowLocalizationHelper.Menu.NewProcess,
                            Children =
                                {
                                    new ModelPropertyMenuItem
                                        (
                                            "Process", 
                                            AddNewProcessExecutableKey
                                        )
                                        {
                                            Header = WorkflowLocalizationHelper.Menu.ExecuteScript
                                        },
                                    new ModelPropertyMenuItem
                                        (
                                            "Process",
                                            AddNewProcessCRMKey
                                        )
                                        {
                                            Header = WorkflowLocalizationHelper.Menu.ExecuteMSCRM
                                        },
                                    new ModelPropertyMenuItem
                                        (
                                            "Process", 
                                            AddNewProcessPowerShellKey
                                        )
                                        {
                                            Header = WorkflowLocalizationHelper.Menu.ExecutePowerShell
                                        },
                                    new ModelPropertyMenuItem
                                        (
                                            "Process", 
                                            AddNewProcessWebServiceKey
                                        )
                                        {
                                            Header = WorkflowLocalizationHelper.Menu.ExecuteWebService
                                        }               
                                }
                        }
                };

            // The same predicate that hides the prompt-related grid editors. On other platforms
            // the prompt submenu is left out, so its actions cannot be reached from this menu.
            if (MaintainConnectionSettingsVisibility(target.GetEditingContext()))
            {
                menusToPreload.Add(
                    new DynamicMenuItem
                    {
                        ThemeSourceType = typeof(PlayMessageActivity),
                        Header = WorkflowLocalizationHelper.Menu.WaitingPrompt,
                        Children =
                            {
                                new ModelPropertyMenuItem
                                    (
                                        "WaitingForExecutionPromptRefID", 
                                        AddNewPromptKey
                                    )
                                    {
                                        Header = WorkflowLocalizationHelper.Prompts.AddNew
                                    },
                                new ModelPropertyMenuItem
                                    (
                                        "WaitingForExecutionPromptRefID", 
                                        AddVarPromptKey
                                    )
                                    {
                                        Header = WorkflowLocalizationHelper.Prompts.AddVariable
                                    },
                                new ModelPropertyMenuItem
                                    (
                                        "WaitingForExecutionPromptRefID", 
                                        ClearPromptKey
                                    )
                                    {
                                        Header = WorkflowLocalizationHelper.Prompts.Clear
                                    },
                                new ModelPropertyMenuItem
                                    (
                                        "WaitingForExecutionPromptRefID", 
                                        QuickAddPromptKey
                                    )
                                    {
                                        Header = WorkflowLocalizationHelper.Prompts.QuickAdd
                                    },
                                new ModelPropertyMenuItem
                                    (
                                        "WaitingForExecutionPromptRefID", 
                                        SelectExistingPromptKey
                                    )
                                    {
                                        Header = WorkflowLocalizationHelper.Prompts.AddExisting
                                    }             
                            }
                    }
                );
            }

            // Added on every platform and whether or not a process is set. With no process,
            // choosing it runs EditProcessAny, which shows the error message.
            menusToPreload.Add(
                new ModelPropertyMenuItem
                    (
                        "Process", 
                        EditProcessAnyKey
                    ) 
                    { 
                        Header = WorkflowLocalizationHelper.Menu.EditProcess, 
                        ThemeSourceType = typeof(ExecuteActivity) 
                    });

            return menusToPreload;
        }

        /// <summary>
        /// Builds the menu for a single property. Process gets the four add items followed by Edit
        /// Process. WaitingForExecutionPromptRefID gets the five prompt items. A null target or any
        /// other property gets an empty list.
        /// </summary>
        public override List<IDynamicObject> GetPropertyContextMenu(ModelProperty target)
        {
            if (target != null)
            {
                if (target.Name == "Process")
                {
                    // Created before the list but placed last in it, after the four add items.
                    ModelPropertyMenuItem editProcess = new ModelPropertyMenuItem(target.Name, EditProcessAnyKey)
                    {
                        Header = WorkflowLocalizationHelper.Menu.EditProcess
                    };
                    return new List<IDynamicObject>
                               {
                                    new ModelPropertyMenuItem
                                        (
                                            target.Name,
                                            AddNewProcessExecutableKey
                                        )
                                        {
                                            Header = WorkflowLocalizationHelper.Menu.ExecuteScript
                                        },
                                    new ModelPropertyMenuItem
                                        (
                                            target.Name,
                                            AddNewProcessCRMKey
                                        )
                                        {
                                            Header = WorkflowLocalizationHelper.Menu.ExecuteMSCRM
                                        },
                                    new ModelPropertyMenuItem
                                        (
                                            target.Name,
                                            AddNewProcessPowerShellKey
                                        )
                                        {
                                            Header = WorkflowLocalizationHelper.Menu.ExecutePowerShell
                                        },
                                    new ModelPropertyMenuItem
                                        (
                                            target.Name,
                                            AddNewProcessWebServiceKey
                                        )
                                        {
                                            Header = WorkflowLocalizationHelper.Menu.ExecuteWebService
                                        },
                                        editProcess
                               };
                }
                // Unlike the activity menu, this branch does not check the platform type, so the
                // prompt actions are offered whenever this property's menu is requested.
                if (target.Name == "WaitingForExecutionPromptRefID")
                {
                    return new List<IDynamicObject>
                               {
                                    new ModelPropertyMenuItem
                                        (
                                            target.Name,
                                            AddNewPromptKey
                                        )
                                        {
                                            Header = WorkflowLocalizationHelper.Prompts.AddNew
                                        },
                                    new ModelPropertyMenuItem
                                        (
                                            target.Name,
                                            AddVarPromptKey
                                        )
                                        {
                                            Header = WorkflowLocalizationHelper.Prompts.AddVariable
                                        },
                                    new ModelPropertyMenuItem
                                        (
                                            target.Name,
                                            ClearPromptKey
                                        )
                                        {
                                            Header = WorkflowLocalizationHelper.Prompts.Clear
                                        },
                                    new ModelPropertyMenuItem
                                        (
                                            target.Name,
                                            QuickAddPromptKey
                                        )
                                        {
                                            Header = WorkflowLocalizationHelper.Prompts.QuickAdd
                                        },
                                    new ModelPropertyMenuItem
                                        (
                                            target.Name,
                                            SelectExistingPromptKey
                                        )
                                        {
                                            Header = WorkflowLocalizationHelper.Prompts.AddExisting
                                        }
                               };
                }
                // Returns an empty list rather than null for unhandled properties, so callers can
                // enumerate the result without a null check.
                return new List<IDynamicObject>();
            }
            // Also returns an empty list when the target is null.
            return new List<IDynamicObject>();
        }
        #endregion
    }
}
