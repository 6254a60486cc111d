/*
 * Hosts a WPF login view inside an ElementHost on a borderless, draggable form and reacts to the
 * view model's finish, exit and minimize events. After a successful login it saves the settings
 * and UI culture. It then hides itself, shows MainForm modally, and closes when that dialog
 * returns. A failed login logs out and shows a failure message instead. Exit ends the application
 * only when no user is logged in.
 */
using GalaSoft.MvvmLight.Threading;
using jaltaRen.Configuration.BusinessObjects.Login;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.CustomControls;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Threading;
using System.Windows.Forms;

namespace Inspectors
{
    /// <summary>
    /// Splash form.
    /// </summary>
    public partial class SplashForm : DraggableForm
    {
        private SynchronizationContext mContext;
        private readonly jaltaRen.CustomControls.CommonLogin.LoginView mLoginView;

        /// <summary>
        /// Creates a new instance of <seealso cref="SplashForm"/>.
        /// </summary>
        public SplashForm()
        {
            InitializeComponent();
            // This captures the UI thread's dispatcher for MVVM Light before the view model is
            // created, so the view model can marshal work back to the UI thread.
            DispatcherHelper.Initialize();
            mContext = SynchronizationContext.Current;

            mLoginView = new jaltaRen.CustomControls.CommonLogin.LoginView();
            mLoginView.SetProperties(Inspectors.Properties.Resources.Inspectors,
                                     "Inspectors",
                                     null,
                                     "DataInspectors",
                                     Inspectors.Properties.Resources.InspectorsIcon);

            // Assigning the child places the WPF view inside the form; until then the host is
            // empty.
            this.elementHost1.Child = this.mLoginView;
            // This lets the user move the borderless form by dragging the hosted view.
            base.AddControlForDragging(mLoginView);
            mLoginView.loginViewModel.LoginFinished += this.OnLoginCompleted;
            mLoginView.loginViewModel.ExitApplication += this.OnLoginFormExitApplication;
            // Remote-event registration is set before any login starts, so it applies to the login
            // the view performs.
            mLoginView.loginViewModel.CommonLoginHelper.RegisterForRemoteEvents = true;
            mLoginView.loginViewModel.MinimizeApplication += this.OnLoginFormMinimizeApplication;
            
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        public void ShowStatusMessage(string statusMessage)
        {
            // DoEvents processes pending messages, so the new status text repaints even when the
            // UI thread is about to block, as in OnLoginSuccessful before ShowDialog.
            mLoginView.loginViewModel.StatusMessage = statusMessage;
            Application.DoEvents();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Force pull to foreground
            this.TopMost = true;
            this.Focus();
            this.TopMost = false;
        }

        /// <summary>
        /// Exit event handler
        /// </summary>
        /// <param name="sender"></param>
        private void OnLoginFormExitApplication(object sender)
        {
            // After all three handlers are detached, later events from the view model are ignored.
            mLoginView.loginViewModel.LoginFinished -= this.OnLoginCompleted;
            mLoginView.loginViewModel.ExitApplication -= this.OnLoginFormExitApplication;
            mLoginView.loginViewModel.MinimizeApplication -= this.OnLoginFormMinimizeApplication; 
            // When a user is already logged in, the process is left running so the main-window
            // flow can continue.
            if (!mLoginView.loginViewModel.IsLoggedIn)
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Minimize event handler
        /// </summary>
        /// <param name="sender"></param>
        private void OnLoginFormMinimizeApplication(object sender)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void OnLoginCompleted(object sender, jaltaRen.CustomControls.CommonLogin.LoginHelpers.LoginEventArgs e)
        {
            jaltaRen.Configuration.BusinessObjects.Login.LoginHelper loginHelper = e.LoginHelper;
            LoginStatus loginStatus = loginHelper.LoginStatus;
            PersistedLoginSettings.Load();
            if (loginStatus == LoginStatus.Success)
            {
                OnLoginSuccessful(loginHelper);
            }
            else
            {
                // On any non-success status, the helper logs out and shows the failure message,
                // with this form as owner.
                loginHelper.LogoutAndShowFailureMessage(this);
            }
        }

        private void OnLoginSuccessful(LoginHelper helper)
        {
            helper.Settings.Save(false);
            // The UI culture is applied only when a culture was recorded, and the current culture
            // is then persisted.
            string cultureString = jaltaRen.BAL.Settings.Client.LastLoginCulture;
            if (!string.IsNullOrEmpty(cultureString))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(cultureString);
            }
            PersistedLoginSettings.SaveCurrentCulture();

            try
            {
                this.ShowStatusMessage(Inspectors.Properties.Resources.LaunchingUI);
                // The splash form is hidden while the modal MainForm runs, and closing it
                // afterwards ends the Application.Run loop in EntryPoint.
                this.Visible = false;
                using (MainForm mainForm = new MainForm(true))
                {
                    mainForm.ShowDialog();
                }
                this.Close();
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown, and the finally block still closes the splash
                // form.
                Logger.Log(Level.Error, "Error launching MainTask - {0}", ex);
                throw;
            }
            finally
            {
                this.Close();
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    } // of class SplashForm
} // of namespace Inspectors
