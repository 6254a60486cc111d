/*
 * Provides design-time support for the record activity: a toolbox item that creates a
 * preconfigured ActivityRecord, a designer that adds prompt verbs and a play-back dialog, and a
 * validator. The designer's submenu verbs carry the property name
 * "RecordingInstructionPromptRefId", which ShowPropertyPage uses to launch a prompt picker and
 * store the chosen entity's ID on the activity. The play verb looks up that same ID to gather
 * recordings to play. The validator checks that the ID resolves to a prompt or call variable. It
 * also checks that the output prompt name is set and, outside the service, uses only allowed
 * characters once variable references are replaced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.CustomControls;
using ValidationError = System.Workflow.ComponentModel.Compiler.ValidationError;
using System.Threading;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [Serializable]
    public class ActivityRecordToolboxItem : ActivityToolboxItem
    {
        public ActivityRecordToolboxItem(Type type) : base(type) { }
        
        /// <summary>
        /// Deserialization constructor: state is restored through Deserialize rather than through
        /// the base(type) path used by the public constructor.
        /// </summary>
        private ActivityRecordToolboxItem(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext context)
        {
            Deserialize(si, context);
        }

        /// <summary>
        /// Defaults for a freshly dropped activity: the date-time stamp is appended to the output
        /// prompt name and Timeout starts at 2000.
        /// </summary>
        protected override System.ComponentModel.IComponent[] CreateComponentsCore(System.ComponentModel.Design.IDesignerHost designerHost)
        {
            ActivityRecord activity = new ActivityRecord()
            {
                FriendlyName = Resource.nameRecord,
                Description = Resource.RecordDescription,
                AppendDateTimeStampToOutputPromptName = true,
                Timeout =2000
            };

            return new IComponent[] { activity };
        }
    }


    [ActivityDesignerTheme(typeof(ActivityUserTheme))]
    public class ActivityRecordDesigner : ActivityBaseDesigner, ISupportedPropertyPage
    {
        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);
            SetImage(Resource.record32x32);
        }

        public override void CreateActivityVerbs()
        {
            base.CreateActivityVerbs();

            // The label must match exactly, ampersand mnemonic included, or the inherited branch
            // verb stays visible.
            ActivityDesignerHelper.HideVerb(Verbs, "&Add Branch");

            // This verb does nothing when clicked (OnEmpty); its Properties hold three submenu
            // entries, each aimed at RecordingInstructionPromptRefId with the action QuickAdd,
            // AddNew or ExistingPrompt.
            ActivityDesignerVerb verbPlayBack = new ActivityDesignerVerb(this, DesignerVerbGroup.View, Resource.Text_EditConfirmationPrompts, OnEmpty);
            verbPlayBack.Properties["RecordingInstructionPrompt1"] = new SubMenuVerb(Resource.Text_QuickAddPrompts, this, "RecordingInstructionPromptRefId", "QuickAdd");
            verbPlayBack.Properties["RecordingInstructionPrompt2"] = new SubMenuVerb(Resource.Text_AddNewPrompts, this, "RecordingInstructionPromptRefId", "AddNew");
            verbPlayBack.Properties["RecordingInstructionPrompt3"] = new SubMenuVerb(Resource.Text_ExistingPrompts, this, "RecordingInstructionPromptRefId", "ExistingPrompt");

            ActivityDesignerVerb verbShowConfirmationPrompt = new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Resource.Text_Play, OnShowPlayRecordingInstructionPromptForm);
            verbShowConfirmationPrompt.Properties[ActivityHelper.IMAGE_KEY] = Resource.play;

            this.Verbs.Add(verbPlayBack);
            this.Verbs.Add(verbShowConfirmationPrompt);
        }

        /// <summary>
        /// Only the "RecordingInstructionPromptRefId" type has any effect; any other type falls to
        /// the default case and is ignored.
        /// </summary>
        public void ShowPropertyPage(string value, string type, Point pageLocation)
        {                    
            IEntity parentEntity = null;
            PromptTypes promptType;
            switch (type)
            {                
                case "RecordingInstructionPromptRefId":
                    promptType = PromptTypes.Unknown;
                    // promptType is passed by ref but its returned value is not read afterwards; a
                    // null result leaves the property unchanged.
                    parentEntity = ActivityDesignerHelper.LaunchPromptOption(value, ref promptType);
                    if (parentEntity != null)
                    {
                        (Activity as ActivityRecord).PropertyDescriptorCollection[type].SetValue((Activity as ActivityRecord), parentEntity.ID);
                    }                                 
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Always false, so no edit submenu is offered for this designer.
        /// </summary>
        public bool CanShowEditSubMenu
        {
            get
            {
                return false;
            }
        }

        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
            base.PreFilterProperties(properties);

            // Pairs each raw category name used on the activity's properties with its localized
            // resource text.
            ActivityDesignerHelper.TranslateAndSortCategories(properties, new List<KeyValuePair<string, string>>
            {
                 new KeyValuePair<string, string>("Activity", Resource.CategoryRecord)
                , new KeyValuePair<string, string>("Prompt", Resource.CategoryPrompt)
                , new KeyValuePair<string, string>("RecordingOptions", Resource.CategoryRecordingOptions)
                , new KeyValuePair<string, string>("Auditing", Resource.CategoryAuditing)
            });
        }

        /// <summary>
        /// Virtual no-op so the parent verb only opens its submenu; subclasses may override it.
        /// </summary>
        protected virtual void OnEmpty(object sender, EventArgs e) { }

        protected void OnShowPlayRecordingInstructionPromptForm(object sender, EventArgs e)
        {
            // The indexer is given the configured prompt ID as it stands, and when the lookup
            // finds no prompt there is nothing to play.
            Prompt recordingInstruction = LookUpManager.PromptAll[(this.Activity as ActivityRecord).RecordingInstructionPromptRefId];
            if (recordingInstruction == null)
                return;
            List<IAudioFile> audioFiles = new List<IAudioFile>();
            
            // Only Normal and Emergency prompt members are played; members of any other type are
            // skipped.
            foreach (PromptMember item in LookUpManager.PromptMembers.GetPromptMembers(recordingInstruction.ID))
            {
                if (item.PromptType == global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.Normal || item.PromptType == global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.Emergency)
                    audioFiles.Add(item.Value as PromptRecording );
            }

            // The form is disposed as soon as the modal dialog closes.
            using (AudioForm audioForm = new AudioForm(audioFiles))
            {
                audioForm.ShowDialog();
            }            
        }
    }


    public class ActivityRecordValidator : ActivityValidator
    {
        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            // Base errors are collected first; the checks below add to the same collection.
            ValidationErrorCollection results = base.Validate(manager, obj);
            ActivityRecord activityRecord = obj as ActivityRecord;
            // An activity without a parent gets only the base validation.
            if (activityRecord != null && activityRecord.Parent != null)
            {               
                // Fails when the ID is Guid.Empty or is found in neither the prompt list nor the
                // call variable list, so a call variable ID is an accepted instruction source.
                if (activityRecord.RecordingInstructionPromptRefId == Guid.Empty || (LookupManagerEx.GetLookupValueList<PromptCollection>().FindByID(activityRecord.RecordingInstructionPromptRefId) == null && LookupManagerEx.GetLookupValueList<CallVariableCollection>().FindByID(activityRecord.RecordingInstructionPromptRefId) == null))
                {
                    // Error number 100, false marks it as an error rather than a warning, and the
                    // property name tells the designer which property to flag.
                    ValidationError error = new ValidationError(Resource.ErrorRecordingInstructionPromptNotConfigured, 100, false, "RecordingInstructionPromptRefId");
                    results.Add(error);
                }

                // It is set to true only just before the early return below, so it is still false
                // when it reaches the alarm call.
                bool isErrorMessageAdded = false;

                // Null, empty and whitespace-only names all fail this check.
                if (string.IsNullOrEmpty(activityRecord.RecordingOutputPromptName) || string.IsNullOrWhiteSpace(activityRecord.RecordingOutputPromptName)) 
                {
                    ValidationError error = new ValidationError(Resource.ErrorRecordingOutputPromptNameNotConfigured, 100, false, "RecordingOutputPromptName");
                    isErrorMessageAdded = true;
                    results.Add(error);
                    // Returning here skips the alarm and character checks, which need a name to
                    // work on.
                    return results;
                }
                
                // Inside the service the name is passed to the alarm helper with the workflow
                // name; the character check runs only at design time.
                if (WorkflowHelper.IsRunningInService())
                {
                    ActivityHelper.SendVwmMissingCallflowDeviceAlarm(activityRecord.RecordingOutputPromptName, ActivityHelper.GetWorkflowName(activityRecord), isErrorMessageAdded);
                }
                else
                {
                    string recordingName = activityRecord.RecordingOutputPromptName;

                    // Each variable reference is swapped for "<captured value>_PlaceHolder" before
                    // the character check. For example, a match whose first successful group
                    // captured Caller becomes Caller_PlaceHolder. Replace changes every occurrence
                    // of the matched text at once.
                    for (Match m = TelephonyActivityHelper.GetVariableRegex().Match(activityRecord.RecordingOutputPromptName); m.Success; m = m.NextMatch())
                    {
                        for (int groupCounter = 1; groupCounter < m.Groups.Count; groupCounter++)
                        {
                            Group group = m.Groups[groupCounter];
                            if (group.Success)
                            {
                                recordingName = recordingName.Replace(m.Value, string.Format("{0}_PlaceHolder", group.Value));
                            }
                        }
                    }
                       
                    // Allows ASCII letters, digits, underscore, hyphen, dot and whitespace, at
                    // least one character. For example, "Msg-01.wav" passes but "Msg#1" fails.
                    if(!System.Text.RegularExpressions.Regex.IsMatch(recordingName, "^([A-Z]|[a-z]|[0-9]|_|-|\\.|\\s)+$"))
                    {
                        ValidationError error = new ValidationError(Resource.ErrorRecordingOutputPromptNameIsInvalid, 100, false, "RecordingOutputPromptName");
                        results.Add(error);
                    }
                }
            }
            // Holds the base errors plus any added above, or only the base errors when the
            // activity has no parent.
            return results;
        }
    }
}
