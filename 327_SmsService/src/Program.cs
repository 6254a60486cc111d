/*
 * Selects, from the first argument, whether to register or remove the Windows service, run under
 * the service control manager, or run the same service in-process with a console command loop.
 * Process-wide handlers for unhandled and unobserved task exceptions are attached before anything
 * else, so later failures on these paths are logged at Critical level. Install and Uninstall wrap
 * ProjectInstaller in a transacted installer and can be reached from the switches or from the
 * console loop. Logging is configured only on the run paths.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Net;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using Sms.Gateway;

namespace SmsService
{
    static class Program
    {
        static void Main(string[] args)
        {
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(appDomain_UnhandledException);
                System.Threading.Tasks.TaskScheduler.UnobservedTaskException += taskScheduler_UnobservedTaskException;
                // Only the first argument is examined; '/i' and '/u' return before logging is
                // configured, and any other argument falls through to a normal run.
                if (args.Length > 0)
                {
                    switch (args[0])
                    {
                        case "/i":
                            Console.WriteLine("Installing");
                            Install();
                            return;
                        case "/u":
                            Console.WriteLine("Uninstalling");
                            Uninstall();
                            return;
                    }
                }
                ConfigureLogging();

                // UserInteractive is false when the service control manager starts the process,
                // which selects the service path; a console or debugger launch selects the console
                // path.
                if (!Environment.UserInteractive)
                {
                    InitService();
                }
                else
                {
                    InitConsole();
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(ex);
            }
        }

        private static void InitService()
        {
            try
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.Information, "Initializing {0}...", AppDomain.CurrentDomain.FriendlyName);
                WindowsSmsService service = new WindowsSmsService();
                ServiceBase[] ServicesToRun;
                ServicesToRun = new ServiceBase[] { service };
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.Information, "About to run {0}...", AppDomain.CurrentDomain.FriendlyName);

                // Run blocks until the service stops, so the wait below is reached only at
                // shutdown or after Run throws.
                ServiceBase.Run(ServicesToRun);
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(ex);
            }
            jaltaRen.Framework.Common.Logging.Logger.Detailed.WaitUntilFinishedProcessing();

        }

        private static void InitConsole()
        {
            try
            {
                // An installed instance is stopped first; a failure there is logged inside and
                // startup continues regardless.
                StopServiceIfRunning();

                WindowsSmsService service = new WindowsSmsService();
                // ConsoleStart runs OnStart on a pool task, and OnStart queues the actual startup
                // on a further task, so the prompt loop begins without waiting for the server or
                // gateway.
                System.Threading.Tasks.Task.Factory.StartNew(service.ConsoleStart);
                const string input = "Enter 'i' to Install Service, 'u' to Uninstall Service and 'q' to Quit.";
                bool finished = false;
                while (!finished)
                {
                    Console.WriteLine(input);
                    // If the input is null because stdin closed, it is treated like 'q', so the
                    // gateway stops and the loop ends.
                    string val = Console.ReadLine();
                    if (val == "i")
                    {
                        Install();
                    }
                    else if (val == "u")
                    {
                        Uninstall();
                    }
                    else if (val == "q" || val == null)
                    {
                        // Stop goes through the service's stop handling, which stops the gateway
                        // and disposes the self-host only if startup created them.
                        service.Stop();
                        finished = true;
                    }
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(ex);
            }
            jaltaRen.Framework.Common.Logging.Logger.Detailed.WaitUntilFinishedProcessing();
        }

        /// <summary>
        /// If setup into the logs directory throws, logging falls back to the directory holding
        /// this assembly at Verbose level; an exception from the fallback reaches Main's catch.
        /// </summary>
        private static void ConfigureLogging()
        {
            try
            {
                jaltaRen.Framework.Common.Logging.Logger.Detailed.SetupStandardLoggingToLogsDir();
            }
            catch (Exception)
            {
                jaltaRen.Framework.Common.Logging.Logger.Detailed.SetupStandardLogging(new System.IO.FileInfo(Assembly.GetAssembly(typeof(Program)).Location).DirectoryName, Level.Verbose);
            }
        }

        public static void Install()
        {
            try
            {
                TransactedInstaller ti = new TransactedInstaller();
                ProjectInstaller mi = new ProjectInstaller();
                ti.Installers.Add(mi);
                // The assemblypath parameter tells the installers which executable the service
                // entry launches, here the running one.
                string path = string.Format("/assemblypath={0}", Assembly.GetExecutingAssembly().Location);
                String[] cmdline = { path };
                InstallContext ctx = new InstallContext("", cmdline);
                ti.Context = ctx;
                // A new empty Hashtable receives the installers' saved state and is not kept;
                // errors are logged rather than rethrown, so the console loop keeps running.
                ti.Install(new Hashtable());
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.Error, "Install failed {0}", ex);
            }
        }

        public static void Uninstall()
        {
            try
            {
                TransactedInstaller ti = new TransactedInstaller();
                ProjectInstaller mi = new ProjectInstaller();
                ti.Installers.Add(mi);
                string path = string.Format("/assemblypath={0}", Assembly.GetExecutingAssembly().Location);
                String[] cmdline = { path };
                InstallContext ctx = new InstallContext("", cmdline);
                ti.Context = ctx;
                ti.Uninstall(null);
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.Error, "UnInstall failed: {0}", ex);
            }
        }

        private static void StopServiceIfRunning()
        {
            try
            {
                // This name must match the ServiceName that ProjectInstaller registers; if no such
                // service exists, reading Status throws and the error is only logged.
                using (ServiceController myServiceController = new ServiceController("MiContact Center Sms"))
                if (myServiceController.Status == ServiceControllerStatus.Running)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.Information, "Stopping MiContact Center Sms Service");
                    myServiceController.Stop();
                    // WaitForStatus throws a timeout exception after 20 seconds, which is logged;
                    // on success a further fixed 5-second pause follows.
                    myServiceController.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 20));
                    Thread.Sleep(5 * 1000);
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.Error, "Can't stop service: {0}", ex);
            }
        }

        private static void appDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not derive from Exception, hence the fallback message; logging
            // here does not stop the process from terminating.
            var exception = e.ExceptionObject as Exception;
            if (exception != null)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.Critical, "UNHANDLED EXCEPTION {0}", exception);
            }
            else
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.Critical, "UNHANDLED EXCEPTION - Unexpected ExceptionObject type");
            }
        }

        private static void taskScheduler_UnobservedTaskException(object sender, System.Threading.Tasks.UnobservedTaskExceptionEventArgs eventArgs)
        {
            // SetObserved keeps the runtime from escalating the exception; Handle returning true
            // marks every inner exception handled, and each is logged twice.
            eventArgs.SetObserved();
            eventArgs.Exception.Handle(ex =>
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.Critical, "UnobservedTaskException {0}", ex);
                    jaltaRen.Framework.Common.Logging.Logger.Log(ex);
                    return true;
                });
        }

    }
}
