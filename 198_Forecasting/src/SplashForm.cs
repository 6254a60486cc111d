namespace Forecasting
{
    using System;
    using System.Resources;
    using System.Threading;
    using System.Windows.Controls;
    using System.Windows.Forms;
    using System.Windows.Forms.Integration;

    using jaltaRen.BAL.Settings;
    using jaltaRen.CustomControls;
    using jaltaRen.CustomControls.CommonLogin;
    using jaltaRen.CustomControls.CommonLogin.LoginHelpers;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Configuration.BusinessObjects.Login;

    using GalaSoft.MvvmLight.Threading;


    /// <summary>
    /// SplashForm form
    /// </summary>
    public partial class SplashForm : DraggableForm
    {
        /// <summary>
        /// SplashForm sync context
        /// </summary>
        private SynchronizationContext mContext;

        /// <summary>
        /// The login view
        /// </summary>
        private readonly LoginView mLoginView;

        /// <summary>
        /// Initializes a new instance of the <see cref="SplashForm" /> class.
        /// </summary>
        public SplashForm()
        {
            this.InitializeComponent();
            // This must run on the UI thread before LoginView is built, so the view model can
            // dispatch back to this thread.
            DispatcherHelper.Initialize();

            this.mContext = SynchronizationContext.Current;

            this.mLoginView = new LoginView();
            this.mLoginView.SetProperties(Properties.Resources.Forecasting, "Forecasting", null, "Forecasting", Properties.Resources.ForecastingIcon);
            // The WPF login view is hosted inside the Windows Forms window through the
            // ElementHost.
            this.elementHost1.Child = this.mLoginView;
            // Registering the view lets the borderless form be dragged by its content.
            this.AddControlForDragging(this.mLoginView);

            this.mLoginView.loginViewModel.LoginFinished   += OnLoginCompleted;
            this.mLoginView.loginViewModel.ExitApplication += OnLoginFormExitApplication;
            // This is set before any login starts, so the helper registers for remote events when
            // it logs in.
            this.mLoginView.loginViewModel.CommonLoginHelper.RegisterForRemoteEvents = true;
            this.mLoginView.loginViewModel.MinimizeApplication += OnLoginFormMinimizeApplication;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Shows the status message.
        /// </summary>
        /// <param name="statusMessage">The status message.</param>
        public void ShowStatusMessage(string statusMessage)
        {
            this.mLoginView.loginViewModel.StatusMessage = statusMessage;
            // DoEvents lets the status text paint before the main form is built and shown modally.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// on load event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Toggling TopMost brings the splash to the front once without keeping it above other
            // windows.
            this.TopMost = true;
            this.Focus();
            this.TopMost = false;
        }

        #region Event Handlers

        /// <summary>
        /// Called when the login form exits the Application.
        /// </summary>
        /// <param name="sender">The sender.</param>
        void OnLoginFormExitApplication(object sender)
        {
            // The handlers are detached so no later login events reach this form.
            this.mLoginView.loginViewModel.LoginFinished -= OnLoginCompleted;
            this.mLoginView.loginViewModel.ExitApplication -= OnLoginFormExitApplication;
            this.mLoginView.loginViewModel.MinimizeApplication -= OnLoginFormMinimizeApplication;

            // The application exits only when no login has succeeded. After a successful login,
            // the main form controls the lifetime.
            if (!this.mLoginView.loginViewModel.IsLoggedIn)
            {
                System.Windows.Forms.Application.Exit();
            }
        }

        /// <summary>
        /// Called when the form is minimized.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private void OnLoginFormMinimizeApplication(object sender)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Called when the login is completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="jaltaRen.CustomControls.CommonLogin.LoginHelpers.LoginEventArgs"/> instance containing the event data.</param>
        private void OnLoginCompleted(object sender, LoginEventArgs e)
        {
            LoginHelper loginHelper = e.LoginHelper;
            var loginStatus = loginHelper.LoginStatus;
            PersistedLoginSettings.Load();
            switch (loginStatus)
            {
                case jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus.Success:
                    this.OnLoginSuccessful(loginHelper);
                    break;

                // Any status other than Ok logs out and reports the failure against the splash
                // form.
                default:
                    loginHelper.LogoutAndShowFailureMessage(this);
                    break;
            }
        }

        /// <summary>
        /// Called when the login is successful.
        /// </summary>
        /// <param name="helper">The login helper.</param>
        private void OnLoginSuccessful(LoginHelper helper)
        {
            helper.Settings.Save(false);

            // when we login the CurrentUICUlture resets to En-us, so resetting it to globalize the app
            var lastUsedCulture = Client.LastLoginCulture;
            if (!string.IsNullOrEmpty(lastUsedCulture))
            {
                // The UI culture is restored before SaveCurrentCulture, so the restored culture is
                // the one persisted.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(lastUsedCulture);
            }
            PersistedLoginSettings.SaveCurrentCulture();
            try
            {
                this.ShowStatusMessage(Properties.Resources.LaunchingUI);
                // The splash is hidden while the main form runs modally. It closes once ShowDialog
                // returns.
                this.Visible = false;
                using (MainForm mainForm = new MainForm())
                {
                    mainForm.ShowDialog();
                }

                this.Close();
            }            
            catch (Exception exp)
            {
                // A launch failure is logged and rethrown, and the finally block still closes the
                // splash.
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.Error, "Error launching MainTask - {0}", exp);
                throw;
            }
            finally
            {
                this.Close();
            }
        }

        #endregion
    }
}
