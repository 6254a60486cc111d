/*
 * Deletes lifecycle reports older than the enterprise setting PurgeLifeCycleReportsOlderThanXDays.
 * The setting is read from the first enterprise record returned by the config service. A value of
 * -1 means never, and the method returns early without raising the completion status. If the
 * lookup fails, the count is forced to -1 so nothing is deleted. A positive count is sent to the
 * reporting service with a SQL command timeout taken from the first task parameter or from the
 * default.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Client.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSEnterprise;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Diagnostics.Maintenance.Tasks
{
    /// <summary>
    /// Task for deleting lifecycle reports that are older than the days specified in
    /// the enterprise configuration screen
    /// </summary>
    public class PurgeLifeCycleReportsTask : ITask
    {
        private EnterpriseConfigService m_configSvc;
        /// <summary>
        /// Used as the request timeout when no task parameters are supplied.
        /// </summary>
        private const int DEFAULT_SQL_COMMAND_TIMEOUT = 300;
        public EnterpriseConfigService ConfigService
        {
            get { return m_configSvc ?? (m_configSvc = ServiceFactory.Configuration.CreateEnterpriseConfigService()); }

        }

        /// <summary>
        /// Optional task parameters
        /// </summary>
        public List<TaskParameter> Parameters { get; set; }

        /// <summary>
        /// Event to raise task progress information
        /// </summary>
        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;

        /// <summary>
        /// Processes the task, deletes lifecycle reports older than then days to keep lifecycle reports
        /// enterprise configuration setting
        /// </summary>
        public void Process()
        {
            OnTaskProgressStatus("Purge Life Cycle Reports Task Starting");
            Logger.Log(Level.DEBUG, "Starting Life cycle report purge");

            int daysToPurge = 0;

            try
            {
                GetEnterpriseDataRequest request = new GetEnterpriseDataRequest();
                var response = ConfigService.GetEnterpriseData(request);
                response.CheckErrorsAndThrow();
                tblEnterpriseConfig_EnterpriseRow enterprise = response.Data.tblEnterpriseConfig_Enterprise[0];

                // The never sentinel is checked inside the try, so returning here skips the
                // completion status at the end of Process.
                if (Convert.ToInt32(enterprise.PurgeLifeCycleReportsOlderThanXDays) == -1)
                {
                    Logger.Log(Level.DEBUG, "Life cycle report purge frequency set to never");
                    return;
                }

                daysToPurge = Convert.ToInt32(enterprise.PurgeLifeCycleReportsOlderThanXDays);
            }
            catch (Exception eea)
            {
                Logger.Log(Level.ERROR, "Could not get enterprise information from the server. Do not delete anything. {0}", eea);
                // A failed lookup deletes nothing rather than falling back to a default period.
                daysToPurge = -1;
            }
            // Zero and the -1 from a failed lookup both skip the purge, yet still report
            // completion.
            if (daysToPurge > 0)
            {
                var reportingFactory = ServiceFactory.Reporting;
                PurgeLifeCycleReportsRequest req = new PurgeLifeCycleReportsRequest()
                {
                    DeleteLifeCycleReportsOlderThanDays = daysToPurge
                };
                EnterpriseReportingService service = reportingFactory.CreateEnterpriseReportingService();

                // The timeout comes from the first parameter's value whatever its key; for example
                // "600" gives 600 and an empty list gives 300, while non-numeric text makes
                // int.Parse throw out of Process.
                req.SqlCommandTimeout = Parameters.Count > 0 ? int.Parse(Parameters[0].Value) : DEFAULT_SQL_COMMAND_TIMEOUT;

                // A service error is thrown here, so the completion status is not raised.
                service.PurgeLifeCycleReports(req).CheckErrorsAndThrow();
            }

            OnTaskProgressStatus("Purge Life Cycle Reports Task Complete");
        }

        /// <summary>
        /// Both the debug log and the event happen only when a subscriber exists.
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
