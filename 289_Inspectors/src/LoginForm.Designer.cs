using jaltaRen.Configuration.BusinessObjects.Login;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace Inspectors
{
    /// <summary>
    /// Login Form.
    /// </summary>
    partial class LoginForm
    {
        private readonly PersistedLoginSettings mSettings;
        private readonly BackgroundLogin mBackgroundLogin;
        private System.ComponentModel.IContainer components = null;
        private TextBox mEnterpriseAddressTextBox;
        private Button mLoginButton;
        private TableLayoutPanel mTableLayoutPanel;
        private TextBox mUserNameTextBox;
        private TextBox mPasswordTextBox;
        private Label mPasswordLabel;
        private Label mEnterpriseAddressLabel;
        private Label mUserNameLabel;
        private ProgressBar mProgressBar;
        private readonly ComponentResourceManager resources = new ComponentResourceManager(typeof(LoginForm));

        /// <summary>
        /// Creates a new instance of <seealso cref="LoginForm"/>.
        /// </summary>
        /// <param name="aSettings">The persisted login settings for this form to read from</param>
        public LoginForm(PersistedLoginSettings aSettings)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(jaltaRen.BAL.Settings.Client.LastLoginCulture);
            InitializeComponent();
            mSettings = aSettings;
            mBackgroundLogin = new BackgroundLogin();
            mBackgroundLogin.LoginCompleted += OnLoginCompleted;
            mEnterpriseAddressTextBox.Text = mSettings.EnterpriseAddress;
            mUserNameTextBox.Text = mSettings.UserName;
            mPasswordTextBox.Text = mSettings.Password;
        }

        /// <summary>
        /// On clicking the <seealso cref="mLoginButton"/>,
        /// attempts connection to the enterprise.
        /// </summary>
        private void OnLoginClick(object aSender, EventArgs aArgs)
        {
            Connect();
        }

        private void OnLoginCompleted(LoginHelper aHelper)
        {
            ShowConnecting(false);

            if (aHelper.LoginStatus == jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus.Success)
            {
                PersistedLoginSettings.SaveCurrentCulture();
                Visible = false;
                using (MainForm mainForm = new MainForm(true))
                {
                    mainForm.ShowDialog();
                }

                Close();
            }
            else
            {
                aHelper.LogoutAndShowFailureMessage(this);
            }
        }

        /// <summary>
        /// Enable/Disable controls and the <seealso cref="mProgressBar"/> during connection to the enterprise.
        /// </summary>
        /// <param name="aIsConnecting"></param>
        private void ShowConnecting(bool aIsConnecting)
        {
            mProgressBar.Style = aIsConnecting ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
            Application.UseWaitCursor = aIsConnecting;
            mTableLayoutPanel.Enabled = !aIsConnecting;
            mLoginButton.Enabled = !aIsConnecting;
        }

        /// <summary>
        /// On display of the user-interface, attempt connection to the enterprise.
        /// </summary>
        private void OnShown(object aSender, EventArgs aArgs)
        {
            if (ValidateProperties())
            {
                Connect();
            }
        }

        /// <summary>
        /// Attempt login or display message box with validation issues.
        /// </summary>
        private void Connect()
        {
            if (ValidateProperties())
            {
                mSettings.EnterpriseAddress = mEnterpriseAddressTextBox.Text;
                mSettings.UserName = mUserNameTextBox.Text;
                mSettings.Password = mPasswordTextBox.Text;
                ShowConnecting(true);
                mBackgroundLogin.RunAsync(CreateLoginHelper());
            }
            else
            {
                MessageBox.Show(resources.GetString("mConnectWarning"));
            }
        }

        /// <summary>
        /// Validate user-interface properties.
        /// </summary>
        /// <returns>true - All valid; false - Some invalid</returns>
        private bool ValidateProperties()
        {
            return (!string.IsNullOrWhiteSpace(mEnterpriseAddressTextBox.Text) &&
                !string.IsNullOrWhiteSpace(mUserNameTextBox.Text) &&
                !string.IsNullOrWhiteSpace(mPasswordTextBox.Text));
        }

        /// <summary>
        /// Create a login helper to use for the login
        /// </summary>
        private LoginHelper CreateLoginHelper()
        {
            LoginHelper helper = new LoginHelper("DataInspectors")
            {
                Settings = mSettings,
                RegisterForRemoteEvents = true
            };
            helper.SuccessfulLogin += (LoginHelper loggedInHelper) =>
            {
                string cultureString = jaltaRen.BAL.Settings.Client.LastLoginCulture;
                if (!string.IsNullOrEmpty(cultureString))
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureString);
                }
                loggedInHelper.Settings.Save(this);
            };
            return helper;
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LoginForm));
            this.mEnterpriseAddressTextBox = new TextBox();
            this.mLoginButton = new Button();
            this.mTableLayoutPanel = new TableLayoutPanel();
            this.mPasswordLabel = new Label();
            this.mEnterpriseAddressLabel = new Label();
            this.mUserNameTextBox = new TextBox();
            this.mPasswordTextBox = new TextBox();
            this.mUserNameLabel = new Label();
            this.mProgressBar = new ProgressBar();
            this.mTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mEnterpriseAddressTextBox
            // 
            resources.ApplyResources(this.mEnterpriseAddressTextBox, "mEnterpriseAddressTextBox");
            this.mEnterpriseAddressTextBox.Name = "mEnterpriseAddressTextBox";
            // 
            // mLoginButton
            // 
            resources.ApplyResources(this.mLoginButton, "mLoginButton");
            this.mLoginButton.Name = "mLoginButton";
            this.mLoginButton.UseVisualStyleBackColor = true;
            this.mLoginButton.Click += new EventHandler(OnLoginClick);
            // 
            // mTableLayoutPanel
            // 
            resources.ApplyResources(this.mTableLayoutPanel, "mTableLayoutPanel");
            this.mTableLayoutPanel.Controls.Add(this.mPasswordLabel, 0, 2);
            this.mTableLayoutPanel.Controls.Add(this.mEnterpriseAddressLabel, 0, 0);
            this.mTableLayoutPanel.Controls.Add(this.mEnterpriseAddressTextBox, 1, 0);
            this.mTableLayoutPanel.Controls.Add(this.mUserNameTextBox, 1, 1);
            this.mTableLayoutPanel.Controls.Add(this.mPasswordTextBox, 1, 2);
            this.mTableLayoutPanel.Controls.Add(this.mUserNameLabel, 0, 1);
            this.mTableLayoutPanel.Name = "mTableLayoutPanel";
            // 
            // mPasswordLabel
            // 
            resources.ApplyResources(this.mPasswordLabel, "mPasswordLabel");
            this.mPasswordLabel.Name = "mPasswordLabel";
            // 
            // mEnterpriseAddressLabel
            // 
            resources.ApplyResources(this.mEnterpriseAddressLabel, "mEnterpriseAddressLabel");
            this.mEnterpriseAddressLabel.Name = "mEnterpriseAddressLabel";
            // 
            // mUserNameTextBox
            // 
            resources.ApplyResources(this.mUserNameTextBox, "mUserNameTextBox");
            this.mUserNameTextBox.Name = "mUserNameTextBox";
            // 
            // mPasswordTextBox
            // 
            resources.ApplyResources(this.mPasswordTextBox, "mPasswordTextBox");
            this.mPasswordTextBox.Name = "mPasswordTextBox";
            this.mPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // mUserNameLabel
            // 
            resources.ApplyResources(this.mUserNameLabel, "mUserNameLabel");
            this.mUserNameLabel.Name = "mUserNameLabel";
            // 
            // mProgressBar
            // 
            resources.ApplyResources(this.mProgressBar, "mProgressBar");
            this.mProgressBar.Name = "mProgressBar";
            // 
            // LoginForm
            // 
            this.AcceptButton = this.mLoginButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mProgressBar);
            this.Controls.Add(this.mTableLayoutPanel);
            this.Controls.Add(this.mLoginButton);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.Shown += new EventHandler(OnShown);
            this.mTableLayoutPanel.ResumeLayout(false);
            this.mTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
