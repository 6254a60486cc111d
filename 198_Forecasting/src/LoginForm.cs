namespace Forecasting
{
    using System;
    using System.Globalization;
    using System.Windows.Forms;

    using jaltaRen.BAL.Settings;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.Login;


    /// <summary>
    /// LoginForm form
    /// </summary>
    public partial class LoginForm : Form
    {
        /// <summary>
        /// The settings for the Login form
        /// </summary>
        private readonly PersistedLoginSettings mSettings;

        /// <summary>
        /// For Login form resources.
        /// </summary>
        private readonly System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));

        /// <summary>
        /// Background login (async)
        /// </summary>
        private readonly BackgroundLogin _mBackgroundLogin;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginForm" /> class.
        /// </summary>
        /// <param name="aSettings">The settings</param>
        public LoginForm(PersistedLoginSettings aSettings)
        {
            // The culture is set before InitializeComponent, so the designer resources load in the
            // last login culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(Client.LastLoginCulture);
            InitializeComponent();

            this.mSettings = aSettings;
            _mBackgroundLogin = new BackgroundLogin();
            // Subscribe before any RunAsync call so that no completion can be missed.
            _mBackgroundLogin.LoginCompleted += this.OnLoginCompleted;
            this.mEnterpriseAddressTextBox.Text = this.mSettings.EnterpriseAddress;
            this.mUserNameTextBox.Text = this.mSettings.UserName;
            this.mPasswordTextBox.Text = this.mSettings.Password;
        }

        /// <summary>
        /// Called when login click.
        /// </summary>
        /// <param name="aSender">The sender.</param>
        /// <param name="aArgs">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnLoginClick(object aSender, EventArgs aArgs)
        {
            this.Connect();
        }

        /// <summary>
        /// Called when login has completed.
        /// </summary>
        private void OnLoginCompleted(LoginHelper aHelper)
        {
            // Inputs are re-enabled on both outcomes, so a failed login leaves the form ready for
            // another try.
            this.ShowConnecting(false);
            if (aHelper.LoginStatus == jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus.Success)
            {
                PersistedLoginSettings.SaveCurrentCulture();
                // The login form is hidden while the main form runs modally. Closing it after
                // ShowDialog returns ends the session with the main window.
                this.Visible = false;
                using (var mainForm = new MainForm())
                {
                    mainForm.ShowDialog();
                }

                this.Close();
            }
            else
            {
                // Any status other than Ok logs out and reports the failure against this form.
                aHelper.LogoutAndShowFailureMessage(this);
            }
        }

        /// <summary>
        /// Shows the connecting.
        /// </summary>
        /// <param name="aIsConnecting">if set to <c>true</c> [a is connecting].</param>
        private void ShowConnecting(bool aIsConnecting)
        {
            this.mProgressBar.Style = aIsConnecting ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;

            // Turn on device busy cursor
            Application.UseWaitCursor = aIsConnecting;

            // Only the address box and the button are locked. The user name and password boxes
            // stay editable while connecting.
            this.mEnterpriseAddressTextBox.Enabled = !aIsConnecting;
            this.mLoginButton.Enabled = !aIsConnecting;
        }

        /// <summary>
        /// Called when the form is shown
        /// </summary>
        private void OnShown(object aSender, EventArgs aArgs)
        {
            // This connects automatically when all three fields arrive prefilled from saved
            // settings or the command line. Otherwise the form waits for the user.
            if (this.ValidateProperties())
            {
                this.Connect();
            }
        }

        /// <summary>
        /// Updates from UI, validates, connects to server.
        /// </summary>
        private void Connect()
        {
            if (this.ValidateProperties())
            {
                // The UI values are copied into the settings before the helper is created, because
                // the helper is given this same settings object.
                this.mSettings.EnterpriseAddress = this.mEnterpriseAddressTextBox.Text;
                this.mSettings.UserName = this.mUserNameTextBox.Text;
                this.mSettings.Password = this.mPasswordTextBox.Text;

                this.ShowConnecting(true);
                _mBackgroundLogin.RunAsync(this.CreateLoginHelper());
            }
            else
            {
                MessageBox.Show(this.resources.GetString("mConnectWarning"));
            }
        }

        /// <summary>
        /// Validates the properties.
        /// </summary>
        /// <returns><c>true</c> if the properties are valid, otherwise <c>false</c></returns>
        private bool ValidateProperties()
        {
            // Whitespace-only text counts as empty for all three fields.
            return !string.IsNullOrWhiteSpace(this.mEnterpriseAddressTextBox.Text)
                   && !string.IsNullOrWhiteSpace(this.mUserNameTextBox.Text) && !string.IsNullOrWhiteSpace(this.mPasswordTextBox.Text);
        }

        /// <summary>
        /// Creates the login helper.
        /// </summary>
        /// <returns>Login helper</returns>
        private LoginHelper CreateLoginHelper()
        {
            LoginHelper loginHelper = new LoginHelper("Forecasting")
                                          {
                                              Settings = this.mSettings,
                                              RegisterForRemoteEvents =
                                                  true
                                          };
            // Settings are saved and the client context configured only after a successful login,
            // never on failure.
            loginHelper.SuccessfulLogin += helper =>
                {
                    // when we login the CurrentUICUlture resets to En-us, so resetting it to globalize the app
                    var lastUsedCulture = Client.LastLoginCulture;
                    // An empty stored culture leaves the current UI culture unchanged.
                    if (!string.IsNullOrEmpty(lastUsedCulture))
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(lastUsedCulture);
                    }

                    // Update and save the settings after a successful login
                    helper.Settings.Save(this);
                    ClientContext.Configure(helper.Settings.EnterpriseAddress, null);
                };

            return loginHelper;
        }
    }
}
