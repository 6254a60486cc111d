namespace jaltaRen.Ivr.Workflow.Activities
{
    #region Imports

    using System.Workflow.ComponentModel.Compiler;

    using jaltaRen.Ivr.Workflow.Activities.Properties;

    #endregion

    /// <summary>
    /// Custom validator for the queue based decision activity
    /// </summary>
    public class ActivityDecisionQueueValidator : ActivityValidator
    {
        #region Methods

        /// <summary>
        /// Validators the specified object
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="obj">The obj.</param>
        /// <returns>A collection of validation results</returns>
        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            ValidationErrorCollection errors = base.Validate(manager, obj);
            ActivityDecisionQueue activityQueueDecision = obj as ActivityDecisionQueue;
            // Only decisions placed inside a parent are checked; a decision with no parent is
            // skipped entirely.
            if (activityQueueDecision != null && activityQueueDecision.Parent != null)
            {
                // Only an empty name is flagged; a null name does not match this comparison.
                if (activityQueueDecision.FriendlyName == string.Empty)
                {
                    // check for root
                    ValidationError error = new ValidationError(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.NameNotAssigned, 100, false, "FriendlyName");
                    errors.Add(error);
                }

                // Validate rebuilds the activity's own error list, so it must run before HasErrors
                // is read.
                activityQueueDecision.Validate();
                if (activityQueueDecision.HasErrors)
                {
                    // Only errors are copied; warnings collected by the activity are not reported
                    // here.
                    errors.AddRange(activityQueueDecision.Errors);
                }
            }

            return errors;
        }

        #endregion
    }
}
