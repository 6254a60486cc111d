/*
 * Entry point that runs the dispatcher under the service control manager, or as a console process
 * when given any argument. The console path configures logging, stops an installed running
 * instance, then installs, uninstalls, or runs the service in-process with a small command loop.
 * An unhandled-exception handler logs the error, may send an error report, tears the service down
 * and kills the process.
 */
using System;
using System.Collections;
using System.ServiceProcess;
using System.Configuration.Install;
using System.Reflection;
using System.ServiceProcess.Design;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MaintenanceAlarmDispatcher.Properties;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;
using System.Diagnostics;
using System.Threading;
using System.Linq;
using jaltaRen.Framework.Common;
using System.Net;

namespace jaltaRen.MaintenanceAlarmDispatcher
{
    internal static class Program
    {
        /// <summary>
        /// Null until a service object is built. The unhandled-exception handler uses it for
        /// teardown.
        /// </summary>
        private static MaintenanceAlarmDispatcherService mDispatcherService;

        private static void Main(string[] aArgs)
        {
            // Applies to outgoing connections made through ServicePointManager anywhere in this
            // process.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 |
                                               SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

            //catch any unhandled exception and clean up
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
            
            // Any argument at all, not only the ones checked below, selects the console path.
            if( aArgs.Length > 0 )
            {
                Console.WriteLine( "Running interactivly" );
                ConfigureLogging();                
                // An installed instance that is running is stopped first, so the console instance
                // does not run alongside it.
                StopServices();

                // Only the first argument is checked for /i and /u. The process then waits for
                // Enter before exiting, so the output stays visible.
                if( aArgs[0] == "/i" )
                {
                    Console.WriteLine("Installing");
                    Install();
                    Console.ReadLine();
                    return;
                }

                if (aArgs[0] == "/u")
                {
                    Console.WriteLine("Uninstalling");
                    Uninstall();
                    Console.ReadLine();
                    return;
                }

                // Unlike /i and /u, this is matched anywhere among the arguments and without
                // regard to case.
                if (aArgs.Any(aArg => string.Equals(aArg, "/run:direct", StringComparison.InvariantCultureIgnoreCase)))
                {
                    ProxyHelper.SetProxyTransport(ProxyTransport.Remoting);
                    ProxyHelper.SetProxyMode(ProxyMode.Proxy);
                }

                mDispatcherService = new MaintenanceAlarmDispatcherService();
                // Called synchronously on the main thread, unlike under OnStart. The command loop
                // starts once ConfigureServices returns, which is after login and after the two
                // startup threads are started.
                mDispatcherService.ConfigureServices( null, null );

                var exit = false;
                while( !exit )
                {
                    Logger.Log( Level.Info, "To exit type exit" );
                    var input = Console.ReadLine() ?? "exit";
                    // Commands are matched by first letter: e exits, c clears, r runs maintenance
                    // now. An empty line is reported as invalid; end of input exits.
                    if( input.ToLower().StartsWith("e"))
                    {
                        // ServiceBase.Stop runs OnStop, which calls TearDownService.
                        mDispatcherService.Stop();
                        exit = true;
                    }

                    else if( input.ToLower().StartsWith("c"))
                    {
                        Console.Clear();
                    }
                    else if(input.ToLower().StartsWith("r"))
                    {
                        // Runs the same on-demand maintenance as custom command 128.
                        mDispatcherService.MaintenanceService.RunEngine(true);
                    }
                    else
                    {
                        Logger.Log( Level.Warn, "Invalid arguments" );
                    }

                }
            }

            else
            {
                ConfigureLogging();                
                mDispatcherService = new MaintenanceAlarmDispatcherService();
                var servicesToRun = new ServiceBase[]
                {
                    mDispatcherService
                };
                // Blocks until the service control manager has stopped every service in the array.
                ServiceBase.Run(servicesToRun);
            }
        }

        /// <summary>
        /// Failures are logged, not rethrown. TransactedInstaller rolls back the completed steps
        /// when one of them fails.
        /// </summary>
        private static void Install()
        {
            try
            {
                GetInstaller().Install(new Hashtable());
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Install failed {0}", e);
            }
        }

        /// <summary>
        /// The assemblypath entry tells the service installer which executable to register.
        /// </summary>
        private static TransactedInstaller GetInstaller()
        {
            var transactedInstaller = new TransactedInstaller();
            transactedInstaller.Installers.Add(new ProjectInstaller());
            transactedInstaller.Context = new InstallContext("", new String[]
            {String.Format("/assemblypath={0}", Assembly.GetExecutingAssembly().Location)});
            return transactedInstaller;
        }

        private static void Uninstall()
        {
            try
            {
                GetInstaller().Uninstall(null);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "UnInstall failed {0}", e);
            }
        }

        /// <summary>
        /// Finds the service by assembly name and, if it is running, stops it. It waits up to 20
        /// seconds for the Stopped status and then 5 seconds more. A timed-out wait or any other
        /// error is logged and ignored, so the console run continues.
        /// </summary>
        private static void StopServices()
        {
            try
            {
                var service = ServiceController.GetServices()
                    .FirstOrDefault(aController => aController.ServiceName == MaintenanceAlarmDispatcherService.GetServiceName());
                
                if (service != null && service.Status == ServiceControllerStatus.Running)
                {
                    Logger.Log(Level.Info, string.Format("Stoping {0}", service.ServiceName));
                    service.Stop();
                    service.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 20));
                    Thread.Sleep(5000);
                }

            }
            catch(Exception e)
            {
                Logger.Log(Level.Error, "Can't stop service {0}", e);
            }
        }
        
        /// <summary>
        /// The nested try blocks keep a failed error report from blocking teardown, and keep any
        /// failure in this handler from raising a further exception.
        /// </summary>
        private static void CurrentDomainUnhandledException(object aSender, UnhandledExceptionEventArgs aArgs)
        {
            try
            {
                Exception ex = (Exception)aArgs.ExceptionObject;
                Logger.Log(Level.Fatal, "Unhandled Exception {0}.  Cleaning up.", ex);
                try
                {
                    if (ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled())
                    {
                        // The wait limits how long the report can delay cleanup; its result is not
                        // checked.
                        ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(ex, "").Wait(8 * Constants.cMillisecondsInOneSecond);
                    }
                }
                catch
                { }
                try
                {
                    // Kill ends the process right after teardown. If TearDownService throws,
                    // including when no service object exists yet, the error is logged and Kill is
                    // skipped.
                    mDispatcherService.TearDownService();
                    Process.GetCurrentProcess().Kill();
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, "Error during cleanup {0}", e);
                }
            }
            catch
            { }

        }

        /// <summary>
        /// Errors while setting up logging or watching the configuration are swallowed, so startup
        /// goes on without them.
        /// </summary>
        private static void ConfigureLogging()
        {
            try
            {
                Logger.Detailed.SetupStandardLoggingToLogsDir();
                Settings.Default.WatchConfiguration();
            }
            catch (Exception)
            {
            }
        }
    }
}
