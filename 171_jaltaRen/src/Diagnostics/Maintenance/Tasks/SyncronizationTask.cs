using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.SyncMessages;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Diagnostics.Maintenance.Tasks
{
    class SyncronizationTask : ITask
    {
        private EnterpriseConfigService m_configSvc = null;


        /// <summary>
        /// Instance of the Enterprise Delegate.
        /// It is created on first use and reused afterwards.
        /// </summary>
        public EnterpriseConfigService ConfigService
        {
            get
            {
                if (m_configSvc == null)
                {
                    m_configSvc = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Configuration.CreateEnterpriseConfigService();
                }

                return m_configSvc;
            }
        }

        public List<TaskParameter> Parameters { get; set; }


        /// <summary>
        /// This function will run the sync tasks
        /// </summary>
        public void Process()
        {
            this.RaiseStatusChange();

            // Determine if the enterprise settings for running sync at maintenance is enabled
            // Check to see if we should validate data
            // In most cases when validation is not done there is no need to sync because the route tables and the
            // and function tables will be unchanged.
            bool bValidation = false;
            try
            {
                // Get the enterprise data
                jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEnterpriseDataRequest request = new jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEnterpriseDataRequest();
                jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEnterpriseDataResponse response = this.ConfigService.GetEnterpriseData(request);
                response.CheckErrorsAndThrow();
                // Get the flag for IsValidationRunNightly
                bValidation = response.Data.tblEnterpriseConfig_Enterprise[0].IsValidationRunNightly;
                Logger.Log(Level.Info, "Enterprise Setting for Sync at maintenance is " + bValidation);
            }
            catch (Exception er)
            {
                Logger.Log(Level.Error, "Could not get enterprise information from the server. Using defaults {0}", er);
            }

            //  use the BLO for media sync
            if (bValidation)
            {
                // The enterprise is synced before the service is started.
                jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.SyncMessages.MisyncUtil.SyncEnterprise();
                jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.SyncMessages.MisyncUtil.StartService();
            }
            else
            {
                Logger.Log(Level.Info, "Sync ignored. You must set to run sync at maintenance in Your Site Enterprise");
            }
        }


        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;

        private void RaiseStatusChange()
        {
            if (this.TaskProgressStatus != null)
            {
                this.TaskProgressStatus(this, new TaskStatusEventArgs());
            }
        }
    }
}
