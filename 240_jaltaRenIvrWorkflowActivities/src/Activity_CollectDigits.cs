using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;

using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.Ivr.Workflow.Activities.Branch;

using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// This is the activity designer code extention that manages the behavoir of the collect digits activity.
    /// </summary>
    [ActivityDesignerTheme(typeof(ActivityConditionTheme))]
    public class ActivityCollectDigitsDesigner : ActivityDecisionDesigner, ISupportedPropertyPage
    {
        /// <summary>
        /// Dispose of resources that we created.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            ((System.ComponentModel.INotifyPropertyChanged)(this.Activity as jaltaRen.Interfaces.Activities.IActivityBase)).PropertyChanged -= ActivityCollectedDesigner_PropertyChanged;
            // Unhooks the handler attached in Initialize so the activity no longer holds a
            // reference to this designer; it runs before base disposal while the Activity property
            // is still available.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialization function when the activity is initialized.
        /// </summary>
        /// <param name="activity">Activity that is initializing - DEPRECATED - Use the Activity property on the designer.</param>
        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);
            base.SetImage(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.CollectDigits32x32);

            ((System.ComponentModel.INotifyPropertyChanged)(activity as jaltaRen.Interfaces.Activities.IActivityBase)).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.ActivityCollectedDesigner_PropertyChanged);
            // Runs the handler once by hand so the confirmation-digit menu reflects the value
            // already stored on the activity, not only later edits.
            this.ActivityCollectedDesigner_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ConfirmationDigit"));

            //Loop the activities
            foreach (Activity branch in (this.Activity as ActivityCollectDigits).Activities)
            {
                // Every child of this activity is cast to ActivityBranchBase, so a child of any
                // other type makes the inner loop throw.
                foreach (Activity subActivity in (branch as Branch.ActivityBranchBase).Activities)
                {
                    // Only a goto with an empty target is pointed back at this activity; gotos a
                    // user has already aimed elsewhere keep their target.
                    if (subActivity is ActivityGoto && (subActivity as ActivityGoto).ActivityName == string.Empty)
                    {
                        (subActivity as ActivityGoto).ActivityName = this.Activity.Name;
                    }
                }
            }
        }

        /// <summary>
        /// Only ConfirmationDigit changes are acted on; every other property change is ignored
        /// here.
        /// </summary>
        private void ActivityCollectedDesigner_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ConfirmationDigit")
            {
                // The current digit is passed as text so the context-menu selection can mark the
                // matching entry.
                ShowPropertyPage((this.Activity as ActivityCollectDigits).ConfirmationDigit.ToString(), e.PropertyName, new System.Drawing.Point(0, 0));
            }
        }

        /// <summary>
        /// We don't support adding branches.
        /// </summary>
        /// <returns>CompositeActivity added.</returns>
        protected override CompositeActivity OnCreateNewBranch()
        {
            // Returning null stops the designer from creating a branch, so the branch set stays as
            // it was built.
            return null;
        }

        /// <summary>
        /// Double click is ignored on the design surface.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
            //  No Double click - You must right click to bring the context to add an activity.  Fixes long press issue.
        }

        /// <summary>
        /// Populates the context menu for this activity.
        /// </summary>
        public override void CreateActivityVerbs()
        {
            base.CreateActivityVerbs();

            // The inherited Add Branch verb is hidden because OnCreateNewBranch refuses to create
            // one.
            ActivityDesignerHelper.HideVerb(Verbs, "&Add Branch");

            //Create the parent menu
            ActivityDesignerVerb ConfirmationPrompt = new ActivityDesignerVerb(this, DesignerVerbGroup.View, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_EditConfirmationPrompts,
                this.OnEmpty);

            //Add nested menu to populate.
            ConfirmationPrompt.Properties["ConfirmationPrompt1"] = new SubMenuVerb(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_QuickAddPrompts, this, "ConfirmationPromptRefID", "QuickAdd");
            // Each submenu entry carries the same target property and a different action name that
            // tells the prompt helper which operation to run.
            ConfirmationPrompt.Properties["ConfirmationPrompt2"] = new SubMenuVerb(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_AddNewPrompts, this, "ConfirmationPromptRefID", "AddNew");
            ConfirmationPrompt.Properties["ConfirmationPrompt3"] = new SubMenuVerb(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_ExistingPrompts, this, "ConfirmationPromptRefID", "ExistingPrompt");
            ConfirmationPrompt.Properties["ConfirmationPrompt4"] = new SubMenuVerb(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_AddVariableToPrompt, this, "ConfirmationPromptRefID", "AddVariableToPrompt");
            ConfirmationPrompt.Properties["ConfirmationPrompt5"] = new SubMenuVerb(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_ClearPrompts, this, "ConfirmationPromptRefID", "ClearPrompt");

            Verbs.Add(ConfirmationPrompt);

            //Add to the context menu
            this.Verbs.Add(new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_EditVariableSettings,
                OnEditVariableSettings));

            //Add to the context menu
            ActivityDesignerVerb ConfirmInput = new ActivityDesignerVerb(this, DesignerVerbGroup.View, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_SelectConfirmInput,
                base.OnGeneralClick);

            // One submenu entry is built per eDigitNoDefault name; the label comes from the
            // resource key "eDigitNoDefault_" plus that name, and the name itself is the value
            // that gets set.
            List<string> Items = Enum.GetNames(typeof(eDigitNoDefault)).ToList();
            Items.ForEach(c => ConfirmInput.Properties[c] =
                new SubMenuVerb(jaltaRen.Ivr.Common.Properties.Resource.ResourceManager.GetString("eDigitNoDefault_" + c),
                    this,
                    "ConfirmationDigit",
                    c));


            this.Verbs.Add(ConfirmInput);
        }

        /// <summary>
        /// Called when the proerties on the designer have been set.
        /// </summary>
        /// <param name="properties">List of properties.</param>
        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);
            // Maps the raw category names to localized captions and sets their display order.
            ActivityDesignerHelper.TranslateAndSortCategories(properties, new List<KeyValuePair<string, string>>() 
            { 
                new KeyValuePair<string, string>("Activity", jaltaRen.Ivr.Workflow.Activities.Properties.Resource.CategoryCollectDigit),
                new KeyValuePair<string, string>("Readback", jaltaRen.Ivr.Workflow.Activities.Properties.Resource.CategoryReadback),
                new KeyValuePair<string, string>("Options", jaltaRen.Ivr.Workflow.Activities.Properties.Resource.CategoryOptions),
                new KeyValuePair<string, string>("Variable", jaltaRen.Ivr.Workflow.Activities.Properties.Resource.CategoryVariable),
                new KeyValuePair<string, string>("Auditing", jaltaRen.Ivr.Workflow.Activities.Properties.Resource.CategoryAuditing)
            }
            );
        }

        /// <summary>
        /// Event handler that is called when we need to edit the variables.
        /// </summary>
        /// <param name="sender">Object that called this event.</param>
        /// <param name="e">Arguments for the event.</param>
        protected void OnEditVariableSettings(object sender, EventArgs e)
        {
            //Edit the collection of variables.
            this.EditCollectDigits();
        }

        /// <summary>
        /// Edit the collection of variables.
        /// </summary>
        protected void EditCollectDigits()
        {
            //Setup the dialog
            if (this.Activity != null)
            {
                // Deep copies are taken because the dialog edits the live settings through the
                // binding list; they are what gets restored on cancel.
                List<VariableCollectionSetting> orgVariables = new List<VariableCollectionSetting>();
                (this.Activity as ActivityCollectDigits).CollectionSettings.ToList().ForEach(c => orgVariables.Add(c.Clone() as VariableCollectionSetting));


                // The dialog works on a binding list built from the activity's current array.
                using (Controls.CollectDigitsForm CollectDigits = new Controls.CollectDigitsForm((this.Activity as ActivityCollectDigits).CollectionSettings.ConvertArrayToBindingList<VariableCollectionSetting>()))
                {
                    //Did we get a DialogResult of OK?
                    if (CollectDigits.ShowDialog() == DialogResult.OK)
                    {
                        //Set the property with the new settings.
                        (this.Activity as ActivityCollectDigits).PropertyDescriptorCollection["CollectionSettings"].SetValue(this.Activity as ActivityCollectDigits, CollectDigits.CollectionSettings.ToArray());
                    }
                    else
                    {
                        (this.Activity as ActivityCollectDigits).CollectionSettings = orgVariables.ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// Event handler that is called when the custom menu option is picked.
        /// </summary>
        /// <param name="sender">Object that called the event.</param>
        /// <param name="e">Arguments for the event.</param>
        protected virtual void OnEmpty(object sender, EventArgs e)
        {
            //Nothing to do.
        }

        /// <summary>
        /// Shows the property page for the specified type of property.
        /// </summary>
        /// <param name="value">(Optional based on type) ValueToSet prefer RefID</param>
        /// <param name="type">Type of property.</param>
        /// <param name="pageLocation">Location that the property page should be shown.</param>
        public override void ShowPropertyPage(string value = "", string type = "ConfirmationPromptRefID", System.Drawing.Point pageLocation = default(System.Drawing.Point))
        {
            jaltaRen.Configuration.BusinessObjects.IEntity Entity = null;
            Dictionary<string, string> Mapping = new Dictionary<string, string>(){
                {"ConfirmationPromptRefID", "ConfirmationPromptName"}
            };

            PromptTypes PromptType = PromptTypes.None;
            switch (type)
            {
                // The variable dialog can be opened from the property page as well as from the
                // context menu.
                case "CollectionSettings":
                    this.EditCollectDigits();
                    break;
                case "ConfirmationPromptRefID":
                    PromptType = PromptTypes.None;
                    // PromptType is passed by ref, and the helper sets it to the type of prompt
                    // the user picked.
                    Entity = ActivityDesignerHelper.LaunchPromptOption(value, ref PromptType);

                    // A null entity means nothing was chosen, so the ID, type and name all stay as
                    // they were.
                    if (Entity != null)
                    {
                        //Set the ID
                        (this.Activity as ActivityCollectDigits).PropertyDescriptorCollection[type].SetValue(this.Activity as ActivityCollectDigits, Entity.ID);
                        //Set the type
                        (this.Activity as ActivityCollectDigits).ConfirmationPromptType = PromptType;
                        //Set the name
                        (this.Activity as ActivityCollectDigits).GetType().GetProperty(Mapping[type]).SetValue(this.Activity as ActivityCollectDigits, Entity.Name, null);
                    }
                    break;
                case "ConfirmationDigit":
                    // Selects the matching entry among the confirmation-input verbs built in
                    // CreateActivityVerbs.
                    ActivityDesignerHelper.SelectValueFromContextMenuCompositeActivity<ActivityCollectDigits>(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_SelectConfirmInput, value, type, typeof(eDigitNoDefault), this.Activity as ActivityCollectDigits, this.Verbs);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Class to validate the ActivityCollectDigits.  Inherits from ActivityValidator.
    /// </summary>
    public class ActivityCollectDigitsValidator : ActivityValidator
    {
        /// <summary>
        /// Validation function will vaidate the ActivityCollectDigits, inherits from ActivityValidator.
        /// </summary>
        /// <param name="manager">Manager class of the activity.</param>
        /// <param name="obj">ActivityCollectDigits to validate.</param>
        /// <returns>ValidationErrorCollection</returns>
        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            ValidationErrorCollection errors = base.Validate(manager, obj);

            ActivityCollectDigits CollectDigits = obj as ActivityCollectDigits;

            //Validate that we have variables
            if (CollectDigits != null && CollectDigits.Parent != null)
            {
                // Only an activity that sits in a workflow is checked; a detached one produces no
                // errors.
                if (CollectDigits.CollectionSettings.Count() == 0)
                {
                    ValidationError error = new ValidationError(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.ErrorNoVariableProgrammed, 100, false, "CollectionSettings");
                    errors.Add(error);
                }

                // Reported against the CallbackPlanID property name.
                if (!Configuration.ConfigProviderSingleton.Instance.IsIvrEnterpriseLicensePremiumOrMore)
                {
                    ValidationError error = new ValidationError(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.NotLicensedActivity, 100, false, "CallbackPlanID");

                    errors.Add(error);
                }
            }

            return errors;
        }
    }
}
