/*
 * Starts the outbound routing service through a Bootstrap host, after enabling the TLS protocol
 * set and hooking a handler for unhandled exceptions. With no command-line arguments it passes
 * true for runService along with a default argument; otherwise it passes the given arguments and
 * false. When run interactively, it first stops an installed instance of the service so only one
 * runs.
 */
using System;
using System.Configuration.Install;
using System.Net;
using System.Reflection;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;
using Elderix.Routing.ServiceBootstrap;
using Elderix.RoutingMediaService;
using Elderix.RoutingOutboundService.Properties;
using System.ServiceProcess;

namespace Elderix.RoutingOutboundService
{   
    static class Program
    {
        public static void Main(string[] args)
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            // Registered before Bootstrap is built, so failures during start-up also reach the
            // handler.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            
            Bootstrap bootstrap = new Bootstrap(new ProjectInstaller(), Assembly.GetExecutingAssembly().Location );
            bool runService = args.Length == 0;

            var defaultArgs = new[]
                {
                    "/elderix:runOutbound"
                };

            if (Environment.UserInteractive)
            {
                // if being run as an console application for debugging - 
                // stop the service if its running as a service so that only one instance is running
                StopServiceIfRunning();
            }

            bootstrap.Main(runService, args.Length > 0 ? args : defaultArgs);
        }

        private static void StopServiceIfRunning()
        {
            try
            {
                string serviceName = "jaltaRen Routing Outbound Service";
                Console.WriteLine("Stopping service: {0}", serviceName);
                // If no service of this name is installed, reading Status throws; the catch below
                // prints it and start-up continues.
                using (var controller = new ServiceController(serviceName))
                {
                if (controller != null && controller.Status == ServiceControllerStatus.Running)
                {
                    controller.Stop();
                    // Waits at most 20 seconds; a timeout throws and is reported by the catch
                    // below rather than halting start-up.
                    controller.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 20));
                }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Can't stop service: {0}", ex);
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // An ExceptionObject that is not an Exception makes this cast throw, which the
                // outer catch swallows without logging.
                var ex = (Exception)e.ExceptionObject;
                Logger.Log(Level.Unhandled, "Unhandled Exception {0}", ex);
                try
                {
                    if (ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled())
                    {
                        var task = ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(ex, "");
                        // give the task a chance to run - since the application is dying
                        task.Wait(8000);
                    }
                }
                catch
                {
                    // eat the exception - what else can we do
                }
            }
            catch
            {
                // eat the exception - what else can we do
            }
        }
    }
}
