/*
 * Entry point for the SIP broadcaster. With no arguments it hands a new ListenerService to the
 * service control manager. With arguments it runs in a console: "/i" and "/u" install or uninstall
 * through a TransactedInstaller wrapping ProjectInstaller, and any other argument starts a loop
 * that reads console commands. A process-wide unhandled-exception handler is registered first. It
 * logs the failure, may send an error report, tears down the listener service and kills the
 * process. ProjectInstaller registers the service to run as LocalSystem with automatic start.
 */
namespace jaltaRen.Services.SipBroadcaster
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Configuration.Install;
    using System.Diagnostics;
    using System.Reflection;
    using System.ServiceProcess;
    using Framework.Common.Configuration;
    using Framework.Common.Logging;
    using Framework.ContactCenterManagement.Diagnostics;
    using Properties;

#pragma warning disable 1591
    /// <summary>
    /// Main class for the Sip Broadcaster service
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Shared by Main and the unhandled-exception handler. It stays null until a
        /// ListenerService is created, so a crash before then ends in the handler's cleanup catch
        /// rather than at Kill.
        /// </summary>
        private static ListenerService mListenerService;

        private static void Main(string[] args)
        {
            try
            {
                // Registered before any branch runs, so failures during install, uninstall and
                // console mode also reach the handler.
                AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;

                // Any argument at all selects console mode, and only the first argument is
                // examined.
                if (args.Length > 0)
                {
                    Console.WriteLine("Running interactivly");

                    // Errors here are swallowed inside ConfigureLogging, so a logging setup
                    // failure does not stop install, uninstall or the console loop.
                    ConfigureLogging();

                    // Handle install parameter.
                    if (args[0] == "/i")
                    {
                        Console.WriteLine("Installing");
                        Install();
                        // Holds the console open until Enter is pressed, so the install result
                        // stays readable.
                        Console.ReadLine();
                    }
                    //Handle uninstall parameter.
                    else if (args[0] == "/u")
                    {
                        Console.WriteLine("Uninstalling");
                        Uninstall();
                        Console.ReadLine();
                    }
                    else
                    {
                        // The service is only constructed here. In this loop nothing starts it
                        // until a line beginning with "r" is entered.
                        mListenerService = new ListenerService();
                        bool done = false;
                        while (!done)
                        {
                            Logger.Log(Level.Minimal, "To exit type exit");
                            var pushAction = Console.ReadLine() ?? "exit";


                            // Only the first letter matters: e exits, c clears, r runs. An empty
                            // line is logged as an invalid command; end of input exits.
                            if (pushAction.ToLower().StartsWith("e"))
                            {
                                // The listener service is stopped before the loop ends, so its
                                // work is shut down before Main returns.
                                mListenerService.Stop();
                                done = true;
                            }
                            else if (pushAction.ToLower().StartsWith("c"))
                            {
                                Console.Clear();
                            }
                            else if (pushAction.ToLower().StartsWith("r"))
                            {
                                mListenerService.Run();
                            }
                            else
                            {
                                Logger.Log(Level.Standard, "Invalid arguments");
                            }
                        }

                        //Invalid arguments passed.
                        Console.WriteLine("Invalid arguments.  valid arguments are");
                        Console.WriteLine("/i for install");
                        Console.WriteLine("/u for uninstall");

                    }
                }
                else
                {
                    //Not debugging. Run as a normal service.
                    ServiceBase.Run(new ServiceBase[] { mListenerService = new ListenerService() });
                }
            }
            catch (Exception ex)
            {
                // Failures escaping Main's body go only to the console, not to the logger.
                Console.WriteLine("Init failed " + ex.Message);
            }
        }

        /// <summary>
        /// Installs the service and registers it.
        /// </summary>
        public static void Install()
        {
            try
            {
                // A TransactedInstaller rolls back every child installer if any one of them fails
                // during Install.
                var transInstaller = new TransactedInstaller();
                var mi = new jaltaRen.Services.SipBroadcaster.ProjectInstaller();
                transInstaller.Installers.Add(mi);
                // The "assemblypath" context parameter tells the service installer which
                // executable to register. Here that is the running assembly's own file.
                var path = String.Format("/assemblypath={0}", Assembly.GetExecutingAssembly().Location);
                String[] cmdline = { path };
                var ctx = new InstallContext(String.Empty, cmdline);
                transInstaller.Context = ctx;
                // The empty Hashtable receives the installers' saved state. Uninstall passes null
                // instead.
                transInstaller.Install(new Hashtable());
            }
            catch (Exception ex)
            {
                Console.WriteLine("Install failed " + ex.Message);
            }
        }

        /// <summary>
        /// Uninstalls the service and unregisters it.
        /// </summary>
        public static void Uninstall()
        {
            try
            {
                var transInstaller = new TransactedInstaller();
                var mi = new jaltaRen.Services.SipBroadcaster.ProjectInstaller();
                transInstaller.Installers.Add(mi);
                var path = String.Format("/assemblypath={0}", Assembly.GetExecutingAssembly().Location);
                String[] cmdline = { path };
                var ctx = new InstallContext(String.Empty, cmdline);
                transInstaller.Context = ctx;
                transInstaller.Uninstall(null);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Uninstall failed " + ex.Message);
            }

        }

        /// <summary>
        /// Unhandled exception handler.
        /// </summary>
        /// <param name="aSender">The sender of this event.</param>
        /// <param name="aArgs">The event arguments.</param>
        /// <remarks>
        /// </remarks>
        private static void CurrentDomainUnhandledException(object aSender, UnhandledExceptionEventArgs aArgs)
        {
            try
            {
                // If the thrown object is not an Exception, this cast throws, and the outermost
                // empty catch ends the handler without logging.
                var ex = (Exception)aArgs.ExceptionObject;
                Logger.Log(Level.Fatal, "Unhandled Exception {0}.  Cleaning up.", ex);
                try
                {
                    if (ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled())
                    {
                        // Waits at most 8000 ms for the report to be sent. Any failure is
                        // swallowed so that cleanup below still runs.
                        ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(ex, String.Empty).Wait(8000);
                    }
                }
                catch
                {
                }
                try
                {
                    // TearDown must come first, because Kill ends the process at once and nothing
                    // after it runs.
                    mListenerService.TearDown();
                    Process.GetCurrentProcess().Kill();
                }
                catch (Exception cleanUpEx)
                {
                    Logger.Log(Level.Error, "Error during cleanup {0}", cleanUpEx);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Configures the logging for this Sip Broadcaster.
        /// </summary>
        private static void ConfigureLogging()
        {
            try
            {
                Logger.Detailed.SetupStandardLoggingToLogsDir();
                // Starts watching the configuration for changes. Stop in ServiceController later
                // calls StopWatchingConfiguration.
                Settings.Default.WatchConfiguration();
            }
            catch (Exception)
            {
            }
        }
    }
    /// <summary>
    /// Handles installing and uninstalling the SipBroadcaster Service
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private IContainer components;
        /// <summary>
        /// Decides the account the service process runs under. InitializeComponent sets it to
        /// LocalSystem, so no username or password is stored.
        /// </summary>
        private ServiceProcessInstaller ListenerProcessInstaller;
        private ServiceInstaller ListenerInstaller;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectInstaller" /> class.
        /// </summary>
        public ProjectInstaller()
        {
            // Builds both installers and adds them to Installers. The TransactedInstaller in
            // Program then runs them in that order.
            this.InitializeComponent();
        }

        #region Overrides
        /// <summary>
        /// Releases the resources used by the service installer.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Designer Generated Code
        /// <summary>
        /// Initializes the members and sets properites for the installer
        /// </summary>
        private void InitializeComponent()
        {
            this.ListenerProcessInstaller = new ServiceProcessInstaller();
            this.ListenerInstaller = new ServiceInstaller();

            // Configure credentials under which the service's process is to run
            this.ListenerProcessInstaller.Account = ServiceAccount.LocalSystem;
            this.ListenerProcessInstaller.Password = null;
            this.ListenerProcessInstaller.Username = null;

            // Configure the description and name of the service
            this.ListenerInstaller.Description = "Transfers SIP Messages to the Elderix Enterprise Server";
            this.ListenerInstaller.DisplayName = "MiContact Center Sip Broadcaster";
            this.ListenerInstaller.ServiceName = "MiContact Center Sip Broadcaster";
            this.ListenerInstaller.StartType = ServiceStartMode.Automatic;

            // Add installers to collection
            this.Installers.AddRange(new Installer[] 
            {
                this.ListenerProcessInstaller, 
                this.ListenerInstaller
            });
        }
        #endregion
    }
#pragma warning restore 1591
}
