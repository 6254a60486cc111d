/*
 * Takes the CloudLink gateway listening ports from the installer's CloudLink authentication data,
 * writes them to common settings, and then propagates the change. Process returns early when no
 * CloudLinkAuthenticationData exists or when in uninstall mode. Otherwise it clears the SQL
 * connection pools and writes the ports. It then signals that the enterprise entity changed,
 * updates the updater configuration file and asks the enterprise configuration service to sync the
 * site. Any exception in those steps becomes error detail in finally.
 */
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;
using System;

namespace DraleLio.Installer.Core.Actions.RegistryTasks.SqlTasks
{
    public class UpdateCloudLinkListeningPortsTask : BaseActionTask
    {
        readonly ISqlExecutionWrapper mSqlExecutionWrapper;
        public UpdateCloudLinkListeningPortsTask() : this(new SqlExecutionWrapper()) { }

        public UpdateCloudLinkListeningPortsTask(ISqlExecutionWrapper aSqlExecutionWrapper)
        {
            mSqlExecutionWrapper = aSqlExecutionWrapper;
        }

        public override void Process()
        {
            // This check comes before ClearErrorDetail and outside the try, so skipping here
            // leaves error detail as it was and logs no start message.
            if (GlobalData.ConfigurationData.GetDataForType<CloudLinkAuthenticationData>() == null)
            {
                Logger.Log(Level.Info, "Skip UpdateCloudLinkListeningPortsTask because CloudLinkAuthenticationData is null which implies authentication is not CloudLink.");
                return;
            }
            Logger.Log(Level.Info, "Started UpdateCloudLinkListeningPortsTask");

            ClearErrorDetail();

            // This return is also outside the try, so neither ConfigureErrorDetail nor the closing
            // log line runs on uninstall.
            if (GlobalData.ConfigurationData.UninstallMode)
            {
                Logger.Log(Level.Info, "UpdateCloudLinkListeningPortsTask will not run on uninstall.");
                return;
            }

            try
            {
                mSqlExecutionWrapper.ClearAllPools();

                NotifyAndLog("Start executing UpdateCloudLinkListeningPortsTask.");
                UpdateCloudLinkListeningPortsToRegistry();
                
                // These three steps also run when the port write was skipped as an upgrade,
                // because that helper returns normally in that case.
                Enterprise.NotifyEntityChanged();
                Helper.UpdateUpdaterConfigurationFile(true);
                ServiceFactory.Configuration.CreateEnterpriseConfigService().SyncYourSite();

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to execute UpdateCloudLinkListeningPortsTask: {0}", ex);
                // Only this fixed text reaches the error buffer; the exception itself is only
                // logged.
                mErrors.AppendLine("Exception caught while attempting to execute UpdateCloudLinkListeningPortsTask. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
            Logger.Log(Level.Info, "Finished adding CloudLink listening ports to Windows registry.");
        }

        /// <summary>
        /// The progress text wraps the message after the task name; for example, Name "Ports" and
        /// message "Start" give "Ports (Start)".
        /// </summary>
        public void NotifyAndLog(string message)
        {
            NotifyTaskProgressStatus($"{Name} ({message})", true);
        }

        /// <summary>
        /// Reads the authentication data again rather than receiving it from Process. A null result
        /// is logged and returns without throwing, so Process carries on with the notifications.
        /// </summary>
        private void UpdateCloudLinkListeningPortsToRegistry()
        {
            Logger.Log(Level.Info, "Invoking UpdateCloudLinkListeningPortsToRegistry.");
            var serviceCredsData = GlobalData.ConfigurationData.GetDataForType<CloudLinkAuthenticationData>();
            if(serviceCredsData == null)
            {
                Logger.Log(Level.Error, "ServiceCredsData is null, stop UpdateCloudLinkListeningPortsToRegistry.");
                return;
            }
            // in upgrade case, the ports are not specified, so nothing is written.
            if (serviceCredsData.CloudLinkPortYSE == 0 &&
                serviceCredsData.CloudLinkPortCCC == 0 &&
                serviceCredsData.CloudLinkPortFLEX == 0 &&
                serviceCredsData.CloudLinkPortWFS == 0 &&
                serviceCredsData.CloudLinkPortInspectors == 0 &&
                serviceCredsData.CloudLinkPortForecasting == 0
                )
            {
                // All six ports being zero is treated as not specified. If even one is nonzero,
                // all six are written, zeros included. For example, YSE=8080 with the rest 0
                // writes 8080 and five zeros.
                Logger.Log(Level.Info, "Skip UpdateCloudLinkListeningPortsToRegistry task because we doing an upgrade.");
                return;
            }

            SettingsCommonWrapper.CloudLinkGatewayListeningPortYSE        = serviceCredsData.CloudLinkPortYSE;
            SettingsCommonWrapper.CloudLinkGatewayListeningPortCCC        = serviceCredsData.CloudLinkPortCCC;
            SettingsCommonWrapper.CloudLinkGatewayListeningPortFLEX       = serviceCredsData.CloudLinkPortFLEX;
            SettingsCommonWrapper.CloudLinkGatewayListeningPortWFS        = serviceCredsData.CloudLinkPortWFS;
            SettingsCommonWrapper.CloudLinkGatewayListeningPortInspectors = serviceCredsData.CloudLinkPortInspectors;
            SettingsCommonWrapper.CloudLinkGatewayListeningPortForecasting= serviceCredsData.CloudLinkPortForecasting;
        }

    }
}
