/*
 * Borderless start-up window that hosts a WPF LoginView inside an ElementHost and drives the steps
 * after sign-in. When the view model reports a successful login, the form saves the login
 * settings, loads the plugins with the user's credentials, applies the last UI culture,
 * initializes the client App with the captured synchronization context, starts the "MainTask"
 * navigation task, and then closes itself. A failed login is handed back to the login helper to
 * log out and report. If the view asks to exit before a login has succeeded, the form unhooks its
 * handlers and ends the application.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using jaltaRen.Application.Data;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects.Login;
using jaltaRen.CustomControls.CommonLogin;
using jaltaRen.CustomControls.CommonLogin.LoginHelpers;
using jaltaRen.Extensions.PluginFramework;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.CustomControls;
using jaltaRen.WinForm_Applications.ClientShell.Properties;
using GalaSoft.MvvmLight.Threading;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.CallControl.Toolkit.Proserv;
using Microsoft.ApplicationBlocks.UIProcess;

namespace jaltaRen.WinForm_Applications.ClientShell
{
    using Common = jaltaRen.BAL.Settings.Common;
    using Client = jaltaRen.BAL.Settings.Client;

    /// <summary>
    /// Summary description for SplashForm.
    /// </summary>
    public class SplashForm : DraggableForm
    {
        /// <summary>
        /// Captured in the constructor on the thread that builds the form and later handed to
        /// App.Initialize.
        /// </summary>
        private SynchronizationContext mContext;
        private readonly LoginView mLoginView;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Integration.ElementHost elementHost1;

        /// <summary>
        /// Startup Splash Form  
        /// </summary>
        public SplashForm()
        {
            InitializeComponent();

            // MVVM Light's DispatcherHelper is set up on this UI thread before the WPF login view
            // is created.
            DispatcherHelper.Initialize();
            mContext = SynchronizationContext.Current;

            var clientCredentials = AuthenticationUtil.GetClientCredentials();

            mLoginView = new LoginView();
            // The client id and secret come from AuthenticationUtil and are passed to the login
            // view with the application title and icon.
            mLoginView.SetProperties(Strings.AppTitle, clientCredentials.ClientId, clientCredentials.ClientSecret, "CCC", Properties.Resources.CCCIcon);

            elementHost1.Child = mLoginView;

            AddControlForDragging(mLoginView);
            // These three handlers are removed again in OnLoginFormExitApplication.
            mLoginView.loginViewModel.LoginFinished += OnLoginCompleted;
            mLoginView.loginViewModel.ExitApplication += OnLoginFormExitApplication;
            
            mLoginView.loginViewModel.CommonLoginHelper.RegisterForRemoteEvents = true;
            mLoginView.loginViewModel.MinimizeApplication += OnLoginFormMinimizeApplication;
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Set the status message.  Some Application will call this method
        /// </summary>
        /// <param name="statusMessage"></param>
        public void ShowStatusMessage(string statusMessage)
        {
            // DoEvents pumps pending messages so the new status text can repaint while the long
            // synchronous work in OnLoginSuccessful continues.
            mLoginView.loginViewModel.StatusMessage = statusMessage;
            System.Windows.Forms.Application.DoEvents();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Setting TopMost and then clearing it brings the form in front of other windows
            // without keeping it pinned above them.
            TopMost = true;
            Focus();
            TopMost = false;
        }

        private void OnLoginFormExitApplication(object sender)
        {
            mLoginView.loginViewModel.LoginFinished -= OnLoginCompleted;
            mLoginView.loginViewModel.ExitApplication -= OnLoginFormExitApplication;
            mLoginView.loginViewModel.MinimizeApplication -= OnLoginFormMinimizeApplication;
            // After a successful login the exit request only unhooks the handlers; the application
            // is ended only when no login has succeeded.
            if (!mLoginView.loginViewModel.IsLoggedIn)
            {
                System.Windows.Forms.Application.Exit();
            }
        }

        private void OnLoginFormMinimizeApplication(object sender)
        {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Success continues to plugin loading and UI launch; any other status logs out and shows
        /// the failure through the helper.
        /// </summary>
        private void OnLoginCompleted(object sender, LoginEventArgs e)
        {
            ShowStatusMessage(Strings.StatusMessageSynchronizingData);
            var helper = e.LoginHelper;
            LoginStatus loginStatus = helper.LoginStatus;
            var settings = PersistedLoginSettings.Load();
            if (loginStatus == LoginStatus.Success)
            {
                ShowStatusMessage(Strings.InitializingPlugins);
                OnLoginSuccessful(helper);
            }
            else
            {
                helper.LogoutAndShowFailureMessage(this);
            }
        }

        private void OnLoginSuccessful(LoginHelper helper)
        {

            helper.Settings.Save(false);

            var pluginSettings = ProservPluginSettings.Instance;
            // The plugins receive the user name, password, SSL choice and remember-credentials
            // flag from the login settings, with empty agent id and extension.
            pluginSettings.ProservUnifiedLoginData = new ProservUnifiedLoginData(false)
            {
                AgentID= string.Empty, EnterpriseIPAddress= Common.EnterpriseIPAddress, Extension= string.Empty, LoginAutomatically = false, Password = helper.Settings.Password, RemeberCredentials = helper.Settings.RememberCredentials,
                Username = helper.Settings.UserName,
                SSL = helper.Settings.UseSsl
            };
            pluginSettings.FromSpringboard = false;
            pluginSettings.Point = System.Drawing.Point.Empty;
            ProservPluginLoader.Instance.Load(ProservPluginLoader.Instance.GetPluginList(), pluginSettings);

            // The saved culture is applied to this thread before App.Initialize and the main task
            // start, so resources loaded afterwards on this thread use it.
            var lastCulture = Client.LastLoginCulture;
            if (!string.IsNullOrEmpty(lastCulture))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(lastCulture);
            }

            WinForm_Applications.ClientShell.Configuration.App.Initialize(mContext, helper.Settings.UseSsl);
            PersistedLoginSettings.SaveCurrentCulture();
            // The finally block closes the splash form whether the main task starts or throws; a
            // failure is logged and rethrown to the caller.
            try
            {
                ShowStatusMessage(Strings.LaunchingUI);
                // Starts the UIProcess navigation task "MainTask", whose ShellTask looks up its
                // task id by that name.
                UIPManager.StartNavigationTask("MainTask", new ShellTask("MainTask"));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error launching MainTask - {0}", ex);
                throw;
            }
            finally
            {
                Close();
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Do not try to change the code in this method for the form    
        /// resource file IDs so here.
        /// The resources will appear to work as expected but some will 
        /// fail when resolved at runtime
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.SteelBlue;
            this.panel1.Controls.Add(this.elementHost1);
            this.panel1.Name = "panel1";
            // 
            // elementHost1
            // 
            this.elementHost1.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.elementHost1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(50)))), ((int)(((byte)(95)))));
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = null;
            // 
            // SplashForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(50)))), ((int)(((byte)(95)))));
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container if it was created, then lets the base form release
            // its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
