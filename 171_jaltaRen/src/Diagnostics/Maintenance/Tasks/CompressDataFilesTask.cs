/*
 * Compresses reporting data files older than a number of days through the reporting data service.
 * The day count comes from the first enterprise configuration row fetched via ConfigService, with
 * 30 as the fallback when that lookup fails. The reporting call's response then supplies the
 * compressed-file count shown in the final status.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Diagnostics.Maintenance.Tasks
{
    public class CompressDataFilesTask : ITask
    {
        #region Fields
        private jaltaRen.Configuration.EnterpriseServices.Client.Configuration.EnterpriseConfigService m_configSvc;
        /// <summary>
        /// Created on first access and cached in m_configSvc, so one service client serves all
        /// later calls on this instance.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Client.Configuration.EnterpriseConfigService ConfigService
        {
            get
            {
                return m_configSvc ?? (m_configSvc = ServiceFactory.Configuration.CreateEnterpriseConfigService());
            }
        }
        #endregion

        #region ITask Implementation

        #region Properties
        public List<TaskParameter> Parameters { get; set; }

        #endregion

        #region Events
        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;

        #endregion

        #region Methods
        public void Process()
        {
            OnTaskProgressStatus("Compress Data Files Task Starting");

            // Kept whenever the enterprise lookup below throws, for any reason.
            int compressFilesOlderThanDay = 30; // initialize to default
            // get configured values from Enterprise object
            try
            {
                GetEnterpriseDataRequest request = new GetEnterpriseDataRequest();
                GetEnterpriseDataResponse response = ConfigService.GetEnterpriseData(request);
                response.CheckErrorsAndThrow();

                // got the response, get the value
                compressFilesOlderThanDay = ((DSEnterprise.tblEnterpriseConfig_EnterpriseRow)response.Data.tblEnterpriseConfig_Enterprise.Rows[0]).ZipFilesOlderThanXDays;
            }
            catch (Exception )
            {
                // Every exception is swallowed here, so a failed lookup never stops the
                // compression; it only changes the age that is used.
                Logger.Log(Level.VERBOSE, "Failed to get information from enterprise. Using defaults");
            }

            // now make purge request with enterprise config setting
            CompressDataFilesRequest req = new CompressDataFilesRequest();
            req.CompressFilesOlderThanDays = compressFilesOlderThanDay;

            CompressDataFilesResponse resp = ServiceFactory.Reporting.CreateDataService().CompressDataFiles(req);
            // Errors from the reporting call are not caught here, so a throw leaves Process before
            // the finished status is raised.
            resp.CheckErrorsAndThrow();

            OnTaskProgressStatus("Compress Data Files Finished. Number of files compressed : " + resp.NumberOfFilesCompressed.ToString());
        }

        #endregion

        #region Event Methods

        protected void OnTaskProgressStatus(string status)
        {
            // Logging happens only while a handler is attached, because it sits inside this check.
            if (TaskProgressStatus != null)
            {
                Logger.Log(Level.VERBOSE, GetType().Name + " - " + status);
                TaskProgressStatus(this, new TaskStatusEventArgs(status));
            }
        }

        #endregion
        #endregion
    }
}
