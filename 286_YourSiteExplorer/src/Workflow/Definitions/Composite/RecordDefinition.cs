/*
 * Builds and edits a record activity in the workflow designer. Create makes a RecordActivity bound
 * to the MediaRecord expression and gives it three digit branches: 1 saves, 2 discards and 3
 * reviews. The save branch plays a saved message, the discard branch jumps back to the record
 * activity, and the review branch holds a menu whose digit branches jump to the save and discard
 * branches. Static tables keyed by reflected PropertyInfo supply the property grid editors and,
 * for each of the two prompt reference properties, four named actions. The context menu methods
 * emit items that carry those same key strings, so each key must match in both places.
 */
using Csla;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Lookup;
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Workflow.Definitions.Branches;
using YourSiteExplorer.Workflow.Definitions.Singleton;

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Designer definition for RecordActivity; all of its configuration tables are static and
    /// shared by every instance.
    /// </summary>
    public sealed class RecordDefinition : ActivityDefinition<RecordActivity>
    {
        /// <summary>
        /// Looked up by name through reflection, so each string must equal a RecordActivity
        /// property name. GetProperty returns null on a mismatch, and these values serve as
        /// dictionary keys below.
        /// </summary>
        static PropertyInfo RecordingOutputFilename = typeof(RecordActivity).GetProperty("RecordingOutputFilename");
        static PropertyInfo AppendTimestampToOutputFilename = typeof(RecordActivity).GetProperty("AppendTimestampToOutputFilename");
        static PropertyInfo RecordingTimeout = typeof(RecordActivity).GetProperty("RecordingTimeout");
        static PropertyInfo TerminatingDigit = typeof(RecordActivity).GetProperty("TerminatingDigit");
        /// <summary>
        /// The two prompt reference properties are the only ones that get context menu actions in
        /// mPropertyConfigSettings.
        /// </summary>
        static PropertyInfo RecordingInstructionPromptRefId = typeof(RecordActivity).GetProperty("RecordingInstructionPromptRefId");
        static PropertyInfo RecordingConfirmationPromptRefId = typeof(RecordActivity).GetProperty("RecordingConfirmationPromptRefId");

        /// <summary>
        /// Action keys for the instruction prompt; GetPropertyContextMenu puts the same strings
        /// into the menu items it creates, and mPropertyConfigSettings maps them to actions.
        /// </summary>
        const string AddNewInstructionPromptKey = "AddNewInstruction";
        const string QuickAddInstructionPromptKey = "QuickAddInstruction";
        const string SelectExistingInstructionPromptKey = "SelectExistingInstruction";
        const string ClearInstructionPromptKey = "ClearInstruction";

        /// <summary>
        /// The confirmation prompt has its own key set so its actions stay separate from the
        /// instruction ones in the lookup table.
        /// </summary>
        const string AddNewConfirmationPromptKey = "AddNewConfirmation";
        const string QuickAddConfirmationPromptKey = "QuickAddConfirmation";
        const string SelectExistingConfirmationPromptKey = "SelectExistingConfirmation";
        const string ClearConfirmationPromptKey = "ClearConfirmation";

        // Property Grid
        static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
    {
        { RecordingOutputFilename, new ObjectEditorSettings(RecordingOutputFilename, ActivityDefinitionHelper.EditorSource["StringTextBox"] as DataTemplate) },
        { AppendTimestampToOutputFilename, new ObjectEditorSettings(AppendTimestampToOutputFilename, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate) },
        { RecordingTimeout, new ObjectEditorSettings(RecordingTimeout, ActivityDefinitionHelper.EditorSource["TimeSpanEditor_HHMMSS"] as DataTemplate) },
        { TerminatingDigit, new ObjectEditorSettings(TerminatingDigit, ActivityDefinitionHelper.EditorSource["eDigitNoDefaultComboBox"] as DataTemplate) },
        { RecordingInstructionPromptRefId, new ObjectEditorSettings(RecordingInstructionPromptRefId, ActivityDefinitionHelper.EditorSource["PromptLookUp"] as DataTemplate) },
        { RecordingConfirmationPromptRefId, new ObjectEditorSettings(RecordingConfirmationPromptRefId, ActivityDefinitionHelper.EditorSource["PromptLookUp"] as DataTemplate)},
    };

        /// <summary>
        /// Exposes the shared static table; each property uses an editor template fetched by name
        /// from ActivityDefinitionHelper.EditorSource, and both prompt references share the
        /// PromptLookUp template.
        /// </summary>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return mPropertyGridSettings; }
        }

        // Property Configuration
        static PropertyConfiguration AddNewInstructionPromptConfiguration = new PropertyConfiguration(
            RecordingInstructionPromptRefId,
             AddNewInstructionPromptKey,
             (mp) =>
             {
                 // Add new opens a blank prompt in the property form. This lambda makes no Save
                 // call itself, unlike quick add, and it only writes the prompt ID back on OK.
                 using (PropertyForm dlg = new PropertyForm(Resources.Prompt, new PromptPage(), Entity<Prompt>.New()))
                 {
                     if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                     {
                         // The property receives the ID of the form's DataSource, which may be a
                         // different object from the one passed in.
                         mp.SetValue(dlg.PropertyControl.DataSource.ID);
                     }
                 }
             });

        static PropertyConfiguration QuickAddInstructionPromptConfiguration = new PropertyConfiguration(
            RecordingInstructionPromptRefId, 
             QuickAddInstructionPromptKey, 
             (mp) =>
             {
                 // Falls back to US English when LookUpManager has no sites; otherwise only the
                 // first site's language is used.
                 Languages site_language = Languages.English_UnitedStates;
                 var site = LookUpManager.Sites.FirstOrDefault();
                 if (site != null)
                 {
                     site_language = site.LanguageRefId;
                 }

                 // Quick add builds recordings from wave files in the site language. If the result
                 // is null or empty, the lambda ends without showing a form or changing the
                 // property.
                 var prompt_recordings = PromptPage.GeneratePromptRecordingsFromWaveFiles(false, site_language);
                 if (prompt_recordings != null && prompt_recordings.Any())
                 {
                     var prompt = Entity<Prompt>.New();
                     // The new prompt is named after the first recording, and every recording is
                     // both grouped and added to its custom recording collection.
                     prompt.Name = prompt_recordings.First().Name;
                     prompt.AddToGroup(prompt_recordings.ToArray());
                     prompt.GetCustomRecordingCollection().AddRange(prompt_recordings);

                     // Prompt should be saved explicitly by user
                     using (PropertyForm dlg = new PropertyForm(Resources.Prompt, new PromptPage(), prompt))
                     {
                         // Cancelling the form leaves the property unchanged and the generated
                         // prompt unsaved.
                         if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                         {
                             // The prompt is read back from the form's DataSource before saving,
                             // so the edits made in the dialog are the ones that get persisted.
                             prompt = (Prompt)dlg.PropertyControl.DataSource;

                             // Save the prompt.
                             prompt.Save(true);

                             // Set only after Save, so the property never points at a prompt that
                             // was not saved through this path.
                             mp.SetValue(prompt.ID);
                         }
                     }
                 }
             });

        static PropertyConfiguration ClearInstructionPromptConfiguration = new PropertyConfiguration(
            RecordingInstructionPromptRefId,
            ClearInstructionPromptKey,
            (mp) =>
            {
                // Clearing writes the ID of a prompt entity created from Guid.Empty rather than
                // null, so the property keeps a value of the ID's type.
                mp.SetValue(Entity<Prompt>.New(Guid.Empty).ID);
            });

        static PropertyConfiguration SelectExistingInstructionPromptConfiguration = new PropertyConfiguration(
            RecordingInstructionPromptRefId, 
             SelectExistingInstructionPromptKey, 
             (mp) =>
             {
                 // Columns shown in the browse dialog: the prompt's name, category and description
                 // field names.
                 var prompt_display_names = new string[] { Prompt.Properties.Name.FieldName, Prompt.Properties.Category.FieldName, Prompt.Properties.Description.FieldName };
                 using (BrowseEntityCollectionDialog dlg = new BrowseEntityCollectionDialog(Resources.SelectPromptTitle, prompt_display_names, true, true,
                     new PromptPage()))
                 {
                     // The dialog lists PromptCollection items seeded from a new prompt entity.
                     dlg.SetDataSource<PromptCollection, Prompt>(Entity<Prompt>.New());
                     dlg.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                     // Multi-select is off, so GetSelectedRecord gives the one prompt whose ID is
                     // written back on OK.
                     dlg.GroupingFilteredpagedList.AllowMultiSelect = false;
                     if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                     {
                         mp.SetValue(dlg.GetSelectedRecord().ID);
                     }
                 }
             });

        // Confirmation Prompt Configuration
        static PropertyConfiguration AddNewConfirmationPromptConfiguration = new PropertyConfiguration(
            RecordingConfirmationPromptRefId, 
             AddNewConfirmationPromptKey, 
             (mp) =>
             {
                 // Same flow as the instruction add-new action, but it writes to
                 // RecordingConfirmationPromptRefId.
                 using (PropertyForm dlg = new PropertyForm(Resources.Prompt, new PromptPage(), Entity<Prompt>.New()))
                 {
                     if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                     {
                         mp.SetValue(dlg.PropertyControl.DataSource.ID);
                     }
                 }
             });

        static PropertyConfiguration QuickAddConfirmationPromptConfiguration = new PropertyConfiguration(
            RecordingConfirmationPromptRefId, 
             QuickAddConfirmationPromptKey, 
             (mp) =>
             {
                 // Same language fallback as the instruction quick add: US English unless a first
                 // site exists.
                 Languages site_language = Languages.English_UnitedStates;
                 var site = LookUpManager.Sites.FirstOrDefault();
                 if (site != null)
                 {
                     site_language = site.LanguageRefId;
                 }

                 // As with the instruction prompt, an empty or null recording list ends the action
                 // with nothing changed.
                 var prompt_recordings = PromptPage.GeneratePromptRecordingsFromWaveFiles(false, site_language);
                 if (prompt_recordings != null && prompt_recordings.Any())
                 {
                     var prompt = Entity<Prompt>.New();
                     prompt.Name = prompt_recordings.First().Name;
                     prompt.AddToGroup(prompt_recordings.ToArray());
                     prompt.GetCustomRecordingCollection().AddRange(prompt_recordings);

                     // Prompt should be saved explicitly by user
                     using (PropertyForm dlg = new PropertyForm(Resources.Prompt, new PromptPage(), prompt))
                     {
                         if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                         {
                             // The saved prompt ID is assigned to the confirmation property
                             // instead of the instruction property.
                             prompt = (Prompt)dlg.PropertyControl.DataSource;

                             // Save the prompt.
                             prompt.Save(true);

                             mp.SetValue(prompt.ID);
                         }
                     }
                 }
             });

        static PropertyConfiguration ClearConfirmationPromptConfiguration = new PropertyConfiguration(
            RecordingConfirmationPromptRefId,
            ClearConfirmationPromptKey,
            (mp) =>
            {
                // Clears the confirmation reference in the same way the instruction clear action
                // does.
                mp.SetValue(Entity<Prompt>.New(Guid.Empty).ID);
            });

        static PropertyConfiguration SelectExistingConfirmationPromptConfiguration = new PropertyConfiguration(
            RecordingConfirmationPromptRefId, 
             SelectExistingConfirmationPromptKey, 
             (mp) =>
             {
                 var prompt_display_names = new string[] { Prompt.Properties.Name.FieldName, Prompt.Properties.Category.FieldName, Prompt.Properties.Description.FieldName };
                 using (BrowseEntityCollectionDialog dlg
                     = new BrowseEntityCollectionDialog(Resources.SelectPromptTitle, prompt_display_names, true, true,
                     new PromptPage()))
                 {
                     // Same browse setup as the instruction selection; only the target property
                     // differs.
                     dlg.SetDataSource<PromptCollection, Prompt>(Entity<Prompt>.New());
                     dlg.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                     dlg.GroupingFilteredpagedList.AllowMultiSelect = false;
                     if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                     {
                         mp.SetValue(dlg.GetSelectedRecord().ID);
                     }
                 }
             });

        /// <summary>
        /// Two-level lookup: the reflected property selects a table, and a menu key in that table
        /// selects the action. Every key that GetPropertyContextMenu emits appears here under its
        /// property.
        /// </summary>
        static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>()
        {
            {RecordingInstructionPromptRefId, new Dictionary<string, PropertyConfiguration>
                {
                    {AddNewInstructionPromptKey, AddNewInstructionPromptConfiguration },
                    {QuickAddInstructionPromptKey, QuickAddInstructionPromptConfiguration },
                    {ClearInstructionPromptKey,ClearInstructionPromptConfiguration },
                    {SelectExistingInstructionPromptKey, SelectExistingInstructionPromptConfiguration }
                }
            },
            {RecordingConfirmationPromptRefId, new Dictionary<string, PropertyConfiguration>
                {
                    {AddNewConfirmationPromptKey, AddNewConfirmationPromptConfiguration },
                    {QuickAddConfirmationPromptKey, QuickAddConfirmationPromptConfiguration },
                    {ClearConfirmationPromptKey,ClearConfirmationPromptConfiguration },
                    {SelectExistingConfirmationPromptKey, SelectExistingConfirmationPromptConfiguration }
                }
            }
        };

        /// <summary>
        /// Returns the shared table, so changes through this reference would affect every
        /// RecordDefinition.
        /// </summary>
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return mPropertyConfigSettings;  }
        }

        /// <summary>
        /// Only the instruction prompt gets a default system prompt here; the confirmation
        /// reference is left unset.
        /// </summary>
        public override System.Activities.Activity Create(DependencyObject target)
        {
            // Create the record activity.
            var recordActivity = new RecordActivity()
            {
                // Set the media record to the media input stream record.
                MediaRecord = new VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord"),
                RecordingInstructionPromptRefId = SystemManagementPromptsConstants.RecordingInstructionsPrompt.ID,
            };
            // Gives the record activity its display name in the designer target before any
            // branches are attached.
            ActivityDefinitionHelper.SetDisplayName(target, recordActivity);

            // Create the record branches.
            CreateRecordBranches(target, recordActivity);

            // The saved message is a play-message activity built through its own definition, then
            // given the save display name and the recording-saved prompt.
            var menu_activity = new PlayMessageDefinition().Create(target) as PlayMessageActivity;
            ((Elderix.Routing.Workflow.Activities.Base.RoutingActivity)menu_activity).DisplayName = Resources.BranchSaveDisplayName;
            menu_activity.GreetingPromptRefID = SystemManagementPromptsConstants.RecordingSavedPrompt.ID;
            // The display name helper runs after the explicit DisplayName assignment, so its
            // result is what the designer shows.
            ActivityDefinitionHelper.SetDisplayName(target, menu_activity);

            // Add the Recording Saved Message
            (recordActivity.SaveBranch.Handler as BranchPattern).Activities.Add(menu_activity);

            // Add the GoTo the record activity when discarding the recording.
            (recordActivity.DiscardBranch.Handler as BranchPattern).Activities.Add(GoToDefinition.GoTo<RecordActivity>(target, recordActivity));

            // Create the Review Activities,
            CreateReviewActivities(target, recordActivity);
            return recordActivity;
        }

        /// <summary>
        /// Maps caller digits to outcomes: 1 saves, 2 discards and 3 reviews. Each branch is a new
        /// BranchPattern from BranchPatternDefinition, with a digit-pattern condition.
        /// </summary>
        private static void CreateRecordBranches(DependencyObject target, RecordActivity recordActivity)
        {
            // Get the save branch.
            var branch_pattern = new BranchPatternDefinition().Create(target) as BranchPattern;
            // Each branch is labelled with a resource string, unlike the review menu branches,
            // which take their label from the condition.
            branch_pattern.DisplayName = Resources.BranchSaveDisplayName;
            ((BranchCondition)branch_pattern).Condition = new ConditionDigitPattern(new List<string>() { "1" });


            // Add the branch pattern.
            ( (RecordActivity)recordActivity ).SaveBranch.Handler = branch_pattern;

            // Get the discard branch.
            branch_pattern = new BranchPatternDefinition().Create(target) as BranchPattern;
            branch_pattern.DisplayName = Resources.BranchDiscardDisplayName;
            ((BranchCondition)branch_pattern).Condition = new ConditionDigitPattern(new List<string>() { "2" });

            // Add the discard branch pattern.
            ((RecordActivity)recordActivity).DiscardBranch.Handler = branch_pattern;

            // Get the review branch.
            branch_pattern = new BranchPatternDefinition().Create(target) as BranchPattern;
            branch_pattern.DisplayName = Resources.BranchReviewDisplayName;
            ((BranchCondition)branch_pattern).Condition = new ConditionDigitPattern(new List<string>() { "3" });

            // Add the Review branch pattern.
            ((RecordActivity)recordActivity).ReviewBranch.Handler = branch_pattern;
        }

        /// <summary>
        /// Builds the review menu that plays the recording back and offers 1 to save or 2 to
        /// discard. Both choices jump into the record activity's existing branches rather than
        /// repeating their activities.
        /// </summary>
        private static void CreateReviewActivities(DependencyObject target, RecordActivity recordActivity)
        {
            // Get the menu activity.
            var menu_activity = new MenuDefinition().Create(target) as MenuActivity;
            // The playback prompt is the menu's instruction, heard before the caller presses a
            // digit.
            menu_activity.InstructionPromptRefID = SystemManagementPromptsConstants.RecordingPlaybackPrompt.ID;

            // Get the save branch.
            var branch_pattern = new BranchPatternDefinition().Create(target) as BranchPattern;

            // Create a condition to check if the user pressed 1 to save the recording.
            branch_pattern.Condition = new ConditionDigitPattern(new List<string>() { "1" })
            { VariableToCompareAgainst = "<<LastMenuCollectedDigits>>" };

            // The label is the condition's text, so it follows whatever
            // ConditionDigitPattern.ToString produces.
            branch_pattern.DisplayName = branch_pattern.Condition.ToString();

            // Create a go to which points to the save branch in the record activity.
            branch_pattern.Activities.Add(GoToDefinition.GoTo(target, recordActivity.SaveBranch.Handler as BranchPattern));

            // Add the branch pattern to the menu activity.
            menu_activity.ChildBranches.Add(branch_pattern);

            // Get the discard branch.
            branch_pattern = new BranchPatternDefinition().Create(target) as BranchPattern;

            // Create a condition to check if the user pressed 2 to discard the recording.
            branch_pattern.Condition = new ConditionDigitPattern(new List<string>() { "2" })
            { VariableToCompareAgainst = "<<LastMenuCollectedDigits>>" };
            branch_pattern.DisplayName = branch_pattern.Condition.ToString();

            // Create a go to which points to the discard branch in the record activity.
            branch_pattern.Activities.Add(GoToDefinition.GoTo(target, recordActivity.DiscardBranch.Handler as BranchPattern));

            // Add the branch pattern to the menu activity.
            menu_activity.ChildBranches.Add(branch_pattern);

            // Add the menu activity to the review activities.
            ((BranchPattern)recordActivity.ReviewBranch.Handler).Activities.Add(menu_activity);
        }

        /// <summary>
        /// Gives the activity's right-click menu two submenus, one per prompt property, each filled
        /// by GetPropertyContextMenu.
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            var menuItems = new List<IDynamicObject>();

            menuItems.Add(new DynamicMenuItem()
            {
                Header = WorkflowLocalizationHelper.Prompts.EditInstructionPrompts,
                Children = GetPropertyContextMenu(target.Properties[RecordingInstructionPromptRefId.Name])
            });
            menuItems.Add(new DynamicMenuItem()
            {
                Header = WorkflowLocalizationHelper.Prompts.EditConfirmationPrompts,
                Children = GetPropertyContextMenu(target.Properties[RecordingConfirmationPromptRefId.Name])
            });

            return menuItems;
        }

        /// <summary>
        /// Builds four items per prompt property, each carrying the property name and an action key
        /// that mPropertyConfigSettings resolves.
        /// </summary>
        public override List<IDynamicObject> GetPropertyContextMenu(ModelProperty target)
        {
            var menuItems = new List<IDynamicObject>();

            // A null target, or a property other than the two prompt references, yields an empty
            // list.
            if (target != null)
            {
                if (target.Name == RecordingInstructionPromptRefId.Name)
                {
                    // The item order here (add new, quick add, clear, select existing) is the
                    // order shown to the user.
                    menuItems.Add(new ModelPropertyMenuItem(target.Name, AddNewInstructionPromptKey) { Header = WorkflowLocalizationHelper.Prompts.AddNew });
                    menuItems.Add(new ModelPropertyMenuItem(target.Name, QuickAddInstructionPromptKey) { Header = WorkflowLocalizationHelper.Prompts.QuickAdd });
                    menuItems.Add(new ModelPropertyMenuItem(target.Name, ClearInstructionPromptKey) { Header = WorkflowLocalizationHelper.Prompts.Clear });
                    menuItems.Add(new ModelPropertyMenuItem(target.Name, SelectExistingInstructionPromptKey) { Header = WorkflowLocalizationHelper.Prompts.AddExisting });
                }
                else if (target.Name == RecordingConfirmationPromptRefId.Name)
                {
                    // Same four actions as the instruction prompt, but with the confirmation keys,
                    // so they resolve to the confirmation actions.
                    menuItems.Add(new ModelPropertyMenuItem(target.Name, AddNewConfirmationPromptKey) { Header = WorkflowLocalizationHelper.Prompts.AddNew });
                    menuItems.Add(new ModelPropertyMenuItem(target.Name, QuickAddConfirmationPromptKey) { Header = WorkflowLocalizationHelper.Prompts.QuickAdd });
                    menuItems.Add(new ModelPropertyMenuItem(target.Name, ClearConfirmationPromptKey) { Header = WorkflowLocalizationHelper.Prompts.Clear });
                    menuItems.Add(new ModelPropertyMenuItem(target.Name, SelectExistingConfirmationPromptKey) { Header = WorkflowLocalizationHelper.Prompts.AddExisting });
                }
            }

            // Returns a new list each call, so callers may change it freely.
            return menuItems;
        }
    }
}
