/*
 * Stops each service named by a parameter key, one after another, and checks that it reaches
 * Stopped within the configured wait time. Service controllers come from an injectable factory.
 * The task is skipped when client credentials data is present without ForceRun. A service that
 * cannot be found is always skipped. Each per-service failure is logged, and its message is added
 * as one line of user-facing error text, while the loop continues. The error detail is configured
 * in a finally block.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Properties;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.ServiceMonitoring;
using Logger = jaltaRen.Framework.Common.Logging.Logger;

namespace DraleLio.Installer.Core.Actions.ConfigureServicesTasks
{
    /// <summary>
    /// Stops services
    /// </summary>
    public class StopServicesTask : BaseActionTask
    {
        private readonly IServiceControllerFactory mServiceControllerFactory;
        

        public StopServicesTask() : this(new ServiceControllerFactory()) { }

        /// <summary>
        /// This constructor assigns the factory and the parameter list directly, without chaining.
        /// </summary>
        public StopServicesTask(IServiceControllerFactory serviceControllerFactory, List<TaskParameter> parameters)
        {
            mServiceControllerFactory = serviceControllerFactory;
            Parameters = parameters;
        }

        public StopServicesTask(IServiceControllerFactory serviceControllerFactory)
        {
            mServiceControllerFactory = serviceControllerFactory;
        }

        /// <summary>
        /// Stop the services listed in config for the given phase
        /// </summary>
        public override void Process()
        {
            ClearErrorDetail();

            var clientCredsData = GlobalData.ConfigurationData.GetDataForType<ClientCredsData>();

            //Skip the task if flag ForceRun is not specified, this is intended for MultiTenant dashboard install.

            if (clientCredsData != null && !clientCredsData.ForceRun)
            {
                Logger.Log(Level.Debug, "Skipping StopServicesTask as ForceRun: {0}", clientCredsData.ForceRun);
                // Returning before the try means ConfigureErrorDetail is not reached on this path;
                // only the clear above has run.
                return;
            }

            try
            {
                // Unlike starting, stopping is sequential, so services are stopped in parameter
                // order.
                foreach (var x in Parameters)
                {
                    try
                    {
                        Logger.Log(Level.Debug, "Attempting to stop service {0}", x.Key);

                        if (mServiceControllerFactory.TryCreate(x.Key, out var serviceController))
                        {
                            var preWaitStatus = serviceController.GetStatus();
                            try
                            {
                                // Stopped and StopPending need no Stop call. Any other status,
                                // including Running, Paused or StartPending, gets Stop with the
                                // configured wait time.
                                switch (preWaitStatus)
                                {
                                    case ServiceControllerStatus.Stopped:
                                    case ServiceControllerStatus.StopPending:
                                        break;
                                    default:
                                        // Settings.Default.ServiceWaitTime is Service client's patience Time
                                        serviceController.Stop(Settings.Default.ServiceWaitTime);
                                        break;
                                }

                                // A service that is still StopPending after Stop gets one further
                                // wait of up to ServiceWaitTime.
                                if (serviceController.GetStatus() == ServiceControllerStatus.StopPending)
                                {
                                    serviceController.WaitForStatus(ServiceControllerStatus.Stopped, Settings.Default.ServiceWaitTime);
                                }
                            }
                            catch (Exception ex)
                            {
                                // The wrapper's message names the service by DisplayName and is
                                // the text added to the errors below.
                                throw new Exception($"An error occured while attempting to stop service {serviceController.DisplayName}.", ex);
                            }
                            var postWaitStatus = serviceController.GetStatus();
                            // Anything but Stopped counts as a failure; for example, a service
                            // still StopPending after the wait throws "Failed to stop" with its
                            // display name.
                            if (postWaitStatus != ServiceControllerStatus.Stopped)
                            {
                                Logger.Log(Level.Warning, "{0} is currently in {1} state.  Service was not stopped within the expected time.",
                                    serviceController.DisplayName, postWaitStatus);
                                throw new Exception($"Failed to stop {serviceController.DisplayName}");
                            }

                            Logger.Log(Level.Debug, "{0} is stopped", x.Key);
                        }
                        else
                        {
                            // Unlike StartServicesTask, there is no switch to make a missing
                            // service an error here.
                            Logger.Log(Level.Debug, "{0} was not found. Skipping. ", x.Key);

                        }

                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Warning, "Exception caught while attempting to stop service {0}: {1}", x.Key, ex);
                        // Per-service failures add only their own message; the retry hint is added
                        // only in the outer catch.
                        mErrors.AppendLine(ex.Message);
                        continue;
                    }
                }
            }
            catch (Exception e)
            {
                // This outer catch is reached only by errors outside the per-service handling,
                // such as an error while enumerating Parameters.
                Logger.Log(Level.Error, "Exception caught while attempting to stop services. Exception: {0}", e);
                mErrors.AppendLine(e.Message);
                mErrors.AppendLine("Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                // No severity is passed here, unlike the start and remove tasks, which pass
                // Warning.
                ConfigureErrorDetail();
            }

        }
    }
}
