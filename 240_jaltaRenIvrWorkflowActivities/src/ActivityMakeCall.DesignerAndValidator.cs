/*
 * Supplies the workflow designer and the validator for the make-call activity. When the designer
 * is initialized, it sets the activity's image and subscribes to the activity's property changes.
 * It then replays the current ExternalCall value once, so the context menu starts in step with the
 * activity. Context-menu verbs call ShowPropertyPage. That method either picks a destination
 * through the event broker or forwards the ExternalCall choice to a shared helper. The validator
 * separately checks that a placed activity has either a valid dialable number or a referenced
 * destination.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.Runtime;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Interfaces.Activities;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Workflow.Caching;
using jaltaRen.Interfaces;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Themes;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Supports the visual design experience for the ActivityMakeCall activity.
    /// </summary>
    [ActivityDesignerThemeAttribute(typeof(CompositeActivityCallControlTheme))]
    public class ActivityMakeCallDesigner : ActivityDecisionDesigner, ISupportedPropertyPage
    {
        /// <summary>
        /// Detaches from the property change notifications of the activity.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            (Activity as IActivityBase).PropertyChanged -= ActivityMakeCallDesigner_PropertyChanged;

            // The handler added in Initialize is detached before base disposal, so the activity no
            // longer calls back into this designer after it is gone.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Used to initialize anything before the activity can be used.
        /// </summary>
        /// <param name="activity">The activity that this designer is made for.</param>
        protected override void Initialize(Activity activity)
        {
            // The base initialization runs first. The image, the subscription and the initial sync
            // then act on the activity passed in.
            base.Initialize(activity);

            //Sets the image in the top left of the activity. Is also used for minimized view.
            SetImage(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.MakeCall32x32);

            (activity as IActivityBase).PropertyChanged += ActivityMakeCallDesigner_PropertyChanged;

            // Runs the change handler once by hand with "ExternalCall". The menu then reflects the
            // value already stored on the activity, not only values changed after the designer
            // attached.
            ActivityMakeCallDesigner_PropertyChanged(this, new PropertyChangedEventArgs("ExternalCall"));

        }

        /// <summary>
        /// Used to creat context menu verbs
        /// </summary>
        public override void CreateActivityVerbs()
        {
            // The base verbs are built first, so the two verbs hidden next already exist in the
            // collection.
            base.CreateActivityVerbs();

            ActivityDesignerHelper.HideVerb(this.Verbs, ActivityDesignerHelper.AddBranch_Verb);
            ActivityDesignerHelper.HideVerb(this.Verbs, ActivityDesignerHelper.Sort_Verb);

            // Each submenu entry is keyed by "True" or "False", which are the strings
            // bool.ToString() yields. A value read back in the property-change handler therefore
            // lines up with one of these keys.
            ActivityDesignerVerb externalCallVerb = new ActivityDesignerVerb(this, DesignerVerbGroup.View, jaltaRen.Ivr.Workflow.Properties.Resources.Text_SelectExternalCall, OnGeneralClick);
            var valuesExternalCall = new List<string> { "True", "False" };
            valuesExternalCall.ForEach(c => externalCallVerb.Properties[c] = new SubMenuVerb(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.ResourceManager.GetString(c), this, "ExternalCall", c));
            this.Verbs.Add(externalCallVerb);

            // This verb goes through OnDestinationClick, which calls ShowPropertyPage with type
            // "Destination" and an empty value.
            ActivityDesignerVerb destinationVerb = new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, jaltaRen.Ivr.Workflow.Properties.Resources.Text_SelectDestination, OnDestinationClick);
            this.Verbs.Add(destinationVerb);
        }

        /// <summary>
        /// Show property page with context menu
        /// </summary>
        /// <param name="value">Value selected</param>
        /// <param name="type">Type of value</param>
        /// <param name="pageLocation">Location to show</param>
        public override void ShowPropertyPage(string value, string type, Point pageLocation)
        {
            // pageLocation is not read in either branch. Any type other than "Destination" or
            // "ExternalCall" does nothing.
            if (type == "Destination")
            {

                // The current DestinationRefId travels in the event args to the broker handler.
                // That handler may replace e.Data with the chosen entity.
                GlobalEventEventArgs e = new GlobalEventEventArgs((this.Activity as ActivityMakeCall).DestinationRefId);

                jaltaRen.Framework.Common.EventBroker.EventBroker.Execute("event://EventBrokerTests/DestinationSelectQueueOrVariable", null, e);

                // A null e.Data leaves the destination untouched. Otherwise the entity's ID goes
                // to DestinationRefId and its Name goes to DestinationEntityChange, both written
                // through the activity's property descriptors. SetDestinationType then receives
                // the same entity.
                if (e.Data != null)
                {
                    ((jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions.ActivityDecisionTelephony)(this.Activity as ActivityMakeCall)).PropertyDescriptorCollection["DestinationRefId"].SetValue(this.Activity, (e.Data as IEntity).ID);
                    ((jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions.ActivityDecisionTelephony)(this.Activity as ActivityMakeCall)).PropertyDescriptorCollection["DestinationEntityChange"].SetValue(this.Activity, (e.Data as IEntity).Name);
                    (this.Activity as ActivityMakeCall).SetDestinationType(e.Data as IEntity);
                }
            }
            else if (type == "ExternalCall")
            {
                Type dType = null;

                // ExternalCall is treated as a boolean, matching the "True"/"False" submenu keys
                // built in CreateActivityVerbs.
                dType = typeof(bool);

                // The resource key is built from the type. For "ExternalCall" it becomes
                // "Text_SelectExternalCall", the same string used for the verb's caption.
                ActivityDesignerHelper.SelectValueFromContextMenuCompositeActivity<ActivityMakeCall>(jaltaRen.Ivr.Workflow.Properties.Resources.ResourceManager.GetString("Text_Select" + type), value, type, dType, this.Activity as ActivityMakeCall, this.Verbs);
            }
        }

        /// <summary>
        /// Filter properties
        /// </summary>
        /// <param name="properties">Properties in each category</param>
        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);

            // Each pair maps a raw category name from the property attributes to its localized
            // display name. The list order is the one passed to the sort.
            ActivityDesignerHelper.TranslateAndSortCategories(properties, new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string,string>("Activity", jaltaRen.Ivr.Workflow.Activities.Properties.Resource.CategoryMakeCall),
                        new KeyValuePair<string,string>("Dialing", jaltaRen.Ivr.Workflow.Activities.Properties.Resource.CategoryDialing),
                        new KeyValuePair<string,string>("Misc", jaltaRen.Ivr.Workflow.Activities.Properties.Resource.CategoryMisc),
                        new KeyValuePair<string,string>("Reporting", jaltaRen.Ivr.Workflow.Activities.Properties.Resource.CategoryReporting),
                        new KeyValuePair<string,string>("Auditing", jaltaRen.Ivr.Workflow.Activities.Properties.Resource.CategoryAuditing),
                    });
        }

        /// <summary>
        /// Event fired when property changed for activity instance
        /// </summary>
        /// <param name="sender">Object sent the event</param>
        /// <param name="e">Argument of the event</param>
        private void ActivityMakeCallDesigner_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string value = null;
            // Only an ExternalCall change leads anywhere. For any other property, value stays null
            // and the handler returns without effect.
            if (e.PropertyName == "ExternalCall")
            {
                value = (this.Activity as ActivityMakeCall).ExternalCall.ToString();
            }

            if (value != null)
            {
                // The menu is refreshed through the same path that a context-menu choice uses.
                ShowPropertyPage(value, e.PropertyName, new Point(0, 0));
            }
        }

        /// <summary>
        /// Event fired when update menu item seleted in context menu
        /// </summary>
        /// <param name="sender">Object sent the event</param>
        /// <param name="args">Argument of the event</param>
        private void OnDestinationClick(object sender, EventArgs args)
        {
            ShowPropertyPage(string.Empty, "Destination", new Point(0, 0));
        }

    }

    /// <summary>
    /// Validates properties of ActivityMakeCall class
    /// </summary>
    public class ActivityMakeCallValidator : ActivityValidator
    {
        /// <summary>
        /// Validate properties
        /// </summary>
        /// <param name="manager">Validation Manager</param>
        /// <param name="obj">Activity instance</param>
        /// <returns>Error list</returns>
        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            // Errors from the base validator are kept, and any errors found here are added to
            // them.
            ValidationErrorCollection errors = base.Validate(manager, obj);
            ActivityMakeCall activity = obj as ActivityMakeCall;

            // Checks run only for an ActivityMakeCall that has a parent. An unparented activity
            // gets the base errors only.
            if (activity != null && activity.Parent != null)
            {
                // A non-empty literal Destination with no referenced entity (an empty Guid) must
                // pass the phone-number check, which allows star and pound characters.
                if (activity.Destination != null && activity.Destination != string.Empty && activity.DestinationRefId == Guid.Empty)
                {
                    if (!activity.Destination.IsValidPhoneNumberWithStarAndPound())
                    {
                        // The error carries number 100, is an error rather than a warning
                        // (isWarning is false), and is tied to the Destination property.
                        ValidationError error = new ValidationError(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.InvalidPhoneNumber, 100, false, "Destination");
                        errors.Add(error);
                    }
                }
                else if (activity.Destination == null || (activity.DestinationRefId == Guid.Empty))
                {
                    ValidationError error = new ValidationError(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.DestinationBlank, 100, false, "Destination");
                    errors.Add(error);

                }

            }

            return errors;
        }
    }
}
