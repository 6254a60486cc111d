/*
 * Starts the routing media service either under the Service Control Manager (serverMode) or from
 * the console, where switches choose install, uninstall or an interactive run. Main hooks the
 * unhandled-exception handler first, then sets up logging, parses the arguments and builds one
 * MediaService that the console loop, the service host and the exception handler all share.
 * Install and uninstall wrap the installer given to the constructor in a TransactedInstaller. An
 * unhandled exception is logged, raised as a system message, reported if auto-send is on, and then
 * asks MediaService to restart its routing process.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Linq;
using System.ServiceProcess;
using Elderix.Routing.Multimedia.MediaProviders;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;
using BAL = jaltaRen.BAL;

namespace Elderix.Routing.ServiceBootstrap
{
    public class Bootstrap
    {
        #region constructor

        /// <summary>
        /// The installer and its location are used only by Install and Uninstall.
        /// </summary>
        public Bootstrap(Installer installer, string installerLocation)
        {
            mInstaller = installer;
            mInstallerLocation = installerLocation;
        }

        #endregion

        #region fields

        private readonly Installer mInstaller;
        /// <summary>
        /// Passed to the install context as its /assemblypath argument.
        /// </summary>
        private readonly string mInstallerLocation;

        #endregion

        #region properties

        /// <summary>
        /// Null until Main builds it. If the handler runs before then, RequestServiceRestart
        /// throws, and the handler's inner catch logs that.
        /// </summary>
        public MediaService MediaService { get; private set; }

        #endregion

        #region startup

        public void Main(bool serverMode, string[] args)
        {
            // Any exception in startup or in the console loop is logged below, and Main still
            // flushes the log before it returns.
            try
            {
                //Don't closeout our instance on unhandled exceptions, as we want the services to continue to function, and retry many times.
                AppDomain.CurrentDomain.UnhandledException += OnCurrentDomainUnhandledException;

                // Logging is set up before the first Log call. Setup failures are swallowed, so
                // startup goes on either way.
                ConfigureLogging();

                // For example, ["/email:noOutbound", "-i"] logs as "/email:noOutbound, -i". Null
                // args log as an empty string.
                var arguments = args != null ? string.Join(", ", args.Select(a => a)) : "";
                Logger.Log(Level.Info, "Running with arguments {0}", arguments);
                var parseArgs = CommandLineUtil.ParseArgs(args);

                MediaService = new MediaService(parseArgs);

                if (!serverMode)
                {
                    // Install is checked before uninstall, so it wins when both switches are
                    // given. With neither switch, the router runs interactively.
                    if (parseArgs.ContainsKey("i") || parseArgs.ContainsKey("install"))
                    {
                        Install();
                    }
                    else if (parseArgs.ContainsKey("u") || parseArgs.ContainsKey("uninstall"))
                    {
                        Uninstall();
                    }
                    else
                    {
                        // Blocks until the startup task finishes, so the exit prompt appears only
                        // after the router has been loaded.
                        MediaService.StartUpRouter().Wait();

                        var finished = false;
                        Logger.Log(Level.Info, "To exit type exit");
                        while (!finished)
                        {
                            // A null from ReadLine becomes an empty string. Lowercasing makes the
                            // prefix checks below case-insensitive.
                            var userInput = (Console.ReadLine() ?? string.Empty).ToLower();

                            if (string.IsNullOrEmpty(userInput))
                            {
                                continue;
                            }

                            // These are prefix matches, so "exit" or "e" stops the router and
                            // "clear" clears the screen. "info" and "verbose" must match the whole
                            // word.
                            if (userInput.StartsWith("e"))
                            {
                                // Runs OnStop, which sets the stop flag and stops the router
                                // manager under the start/stop lock. A startup still in progress
                                // then skips starting the router.
                                MediaService.ShutDownRouter();
                                finished = true;
                            }
                            else if (userInput.StartsWith("c"))
                            {
                                Console.Clear();
                            }
                            else if(userInput.Equals("info", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Changes the detailed log level at runtime without a restart.
                                Logger.Detailed.LoggingLevel = Level.Info;
                            }
                            else if (userInput.Equals("verbose", StringComparison.InvariantCultureIgnoreCase))
                            {
                                Logger.Detailed.LoggingLevel = Level.Verbose;
                            }
                            else
                            {
                                Logger.Log(Level.Warning, "Invalid arguments");
                            }
                        }
                    }
                }
                else
                {
                    // The outbound workflows on these three providers are switched on only in
                    // service mode, before the service starts.
                    EmailMediaProvider.RunOutboundWorkflow = true;
                    SmsMediaProvider.RunOutboundWorkflow = true;
                    ChatMediaProvider.RunOutboundWorkflow = true;
                    // Blocks until the service stops. The Service Control Manager calls OnStart,
                    // which starts the router.
                    ServiceBase.Run(
                        new ServiceBase[] { MediaService }
                    );
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            // Runs on every exit path, including after a caught exception, so queued log entries
            // are written out.
            Logger.Detailed.WaitUntilFinishedProcessing();
        }
        #endregion

        #region installer
        /// <summary>
        /// A failure is logged and not rethrown.
        /// </summary>
        private void Install()
        {
            try
            {
                Logger.Log(Level.Info, "Installing service");
                GetInstaller().Install(new Hashtable());
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Install failed {0}", e);
            }
        }

        private TransactedInstaller GetInstaller()
        {
            var context = new InstallContext("", new[] { string.Format("/assemblypath={0}", mInstallerLocation) });
            var ti = new TransactedInstaller { Context = context };
            // As a TransactedInstaller, it rolls back the installers' work if the install fails.
            ti.Installers.Add(mInstaller);
            return ti;
        }

        private void Uninstall()
        {
            try
            {
                Logger.Log(Level.Info, "Uninstalling service");
                // Null means no saved install state is passed in.
                GetInstaller().Uninstall(null);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "UnInstall failed: {0}", e);
            }
        }
        #endregion

        #region exception handling
        private void OnCurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                var exception = (Exception)e.ExceptionObject;
                Logger.Log(Level.Critical, "Unhandled Exception {0}", exception);

                // Raised as a critical system message as well as being written to the regular log.
                var msg = new ZenvafenSystemMessage("ALM0102", "Routing Service General Failure", exception.ToString(), Level.Critical);
                msg.Log();

                try
                {
                    if (ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled())
                    {
                        // Waits at most 8 seconds for the report, so a stalled send cannot hold up
                        // the handler.
                        ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(exception, "").Wait(8000);
                    }
                }
                catch
                {
                    // Don't want to get into a situation where error reporting gets stuck a recurring event that would fire if we don't handle it here.
                }

                try
                {
                    // Restarts only the routing process, not the whole service. It does nothing if
                    // the router manager has not been created yet.
                    MediaService.RequestServiceRestart();
                }
                catch (Exception exceptionWhileCleanup)
                {
                    Logger.Log(Level.Error, "Error during cleanup: {0}", exceptionWhileCleanup);
                }
            }
            catch
            {
                // Do not allow leaks and no recourse here.
            }
        }
        #endregion

        #region private methods
        private static void ConfigureLogging()
        {
            try
            {
                // Writes detailed logs to the configured logs directory, starting at Verbose
                // level.
                Logger.Detailed.SetupStandardLogging(BAL.Settings.Common.LogsDir, Level.Verbose);
            }
            catch (Exception)
            {
                //just in case we have a weird environment, we want to absorb and continue.
            }
        }

        #endregion
    }
}
