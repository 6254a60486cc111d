/*
 * Starts the application. Main sets the TLS choice, configures logging, and hooks handlers for
 * dispatcher, WinForms thread and AppDomain exceptions. It then applies the last login culture,
 * starts App, shows the splash form and runs the message loop on App.ApplicationContext, logging
 * out once the loop ends or throws. All handlers report through ShowFatalError, which parents the
 * dialog to the main form only while that form is alive.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Xml.Serialization;
using YourSiteExplorer.CustomException;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using Logger = jaltaRen.Framework.Common.Logging.Logger;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Windows.Forms.Dialogs.Tasks;

namespace YourSiteExplorer
{
    using App = YourSiteExplorer.ObjectModel.App;
    using YourSiteExplorer.Properties;
    public class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            // SystemDefault lets the operating system pick the TLS version, and it is set before
            // any network call is made.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
            
            // Logging comes first so that every later startup step and handler can write to the
            // log.
            ConfigureLogging();

            Application.EnableVisualStyles();
            
            Dispatcher.CurrentDispatcher.UnhandledException += new DispatcherUnhandledExceptionEventHandler(CurrentDispatcher_UnhandledException);
            // This must run before any window is created, because WinForms rejects the call once
            // controls exist; Automatic routes UI thread exceptions to ThreadException.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.Automatic);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            // The culture is applied before App.Start and the splash form so resources load in it;
            // a null or empty name keeps the default culture.
            string cultureName = Client.LastLoginCulture ;
            if (!string.IsNullOrEmpty(cultureName) )
            {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(cultureName);
            }
            try
            {
                ObjectModel.App.Start(source: null, e: new ApplicationStartEventArgs(String.Empty));
                var f = new SplashForm();
                f.Show();
                // Blocks until the application context ends.
                Application.Run(ObjectModel.App.ApplicationContext);
            }
            finally
            {
                // Runs even if Start or Run throws, so the session is always logged out on exit.
                Authentication.Instance.Logout();
            }
        }

        #region Private Methods

        static void CurrentDispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            ShowFatalError(e.Exception, Resources.ErrorFatal);
        }

        /// <summary>
        /// This method handles the fatal CLR Exceptions.
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            App.HideLoadingProgress(sender, new HideLoadingProgressEventArgs());
            Exception ex = (Exception)e.ExceptionObject;
            Logger.Log(Level.Fatal, "YSE:Unhandled Exception. {0}", ex);
            ShowFatalError(ex, Resources.ErrorFatal);
        }

        /// <summary>
        /// Handle all thread errors in this method, since we won’t know where the errors 
        /// took place in our background thread. In addition, we won’t get the chance to
        /// try/catch all our thread calls, because any thread call we don’t know about 
        /// (say a GUI library calls a thread call directly), would cause this method to fire.
        /// </summary>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            App.HideLoadingProgress(sender, new HideLoadingProgressEventArgs());
            // if the exception happens when the app is trying to draw, just ingore it            
            if (e.Exception is ExternalException)
            {
                Logger.Log(Level.Warn, "YSE:Thread Exception GDI+ Known MS issue with toolstrip renderer. Safe to ignore : " + e.Exception, new object[0]);
                return;
            }

            if (e.Exception is ProfileMismatchException)
            {
                // For a profile mismatch, the default options file is deserialized and saved
                // through Options.Save, and the flag is set before the dialog tells the user to
                // restart.
                XmlSerializer serializer = new XmlSerializer(typeof(Options));
                Options opts;
                using (Stream stream = File.OpenRead(Options.DefaultOptionsFile))
                {
                    opts = (Options)serializer.Deserialize(stream);
                }
                opts.Save();
                App.ProfileMismatchErrorOccured = true;
                Logger.Log(Level.Error, (e.Exception as ProfileMismatchException).MisMatchProperty, new object[0]);
                jaltaRen.Framework.Common.ZenvafenSystemMessage message = new jaltaRen.Framework.Common.ZenvafenSystemMessage("CFG0026", "Profile Mismatch exception occurred. User has to restart the application.", e.Exception.ToString(), Level.Error);
                message.Log();
                ShowFatalError(e.Exception, Resources.ProfileMismatchExceptionMessage);
                return;
            }

            Logger.Log(Level.Error, "YSE:Thread Exception. {0}", e.Exception);
            // Other thread exceptions always reach the log, but a dialog appears only while the
            // main form exists and is not disposed.
            if (App.ApplicationContext.MainForm != null && !App.ApplicationContext.MainForm.IsDisposed)
            {
                ShowFatalError(e.Exception, Resources.ErrorFatal);
            }
        }

        /// <summary>
        /// This method displays the fatal error.
        /// </summary>
        private static void ShowFatalError(Exception ex, string message)
        {
            // With no exception there is nothing to show, so no dialog appears.
            if (ex == null)
            {
                return;
            }

            // Left null when the main form is missing or disposed, so the dialog opens without an
            // owner.
            IWin32Window owner = null;

            if (App.ApplicationContext.MainForm != null && !App.ApplicationContext.MainForm.IsDisposed )
            {
                owner = App.ApplicationContext.MainForm;
            }

            TaskDialog.ShowStandardErrorDialog(ex, message, false, owner, Resources.ErrorMessageTitle, "", true, true);

        }

        /// <summary>
        /// This methods configures logging to YSE.log file.
        /// </summary>
        private static void ConfigureLogging()
        {
            try
            {
                // Sets up Debug-level logging in the user's personal log directory, then calls
                // DeleteLogFiles with the YSE name.
                Logger.Detailed.SetupStandardLogging(Logger.DetailedLogger.GetUserPersonalLogDirectory(), Level.Debug);
                Logger.Detailed.DeleteLogFiles(new string[] { "YSE" });
            }

            catch (Exception ex)
            {
                Logger.Log(Level.Error, ex.ToString());
            }

            finally
            {
                // In finally, so the startup line is logged and the settings watch begins even
                // when logging setup failed.
                Logger.Log(Level.Info, "Starting " + Application.ProductName);

                Properties.Settings.Default.WatchConfiguration();
            }
        }

        #endregion
    }
}
// EOF
