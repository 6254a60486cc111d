/*
 * Hosts a WPF login view inside a borderless Windows Forms dialog and, after a successful login,
 * prepares the client's connections before closing the dialog with OK. The constructor wires the
 * view model's login-finished, exit and minimize events to handlers on this form. A successful
 * login saves settings, updates licensing, connects to the scheduling server over configured
 * channel ports, then builds a SQL connection string from the registry, the config file or the
 * user identity and applies a configured timeout. Progress and errors go to the view through
 * ShowStatus, and each failure path re-enables login so the user can try again.
 */
using GalaSoft.MvvmLight.Threading;
using Microsoft.Win32;
using jaltaRen.CCS.Client.Properties;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.Configuration.BusinessObjects.Login;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CommonLogin;
using jaltaRen.CustomControls.CommonLogin.Models;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Threading;

namespace jaltaRen.CCS.Client.Dialogs
{
    /// <summary>
    /// The login form of the client.
    /// </summary>
    public class LoginForm : DraggableForm
    {
        /// <summary>
        /// WPF view placed as the child of elementHost1; its loginViewModel raises the events this
        /// form handles and receives the status messages it shows.
        /// </summary>
        private readonly LoginView mLoginView;
        private IContainer components;
        private ElementHost elementHost1;
        private Panel panel1;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginForm"/> class.
        /// </summary>
        public LoginForm()
        {
            InitializeComponent();

            // Initialized on the thread that constructs the form, before the WPF view is created.
            DispatcherHelper.Initialize();

            mLoginView = new LoginView();

            this.elementHost1.Child = mLoginView;
            // The form has no border (see InitializeComponent), so dragging is done through the
            // hosted view.
            this.AddControlForDragging(mLoginView);

            this.StartPosition = FormStartPosition.CenterScreen;

            //Set the properties required by the LoginView
            mLoginView.SetProperties(Strings.CaptionCCS, "WFS", null, "WS", Properties.Resources.wfsicon);

            // These three subscriptions are removed again in loginForm_ExitApplication.
            mLoginView.loginViewModel.LoginFinished += OnLoginCompleted;
            mLoginView.loginViewModel.ExitApplication += loginForm_ExitApplication;
            mLoginView.loginViewModel.MinimizeApplication += OnLoginFormMinimizeApplication;
        }

        /// <summary>
        /// Detaches all three handlers so no later view model event reaches this form, then ends
        /// the application only when the user is not logged in; a logged-in user leaves the
        /// application running.
        /// </summary>
        private void loginForm_ExitApplication(object sender)
        {
            mLoginView.loginViewModel.LoginFinished -= OnLoginCompleted;
            mLoginView.loginViewModel.ExitApplication -= loginForm_ExitApplication;
            mLoginView.loginViewModel.MinimizeApplication -= OnLoginFormMinimizeApplication;

            if (!mLoginView.loginViewModel.IsLoggedIn)
                System.Windows.Forms.Application.Exit();
        }

