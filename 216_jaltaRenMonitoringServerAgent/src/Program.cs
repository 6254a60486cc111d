/*
 * Picks the process mode from the command-line arguments. With no arguments it runs ServerMonitor
 * as a Windows service. "/i" and "/u" install or uninstall that service through a
 * TransactedInstaller. "/test:..." runs a restart test: it kills the listed services' processes
 * and then checks whether they come back to Running. Any other first argument stops the installed
 * service if it is running and hosts the same monitor inside an interactive App. The exit codes
 * are 0 for success, 1 for bad test arguments, 2 for failed tests and 3 for an unhandled error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;
using jaltaRen.Monitoring.ServerAgent.Properties;
using jaltaRen.Monitoring.ServerAgent.ServiceMonitoring;
using Microsoft.Win32;

namespace jaltaRen.Monitoring.ServerAgent
{
    static class Program
    {
        /// <summary>
        /// Exit code Main returns when any exception escapes the mode handling below, so a caller
        /// can tell it apart from the test results 1 and 2.
        /// </summary>
        private const int ErrorExitCode = 3;
        /// <summary>
        /// Used only when the waitTimeSeconds value does not parse as an int.
        /// </summary>
        private const int cDefaultWaitTimeSeconds = 120;
        private const string cWaitTimeArg = "waitTimeSeconds";
        private const string cServicesToTestArg = "servicesToTest";

        /// <summary>
        /// The main entry point for the application.
        /// </summary>      
        [MTAThread]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "nope")]
        static int Main(string[] aArgs)
        {
            // Set before any other work, so every later HTTPS call in the process, such as an
            // error report upload, can negotiate TLS 1.0 through 1.3.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
       
            // Registered before logging and the monitor are set up, so a crash during startup
            // still reaches the handler.
            AppDomain.CurrentDomain.UnhandledException += appDomain_UnhandledException;
            int lExitCode = 0;

            // Logging is configured before the first Log call; messages written earlier would have
            // no destination.
            Logger.Detailed.SetupStandardLoggingToLogsDir();
            Settings.Default.WatchConfiguration();
            
             try
             {
                 // Created in every mode, even install and uninstall, because the interactive path
                 // needs its ServiceName and status.
                 var lMonitor = new ServerMonitor();
           
                 // No arguments means the Service Control Manager started the process, which takes
                 // the ServiceBase.Run branch.
                 if(aArgs.Any())
                {
                    // Every command-line mode is run by hand, so it logs at Debug for more detail.
                    Logger.Detailed.LoggingLevel = Level.Debug;
                    if (aArgs[0] == "/i")
                    {
                        Log("Installing service");
                        Install();
                    }
                    else if (aArgs[0] == "/u")
                    {
                        Log("Uninstalling service");
                        Uninstall();
                    }
                    else if (aArgs[0].StartsWith("/test:"))
                    {
                        // The whole argument list is parsed into name/value pairs; RunTest's
                        // result becomes the exit code.
                        lExitCode = RunTest(aArgs.ParseArgs());
                    }
                    else
                    {
                        Log("Running {0} as WPF application.", lMonitor.ServiceName);

                        // The installed service and this interactive instance host the same
                        // endpoints, so a running service is stopped first.
                        if (lMonitor.IsRunning())
                        {
                            Log("Shutting down service {0}", lMonitor.ServiceName);

                            lMonitor.Stop();
                            // Throws a TimeoutException if the service has not stopped within 30
                            // seconds; the catch below turns that into exit code 3.
                            lMonitor.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                        }
                  
                        var lApp = new App
                        {
                            ServerMonitor = lMonitor
                        };

                        lApp.InitializeComponent();
                        lApp.Run();
                        // Run returns once the App exits, and only then are the monitor's hosts
                        // and timers torn down.
                        lMonitor.StopMonitoring();
                    } 
                }
                else
                {
                    // Blocks until the service is stopped.
                    ServiceBase.Run(lMonitor);   
                }
             }
             catch (Exception lE)
             {
                 Log(Level.Error, "Error occurred in program entry point:  {0}", lE);
                 lExitCode = ErrorExitCode;
             }

            Log(Level.Info, "Ending with return code {0}", lExitCode);
            // Flushes queued log messages before the process exits, so the final return-code
            // message is not lost.
            Logger.Detailed.WaitUntilFinishedProcessing();
            return lExitCode;
        }

        private static void appDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is not always an Exception, so the cast can yield null; the else
            // branch below logs that case.
            Exception exception = e.ExceptionObject as Exception;

            try
            {
                if (ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled())
                {
                    // Waits at most 8 seconds for the report. Any failure is swallowed so that the
                    // critical log entry below is always written.
                    ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(exception, "").Wait(8000);
                }
            }
            catch
            {
            }

            if (exception != null)
            {
                Logger.Log(Level.Critical, "UNHANDLED EXCEPTION {0}", exception);
            }
            else
            {
                Logger.Log(Level.Critical, "UNHANDLED EXCEPTION - Unexpected ExceptionObject type");
            }
        }

        private static void Log(string aMessageFormat, params object[] aParams)
        {
            Log(Level.Info, aMessageFormat, aParams);
        }

        private static void Log(Level aLogLevel, string aMessageFormat, params object[] aParams)
        {
            // Tags every message with a Token for Program so these entries can be traced to the
            // entry point.
            Logger.Log(aLogLevel, new Token(typeof(Program)), aMessageFormat, aParams);
        }

        private static void Install()
        {
            try
            {
                GetInstaller().Install(new Hashtable());
            }
            catch (Exception e)
            {
                Log(Level.Error, "Install failed:  {0}", e);
                // Rethrown after logging so Main returns ErrorExitCode.
                throw;
            }
        }
        
        private static TransactedInstaller GetInstaller() 
        {
            var lInstaller = new TransactedInstaller();
            // The /assemblypath parameter points the installer at this executable, so the
            // registered service runs the same binary.
            lInstaller.Context = new InstallContext("", new[] { string.Format("/assemblypath={0}", Assembly.GetExecutingAssembly().Location)});
            lInstaller.Installers.Add(new Installer());
            return lInstaller;
        }

        private static void Uninstall()
        {
            try
            {
                // A null saved state is passed because no install state is kept from Install.
                GetInstaller().Uninstall(null);
            }
            catch (Exception e)
            {
                Log(Level.Error, "Uninstall failed:  {0}", e);
                throw;
            }
        }

        private static int RunTest(IDictionary<string, string> aArguments)
        {
            // All three keys are required. If any is missing, or "help" is present, the usage text
            // is logged and 1 is returned without touching any service.
            if (aArguments.ContainsKey("help") || !aArguments.ContainsKey("waitTimeSeconds") || !aArguments.ContainsKey("servicesToTest") || !aArguments.ContainsKey("useExternalMonitoringAgent"))
            {
                Log(@"To run service restart tests, the arguments must be /test:serviceRestart /{0}:120 /{1}:""service1,service2,service3,etc"" /useExternalMonitoringAgent:true", cWaitTimeArg, cServicesToTestArg);
                return 1;
            }

            var lWaitTime = ParseTestWaitTime(aArguments[cWaitTimeArg]);
            var lServicesToTest = GetServiceTestMap(aArguments[cServicesToTestArg]);

            Log(BuildTestMessage(lServicesToTest, lWaitTime));
  
            // The saved keep-alive list is deleted so the test starts without services registered
            // by earlier runs.
            if (File.Exists(ServiceMonitor.cKnownKeepAliveServicesPath))
            {
                File.Delete(ServiceMonitor.cKnownKeepAliveServicesPath);
            }

            ServiceMonitor lMonitor = null;
            try
            {
                var lExternalMonitoringAgent = false;

                // A value that does not parse leaves the flag false, so the internal monitor is
                // used.
                bool.TryParse(aArguments["useExternalMonitoringAgent"], out lExternalMonitoringAgent);
                Log("Using {0} monitoring agent", lExternalMonitoringAgent ? "external" : "internal");

                // When set to external, no monitor is created here; another running agent must
                // restart the services.
                lMonitor = lExternalMonitoringAgent ? null : new ServiceMonitor();   
            
                lServicesToTest.ForEach(aController =>
                {
                    if (lMonitor != null)
                    {
                        // Each service is registered for keep-alive before its process is killed,
                        // so the internal monitor has it on record when the process dies.
                        lMonitor.KeepAlive(new Client.ServiceMonitoring.Messages.KeepAliveRequest { ServiceName = aController.ServiceName });
                    }

                    ServiceUtil.KillProcess(aController);
                });

                Log("Waiting for {0}....", lWaitTime);

                Thread.Sleep(lWaitTime);
                var lAllTestsPassed = true;
                lServicesToTest.ForEach(aController =>
                { 
                    // ServiceController caches Status until Refresh is called, so the status is
                    // re-read after the wait.
                    aController.Refresh();
                    if (aController.Status != ServiceControllerStatus.Running)
                    {
                        lAllTestsPassed = false;
                        Log(Level.Info, "Service restart failed for {0}.  It is in the {1} state.", aController.DisplayName, aController.Status);
                    }
                });

                Log(lAllTestsPassed ? "All tests passed" : "Some tests failed");
                // 0 means every service is Running again, and 2 means at least one is not. For
                // example, one service left in Stopped gives 2.
                return lAllTestsPassed ? 0 : 2;
            }
            finally
            {
                if (lMonitor != null)
                {
                    lMonitor.Dispose();
                }
            }
        }

        private static string BuildTestMessage(IEnumerable<ServiceController> aServicesToTest, TimeSpan aWaitTime)
        {
            var lMessage = new System.Text.StringBuilder();

            lMessage.AppendFormat("Running service restart test with wait time {0} against services:", aWaitTime);
            lMessage.AppendLine();
            
            foreach (var lServiceTest in aServicesToTest)
            {
                lMessage.AppendLine(lServiceTest.DisplayName);
            }

            return lMessage.ToString();
        }

        private static List<ServiceController> GetServiceTestMap(string aServices)
        {
            // Empty and whitespace-only entries are dropped and the names are not trimmed. For
            // example, "svcA,,svcB" yields two controllers.
            return aServices.Split(',').Where(aServiceName => !string.IsNullOrWhiteSpace(aServiceName)).Select(aServiceName => new ServiceController(aServiceName)).ToList();
        }

        private static TimeSpan ParseTestWaitTime(string aWaitTime)
        {
            var lValue = 0;
            // "30" gives 30 seconds, while "abc" or an empty value falls back to 120 seconds.
            return TimeSpan.FromSeconds(int.TryParse(aWaitTime, out lValue) ? lValue : cDefaultWaitTimeSeconds);
        }
    }
}
