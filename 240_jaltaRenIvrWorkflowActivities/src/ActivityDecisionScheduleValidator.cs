/*
 * Adds schedule-specific checks on top of the standard activity validation, covering only
 * schedules that have a parent.
 */
namespace jaltaRen.Ivr.Workflow.Activities
{
    #region Imports
    using System.Collections.Generic;
    using System.Workflow.ComponentModel;
    using System.Workflow.ComponentModel.Compiler;

    using jaltaRen.Framework.Common.EventBroker;
    using jaltaRen.Interfaces.Activities;
    using jaltaRen.Ivr.Workflow.Activities.Branch;
    using jaltaRen.Ivr.Workflow.Activities.Conditions;
    using jaltaRen.Ivr.Workflow.Activities.Properties;

    #endregion

    /// <summary>
    /// Custom validator for the schedule decision activity
    /// </summary>
    public class ActivityDecisionScheduleValidator : ActivityValidator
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
            // The base results come first, and schedule errors are appended to that collection.
            ValidationErrorCollection errors = base.Validate(manager, obj);
            ActivityDecisionSchedule activitySchedule = obj as ActivityDecisionSchedule;
            // Objects of other types and parentless schedules get only the base results.
            if (activitySchedule != null && activitySchedule.Parent != null)
            {
                // Only an exactly empty name is reported; a null FriendlyName does not match this
                // check.
                if (activitySchedule.FriendlyName == string.Empty)
                {
                    // check for root
                    ValidationError error = new ValidationError("Name cannot be left blank", 100, false, "FriendlyName");
                    errors.Add(error);
                }

                // Validate rebuilds the schedule's error and warning lists. For example, a
                // schedule holding only the default NoMatch branch has one child, which fails the
                // more-than-one check and raises the branch error.
                activitySchedule.Validate();
                if (activitySchedule.HasErrors)
                {
                    // Only errors are copied into the results; warnings stay on the activity.
                    errors.AddRange(activitySchedule.Errors);
                }
            }

            return errors;
        }

        #endregion
    }
}
