/*
 * Designer for the email activity that lets the workflow editor change the SMTP server and the
 * message fields. Two Edit verbs and ShowPropertyPage lead to the same two private handlers. One
 * handler asks an event broker subscriber to pick an SMTP server; the other opens a modal email
 * dialog filled from the activity. Both act only when the designed activity is an ActivityEmail,
 * and they leave it untouched when the user picks nothing or cancels. Most values are written back
 * through the activity's property descriptors, while attachments and priority are assigned
 * directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.Runtime;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Diagnostics.Contracts;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Interfaces.Activities;
using jaltaRen.Ivr.Workflow.Activities.Controls;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Framework.Common.EventBroker;
using EmailDialog = YourSiteExplorer.Dialogs.Ivr.EmailDialog;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// A Email Designer that has a "On Edit Email Template" verb and "SMTPServerRefId" is being shown based on the verb's trigger initiated a call to EventBroker
    /// </summary>
    [ActivityDesignerThemeAttribute(typeof(ActivityUserTheme))]
    public class ActivityEmailDesigner : ActivityBaseDesigner, ISupportedPropertyPage
    {
        #region Overriden Methods
        /// <summary>
        /// Runs the base setup first, then replaces the designer image with the mail icon.
        /// </summary>
        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);
            this.SetImage(Resource.mail32x32);
        }  // Initialize

        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);

            // Pairs each category name used on the activity's properties with its resource text,
            // so the grid shows localized headings for the Activity, Options and Auditing
            // categories.
            ActivityDesignerHelper.TranslateAndSortCategories(properties,
                new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("Activity", Resource.ActivityEmail),
                    new KeyValuePair<string, string>("Options", Resource.CategoryOptions),
                    new KeyValuePair<string, string>("Auditing", Resource.CategoryAuditing),
                });
        } // PreFilterProperties

        /// <summary>
        /// Base verbs are created first, and the two email verbs are appended after them in the
        /// Edit group, each wired to a private handler below.
        /// </summary>
        public override void CreateActivityVerbs()
        {
            base.CreateActivityVerbs();

            ActivityDesignerVerb viewAccessVerb = new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Resource.Text_EditEmailTemplate, OnEditEmailTemplate);

            ActivityDesignerVerb viewSmtpVerb = new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Resource.Text_EditSmtpServer, OnEditSmtpServer);

            Verbs.Add(viewAccessVerb);
            Verbs.Add(viewSmtpVerb);
        } // CreateActivityVerbs
        #endregion Overriden Methods

        #region ISupportedPropertyPage Members
        /// <summary>
        /// Shows the property page.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="type">The type.</param>
        /// <param name="pageLocation">The page location.</param>
        public void ShowPropertyPage(string value, string type, Point pageLocation)
        {
            Contract.Requires((this.Activity != null), "Activity cannot be null");

            // Only the two property names that ActivityEmailValidator also uses as error targets
            // are handled; any other type string does nothing.
            switch (type)
            {
                case "SMTPServerRefId":
                    this.OnEditSmtpServer(this, EventArgs.Empty);
                    break;

                case "EmailTemplate":
                    this.OnEditEmailTemplate(this, EventArgs.Empty);
                    break;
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

        #region Methods
        /// <summary>
        /// Sends the current SMTPServerRefId to the subscriber of the SelectSmtpServer event URI
        /// and reads the choice back from the same argument object.
        /// </summary>
        private void OnEditSmtpServer(object sender, EventArgs e)
        {
            if (this.Activity != null)
            {
                ActivityEmail activity = this.Activity as ActivityEmail;

                if (activity != null)
                {
                    // retrieving smtp server using eventBroker
                    Framework.Common.EventBroker.GlobalEventEventArgs param = new Framework.Common.EventBroker.GlobalEventEventArgs(activity.SMTPServerRefId);

                    EventBroker.Execute("event://EventBrokerTests/SelectSmtpServer", null, param);

                    // Data stays null when nothing was chosen, and a result that is not an IEntity
                    // is ignored too, so the reference is replaced only by the ID of a picked
                    // entity.
                    if (param.Data != null)
                    {
                        if ((param.Data as IEntity) != null)
                        {
                            activity.PropertyDescriptorCollection["SMTPServerRefId"].SetValue(this.Activity, (param.Data as IEntity).ID);
                        }
                    }
                }
            }
        }

        private void OnEditEmailTemplate(object sender, EventArgs e)
        {
            if (this.Activity != null)
            {
                ActivityEmail activity = this.Activity as ActivityEmail;

                if (activity != null)
                {
                    // The dialog is filled from the activity, with the attachment list joined by
                    // semicolons: files A and B become "A;B". The using block disposes the dialog
                    // however it closes.
                    using (EmailDialog emailDialog = new EmailDialog(
                        activity.ToField,
                        activity.CcField,
                        activity.BccField,
                        activity.Subject,
                        activity.Body,
                        activity.MailFormat,
                        activity.Priority,
                        string.Join(";", activity.Attachments)))
                    {
                        // Nothing is written back unless the user confirms with OK.
                        if (emailDialog.ShowDialog() == DialogResult.OK)
                        {
                            activity.PropertyDescriptorCollection["ToField"].SetValue(this.Activity, emailDialog.To);
                            activity.PropertyDescriptorCollection["CcField"].SetValue(this.Activity, emailDialog.Cc);
                            activity.PropertyDescriptorCollection["BccField"].SetValue(this.Activity, emailDialog.Bcc);
                            activity.PropertyDescriptorCollection["Subject"].SetValue(this.Activity, emailDialog.Subject);
                            // EmailTemplate holds the subject. When the subject is empty, it holds
                            // the To, Cc and Bcc text separated by spaces instead: To "A", Cc "B"
                            // and an empty Bcc give "A B " with a trailing space.
                            activity.PropertyDescriptorCollection["EmailTemplate"].SetValue(this.Activity, string.IsNullOrEmpty(emailDialog.Subject) ? string.Format("{0} {1} {2}", emailDialog.To, emailDialog.Cc, emailDialog.Bcc) : emailDialog.Subject);
                            activity.PropertyDescriptorCollection["Body"].SetValue(this.Activity, emailDialog.Body);
                            activity.PropertyDescriptorCollection["MailFormat"].SetValue(this.Activity, emailDialog.Format);
                            // Attachments and priority are assigned through their setters rather
                            // than through the descriptors, and priority is cast from the dialog's
                            // value to eEmailPriorityType.
                            activity.Attachments = emailDialog.GetAttachments();
                            activity.Priority = (eEmailPriorityType)emailDialog.Priority;
                        }
                    }
                }
            }
        }
        #endregion Methods
    }
}
