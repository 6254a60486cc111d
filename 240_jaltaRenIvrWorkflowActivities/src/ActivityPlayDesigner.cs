/*
 * Designer for the Play activity that builds the prompt, play and barge verbs, keeps the barge
 * menu in step with the activity, and turns submenu choices into property changes. Initialize
 * subscribes to the activity's PropertyChanged and at once replays a BargeEnabled change, and
 * Dispose removes that subscription. Barge choices and prompt choices both arrive in
 * ShowPropertyPage, which hands barge values to a context menu helper and everything else to the
 * prompt option launcher. The Play verb looks the chosen prompt up in the lookup manager and plays
 * its recordings, or warns when nothing can be played at design time.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using System.Workflow.Runtime;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

using jaltaRen.Framework.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Security;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;

using jaltaRen.CustomControls;
using jaltaRen.Interfaces.Activities;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Common;
using jaltaRen.Lookup;
using jaltaRen.Ivr.Workflow.Activities.Controls;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;

using System.Linq.Expressions;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// A Play Designer that has a "On Edit" verb and "State GreetingPromptRefID State" is being shown based on the verb's trigger initiated a call to EventBroker
    /// </summary>
    [ActivityDesignerThemeAttribute(typeof(ActivityMediaTheme))]
    public class ActivityPlayDesigner : ActivityBaseDesigner, ISupportedPropertyPage
    {
        #region Protected Methods

        /// <summary>
        /// Removes the handler added in Initialize, so the activity no longer calls back into this
        /// designer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            (Activity as IActivityBase).PropertyChanged -= new PropertyChangedEventHandler(ActivityPlayDesigner_PropertyChanged);
            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Overridden Functions
        protected override void Initialize(System.Workflow.ComponentModel.Activity activity)
        {
            base.Initialize(activity);
            this.SetImage(Resource.playMessage32x32);
            (activity as IActivityBase).PropertyChanged += new PropertyChangedEventHandler(ActivityPlayDesigner_PropertyChanged);
            // Replays a BargeEnabled change right after subscribing, so the barge menu reflects
            // the current value before any edit.
            ActivityPlayDesigner_PropertyChanged(this, new PropertyChangedEventArgs("BargeEnabled"));
        }
        void ActivityPlayDesigner_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only BargeEnabled changes matter here. The bool becomes "True" or "False", the same
            // keys the barge submenu entries use.
            if (e.PropertyName == "BargeEnabled")
            {
                ShowPropertyPage((Activity as ActivityPlay).BargeEnabled.ToString(), e.PropertyName, new Point(0, 0));
            }
        }
        protected override void OnExecuteDesignerAction(DesignerAction designerAction)
        {
            base.OnExecuteDesignerAction(designerAction);
        }
        public override void CreateActivityVerbs()
        {
            base.CreateActivityVerbs();

            // Hides the inherited verb with this exact text, so the Add Branch command is not
            // offered on this activity.
            ActivityDesignerHelper.HideVerb(this.Verbs, "&Add Branch");
            // Greeting Prompt
            ActivityDesignerVerb viewPromptVerb = new ActivityDesignerVerb(this, DesignerVerbGroup.View, Resource.Text_EditPrompts, OnEditPromptForm);

            // Each submenu entry targets GreetingPromptRefID and carries an option string.
            // ShowPropertyPage passes this option text to LaunchPromptOption and checks it for
            // AddVariableToPrompt.
            viewPromptVerb.Properties["GreetingPrompt1"] = new SubMenuVerb(Resource.Text_QuickAddPrompts, this, "GreetingPromptRefID", "QuickAdd");
            viewPromptVerb.Properties["GreetingPrompt2"] = new SubMenuVerb(Resource.Text_AddNewPrompts, this, "GreetingPromptRefID", "AddNew");
            viewPromptVerb.Properties["GreetingPrompt3"] = new SubMenuVerb(Resource.Text_ExistingPrompts, this, "GreetingPromptRefID", "ExistingPrompt");
            viewPromptVerb.Properties["GreetingPrompt4"] = new SubMenuVerb(Resource.Text_AddVariableToPrompt, this, "GreetingPromptRefID", "AddVariableToPrompt");
            viewPromptVerb.Properties["GreetingPrompt5"] = new SubMenuVerb(Resource.Text_ClearPrompts, this, "GreetingPromptRefID", "ClearPrompt");
            // The icon follows the barge flag at the moment the verbs are built. The normal play
            // icon shows when barge is on or the activity is not an ActivityPlay; the no-barge
            // icon shows when barge is off.
            viewPromptVerb.Properties[ActivityHelper.IMAGE_KEY] = (Activity as ActivityPlay) == null ? Resource.playMessage32x32 : ((Activity as ActivityPlay).BargeEnabled ? Resource.playMessage32x32 : Resource.playMessageNoBarge32x32);

            ActivityDesignerVerb viewPlayVerb = new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Resource.Text_Play, OnEditPlayForm);
            viewPlayVerb.Properties[ActivityHelper.IMAGE_KEY] = Resource.play;

            ActivityDesignerVerb promptBargeEnableVerb = new ActivityDesignerVerb(this, DesignerVerbGroup.View, global::jaltaRen.Ivr.Workflow.Properties.Resources.Text_SelectBargeEnable, OnBargeClick);
            List<string> bools = new List<string>
            {
                "True",
                "False"
            };
            // Adds one submenu entry per string, keyed and valued "True" or "False", with its
            // display text looked up under the same key in the resources.
            bools.ForEach(c => promptBargeEnableVerb.Properties[c] = new SubMenuVerb(Resource.ResourceManager.GetString(c), this, "BargeEnabled", c));
            Verbs.Add(viewPromptVerb);
            Verbs.Add(viewPlayVerb);
            Verbs.Add(promptBargeEnableVerb);
        }
        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);
         
            // Maps the Activity, Prompts and Auditing category names to resource texts; Prompts is
            // the category used by both browsable ActivityPlay properties.
            ActivityDesignerHelper.TranslateAndSortCategories(properties,
                new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("Activity", Resource.CategoryPlay),
                    new KeyValuePair<string, string>("Prompts", Resource.CategoryPrompt),
                    new KeyValuePair<string, string>("Auditing", Resource.CategoryAuditing)
                });
        }
        #endregion Overridden Functions

        #region Events

        protected void OnBargeClick(object sender, EventArgs e)
        {

        }

        protected void OnEditPromptForm(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Resolves the greeting prompt ID in three steps. A Prompt with members is played, a call
        /// variable is reported as a preset that cannot be played, and anything else is reported as
        /// having no prompt.
        /// </summary>
        protected void OnEditPlayForm(object sender, EventArgs e)
        {
            //Prompt we are intereted in
            Guid id = (Activity as ActivityPlay).GreetingPromptRefID;
            //Get the Prompt object from here
            if (id != Guid.Empty)
            {
                var prompt = LookUpManager.PromptAll[id] as Prompt;
                if (prompt != null)
                {
                    List<IAudioFile> prompts = new List<IAudioFile>();

                    // Members are fetched from the lookup manager by the prompt's ID; a null or
                    // empty result leads to the no-members warning.
                    var members = LookUpManager.PromptMembers.GetPromptMembers(prompt.ID);
                    if (members != null && members.Count > 0)
                    {
                        foreach (var member in members)
                        {
                            // Only Supervisor and Normal members are collected. If members exist
                            // but none has one of these types, the audio form opens with an empty
                            // list.
                            if (member.PromptType == global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.Supervisor ||member.PromptType == global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.Normal)
                            {
                                prompts.Add((IAudioFile)((member as PromptMember).Value as PromptRecording));
                            }
                        }
                        // Shown modally, and the using block disposes the form after it closes.
                        using (AudioForm promptForm = new AudioForm(prompts))
                        {
                            promptForm.ShowDialog();
                        }
                    }
                    else
                    {
                        MessageBox.Show(Resource.NoMembersPromptToPlayText, Resource.NoMembersPromptToPlayCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                else
                {
                    //Ok in this case, may be a preset - check like this
                    var variable = LookupManagerEx.GetLookupValueList<CallVariableCollection>().FindByID(id);
                    if (variable != null)
                    {
                        //Its a preset, cant play it now
                        MessageBox.Show(Resource.InvalidPromptToPlayText, Resource.InvalidPromptToPlayCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    //May be an external - resolved at runtime.
                    MessageBox.Show(Resource.NoPromptToPlayText, Resource.NoPromptToPlayCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else
            {
                MessageBox.Show(Resource.NoPromptToPlayText, Resource.NoPromptToPlayCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }
        #endregion Events

        #region ISupportedPropertyPage Members

        public void ShowPropertyPage(string value, string type, Point pageLocation)
        {
            if (type == "BargeEnabled")
            {
                // Barge choices are handed to the context menu helper as a bool value along with
                // the verb list, then return before the prompt logic.
                ActivityDesignerHelper.SelectValueFromContextMenuSimpleActivity<ActivityPlay>(global::jaltaRen.Ivr.Workflow.Properties.Resources.Text_SelectBargeEnable,
                    value,
                    type,
                    typeof(bool),
                    this.Activity as ActivityPlay,
                    this.Verbs);
                return;
            }
            PromptTypes promptType = PromptTypes.None;
            // Every other type is treated as a prompt option. The launcher returns the chosen
            // entity, or null, and on null the activity is left unchanged.
            IEntity entity = ActivityDesignerHelper.LaunchPromptOption(value, ref promptType);
            if (entity != null)
            {
                (this.Activity as ActivityPlay).PropertyDescriptorCollection["GreetingPromptRefID"].SetValue((this.Activity as ActivityPlay), entity.ID);
                (this.Activity as ActivityPlay).GreetingPromptName = entity.Name;
                // Choosing AddVariableToPrompt marks the reference as a preset, which
                // OnEditPlayForm reports as unplayable; any other option resets PromptType to
                // None. The ID is written through the property descriptor, while the name and
                // prompt type are set directly on the activity.
                if (value == "AddVariableToPrompt")
                {
                    (this.Activity as ActivityPlay).PromptType = PromptTypes.Preset;
                }
                else
                {
                    (this.Activity as ActivityPlay).PromptType = PromptTypes.None;
                }
            }
        }


        /// <summary>
        /// Determines if this activity's verb can show a edit sub menu to allow user to select access allow and deny groups
        /// </summary>
        public bool CanShowEditSubMenu
        {
            get
            {
                // Always false, so no edit submenu is offered for this activity.
                return false;
            }
        } // CanShowEditSubMenu

        #endregion ISupportedPropertyPage Members
    }

}
