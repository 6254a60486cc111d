using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace EnterpriseServicesWeb
{
    using jaltaRen.BAL.Settings;
    using jaltaRen.Configuration.EnterpriseServices;
    using jaltaRen.Configuration.EnterpriseServices.Client;
    using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
    using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
    using jaltaRen.Configuration.EnterpriseServices.Diagnostics;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.Common.Logging.Mediums;

    /// <summary>
    /// Summary description for Global
    /// </summary>
    public class Global : HttpApplication
    {
        private static readonly TimeSpan LogoutTimeout = TimeSpan.FromSeconds(5);

        private System.ComponentModel.IContainer components;

        public Global()
        {
            InitializeComponent();
            this.Error += new EventHandler(this.Global_Error);
        }
        #region Web Override Methods

        /// <summary>
        /// Called when this web application starts up.
        /// </summary>
        protected void Application_Start(object sender, EventArgs e)
        {
            // Enable TLS 1.0 through TLS 1.3
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            configureLogging();
            Logger.Log(Level.Info, "EnterpriseServicesWeb Starting");

            // Blocks startup until the config service accepts the login, so counters and change
            // handlers below are only set up after a successful login.
            login();

            // This is necessary to ensure that we do not generate obvious errors with performance counters among the application pools
            string instancePrefix = String.Format("{0} PID:{1}", Regex.Replace(HttpRuntime.AppDomainAppId, @"[\\\(\)\/*]", "_"),
                    Process.GetCurrentProcess().Id);
            EnterpriseConfigServicePerformanceCounters.Instance.Create(instancePrefix);
            MessagingServicePerformanceCounters.Instance.Create(instancePrefix);
            // Subscribed last, after login, because the config service is created through the
            // logged-in client.
            handleChangeEvents();
        }
        /// <summary>
        /// Attempts to login to the enterprise configuration service and does not return
        /// from this method until a successful login has occured.
        /// </summary>
        private void login()
        {
            LoginStatus loginStatus = LoginStatus.FailedUnknown;
            // Retries every 5 seconds with no upper limit; if the config service never comes up,
            // Application_Start never returns.
            do
            {
                // NOTE: When using reverse proxy, IP address will be proxy address.  Just use default from local config file in this case.
                loginStatus = Authentication.Instance.LoginProcess(Common.EnterpriseIPAddress, true);

                if (loginStatus != LoginStatus.Success)
                {
                    Logger.Log(Level.Warning, "Could not log in... waiting 5 seconds. Please ensure the config service is running");
                    Thread.Sleep(5000);
                }
                else
                {
                    Logger.Log(Level.Info, "Logged Into config service");
                }
            }
            while (loginStatus != LoginStatus.Success);
        }
        /// <summary>
        /// Logout of configuration service.  Gives up after timeout, which is appropriate when
        /// shutting down the stations.
        /// </summary>
        private void Logout()
        {
            Logger.Log(this, Level.Detailed, "Logging out...");
            // Logout runs on a separate task so a hung config service cannot hold up shutdown for
            // more than LogoutTimeout; the task is left running if it has not finished.
            var logoutDone = Task.Factory.StartNew(() => Authentication.Instance.Logout());
            if (!logoutDone.Wait(LogoutTimeout))
            {
                Logger.Log(this, Level.Warning, "Failed to logout within {0} seconds.", LogoutTimeout.TotalSeconds);
            }
        }

        /// <summary>
        /// Sets up necessary service subscription items.
        /// </summary>
        private void handleChangeEvents()
        {
            Logger.Log(Level.Info, "Creating change event handlers");
            try
            {
                EnterpriseConfigService configService = ServiceFactory.Configuration.CreateEnterpriseConfigService();

                // Handler for restore complete events
                configService.RestoreComplete += (sender, args) =>
                {
                    Logger.Log(Level.Info, "ESWeb: Restore Completed Event Received");
                    // A restore that reports errors leaves the cache untouched.
                    if (args.Response.HasErrors == false)
                    {
                        MemoryCacheProvider.Instance.ClearCache();
                    }
                };

                // Now, we need to handle changed events in config, ER or PBX data.
                configService.EntityDataChanged += (sender, args) =>
                {
                    Logger.Log(Level.Info, "ESWeb: Entity Data Changed Event Received");
                    // Any entity change clears the whole cache rather than the affected entries.
                    MemoryCacheProvider.Instance.ClearCache();
                };
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "Error trying to handle config data changed events - {0}", ex);
            }
        }

        private void Global_Error(object sender, EventArgs e)
        {
            //This is the global error event.
            Logger.Log(Level.Warning, "EnterpriseServicesWeb Global_Error " + Server.GetLastError());
        }

        protected void Session_Start(object sender, EventArgs e) { }
        protected void Application_BeginRequest(object sender, EventArgs e) { }
        protected void Application_EndRequest(object sender, EventArgs e) { }
        protected void Application_AuthenticateRequest(object sender, EventArgs e) { }
        protected void Application_Error(object sender, EventArgs e) { }
        protected void Session_End(object sender, EventArgs e) { }

        /// <summary>
        /// Called when this web application shuts down.
        /// </summary>
        protected void Application_End(object sender, EventArgs e)
        {
            // Close the performance counters
            EnterpriseConfigServicePerformanceCounters.Instance.Close();
            MessagingServicePerformanceCounters.Instance.Close();
            Logout();
            Logger.Log(Level.Info, "EnterpriseServicesWeb Ending");
        }
        #endregion

        #region Private Methods

        private void setUpEventLog(string logName, string sourceName)
        {
            try
            {
                //the source name must be unique, so we may have to delete it (from the wrong log) if it already exists
                if (EventLog.SourceExists(sourceName))
                {
                    string currentLogName = EventLog.LogNameFromSourceName(sourceName, ".");
                    // Log names are compared ignoring case; a source registered under a different
                    // log is deleted and re-created under logName.
                    if (!(currentLogName.ToUpper().Equals(logName.ToUpper())))
                    {
                        EventLog.DeleteEventSource(sourceName, ".");
                        EventLog.CreateEventSource(sourceName, logName);
                    }
                }
                else
                {
                    EventLog.CreateEventSource(sourceName, logName);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "Error setting up event logging - {0}", ex);
            }
        }

        /// <summary>
        /// Utility function used to retrieve the logging level from the config file
        /// </summary>
        /// <returns>The Integer equivalent value of the Level enumerator type</returns>
        private int getLoggingLevel()
        {
            try
            {
                // A missing or non-numeric LoggingLevel setting falls back to Detailed; a numeric
                // value is cast to Level without checking that it is defined.
                return System.Convert.ToInt32((ConfigurationSettings.AppSettings)["LoggingLevel"]);
            }
            catch
            {
                return (int)Level.Detailed;
            }
        }
        /// <summary>
        /// This function is used for logging configuration
        /// </summary>
        private void configureLogging()
        {
            try
            {
                // Configuration logged to event viewer
                setUpEventLog("jaltaRen", "EnterpriseServicesWeb");
                var eventViewerLogger = new EventViewerLogger("EnterpriseServicesWeb", "jaltaRen");
                // Only Warning and above go to the event viewer, while the text file below takes
                // every level.
                Logger.Detailed.AddLoggerMedium(Level.Warning, eventViewerLogger, string.Empty, false);

                // Logging to file
                var logFileName = Path.Combine(Common.LogsDir, "EnterpriseServicesWeb.log");
                const int FileSize = 10 * 1024 * 1024;  // Use 10 MB log file.
                // Keeps up to 3 files of 10 MB each, 10 * 1024 * 1024 = 10485760 bytes.
                var textLogger = new TextLogger(logFileName, FileSize, 3, true);
                textLogger.UseFlatFileFormat = true;                // Ensures that log only presents content of message and nothing else.
                Logger.Detailed.AddLoggerMedium(textLogger);        // Ensure that our backup logging includes info, warn, detailed, etc.

                // The level is applied after both mediums are added, so it governs what reaches
                // them from here on.
                int logLevel = getLoggingLevel();
                Logger.Detailed.LoggingLevel = (Level)logLevel;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "Error configuring logging - {0}", ex);
            }
        }

        private void clearMemoryCache()
        {
            MemoryCacheProvider.Instance.ClearCache();
        }

        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }


    }
}
