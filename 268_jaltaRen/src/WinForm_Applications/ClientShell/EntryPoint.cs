using System;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using jaltaRen.Configuration.BusinessObjects.Login;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Windows.Forms.Dialogs.Tasks;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;


namespace jaltaRen.WinForm_Applications.ClientShell
{
    using Application = System.Windows.Forms.Application;

    /// <summary>
    /// Summary description for EntryPoint.
    /// </summary>
    public class EntryPoint
    {
        // Handed on to App, where the shell's main form reads the settings loaded at start.
        internal static PersistedLoginSettings LoginSettings
        {
            get { return WinForm_Applications.ClientShell.Configuration.App.LoginSettings; }
            set { WinForm_Applications.ClientShell.Configuration.App.LoginSettings = value; }
        }

        [STAThread]
        private static void Main()
        {
            // Allows TLS 1.0 through 1.3 for ServicePointManager connections. This is set before
            // any network call is made.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            //Set up file based logging
            Logger.DetailedLogger logger = Logger.Detailed;
            // Logging comes first so that the later startup steps can write to it.
            logger.SetupStandardLogging(Logger.DetailedLogger.GetUserPersonalLogDirectory(), Level.Info);
            logger.DeleteLogFiles(new string[] { "PFShell", "SolnoVan" });

            // Watch for changes to the settings
            Properties.Settings.Default.WatchConfiguration();

            // This is to allow plugins to work
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_OnAssemblyResolve;

            Application.EnableVisualStyles();

            Application.ThreadException += Application_ThreadException;
            // SetUnhandledExceptionMode must run before any window exists. Otherwise WinForms
            // throws.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.Automatic);
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            //Set up language settings
            string uiOverride = Properties.Settings.Default.uiSettingOverride;
            // The override setting takes precedence over the last login culture. If neither is
            // set, the system UI culture stays. An unknown culture name throws here, before the
            // try block.
            if (!string.IsNullOrEmpty(uiOverride))
            {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(uiOverride);
            }
            else
            {
                string langPref = BAL.Settings.Client.LastLoginCulture;
                if (!string.IsNullOrEmpty(langPref))
                {
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(langPref);
                }
            }

            try
            {
                LoginSettings = PersistedLoginSettings.Load();
                new SplashForm().Show();
                // Lets the splash screen paint before the message loop starts.
                Application.DoEvents();
        
                var appContext = new ApplicationContext();
                WinForm_Applications.ClientShell.Configuration.App.ApplicationContext = appContext;
        
                Application.Run(appContext);
            }
            finally
            {
                // Runs even if Application.Run throws.
                WinForm_Applications.ClientShell.Configuration.App.TearDown();
        
            }
        }

        private static Assembly CurrentDomain_OnAssemblyResolve(object aSender, ResolveEventArgs aArgs)
        {
            // Requests for these two names are answered with the entry assembly. Returning null
            // for any other name lets normal load failure go ahead.
            if (!aArgs.Name.Contains("jaltaRen.BAL.MessageDefinition") &&
                !aArgs.Name.Contains("SolnoVan"))
            {
                return null;
            }

            return Assembly.GetEntryAssembly();
        }

        // Catches errors that were crashing the application faster than the ThreadException probably because they were not on a UI Thread.
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            HandleUnhandledException(Level.Fatal, "Fatal NON-UI ERROR. Crashing now {0}", (Exception)args.ExceptionObject);
        }

        /// <summary>
        /// Logs the exception, then tries to show the standard error dialog. The flush at the end
        /// runs even if the dialog fails, so the message is written before the process may exit.
        /// </summary>
        private static void HandleUnhandledException(Level logLevel, string logMessage, Exception unhandledException)
        {
            try
            {
                //Log it
                Logger.Log(logLevel, logMessage, unhandledException);

                TaskDialog.ShowStandardErrorDialog(unhandledException, Strings.GenericErrorMessage, false, Form.ActiveForm, Strings.ErrorTitle, "", true, true);
            }
            catch (Exception exp)
            {
                Logger.Log(Level.Error, "Error in unhandled exception handler:  {0}", exp);
                //Do nothing since there are no other recourses
            }
            //Flush - wait until logging has processed all queued messages.
            Logger.Detailed.WaitUntilFinishedProcessing();
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs args)
        {
            if (args.Exception is jaltaRen.Common.ShellSecurityException)
            {
                // This exception may be rethrown to bubble up to a context where re-login can occur.
                // In this case we should allow the crash so that a new context may be started.
                throw args.Exception;
            }

            HandleUnhandledException(Level.Error, "Unhandled thread exception occured {0}", args.Exception);
        }
    }
}
