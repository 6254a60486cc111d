/*
 * Entry point for the updater Windows service. With no arguments it hands an UpdaterService to the
 * service control manager; with arguments it runs from a console to install, uninstall or host the
 * service interactively. Before either path it registers process-wide handlers for unhandled
 * exceptions and for resolving updater assembly names, then sets up file logging under the client
 * install directory. The interactive path first stops any running installed UpdaterService, then
 * runs the chosen action. Install and Uninstall drive a TransactedInstaller around
 * ProjectInstaller and log failures instead of throwing them.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;
using jaltaRen.Installations.Properties;
using Microsoft.ApplicationBlocks.Updater;

namespace jaltaRen.Installations
{
    static class Program
    {

        static void Main(string[] args)
        {
            // enabling TLS 1.2 and later for web services on the client-side
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

            // Both handlers are attached before any service or installer code runs, so exceptions
            // and assembly loads during startup are covered too.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_OnAssemblyResolve;

            // when the exe is executed from a command prompt, allow for debugging,
            // otherwise, start execution using ServiceBase.Run.
            if (args.Length > 0)
            {
                Console.WriteLine("Running interactively");
                ConfigureLogging(true);
                Settings.Default.WatchConfiguration();
                // Stops an installed UpdaterService that is already running, so that installing,
                // uninstalling or a console-hosted instance does not overlap with it.
                StopServices();

                if (args[0] == "/i")
                {
                    Console.WriteLine("Installing");
                    Install();
                    // Waits for Enter so the console output stays visible before the process
                    // exits.
                    Console.ReadLine();
                }
                else if (args[0] == "/u")
                {
                    Console.WriteLine("Uninstalling");
                    Uninstall();
                    Console.ReadLine();
                }
                else
                {
                    // Any first argument other than /i or /u runs the service in this console;
                    // Start is called directly because OnStart is only invoked by the service
                    // control manager.
                    UpdaterService svc = null;
                    svc = new UpdaterService();

                    svc.Start(args);

                    bool isDone = false;
                    while (!isDone)
                    {
                        Logger.Log(Level.Info, "To exit type exit");
                        string cmd = Console.ReadLine();
                        // Only the first letter is checked, so any input starting with "e" exits
                        // and any starting with "c" clears; a closed input gives null and stops
                        // the service like exit.
                        if (cmd == null || cmd.ToLower().StartsWith("e"))
                        {
                            svc.Stop();
                            isDone = true;
                        }
                        else if (cmd.ToLower().StartsWith("c"))
                        {
                            Console.Clear();
                        }
                        else
                        {
                            Logger.Log(Level.Warn, "Invalid arguments");
                        }
                    }
                }
            }
            else
            {
                ConfigureLogging(false);
                // Blocks until the service control manager stops the service.
                ServiceBase.Run(new ServiceBase[] { new UpdaterService() });
            }
        }

        private static void ExtractResourceStream(string resourceName, string targetFile)
        {
            try
            {
                using (var resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
                {
                    if (File.Exists(targetFile))
                    {
                        // A read-only target would make FileMode.Create fail, so the attributes
                        // are reset to Normal first.
                        File.SetAttributes(targetFile, FileAttributes.Normal);
                    }

                    using (var fs = new FileStream(targetFile, FileMode.Create, FileAccess.Write))
                    {
                        using (var writer = new BinaryWriter(fs))
                        {
                            var buffer = new byte[1024];
                            int bytesRead;
                            do
                            {
                                bytesRead = resourceStream.Read(buffer, 0, 1024);
                                writer.Write(buffer, 0, bytesRead);
                            }
                            while (bytesRead >= 1024);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught in extract resource stream: " + ex);
            }
        }

        private static void StopServices()
        {
            try
            {
                // If no service named UpdaterService is installed, reading Status throws, which
                // lands in the catch below and is only logged.
                using (var serviceControllerUpdater = new ServiceController("UpdaterService"))
                if (serviceControllerUpdater != null && serviceControllerUpdater.Status == ServiceControllerStatus.Running)
                {
                    Logger.Log(Level.Info, "Stoping UpdaterService");
                    serviceControllerUpdater.Stop();
                    // Waits at most 20 seconds; on timeout WaitForStatus throws
                    // System.ServiceProcess.TimeoutException, which skips the sleep and is caught
                    // below.
                    serviceControllerUpdater.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 20));
                    //The above statement might return before the service is actually stopped. sleeping for 5 seconds
                    Thread.Sleep(5000);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Can't stop service {0}", ex);
            }
        }

        public static void Install()
        {
            try
            {
                var ti = new TransactedInstaller();
                var pi = new ProjectInstaller();
                ti.Installers.Add(pi);
                // InstallContext reads /assemblypath as the executable to register, here the
                // running exe itself.
                string[] cmdline = { string.Format("/assemblypath={0}", Assembly.GetExecutingAssembly().Location) };
                var ctx = new InstallContext("", cmdline);
                ti.Context = ctx;
                // TransactedInstaller rolls back every installer if any one of them fails; the
                // empty Hashtable is the saved state the installers fill in.
                ti.Install(new Hashtable());
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Install failed {0}", ex);
            }
        }

        public static void Uninstall()
        {
            try
            {
                var ti = new TransactedInstaller();
                var pi = new ProjectInstaller();
                ti.Installers.Add(pi);
                string[] cmdline = { string.Format("/assemblypath={0}", Assembly.GetExecutingAssembly().Location) };
                var ctx = new InstallContext("", cmdline);
                ti.Context = ctx;
                ti.Uninstall(null);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "UnInstall failed {0}", ex);
            }
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = (Exception)e.ExceptionObject;
            Logger.Log(Level.Fatal, "Unhandled Exception {0}", ex);
            try
            {
                // Wait(8000) caps the wait for the report at eight seconds so it cannot hold the
                // crashing process indefinitely, and the empty catch keeps a reporting failure
                // from throwing out of this handler.
                if (ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled())
                {
                    ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(ex, "").Wait(8000);
                }
            }
            catch
            { }
        }

        static Assembly CurrentDomain_OnAssemblyResolve(object aSender, ResolveEventArgs aArgs)
        {
            if (aArgs.Name.Contains("Microsoft.ApplicationBlocks.Updater")
                || aArgs.Name.Contains("Microsoft.Practices")
                || aArgs.Name.Contains("Microsoft.Updater"))
            {
                // Any request whose name contains one of these substrings, whatever version or
                // culture it asks for, is answered with the assembly that defines UpdaterTask.
                return typeof(UpdaterTask).Assembly;
            }
            Logger.Log(Level.Debug, string.Format("attempting to resolve: {0}", aArgs.Name));
            // Returning null leaves the load to fail as the runtime normally would.
            return null;
        }

        private static void ConfigureLogging(bool useConsoleLogging)
        {
            // Any failure here, such as a denied directory create, is swallowed so startup
            // continues even without file logging.
            try
            {
                var manualLogsPath = Path.Combine(jaltaRen.BAL.Settings.Client.InstallDir, @"Logs");
                if (!Directory.Exists(manualLogsPath))
                {
                    Directory.CreateDirectory(manualLogsPath);
                }
                // Logging is set up at Debug level in both console and service modes.
                Logger.Detailed.SetupStandardLogging(manualLogsPath, Level.Debug);
            }
            catch (Exception)
            {
            }
        }
    }
}
