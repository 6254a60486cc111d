/*
 * Brings up a MassTransit service bus on a background task and hands it to a ServiceBusHolder once
 * it exists. SetupServiceBus loops through attempts. On the main server, each attempt first waits
 * for the local MassTransit runtime Windows service to run and report ready, starting it if it has
 * stopped. It then builds a bus through the configuration extensions, with the given component
 * instances subscribed. Each failed attempt reports false to the optional callback and sleeps for
 * the configured retry delay. Success reports true and stores the bus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using MassTransit;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging.Configuration;
using jaltaRen.Server.Messaging.Properties;

namespace jaltaRen.Server.Messaging.Helpers
{
    public static class ServiceBusResolver
    {
        /// <summary>
        /// Returns a task that finishes once the bus is set on busHolder or cancellation ends the
        /// loop. While attempts fail and no cancellation is requested, it keeps retrying without
        /// limit.
        /// </summary>
        public static Task SetupServiceBus(this ServiceBusHolder busHolder, string serviceEndpoint, string serverName, object[] componentInstances, Action<bool> connectionAttemptCompletionAction = null, CancellationTokenSource cancellationToken = null)
        {
            // With no component instances there is nothing to subscribe, so no bus is built. A
            // completed task is returned at once and the callback is not invoked.
            if (componentInstances.Length == 0) return Task.FromResult<object>(null);

            // CancellationToken.None stands for having no token, so only a supplied source can
            // trigger the cancellation checks below.
            var tokenValue = CancellationToken.None;
            if (cancellationToken != null)
            {
                tokenValue = cancellationToken.Token;
            }

            // Passing tokenValue to StartNew means a token cancelled before the task starts keeps
            // the body from running at all. The task then ends as cancelled and the callback is
            // never called.
            return Task.Factory.StartNew(() =>
            {
                Logger.Log(Level.Info, "Initializing service bus");

                IServiceBus serviceBus = null;
                while (serviceBus == null)
                {
                    // This is checked once per attempt, before any work. A cancellation during the
                    // retry sleep is noticed only on the next pass.
                    if (tokenValue != CancellationToken.None && tokenValue.IsCancellationRequested)
                    {
                        Logger.Log(Level.Error, "Cancelation was triggered via token before MassTransit Initalization");
                        connectionAttemptCompletionAction?.Invoke(false);
                        return;
                    }

                    // Only the main server waits for the runtime service and may start it; other
                    // machines go straight to building the bus against serverName.
                    if (BAL.Settings.Common.IsServer)
                    {
                        InitializeMassTransitService(tokenValue, connectionAttemptCompletionAction);
                    }
                    else
                    {
                        Logger.Log(Level.Info, "Not starting the MassTransit service because this is not the main server");
                    }

                    // ResolveBus catches its own exceptions and returns null, and that null is
                    // what drives the retry.
                    serviceBus = ResolveBus(serviceEndpoint, serverName, componentInstances);

                    if (serviceBus == null)
                    {
                        Logger.Log(Level.Info, "Failed to initialize service bus. Retrying in {0}...", Settings.Default.ServiceBusInitializationRetryDelay);
                        // The callback can hear false many times before a single true: once here
                        // per failed attempt, and once per wait pass inside
                        // InitializeMassTransitService.
                        connectionAttemptCompletionAction?.Invoke(false);
                        Thread.Sleep(Settings.Default.ServiceBusInitializationRetryDelay);
                    }
                }

                connectionAttemptCompletionAction?.Invoke(true);
                
                
                Logger.Log(Level.Info, "Setting service bus to active");
                // Only a non-null bus reaches this line. The true callback runs before the holder
                // is set, so code in the callback that reads the holder may not see the bus yet.
                busHolder.SetBus(serviceBus);
            }, tokenValue);
        }

        /// <summary>
        /// Reads the service list anew on each call and returns the status of the first service
        /// whose name contains MassTransitRuntimeServices. If none exists it throws
        /// InvalidOperationException. Every controller from the list is disposed afterwards; the
        /// status was already read as a plain value, so disposing does not affect it.
        /// </summary>
        private static ServiceControllerStatus GetServiceStatus()
        {
            var allServices = ServiceController.GetServices();
            try
            {
                // there may be more than one mass transit services for multiple servers
                var massTransitService = allServices.Where(service => service.ServiceName.Contains("MassTransitRuntimeServices"));
                // The cast reuses the sequence if it is already a list; otherwise ToList runs the
                // filter once, so Any and First do not scan twice.
                var massTransitServiceList = massTransitService as IList<ServiceController> ?? massTransitService.ToList();

                if (massTransitServiceList.Any())
                    return massTransitServiceList.First().Status;

                throw new InvalidOperationException("Mass transit service can not be found by Service Controller");
            }
            finally
            {
                foreach (var service in allServices)
                    service.Dispose();
            }
        }

        /// <summary>
        /// Blocks until the first matching runtime service is Running and the settings report
        /// MassTransit ready, or until the token is cancelled. It returns at once when no such
        /// service is installed.
        /// </summary>
        public static void InitializeMassTransitService(CancellationToken token = default, Action<bool> connectionAttemptCompletionAction = null)
        {
            /* there may be more than one mass transit services for multiple servers */
            var massTransitService = ServiceController.GetServices().Where(service => service.ServiceName.Contains("MassTransitRuntimeServices"));
            var massTransitServiceList = massTransitService as IList<ServiceController> ?? massTransitService.ToList();

            // With no installed service there is nothing to wait for, so the caller goes on to
            // build the bus.
            if (!massTransitServiceList.Any()) return;

            var massTransitRuntimeService = massTransitServiceList.First();
            if (massTransitRuntimeService == null)
            {
                Logger.Log(Level.Error, "Can't find MassTransit Runtime Services");
                throw new NoMassTransitRuntimeServicesException();
            }

            // The loop needs both a running service and the IsMassTransitReady setting. For
            // example, a status of Running with ready still false keeps looping every 5 seconds
            // without trying to start anything.
            var serviceStatus = massTransitRuntimeService.Status;
            while (serviceStatus != ServiceControllerStatus.Running || !BAL.Settings.Common.IsMassTransitReady)
            {
                // Reports false on every wait pass, so the caller's callback hears about each one.
                connectionAttemptCompletionAction?.Invoke(false);

                if (token != CancellationToken.None && token.IsCancellationRequested)
                {
                    Logger.Log(Level.Error, "Cancellation was triggered via token, stopping initialization of Mass Transit. Service Status : {0}, IsMassTransitReady : {1}", serviceStatus, BAL.Settings.Common.IsMassTransitReady);
                    // break only leaves this wait loop. The method then logs and returns normally,
                    // and SetupServiceBus still tries to build the bus once before its own
                    // cancellation check.
                    break;
                }

                if (BAL.Settings.Common.IsMassTransitReady == false)
                    Logger.Log(Level.Info, "MassTransit ready status: [false]");

                // The status comes from a fresh lookup through GetServiceStatus, which throws if
                // no matching service can be found at that moment.
                serviceStatus = GetServiceStatus();
                // Only stopped or stopping services are started; StartPending, Paused and other
                // states are just waited on.
                if (serviceStatus == ServiceControllerStatus.StopPending || serviceStatus == ServiceControllerStatus.Stopped)
                {
                    Logger.Log(Level.Info, "Starting Mass Transit Runtime Services");
                    try
                    {
                        massTransitRuntimeService.Start();
                        // Waits up to 30 seconds. A timeout, or an InvalidOperationException from
                        // Start, is logged as a warning and the loop continues to the pause below.
                        massTransitRuntimeService.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                    }
                    catch (System.ServiceProcess.TimeoutException)
                    {
                        Logger.Log(Level.Warn, "Timed out waiting for mass transit service to start");
                    }
                    catch (InvalidOperationException ex)
                    {
                        Logger.Log(Level.Warn, $"{ex.Message}, {ex.StackTrace}");
                    }
                }

                Logger.Log(Level.Error, "Checking MassTransit readiness in 5 seconds (Mass Transit Runtime Service Status: {0})...", serviceStatus);
                // A fixed 5-second pause per pass, separate from the configured bus retry delay;
                // cancellation is checked only after it.
                Thread.Sleep(5*1000);
            }

            Logger.Log(Level.Info, "MassTransit ready status: [{0}]", BAL.Settings.Common.IsMassTransitReady);
        }

        /// <summary>
        /// Builds a bus through the Setup extension, with each instance subscribed permanently, and
        /// turns any exception into a null result so the caller retries.
        /// </summary>
        private static IServiceBus ResolveBus(string serviceEndpoint, string serverName, IEnumerable<object> instances)
        {
            IServiceBus bus = null;
            try
            {
                bus = ServiceBusFactory.New(sbc =>
                {
                    sbc.Setup(serviceEndpoint, serverName);

                    // We subscribe with the passed in objects.
                    sbc.Subscribe(sbsc => instances.ToList().ForEach(instance => sbsc.Instance(instance).Permanent()));
                });
            }
            catch (InvalidOperationException ex)
            {
                bus = null;
                // Only this exact message gets the hint to start the runtime services; any other
                // InvalidOperationException returns null without a log entry.
                if (ex.Message.Equals("Timeout waiting for MassTransit subscription service to respond"))
                {
                    Logger.Log(Level.Error, "MassTransit Runtime Services must be started");
                }
            }
            catch (Exception ex)
            {
                bus = null;
                // Any other exception is logged in full before null is returned.
                Logger.Log(ex);
            }

            return bus; 
        }
    }
}
