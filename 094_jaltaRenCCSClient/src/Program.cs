using System.Threading;
using System;
using System.Text;
using System.Windows.Forms;

using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Client.Properties;

using Syncfusion.Windows.Forms.Tools;
using jaltaRen.Framework.Common.Logging;
using Logger = jaltaRen.Framework.Common.Logging.Logger;

namespace jaltaRen.CCS.Client
{
    static class Program
    {
        /// <summary>
        /// Main entry point for the CCS client application
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls13 | System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls;

            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            Logger.DetailedLogger detailedLogger = Logger.Detailed;
            // Logging is set up before any handler is attached, so exceptions raised during login
            // are written to the log.
            detailedLogger.SetupStandardLogging(Logger.DetailedLogger.GetUserPersonalLogDirectory(), Level.Verbose);
            // Removes earlier log files with this prefix so each run starts with a fresh log.
            detailedLogger.DeleteLogFiles("CCSClient");

            // Automatic mode routes UI thread exceptions to ThreadException unless the application
            // config says otherwise; others reach CurrentDomain_UnhandledException, where the
            // process still ends after logging.
            System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.Automatic);
            System.Windows.Forms.Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            RemoteDataAccessManager.CCS_SQLConnectionException += new RemoteDataAccessManager.CCS_SQLConnectionExceptionHandler(RemoteDataAccessManager_CCS_SQLConnectionException);

            try
            {
                Form loginForm = new Dialogs.LoginForm();
                loginForm.ShowDialog();

                // The main window opens only after a successful sign-in; cancelling the login ends
                // the application.
                if (loginForm.DialogResult == DialogResult.OK)
                {
                    System.Windows.Forms.Application.Run(new CCSClientForm());
                }
            }
            catch (Exception ex)
            {
                processUnhandledException(ex);
            }
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            processUnhandledException(e.Exception);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            processUnhandledException((Exception)e.ExceptionObject);
        }

        /// <summary>
        /// Shared by the Main catch block, the UI thread handler and the AppDomain handler; it only
        /// logs and cancels, so the UI thread case lets the application go on running.
        /// </summary>
        private static void processUnhandledException(Exception exception)
        {
            Logger.Log(Level.Critical, "Unhandled Exception {0}", exception);
            LoggerWrapper.LogException(exception, "Unhandled Exception - {0} {1}");

            // Pending server updates are cancelled with the server transaction so a crash does not
            // leave a partial update on the server.
            if (ServerUpdateManager.HasPendingUpdateToSend)
            {
                ServerUpdateManager.CancelServerUpdate(true);
            }

            Logger.Log(Level.Normal, Properties.Resources.FatalErrorOccured, exception.Message);
        }

        static void RemoteDataAccessManager_CCS_SQLConnectionException(Exception ex)
        {
            // Turned off first so the failed connection is not probed again while the warning box
            // is open and the restart is under way.
            RemoteDataAccessManager.TestSQLConnectionIntermittently = false;
            Logger.Log(Level.Critical, "SQL connection Exception {0}", ex);
            LoggerWrapper.LogException(ex, "SQL connection Exception - {0} {1}");

            // Cancelled before the message box so the server transaction is rolled back even if
            // the user leaves the dialog open or the process ends.
            if (ServerUpdateManager.HasPendingUpdateToSend)
            {
                ServerUpdateManager.CancelServerUpdate(true);
            }

            MessageBox.Show(Properties.Resources.SQLConnectionMessage + " " + Properties.Resources.ApplicationRestart, Properties.Resources.SQLConnectionCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            // log out if the user authentication is processed before restarting the application
            if (jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.IsLoggedIn)
            {
                jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.Logout();
            }

            System.Windows.Forms.Application.Restart();
        }

    }
}
