/*
 * Checks a placed email activity for a usable SMTP server, a subject, at least one valid recipient
 * field and a body, adding its findings to whatever the base validator reports. A missing server,
 * subject or recipients and an invalid recipient list are errors; a blank body is only a warning.
 * The server error is tied to the property name SMTPServerRefId and the message errors to
 * EmailTemplate, the same names the designer's ShowPropertyPage switches on.
 */
using System;

using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.ComponentModel.Compiler;

using System.Diagnostics.Contracts;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Workflow.Telephony;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Validator for Email activity in the designer level, warnings will be prompted if values in this activity is invalid
    /// </summary>
    public class ActivityEmailValidator : ActivityValidator
    {
        /// <summary>
        /// Validates the specified manager.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="obj">The obj.</param>
        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            Contract.Assume(obj != null, "obj cannot be null");

            ValidationErrorCollection validationErrors = base.Validate(manager, obj);

            ActivityEmail activity = obj as ActivityEmail;
            Contract.Assume(activity != null, "Activity is not an EmailActivity");

            // An activity without a parent, such as one not yet placed in a workflow, gets only
            // the base errors.
            if ((activity != null) && (activity.Parent != null))
            {
                // An empty ID short-circuits, so the SMTPServer lookup runs only for a set
                // reference. A set ID whose server can no longer be found fails as well.
                if (activity.SMTPServerRefId == Guid.Empty ||
                    Entity<SMTPServer>.GetByID(activity.SMTPServerRefId) == null)
                {
                    ValidationError error = new ValidationError(Resource.ErrorSmtpServerIsNotAssigned, 100, false, "SMTPServerRefId");

                    validationErrors.Add(error);
                }
                if (string.IsNullOrEmpty(activity.Subject) || string.IsNullOrWhiteSpace(activity.Subject))
                {
                    ValidationError error = new ValidationError(Resource.ErrorEmailSubjectIsBlank, 100, false, "EmailTemplate");

                    validationErrors.Add(error);
                }
                // Recipients count as missing only when all three fields are blank after trimming.
                if (string.IsNullOrEmpty(activity.ToField.Trim()) && string.IsNullOrEmpty(activity.CcField.Trim()) && string.IsNullOrEmpty(activity.BccField.Trim()))
                {
                    ValidationError error = new ValidationError(Resource.ErrorEmailRecipientsAreBlank, 100, false, "EmailTemplate");

                    validationErrors.Add(error);
                }
                else
                {
                    // Each non-blank field is checked on its own, so one activity can get up to
                    // three recipient errors. With To blank and Cc filled, only Cc is checked.
                    if (!string.IsNullOrEmpty(activity.ToField.Trim()) && !global::Elderix.Routing.Workflow.Common.ActivityHelper.CheckForValidEmailRecipients(activity.ToField))
                    {
                        ValidationError error = new ValidationError(string.Format("{0}  {1}", Resource.ErrorEmailToRecipientsAreInvalid, Resource.ErrorEmailRecipientsCommonDescription), 100, false, "EmailTemplate");

                        validationErrors.Add(error);
                    }
                    if (!string.IsNullOrEmpty(activity.CcField.Trim()) && !global::Elderix.Routing.Workflow.Common.ActivityHelper.CheckForValidEmailRecipients(activity.CcField))
                    {
                        ValidationError error = new ValidationError(string.Format("{0}  {1}", Resource.ErrorEmailCcRecipientsAreInvalid, Resource.ErrorEmailRecipientsCommonDescription), 100, false, "EmailTemplate");

                        validationErrors.Add(error);
                    }
                    if (!string.IsNullOrEmpty(activity.BccField.Trim()) && !global::Elderix.Routing.Workflow.Common.ActivityHelper.CheckForValidEmailRecipients(activity.BccField))
                    {
                        ValidationError error = new ValidationError(string.Format("{0}  {1}", Resource.ErrorEmailBccRecipientsAreInvalid, Resource.ErrorEmailRecipientsCommonDescription), 100, false, "EmailTemplate");

                        validationErrors.Add(error);
                    }
                }
                // The third constructor argument, true, marks this entry as a warning rather than
                // an error.
                if (string.IsNullOrEmpty(activity.Body) || string.IsNullOrWhiteSpace(activity.Body))
                {
                    ValidationError error = new ValidationError(Resource.WarningEmailBodyIsBlank, 100, true, "EmailTemplate");

                    validationErrors.Add(error);
                }
            }

            return validationErrors;
        }  // Validate
    }  // ActivityEMailValidator
}
