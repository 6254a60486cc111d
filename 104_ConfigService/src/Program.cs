/*
 * Entry point. With no arguments it runs the configuration service under the service control
 * manager; with /i or /u it installs or uninstalls it; with any other argument it runs it as a
 * console process. Every argument path first sets up logging and stops a running installed
 * instance. An unhandled exception handler logs, reports, tears the service down and kills the
 * process.
 */
using System;
using System.Configuration.Install;
using System.Diagnostics;
using System.Net;
using System.ServiceProcess;
using System.Reflection;
using ConfigService.Properties;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;
using BalSettings = jaltaRen.BAL.Settings;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace ConfigService
{
    internal static class Program
    {
        /// <summary>
        /// Lets the unhandled exception handler reach whichever instance Main created; it stays
        /// null on the install and uninstall paths.
        /// </summary>
        private static ConfigurationService mProc;

        private static void Main(string[] args)
        {
            // Enables TLS 1.0 through 1.3 for ServicePointManager connections before any are made.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

            // Registered before anything else runs, so failures during install or configuration
            // also reach the handler.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;

            if ( args.Length != 0 )
            {
                ConfigureLogging();
                // Runs for install and uninstall too, so a running service is stopped before its
                // registration changes.
                StopServices();

                if ( args[ 0 ] == "/i" )
                {
                    Console.WriteLine( "Installing" );
                    Install();
                    // Waits for Enter so the console output can be read before the process exits.
                    Console.ReadLine();
                    return;
                }
                else if ( args[ 0 ] == "/u" )
                {
                    Console.WriteLine( "Uninstalling" );
                    Uninstall();
                    Console.ReadLine();
                    return;
                }
                else
                {
                    mProc = new ConfigurationService();
                    // Runs synchronously here, unlike OnStart, so the prompt appears only after
                    // the configuration loop has succeeded.
                    mProc.ConfigureService();

                    MemoryMonitor.StartMonitoringThread();

                    // Loop until termination
                    var terminate = false;
                    while (!terminate)
                    {
                        Logger.Log(Level.Info, "To exit type exit");

                        // Called on every pass of the loop, before input is read.
                        Settings.Default.WatchConfiguration();

                        // End of input exits like "exit".
                        var input = Console.ReadLine() ?? "exit";
                        // Case-insensitive prefix test: "exit", "E" or any word starting with e
                        // tears down and leaves, and end of input lands here too. It is checked
                        // before "info" and "verbose", which start with other letters.
                        if (input.ToLower().StartsWith("e"))
                        {
                            mProc.TearDownService();
                            terminate = true;
                        }
                        else if (input.ToLower().StartsWith("c"))
                        {
                            Console.Clear();
                        }
                        else if (input.Equals("info", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Changes only the detailed logger's level, for this run.
                            Logger.Detailed.LoggingLevel = Level.Info;
                        }
                        else if (input.Equals("verbose", StringComparison.InvariantCultureIgnoreCase))
                        {
                            Logger.Detailed.LoggingLevel = Level.Verbose;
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
                ConfigureLogging();

                // The instance is kept in mProc so the unhandled exception handler can tear it
                // down.
                ServiceBase.Run( new ServiceBase[] { mProc = new ConfigurationService() } );
            }
        }

        /// <summary>
        /// Runs ProjectInstaller inside a TransactedInstaller, pointed at this executable through
        /// /assemblypath, so a failing step rolls back the whole install. Errors are logged, not
        /// rethrown.
        /// </summary>
        public static void Install()
        {
            try
            {
                var ti = new TransactedInstaller();
                var mi = new ProjectInstaller();
                ti.Installers.Add( mi );
                var path = String.Format( "/assemblypath={0}",
                    Assembly.GetExecutingAssembly().Location );
                string[] cmdline = { path };
                var ic = new InstallContext( "", cmdline );
                ti.Context = ic;
                ti.Install( new System.Collections.Hashtable() );
            }
            catch ( Exception ex )
            {
                Logger.Log( Level.Error, "Install failed {0}", ex );
            }
        }

        /// <summary>
        /// Mirrors Install, passing null as the saved state.
        /// </summary>
        public static void Uninstall()
        {
            try
            {
                var ti = new TransactedInstaller();
                var mi = new ProjectInstaller();
                ti.Installers.Add( mi );
                var path = String.Format( "/assemblypath={0}",
                    Assembly.GetExecutingAssembly().Location );
                string[] cmdline = { path };
                var ic = new InstallContext( "", cmdline );
                ti.Context = ic;
                ti.Uninstall( null );
            }
            catch ( Exception ex )
            {
                Logger.Log( Level.Error, "UnInstall failed: {0}", ex );
            }
        }


        /// <summary>
        /// Stops the installed service only if it is running, then waits up to 20 seconds. A
        /// timeout, or a service that is not installed, surfaces as an exception that is logged.
        /// </summary>
        private static void StopServices()
        {
            try
            {
                using ( var controller = new ServiceController( "jaltaRen Config Service" ) )
                if ( controller.Status == ServiceControllerStatus.Running )
                {
                    Logger.Log( Level.Info, "Stoping jaltaRen Config Service" );
                    controller.Stop();

                    // wait up to 20 seconds for the service to stop
                    controller.WaitForStatus( ServiceControllerStatus.Stopped, new TimeSpan( 0, 0, 20 ) );
                }
            }
            catch ( Exception ex )
            {
                Logger.Log( Level.Error, "Can't stop service: {0}", ex );
            }
        }


        /// <summary>
        /// Each step is wrapped so a failure in reporting or cleanup does not escape. The steps
        /// are: a fatal log, system message CFG0001, an error report awaited for at most 8 seconds
        /// when auto-send is on, then teardown and a hard kill. If mProc is null, the teardown call
        /// throws, the kill is skipped and only the cleanup error is logged.
        /// </summary>
        private static void CurrentDomainUnhandledException( object sender, UnhandledExceptionEventArgs e )
        {
            try
            {
                var ex = (Exception)e.ExceptionObject;
                Logger.Log( Level.Fatal, "Unhandled Exception {0}", ex );

                new ZenvafenSystemMessage("CFG0001", "Configuration Service General Failure",
                    ex.ToString(), Level.Fatal).Log();

                try
                {
                    if (ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled())
                    {
                        ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(ex, "")
                            .Wait((int)TimeSpan.FromSeconds(8).TotalMilliseconds);
                    }
                }
                catch { }

                try
                {
                    // Our cleanup (trying to be ye ol nice guy)
                    mProc.TearDownService();
                    // Reached only after TearDownService returned normally.
                    Process.GetCurrentProcess().Kill();
                }
                catch ( Exception ex1 )
                {
                    Logger.Log( Level.Error, "Error during cleanup: {0}", ex1 );
                }
            }
            catch { }
        }

        /// <summary>
        /// Sets up verbose logging into the configured logs directory; failures are ignored so
        /// startup proceeds without it.
        /// </summary>
        private static void ConfigureLogging()
        {
            try
            {
                Logger.Detailed.SetupStandardLogging(
                    BalSettings.Common.LogsDir,
                    Level.Verbose);
            }
            catch (Exception)
            {
            }
        }
    }
}