        private void OnLoginFormMinimizeApplication(object sender)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void ShowStatus(string statusMessage, bool isError)
        {
            var statusMessageModel = new StatusMessageModel
            {
                HasError = isError,
                Message = statusMessage
            };
            mLoginView.loginViewModel.ShowStatusCommand.Execute(statusMessageModel);
            // Pumps the message loop so the new status repaints while the login work continues
            // synchronously on the UI thread.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Async void because it is an event handler. On success the settings are saved before
        /// post-login work starts; on any other status the helper logs out and shows the failure
        /// with this form as owner.
        /// </summary>
        private async void OnLoginCompleted(object sender, jaltaRen.CustomControls.CommonLogin.LoginHelpers.LoginEventArgs e)
        {
            var loginHelper = e.LoginHelper;

            if (loginHelper.LoginStatus == Configuration.EnterpriseServices.Management.Types.LoginStatus.Success)
            {
                //Save the settings as per the login view model
                loginHelper.Settings.Save(true);

                await PostLoginTasks(e.LoginHelper);
            }
            else
            {
                loginHelper.LogoutAndShowFailureMessage(this);
            }
        }

        /// <summary>
        /// Steps run in order: show status, read ports, connect to the server, then set up the
        /// database; any failure shows an error, calls UpdateLoginAllowed(true) and returns before
        /// DialogResult is set.
        /// </summary>
        private Task ConnectToSchedulingServer()
        {
            var tcs = new TaskCompletionSource<object>();

            // BeginInvoke queues ShowStatus on the current thread's dispatcher instead of running
            // it now, so it runs when that dispatcher next processes its queue.
            Dispatcher.CurrentDispatcher.BeginInvoke(new MethodInvoker(() => ShowStatus(Strings.ContactingSchedulingServer, false)));

            // Defaults used when the serverChannel or clientChannel settings are absent; a
            // non-numeric setting makes int.Parse throw, and this happens outside the try block
            // below.
            int serverChannelNumber = 42440;
            int clientChannelNumber = 42441;
            var config = ConfigurationManager.AppSettings["serverChannel"];
            if (config != null)
                serverChannelNumber = int.Parse(config);

            config = ConfigurationManager.AppSettings["clientChannel"];
            if (config != null)
                clientChannelNumber = int.Parse(config);

            var ipAddress = Authentication.Instance.ServerIPAddress;
            ServerUpdateManager.ServerIPString = ipAddress;
            // Takes the first local address that is four bytes long (IPv4); FirstOrDefault gives
            // null when the host has none.
            var localIP = Dns.GetHostAddresses(Dns.GetHostName()).Where(address => address.GetAddressBytes().Length == 4).Select(address => address.ToString()).FirstOrDefault();
            if (!ServerUpdateManager.ConnectToCCSServer(ClientType.CCSClient, ipAddress, serverChannelNumber, localIP, clientChannelNumber))
            {
                Dispatcher.CurrentDispatcher.BeginInvoke(new MethodInvoker(() => ShowStatus(Strings.MessageUnableToContactSchedulingServer, true)));
                mLoginView.loginViewModel.UpdateLoginAllowed(true);
                return tcs.Task;
            }

            var userIdentity = Authentication.Instance.CurrentIdentity as UserIdentity;

            Dispatcher.CurrentDispatcher.BeginInvoke(new MethodInvoker(() => ShowStatus(DialogResources.Login_ConnectingToDatabase, false)));
            try
            {
                string connectionString = string.Empty;

                // Connection string precedence: the registry value in the 32-bit view, then the
                // CCSConnectionString app setting, then the identity's DBConnectionString; a null
                // or empty value at each step falls through to the next.
                RegistryKey key32Bit = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, @"Software\jaltaRen Software Inc\ZENVAFEN\Client");

                if (key32Bit != null)
                {
                    var connectionStringRegistry = (string)key32Bit.GetValue("CCSConnectionString");

                    if (!string.IsNullOrEmpty(connectionStringRegistry))
                    {
                        Logger.Log(Level.Info, "Found Connection String in Registry");
                        connectionString = connectionStringRegistry;
                    }
                }

                if (connectionString == string.Empty)
                {
                    var connectionStringConfig = ConfigurationManager.AppSettings["CCSConnectionString"];

                    if (!string.IsNullOrEmpty(connectionStringConfig))
                    {
                        Logger.Log(Level.Info, "Found Connection String in Config file");
                        connectionString = connectionStringConfig;
                    }
                }

                if (connectionString == string.Empty)
                {
                    Logger.Log(Level.Info, "Using Connection String from userIdentity");
                    connectionString = userIdentity.DBConnectionString;
                }

                string connectionTimeoutString = ConfigurationManager.AppSettings["SQLConnectionTimeout"];

                // A missing SQLConnectionTimeout setting becomes 15 seconds; a present value is
                // used as written.
                if (connectionTimeoutString == null)
                {
                    Logger.Log(Level.Info, "Using default connection timeout value 15 seconds");
                    connectionTimeoutString = "15";
                }

                if (connectionString.Contains("Timeout="))
                {
                    // Overwrites only the digits after the first "Timeout=", keeping the key as
                    // written. Example: "...;Connect Timeout=30;Pooling=true" with a setting of
                    // "60" becomes "...;Connect Timeout=60;Pooling=true". A timeout at the very
                    // end with no closing ';' is overwritten up to the end of the string.
                    int startIndex = connectionString.IndexOf("Timeout=") + 8;
                    int endIndex = connectionString.IndexOf(';', startIndex);
                    if (endIndex < 0)
                        endIndex = connectionString.Length;
                    connectionString = connectionString.Remove(startIndex, endIndex - startIndex);
                    connectionString = connectionString.Insert(startIndex, connectionTimeoutString);
                }
                else
                {
                    // Example: "Server=s;Database=d" with a timeout of "15" becomes
                    // "Server=s;Database=d;Connect Timeout=15".
                    connectionString = connectionString + ";Connect Timeout=" + connectionTimeoutString;
                }

                Logger.Log(Level.Info, "Altering connection timeout value in Connection String to {0} seconds", new object[1]
                {
                (object) connectionTimeoutString
                });
                // TryParse leaves result false when the setting is missing or not a valid boolean.
                bool.TryParse(ConfigurationManager.AppSettings["LogAllServerTransactions"], out var result);
                ServerUpdateManager.LogAllServerTransactions = result;
                Logger.Log(Level.Info, "LogAllServerTransactions = {0}", result);
                ServerUpdateManager.LoginUserName = mLoginView.loginViewModel.CommonLoginHelper.Settings.UserName;
                RemoteDataAccessManager.DBConnectionString = connectionString;
                // If this test throws, the employee ID and command timeout below are not applied
                // and one of the catch blocks reports the failure.
                RemoteDataAccessManager.TestSQLConnection();
                RemoteDataAccessManager.LoggedInEmployeeID = userIdentity.EmployeeID;
                RemoteDataAccessManager.TestSQLConnectionIntermittently = true;
                // A missing or non-numeric setting leaves result2 at 0, which is logged and passed
                // on unchanged.
                int.TryParse(ConfigurationManager.AppSettings["SQLCommandTimeoutSeconds"], out var result2);
                Logger.Log(Level.Info, "Using SQL command timeout {0} seconds", new object[1] { result2 });
                RemoteDataAccessManager.CommandTimeoutSeconds = result2;
            }
            catch (CCS_SQLConnectionException ex)
            {
                string errorMessage;
                // Only the first SQL error is examined: number 4060 selects the
                // cannot-open-database message, and any other number selects the general
                // connection-failure message.
                SqlException sqlException = ex.InnerException as SqlException;
                if (sqlException.Errors[0].Number == 4060)
                    errorMessage = DialogResources.Login_CannotOpenDB;
                else
                    errorMessage = DialogResources.Login_DBConnectionFailed;

                Dispatcher.CurrentDispatcher.BeginInvoke(new MethodInvoker(() => ShowStatus(errorMessage, true)));
                Logger.Log(Level.Error, "{0} {1}", new[]
                {
                    (object)sqlException.Message,
                    (object)sqlException.StackTrace
                });
                // Re-enables the login controls so the user can retry after the database error.
                mLoginView.loginViewModel.UpdateLoginAllowed(true);
                return tcs.Task;
            }
            catch (Exception ex)
            {
                // Any other exception from the database setup gets a generic failure message and a
                // log entry with message and stack trace.
                Dispatcher.CurrentDispatcher.BeginInvoke(new MethodInvoker(() => ShowStatus(DialogResources.Login_UnknownFailure, true)));
                Logger.Log(Level.Error, "{0} {1}", new object[2]
                {
                    ex.Message,
                    ex.StackTrace
                });
                mLoginView.loginViewModel.UpdateLoginAllowed(true);
                return tcs.Task;
            }

            // Reached only when database setup succeeded, so the dialog closes as OK.
            Dispatcher.CurrentDispatcher.BeginInvoke(new MethodInvoker(() => ShowStatus(Strings.LaunchingUI, false)));

            // Setting DialogResult on a modally shown form closes it and returns OK to the caller.
            DialogResult = DialogResult.OK;
            return tcs.Task;
        }

