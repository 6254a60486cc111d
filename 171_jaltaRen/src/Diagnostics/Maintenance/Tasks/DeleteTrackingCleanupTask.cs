/*
 * Purges tracking data older than a configured number of days. The day count is read from the
 * first enterprise record loaded through EnterpriseCollection, with no fallback, so a load failure
 * propagates to the caller. The purge request is sent to the enterprise config service only when
 * the count is positive and TaskHelper.ShouldExecuteTask allows the run.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MaintenanceAlarmDispatcher.Util;

namespace jaltaRen.Diagnostics.Maintenance.Tasks
{
    internal class DeleteTrackingCleanupTask : ITask
    {
        private EnterpriseConfigService m_configSvc;

        public EnterpriseConfigService ConfigService
        {
            get { return m_configSvc ?? (m_configSvc = ServiceFactory.Configuration.CreateEnterpriseConfigService()); }
        }

        public List<TaskParameter> Parameters { get; set; }
        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;

        public void Process()
        {
            OnTaskProgressStatus("Delete Tracking Cleanup Task Starting");
            Logger.Log(Level.DEBUG, "Starting delete Tracking Cleanup Task");
            int daysToPurge = new EnterpriseCollection().Load()[0].DeleteTrackingCleanupInDays;
            // The && short-circuits, so ShouldExecuteTask is not consulted when daysToPurge is 0
            // or negative.
            if ((daysToPurge > 0) && (TaskHelper.ShouldExecuteTask(this, Parameters, TaskProgressStatus)))
            {
                var req = new DeleteTrackingCleanupRequest { NumberOfDaysToDelete = daysToPurge };
                // CheckErrorsAndThrow turns a service error into an exception, so the completion
                // status below is not raised on failure.
                ServiceFactory.Configuration.CreateEnterpriseConfigService().DeleteTrackingCleanup(req).CheckErrorsAndThrow();
            }
            OnTaskProgressStatus("Delete Tracking Cleanup Task Complete");
        }

        /// <summary>
        /// Status messages are logged and raised only while a handler is attached.
        /// </summary>
        protected void OnTaskProgressStatus(string status)
        {
            if (TaskProgressStatus != null)
            {
                Logger.Log(Level.DEBUG, GetType().Name + " - " + status);
                TaskProgressStatus(this, new TaskStatusEventArgs(status));
            }
        }
    }
}
