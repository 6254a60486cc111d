/*
 * Runs one rule-validation pass as a schedulable task. Process executes a
 * ValidateBusinessRulesCommand through the CSLA data portal and reports progress through
 * TaskProgressStatus before and after. Any exception from the command is logged rather than
 * rethrown, so the caller always receives both status messages.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using Csla;

namespace jaltaRen.MaintenanceAlarmDispatcher.Tasks
{
    /// <summary>
    /// Validates all business rules
    /// </summary>
    public class EvaluateAllAlarmsTask : ITask
    {
        public List<TaskParameter> Parameters { get; set; }


        #region Event handlers

        /// <summary>
        /// Process Status Event Handler
        /// </summary>
        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;

        #endregion

        /// <summary>
        /// Runs the validation of all business rules
        /// </summary>
        public void Process()
        {
            OnTaskProgressStatus("Evaluate All Business Rules Task Starting");

            try
            {
                // DataPortal.Execute runs the command synchronously, so the finished status is
                // sent only after validation returns or fails.
                DataPortal.Execute(new ValidateBusinessRulesCommand());
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to validate all business rules: {0}", ex);
            }
            // Sent outside the try block so it goes out after a failure too.
            OnTaskProgressStatus("Evaluate All Business Rules Task Finished");
        }

        /// <summary>
        /// Raise Process Progress State Event
        /// </summary>
        /// <param name="status">Status</param>
        protected void OnTaskProgressStatus(string status)
        {
            // With no subscribers, nothing happens, and the Info log line is skipped as well.
            if (TaskProgressStatus != null)
            {
                Logger.Log(Level.Info, GetType().Name + " - " + status);
                TaskProgressStatus(this, new TaskStatusEventArgs(status));
            }
        }
    }
}
