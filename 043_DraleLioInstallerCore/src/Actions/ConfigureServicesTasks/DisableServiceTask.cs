/*
 * Disables each named Windows service that is installed, working through the task's parameters one
 * at a time. The service installer comes from a factory at construction and is reused for every
 * service. A failure on one service is logged and recorded as a user-facing error, and the loop
 * moves on to the next service. The error detail is cleared first and configured in a finally
 * block at the end.
 */
using System;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.ServiceProcess;
using Logger = jaltaRen.Framework.Common.Logging.Logger;

namespace DraleLio.Installer.Core.Actions.ConfigureServicesTasks
{
    public class DisableServiceTask : BaseActionTask
    {
        private readonly IServiceInstaller mServiceInstaller;

        /// <summary>
        /// The installer is created once here and shared by every iteration of Process.
        /// </summary>
        public DisableServiceTask(IServiceInstallerFactory serviceInstallerFactory)
        {
            mServiceInstaller = serviceInstallerFactory.Create();
        }

        public DisableServiceTask() : this(new ServiceInstallerFactory())
        {

        }

        public override void Process()
        {
            ClearErrorDetail();
            Logger.Log(Level.Debug, "Started DisableServiceTask.");
            try
            {
                // Only each parameter's key is read, as the service name; parameter values are
                // ignored.
                foreach (var parameter in Parameters)
                {
                    var serviceName = parameter.Key;

                    try
                    {
                        Logger.Log(Level.Info, "attempting to disable {0}", serviceName);
                        
                        // A service that is not installed is skipped with no error, so naming an
                        // absent service still counts as success.
                        if (mServiceInstaller.IsServiceInstalled(serviceName))
                        {
                            mServiceInstaller.DisableService(serviceName);
                            Logger.Log(Level.Debug, "Service {0} has been disabled.", serviceName);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, "Exception caught while disabling {0}: {1}", serviceName, ex);
                        // The error is added for this service only, and the loop goes on, so one
                        // failing service does not block the rest.
                        mErrors.AppendLine($"Exception caught while attempting to disable and stop service {serviceName}. Please click Retry, and if the problem persists check the log for more details.");
                    }
                }
            }
            finally
            {
                // There is no catch at this level, so an exception from enumerating Parameters
                // reaches the caller, but only after the error detail is configured here.
                ConfigureErrorDetail();
            }

            Logger.Log(Level.Debug, "Completed DisableServiceTask.");
        }
    }
}
