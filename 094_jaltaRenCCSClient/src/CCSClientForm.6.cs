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
    public partial class CCSClientForm : RibbonForm
    {
        #region Classes

        /// <summary>
        /// A list entry that shows Name through ToString while keeping ID for selection handling.
        /// </summary>
        private struct InsertListItem
        {
            private Guid m_id;
            private string m_name;

            public InsertListItem(Guid id, string name)
            {
                this.m_id = id;
                this.m_name = name;
            }

            public Guid ID
            {
                get { return m_id; }
            }

            public string Name
            {
                get { return m_name; }
            }

            public override string ToString()
            {
                return m_name;
            }
        }

        /// <summary>
        /// Same pattern as InsertListItem, pairing an InsertType value with its display name.
        /// </summary>
        private struct InsertTypeListItem
        {
            private InsertType m_insertType;
            private string m_name;

            public InsertTypeListItem(InsertType insertType, string name)
            {
                this.m_insertType = insertType;
                this.m_name = name;
            }

            public InsertType InsertType
            {
                get { return m_insertType; }
            }

            public string Name
            {
                get { return m_name; }
            }

            public override string ToString()
            {
                return m_name;
            }
        }

        #endregion
    }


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

    /// <summary>
    /// A static class to support properly logging messages from SQL and CCS forms
    /// as well as properly logging exception resulting from programming problems.
    /// </summary>
    public static class LoggerWrapper
    {
        #region Public Methods

        /// <summary>
        /// Takes an exception and logs it along with its inner exceptions into a
        /// .log file. Uses Resource string for formatting prior to sending to the
        /// logger.
        /// </summary>
        /// <param name="exception">exception to be logged</param>
        public static void LogException(Exception exception, string message)
        {
            // Any failure while building or writing the entry is swallowed so that logging from an
            // exception handler cannot raise a second exception.
            try
            {
                StringBuilder exceptionString = new StringBuilder();

                Exception curException = exception;
                // Walks the InnerException chain outermost first, so the root cause is logged
                // last; a null exception yields an empty chain and the null dereference below is
                // swallowed.
                while (curException != null)
                {
                    exceptionString.Append(curException.Message).Append(Environment.NewLine);
                    exceptionString.Append(curException.StackTrace).Append(Environment.NewLine);
                    exceptionString.Append(Environment.NewLine);

                    curException = curException.InnerException;
                }

                // Arguments fill message's {0} with the outermost message and {1} with the whole
                // chain; the messages passed in here take exactly those two placeholders.
                Logger.Log(Level.Normal, message, exception.Message, exceptionString);
            }
            catch (Exception)
            {

            }
        }

        #endregion
    }
}