        /// <summary>
        /// Licensing is updated from the current identity's license info before the scheduling
        /// server connection starts; ConnectToSchedulingServer is called without awaiting its task.
        /// </summary>
        private Task PostLoginTasks(LoginHelper loginHelper)
        {
            var tcs = new TaskCompletionSource<object>();

            ShowStatus(Strings.UpdatingLicense, false);

            ServerUpdateManager.UpdateLicensing(Authentication.Instance.CurrentIdentity.LicenseInfo);

            ConnectToSchedulingServer();

            return tcs.Task;
        }

        /// <summary>
        /// Disposes designer-created components, if any, before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: panel1 fills the form with a single-line border and holds elementHost1, which
        /// fills the panel; the form itself is borderless, scales by DPI and grows or shrinks with
        /// its content but never below 463 by 326.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(LoginForm));
            this.elementHost1 = new ElementHost();
            this.panel1 = new Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // elementHost1
            //
            this.elementHost1.AutoSize = true;
            this.elementHost1.Dock = DockStyle.Fill;
            this.elementHost1.Location = new Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new Size(461, 324);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = null;
            //
            // panel1
            //
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panel1.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.elementHost1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(463, 326);
            this.panel1.TabIndex = 1;
            //
            // LoginForm
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.FromArgb(21, 50, 95);
            this.ClientSize = new Size(463, 326);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9F);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MinimumSize = new Size(463, 326);
            this.Name = "LoginForm";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "WFS Client";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
