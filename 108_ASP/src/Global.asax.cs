using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.Logging;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Mediums;
using jaltaRen.Framework.ContactCenterManagement;
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;


namespace ASP
{
    public class global_asax : System.Web.HttpApplication
    {

        private string logName = "ZENVAFENWeb.log";

        private static readonly TimeSpan LogoutTimeout = TimeSpan.FromSeconds(5);

        public void Application_Start(object sender, EventArgs e)
        {

            // Fixes the OS error "Could not create SSL/TLS secure channel"

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

            Application["ASPnetMenuLicenseKey"] = "This edition of ASP.NET Menu is licensed for the XYZ application only.";

            // Logging is set up before the login and the licence load, so their failures can be
            // written to the file log.
            ConfigureLogging();
            LoginToEnterpriseServices();

            // Load in default licensing configuration file
            try
            {

                // Load the default licensing configuration file
                DalvoRia.LicenseHelper.ReloadLicense();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical, "Error Loading License in App_Start", ex);
            }

        }

        public void Application_End(object sender, EventArgs e)
        {
            LogoutFromEnterpriseServices();
            Logger.Log(Level.Info, "ZENVAFENWeb Shutting Down: {0}", DateTime.Now);
        }

        public void Session_Start(object sender, EventArgs e)
        {

            // Code that runs when a new session is started

        }

        public void Session_End(object sender, EventArgs e)
        {

            // Code that runs when a session ends.
            // Note: The Session_End event is raised only when the sessionstate mode
            // is set to InProc in the Web.config file. If session mode is set to StateServer 
            // or SQLServer, the event is not raised.

        }

        public void Application_Error(object sender, EventArgs e)
        {
            var ex = Server.GetLastError();
            Logger.Log(this, Level.Critical, "Application Error occurred:  {0}", ex);
            // Server.GetLastError() is read a second time here rather than reusing ex, so both the
            // session entry and the logged value come from the same last error.
            if (Context.Session != null)
                Session["LastError"] = Server.GetLastError();
            ProcessException(ex);
            // Logging and event-log writes must finish before this redirect, since
            // Response.Redirect ends the current response.
            Response.Redirect("/webforms/errorhandler.aspx");
        }

        public void WriteErrorToNTEventLog(string sErrorMessage, string sStackTrace, EventLogEntryType eventLogEntryTyp)
        {

            System.Text.StringBuilder EventLogMessage = new System.Text.StringBuilder();

            // The first write that finds the "ZENVAFENWeb" source missing registers it under the
            // "jaltaRen" log; later writes reuse that source.
            try
            {
                if (!EventLog.SourceExists("ZENVAFENWeb"))
                {
                    EventLog.CreateEventSource("ZENVAFENWeb", "jaltaRen");
                }
            }
            catch (System.Security.SecurityException)
            {
                return;
            }

            // Log the exception event

            EventLogMessage.Append("Page error occured on: ");
            // This needs a live request, so the method only works while HttpContext.Current is
            // set, such as inside Application_Error.
            EventLogMessage.Append(HttpContext.Current.Request.FilePath);
            EventLogMessage.Append("\r\n");
            EventLogMessage.Append("Message: ");
            EventLogMessage.Append(sErrorMessage);
            EventLogMessage.Append("\r\n");
            EventLogMessage.Append("Stack Trace: ");
            EventLogMessage.Append(sStackTrace);

            EventLog.WriteEntry("ZENVAFENWeb", EventLogMessage.ToString(), EventLogEntryType.Error);

        }

        public void ProcessException(Exception ex)
        {
            WriteErrorToNTEventLog(ex.Message, ex.StackTrace, EventLogEntryType.Error);
            Logger.Log(Level.Critical, "ZenvafenWeb Application Error Occurred: " + ex.StackTrace);
            if (ex.InnerException != null)
            {
                // Each inner exception is written on its own, so a chain of three exceptions
                // produces three event log entries and three log lines.
                ProcessException(ex.InnerException);
            }
        }

        public void LoginToEnterpriseServices()
        {
            // A failed login is logged and startup carries on, so the site can run without
            // ClientContext being configured.
            var status = Authentication.Instance.LoginProcess(Common.EnterpriseIPAddress, false);

            if (status != LoginStatus.Success)
            {
                Logger.Log(Level.Critical, "Login to Enterprise Services failed. " + status.ToString());
                return;
            }

            // Ensures a ClientContext is configured
            ClientContext.Configure(Common.EnterpriseIPAddress);
        }

        public void LogoutFromEnterpriseServices()
        {
            Logger.Log(Level.Verbose, "Logging out...");

            // Starts a task to call an Authentication logout
            var logoutTask = Task.Factory.StartNew((() => Authentication.Instance.Logout()));

            // The application logoff should "usually" not take this long,
            // however if it does it is unlikely the IIS App Pool would survive the wait.
            if (logoutTask.Wait(LogoutTimeout) == false)
                Logger.Log(Level.Warning, "Failed to logout within 5 seconds.", LogoutTimeout.TotalSeconds);
        }

        public void ConfigureLogging()
        {
            try
            {
                var file = Path.Combine(Common.LogsDir, this.logName);
                // The second and third arguments are 10485760 bytes, which is 10 MB (10 × 1024 ×
                // 1024), and the number 3.
                var fileLogger = new TextLogger(file, 10485760, 3, true);
                fileLogger.UseFlatFileFormat = true;
                Logger.Detailed.AddLoggerMedium(fileLogger);
                var level = GetLoggingLevel();
                // The integer from configuration is cast straight to Level, so its meaning depends
                // on the values of that enum.
                Logger.Detailed.LoggingLevel = (Level)level;
                Logger.Detailed.SetupWebStandardLogging(Common.LogsDir, this.logName);
            }
            catch (Exception ex)
            {
                // If setup fails, this message still goes through Logger, which may not have the
                // file medium attached yet.
                Logger.Log(Level.Critical, "Error configuring ZenvafenWeb logging - {0}", ex.Message);
            }
        }

        public int GetLoggingLevel()
        {
            int level;
            {
                // A missing LoggingLevel setting gives null, and Convert.ToInt32(null) returns 0,
                // not 4. Only text that is not a number, or is out of Int32 range, throws and
                // falls back to 4.
                try { level = System.Convert.ToInt32(ConfigurationManager.AppSettings["LoggingLevel"]); }

                catch (Exception e) { level = 4; }

                return level;
            }
        }

    }
}
