/*
 * Starts each service named by a parameter key and waits for it to reach Running. The services are
 * handled in parallel through controllers from an injectable factory. The task does nothing when
 * client credentials data is present without ForceRun, and it also does nothing in uninstall mode.
 * Each per-service failure is queued, rethrown as one AggregateException, and turned into
 * user-facing messages, followed by a single retry hint. Errors are configured with warning
 * severity in a finally block.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Threading.Tasks;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Properties;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.ServiceMonitoring;
using Logger = jaltaRen.Framework.Common.Logging.Logger;

namespace DraleLio.Installer.Core.Actions.ConfigureServicesTasks
{
    public class StartServicesTask : BaseActionTask
    {
        /// <summary>
        /// When this is false, a service the factory cannot find is skipped with only a debug log;
        /// when it is true, the missing service becomes an error.
        /// </summary>
        public bool ErrorIfNoServiceFound { get; set; }

        private readonly IServiceControllerFactory mServiceControllerFactory;

        public StartServicesTask() : this(new ServiceControllerFactory()) { }

        /// <summary>
        /// This constructor sets the factory through the chained constructor, then replaces
        /// Parameters with the given list.
        /// </summary>
        public StartServicesTask(IServiceControllerFactory serviceControllerFactory, List<TaskParameter> parameters)
            : this(serviceControllerFactory)
        {
            Parameters = parameters;
        }

        public StartServicesTask(IServiceControllerFactory serviceControllerFactory)
        {
            mServiceControllerFactory = serviceControllerFactory;
        }

        /// <summary>
        /// Start Services
        /// </summary>
        public override void Process()
        {
            ClearErrorDetail();

            var clientCredsData = GlobalData.ConfigurationData.GetDataForType<ClientCredsData>();

            //Skip the task if flag ForceRun is not specified, this is intended for MultiTenant dashboard install.
            if (clientCredsData != null && !clientCredsData.ForceRun)
            {
                Logger.Log(Level.Debug, "Skipping StartServicesTask as ForceRun: {0}", clientCredsData.ForceRun);
                // This return comes before the try, so ConfigureErrorDetail is not called on this
                // path, although the error detail was already cleared above.
                return;
            }

            try
            {
                // This return is inside the try, so the finally still configures the error detail,
                // which is empty at this point.
                if (GlobalData.ConfigurationData.UninstallMode)
                {

                    return;
                }

                var exceptions = new ConcurrentQueue<Exception>();

                // Each service is started on its own thread, and every exception is caught per
                // service, so one failure does not cancel the others.
                Parallel.ForEach(Parameters, x =>
                {
                    try
                    {
                        Logger.Log(Level.Debug, "Attempting to start service {0}", x.Key);

                        // A false result is treated as the service not being found.
                        if (mServiceControllerFactory.TryCreate(x.Key, out var serviceController))
                        {
                            var preWaitStatus = serviceController.GetStatus();
                            try
                            {
                                // Start is sent only from states other than Running and
                                // StartPending. For example, a Stopped service gets Start, while a
                                // StartPending service is only waited on below.
                                if (preWaitStatus != ServiceControllerStatus.Running && preWaitStatus != ServiceControllerStatus.StartPending)
                                {
                                    serviceController.Start(Settings.Default.ServiceWaitTime);
                                }

                                // The status is read again after Start, so a service that is still
                                // starting gets a second wait of up to ServiceWaitTime for
                                // Running.
                                if (serviceController.GetStatus() == ServiceControllerStatus.StartPending)
                                {
                                    serviceController.WaitForStatus(ServiceControllerStatus.Running, Settings.Default.ServiceWaitTime);
                                }
                            }
                            catch (Exception ex)
                            {
                                // The wrapper's message names the service by DisplayName; that
                                // message, not the inner one, is what reaches the user's error
                                // text.
                                throw new Exception($"An error occured while attempting to start service {serviceController.DisplayName}.", ex);
                            }

                            var postWaitStatus = serviceController.GetStatus();
                            // Any status other than Running after the waits counts as a failure.
                            // For example, a service still StartPending after the timeout produces
                            // "failed to start within the expected time".
                            if (postWaitStatus != ServiceControllerStatus.Running)
                            {
                                Logger.Log(Level.Warning, "{0} is currently in {1} state. Service was not running within the expected time.",
                                    serviceController.DisplayName, postWaitStatus);
                                throw new Exception($"{serviceController.DisplayName} failed to start within the expected time.");
                            }
                        }
                        else
                        {
                            if (ErrorIfNoServiceFound)
                            {
                                Logger.Log(Level.Debug, "{0} was not found.", x.Key);
                                throw new Exception($"{x.Key} failed to find.");
                            }
                            else
                            {
                                Logger.Log(Level.Debug, "{0} was not found. Skipping.", x.Key);
                            }

                        }

                    }
                    catch (Exception ex)
                    {
                        exceptions.Enqueue(ex);
                    }
                });

                if (!exceptions.IsEmpty)
                {
                    // Queued failures are rethrown together so that the handler below reports all
                    // of them in one pass.
                    throw new AggregateException(exceptions);
                }
            }
            catch (AggregateException e)
            {
                foreach (var ex in e.InnerExceptions)
                {
                    // ArgumentException entries are logged at debug level only and add no user
                    // text; every other entry adds its message as its own line.
                    if (ex is ArgumentException)
                    {
                        Logger.Log(Level.Debug, ex);
                    }
                    else
                    {
                        Logger.Log(Level.Warning, "Exception caught while attempting to start service. Exception: {0}", ex);
                        mErrors.AppendLine(ex.Message);
                    }
                }

                // The retry hint is appended once, after all the per-service messages.
                mErrors.AppendLine("Please click Retry, and if the problem persists check the log for more details.");
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to start services. Exception: {0}", e);
                mErrors.AppendLine(e.Message);
                mErrors.AppendLine("Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                // Warning severity is used here, as in service removal.
                ConfigureErrorDetail(ErrorSeverity.Warning);
            }
        }
    }
}
