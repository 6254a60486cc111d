/*
 * Runs a login screen as a view model: a token request to an authentication server comes first,
 * then a background security-service login, and the outcome goes to the host through events. The
 * interactive, automatic and CloudLink flows each build a parameter model and await
 * AuthenticateUser, which stores tokens on the shared login model and sets IsAuthenticated. Once
 * that holds, Login copies the model into the LoginHelper and hands it to BackgroundLogin. Its
 * LoginCompleted event leads to LoginSucceeded or LoginFailed, which persist settings or reset
 * state. Status text, colour and LoginAllowed move together through ShowStatusCommand.
 */
using jaltaRen.Configuration.BusinessObjects.Login;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.CustomControls.CommonLogin.LoginHelpers;
using jaltaRen.CustomControls.CommonLogin.Interfaces;
using jaltaRen.CustomControls.CommonLogin.Models;
using jaltaRen.CustomControls.CommonLogin.Services;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Media;
using GalaSoft.MvvmLight.Threading;
using jaltaRen.Framework.Common.WebClient;
using jaltaRen.CustomControls.Properties;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Common;

namespace jaltaRen.CustomControls.CommonLogin
{
    /// <summary>
    /// View model bound by the login view. Its properties use the MvvmLight Set helper, which
    /// stores the new value and raises PropertyChanged for the named property only when the value
    /// differs from the old one.
    /// </summary>
    public class LoginViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        // status message colours
        private const string StatusMessageWarningColour = "#F27321";
        private const string StatusMessageDefaultColour = "#FFFFFF";

        private string mAppDisplayName;
        private ImageSource mAppLogo;
        private string mAppSecurityConstant;
        /// <summary>
        /// Backing fields for the commands below. Each command property creates its RelayCommand on
        /// first read and returns that same instance afterwards.
        /// </summary>
        private RelayCommand<AuthServerTokensModel> mAuthenticateUserFailedCommand;
        /// <summary>
        /// Runs the security-service login. Its LoginCompleted event is subscribed in SetProperties
        /// and drives the final success or failure handling.
        /// </summary>
        private BackgroundLogin mBackgroundLogin;
        private RelayCommand<PasswordBox> mZENVAFENAuthLoginCommand;
        private RelayCommand mCloudLinkLoginCommand;
        private string mCloudLinkClientId;
        private string mClientId;
        private string mClientSecret;
        private string mCopyrightText;
        private RelayCommand mExitCommand;
        private RelayCommand mMinimizeCommand;
        /// <summary>
        /// IsAuthenticated means the authentication server returned a usable token. IsLoggedIn
        /// means the background security-service login reported Success. Both must be true before
        /// LoginSucceeded persists anything.
        /// </summary>
        private bool mIsAuthenticated;
        private bool mIsLoggedIn;
        /// <summary>
        /// Bound enable flag for login. CanExecuteLogin also requires that no background login is
        /// running.
        /// </summary>
        private bool mLoginAllowed;
        private string mLoginButtonText;
        private string mLaunchCloudLinkAuthButtonText;
        private RelayCommand<LoginFailureMessage> mLoginFailedCommand;
        private RelayCommand<LoginHelper> mLoginSuccessCommand;
        private Uri mLoginUri;
        private string mPasswordPlaceholderText;
        private RelayCommand<string> mSecurityRoleAccessDeniedCommand;
        private RelayCommand<StatusMessageModel> mShowStatusCommand;
        private string mStatusMessage;
        private string mStatusMessageColour;
        private string mUsername;
        private string mUsernamePlaceholderText;
        private string mChangePasswordUri;
        private string mChangePasswordMessage;
        private string mChangePasswordLink;

        /// <summary>
        /// Read from the LoginHelper in SetProperties and again in Initialize. It decides the
        /// Windows and CloudLink flags sent with every authentication request.
        /// </summary>
        private AuthenticationType mAuthenticationType;

        // init the LoginViewModel object
        public LoginViewModel(ILoginService loginService, ILoginModel loginModel, string appDisplayName, BackgroundLogin backgroundLogin, string clientId, string clientSecret, string appSecurityConstant, string cloudLinkClientId = "")
        {
            //Initialize all of the variables based on the passed in configuration
            SetProperties(loginService, clientId, clientSecret, appDisplayName, loginModel, backgroundLogin, appSecurityConstant,cloudLinkClientId);

            // Must run after SetProperties, because it reads PersistedSettings, which
            // SetProperties takes from the newly created LoginHelper.
            SetLoginPageTextValues();

            // Login starts enabled before any status message has been shown.
            UpdateLoginAllowed(true);

            // Keeps the persisted enterprise address in step with edits to the model's
            // EnterpriseIP. Only that property is copied. The settings are written out by
            // PersistedSettings.Save in LoginSucceeded.
            loginModel.PropertyChanged += (sender, args) =>
                                            {
                                                if (args.PropertyName == Property<ILoginModel>.Name(x => x.EnterpriseIP))
                                                {
                                                    PersistedSettings.EnterpriseAddress = loginModel.EnterpriseIP;
                                                }
                                            };
        }

        #region Bindable Properties

        public Uri LoginUri
        {
            get { return mLoginUri; }
            set { Set(() => LoginUri, ref mLoginUri, value); }
        }

        public bool IsAuthenticated
        {
            get { return mIsAuthenticated; }
            set { Set(() => IsAuthenticated, ref mIsAuthenticated, value); }
        }

        public bool LoginAllowed
        {
            get { return mLoginAllowed; }
            set { Set(() => LoginAllowed, ref mLoginAllowed, value); }
        }

        public bool IsLoggedIn
        {
            get { return mIsLoggedIn; }
            set { Set(() => IsLoggedIn, ref mIsLoggedIn, value); }
        }

        /// <summary>
        /// Settings taken from the LoginHelper. They supply the saved address, SSL flag, username,
        /// password and remember flag, and they receive updated values after a successful login.
        /// </summary>
        public PersistedLoginSettings PersistedSettings { get; set; }

        /// <summary>
        /// Concrete LoginModel cast from the constructor's ILoginModel. It carries the address, SSL
        /// flag, tokens, authenticated username and the last authentication server response between
        /// the login steps.
        /// </summary>
        public LoginModel CommonLoginModel { get; set; }

        /// <summary>
        /// Created by CreateLoginHelper. Login fills its settings and tokens before it is passed to
        /// the background login.
        /// </summary>
        public LoginHelper CommonLoginHelper { get; private set; }

        /// <summary>
        /// Concrete LoginService cast from the constructor argument. It performs the token request
        /// and the CloudLink cancel handling.
        /// </summary>
        public LoginService CommonLoginService { get; private set; }
        /// <summary>
        /// Text shown in the status bar. When it is set through UpdateStatus, its colour and
        /// LoginAllowed change with it.
        /// </summary>
        public string StatusMessage
        {
            get { return mStatusMessage; }
            set { Set(() => StatusMessage, ref mStatusMessage, value); }
        }

        public string StatusMessageColour
        {
            get { return mStatusMessageColour; }
            set { Set(() => StatusMessageColour, ref mStatusMessageColour, value); }
        }

        public string ClientSecret
        {
            get { return mClientSecret; }
            set { Set(() => ClientSecret, ref mClientSecret, value); }
        }

        public string ClientId
        {
            get { return mClientId; }
            set { Set(() => ClientId, ref mClientId, value); }
        }
        public string CloudLinkClientId
        {
            get { return mCloudLinkClientId; }
            set { Set(() => CloudLinkClientId, ref mCloudLinkClientId, value); }
        }

        public string AppDisplayName
        {
            get { return mAppDisplayName; }
            set { Set(() => AppDisplayName, ref mAppDisplayName, value); }
        }

        public string AppSecurityConstant
        {
            get { return mAppSecurityConstant; }
            set { Set(() => AppSecurityConstant, ref mAppSecurityConstant, value); }
        }

        public ImageSource AppLogo
        {
            get { return mAppLogo; }
            set { Set(() => AppLogo, ref mAppLogo, value); }
        }

        public string LoginButtonText
        {
            get { return mLoginButtonText; }
            set { Set(() => LoginButtonText, ref mLoginButtonText, value); }
        }

        /// <summary>
        /// Doubles as the CloudLink mode indicator. CloudLinkAuthLogin compares it with the
        /// localized cancel text to decide between starting and cancelling.
        /// </summary>
        public string LaunchCloudLinkAuthButtonText
        {
            get { return mLaunchCloudLinkAuthButtonText; }
            set { Set(() => LaunchCloudLinkAuthButtonText, ref mLaunchCloudLinkAuthButtonText, value); }
        }

        public string CopyrightText
        {
            get { return mCopyrightText; }
            set { Set(() => CopyrightText, ref mCopyrightText, value); }
        }

        public string PasswordPlaceholderText
        {
            get { return mPasswordPlaceholderText; }
            set { Set(() => PasswordPlaceholderText, ref mPasswordPlaceholderText, value); }
        }

        public string UsernamePlaceholderText
        {
            get { return mUsernamePlaceholderText; }
            set { Set(() => UsernamePlaceholderText, ref mUsernamePlaceholderText, value); }
        }

        /// <summary>
        /// Initialized from the saved username. The interactive login sends it as entered, and
        /// every request builds its service identifier from it.
        /// </summary>
        public string Username
        {
            get { return mUsername; }
            set { Set(() => Username, ref mUsername, value); }
        }

        /// <summary>
        /// Target of the change-password link. It is set only when an authentication failure
        /// reports MustChangePassword; otherwise it is cleared to null.
        /// </summary>
        public string ChangePasswordUri
        {
            get { return mChangePasswordUri; }
            set { Set(() => ChangePasswordUri, ref mChangePasswordUri, value); }
        }

        public string ChangePasswordMessage
        {
            get { return mChangePasswordMessage; }
            set { Set(() => ChangePasswordMessage, ref mChangePasswordMessage, value); }
        }

        public string ChangePasswordLink
        {
            get { return mChangePasswordLink; }
            set { Set(() => ChangePasswordLink, ref mChangePasswordLink, value); }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Status updates routed through this command change the message, its colour and
        /// LoginAllowed together.
        /// </summary>
        public RelayCommand<StatusMessageModel> ShowStatusCommand
        {
            get
            {
                return mShowStatusCommand ?? (mShowStatusCommand =
                        new RelayCommand<StatusMessageModel>(ShowStatus));
            }
        }

        /// <summary>
        /// Logs in with the username and the password read from the bound PasswordBox. It can run
        /// only while CanExecuteLogin holds.
        /// </summary>
        public RelayCommand<PasswordBox> ZENVAFENAuthLoginCommand
        {
            get
            {
                return mZENVAFENAuthLoginCommand ?? (mZENVAFENAuthLoginCommand =
                        new RelayCommand<PasswordBox>(
                            ZenvafenAuthLogin,
                            box =>
                                {
                                    return CanExecuteLogin();
                                }));
            }
        }

        /// <summary>
        /// Serves as both start and cancel of the CloudLink login, depending on the current button
        /// text.
        /// </summary>
        public RelayCommand CloudLinkLoginCommand
        {
            get
            {
                return mCloudLinkLoginCommand ?? (mCloudLinkLoginCommand =
                        new RelayCommand(CloudLinkAuthLogin));
            }
        }

        /// <summary>
        /// Executed on the UI thread by OnBackgroundLoginCompleted, and by the interactive logins
        /// when Login throws.
        /// </summary>
        public RelayCommand<LoginFailureMessage> LoginFailedCommand
        {
            get
            {
                return mLoginFailedCommand ?? (mLoginFailedCommand =
                        new RelayCommand<LoginFailureMessage>(LoginFailed));
            }
        }

        /// <summary>
        /// Runs when a token request does not authenticate the user, and from AuthenticateUser when
        /// the user must change a password.
        /// </summary>
        public RelayCommand<AuthServerTokensModel> AuthenticateUserFailedCommand
        {
            get
            {
                return mAuthenticateUserFailedCommand ?? (mAuthenticateUserFailedCommand =
                        new RelayCommand<AuthServerTokensModel>(AuthenticateUserFailed));
            }
        }

        public RelayCommand ExitCommand
        {
            get
            {
                return mExitCommand ?? (mExitCommand =
                        new RelayCommand(Exit));
            }
        }

        public RelayCommand MinimizeCommand
        {
            get
            {
                return mMinimizeCommand ?? (mMinimizeCommand =
                        new RelayCommand(Minimize));
            }
        }

        /// <summary>
        /// Executed by OnBackgroundLoginCompleted only for LoginStatus.Success.
        /// </summary>
        public RelayCommand<LoginHelper> LoginSuccessCommand
        {
            get
            {
                return mLoginSuccessCommand ?? (mLoginSuccessCommand =
                        new RelayCommand<LoginHelper>(LoginSucceeded));
            }
        }

        public RelayCommand<string> SecurityRoleAccessDeniedCommand
        {
            get
            {
                return mSecurityRoleAccessDeniedCommand ?? (mSecurityRoleAccessDeniedCommand =
                        new RelayCommand<string>(SecurityRoleAccessDenied));
            }
        }
        #endregion

        #region Delegates

        public delegate void UpdateLoginStatusHandler(object sender, string message);

        public delegate void ExitApplicationHandler(object sender);

        /// <summary>
        /// Used by both LoginFinished and LoginFailure. The args wrap the LoginHelper, which holds
        /// the settings and the login status.
        /// </summary>
        public delegate void LoginFinishedHandler(object sender, LoginEventArgs e);

        public delegate void MinimizeApplicationHandler(object sender);

        #endregion

        #region Events

        /// <summary>
        /// Exit application event raised when exit button is clicked,
        /// the event expects a handler in the parent app to handle closing the application
        /// </summary>
        public event ExitApplicationHandler ExitApplication;

        /// <summary>
        /// Login finished event
        /// </summary>
        public event LoginFinishedHandler LoginFinished;

        /// <summary>
        /// Login failure event
        /// </summary>
        public event LoginFinishedHandler LoginFailure;

        /// <summary>
        /// Minimize application event raised when minimize button is clicked,
        /// the event expects a handler in the parent app to handle minimizing the application
        /// </summary>
        public event MinimizeApplicationHandler MinimizeApplication;
        #endregion

        #region Init

        /// <summary>
        /// Initializes the users login information from the registry and attempts to log in using existing credentials
        /// </summary>
        public void Initialize()
        {
            // Assigns the backing fields directly, so no PropertyChanged is raised for these
            // resets.
            mStatusMessage = string.Empty;

            mChangePasswordLink = string.Empty;

            // Re-read here because it decides whether the automatic login below runs.
            mAuthenticationType = CommonLoginHelper.GetAuthenticationType();

            // ZENVAFENWeb, the employee portal and CloudLink authentication skip the automatic login
            if (mClientId != "ZENVAFENWeb" && mClientId != "EmployeePortal" && !mAuthenticationType.Equals(AuthenticationType.CloudLink))
            {
                // AttemptAutoLogin is async void, so Initialize returns as soon as it reaches its
                // first await.
                AttemptAutoLogin();
            }
        }

        /// <summary>
        /// On login, will try to do an automatic login using either Windows ID login, or the Saved Login settings for the user
        /// </summary>
        async void AttemptAutoLogin()
        {
            // if not persisting creds, and the current login is NOT an identity login, exit
            if (!PersistedSettings.RememberCredentials && !CommonLoginHelper.IsUsingIdentityLogin())
            {
                return;
            }
            // Both start empty. An empty username after the branches below means no automatic
            // login.
            var username = string.Empty;
            var password = string.Empty;

            // Identity login uses the current Windows user with an empty password, and only when
            // credentials are remembered; otherwise the saved username and password are used. With
            // identity login but RememberCredentials false, neither branch runs and the method
            // returns at the empty-username check.
            if (CommonLoginHelper.IsUsingIdentityLogin() && PersistedSettings.RememberCredentials)
            {
                try
                {
                    // If GetCurrentUser throws, the failure is logged at Info and username stays
                    // empty, which ends the attempt.
                    var userName = LoginHelper.GetCurrentUser();
                    if (userName != null)
                    {
                        username = userName;
                        Username = username;
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Info, "Login: Unable to obtain current Windows user's identity.  Message: {0}", 
                    new object[]{e.Message});
                }
            }
            else if (PersistedSettings.RememberCredentials)
            {
                username = PersistedSettings.UserName;
                password = PersistedSettings.Password;
            }

            if (string.IsNullOrEmpty(username))
            {
                return;
            }

            // Same request shape as the interactive login. ProductVersion is the file version of
            // the assembly that contains this class.
            AuthenticationCommandParametersModel parameters = new AuthenticationCommandParametersModel
            {
                UsernameParameter = username,
                PasswordParameter = password,
                WebClientUpload = new WebClientUpload(),
                ClientSecretParameter = mClientSecret,
                ClientIdParameter = mClientId,
                CloudLinkClientIdParameter  = mCloudLinkClientId,
                IsWindowsAuth = mAuthenticationType.Equals(AuthenticationType.Windows),
                IsCloudLinkAuth = mAuthenticationType.Equals(AuthenticationType.CloudLink),
                EnterpriseIp = CommonLoginModel.EnterpriseIP,
                UseSSL = CommonLoginModel.UseSSL,
                ProductVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion,
                Identifier = ServiceIdentifier.CreateUserServiceIdentifier(Username)
            };

            // Errors from the token request are logged and not rethrown. The outcome is judged
            // only by IsAuthenticated afterwards.
            try
            {
                await AuthenticateUser(parameters);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Unable to authenticate user. Error: {0}", new object[] { e.Message });
            }

            // On success the name is set on both the helper settings and the model, because Login
            // copies the model's AuthenticatedUserName back into the settings.
            if (IsAuthenticated)
            {
                CommonLoginHelper.Settings.UserName = Username;
                CommonLoginModel.AuthenticatedUserName = Username;
                try
                {
                    await Login();
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "Unable to login user. Error: {0}", new object[] { e.Message });
                }
            }
            else
            {
                // Shows the stored server response as an error and clears both remember flags.
                AuthenticateUserFailedCommand.Execute(CommonLoginModel.AuthServerResponse);
            }
        }

        /// <summary>
        /// Login is offered only while LoginAllowed is set and the background login reports that it
        /// is not running.
        /// </summary>
        bool CanExecuteLogin()
        {
            return !mBackgroundLogin.IsLoginRunning && LoginAllowed;
        }

        /// <summary>
        /// Creates a new login helper object using the given settings
        /// </summary>
        /// <param name="appID">The applications ID for Ignite links</param>
        static LoginHelper CreateLoginHelper(string appID)
        {
            // appID goes to the LoginHelper constructor, and the stored settings are loaded at the
            // same time.
            return new LoginHelper(appID)
            {
                Settings = PersistedLoginSettings.Load()
            };
        }

        #endregion

        #region Events Invokation
        /// <summary>
        /// Shows the security-role denial as an error, logs the username and the given message, and
        /// clears both login flags. Unlike LoginFailed, it leaves the remember flags untouched.
        /// </summary>
        void SecurityRoleAccessDenied(string message)
        {
            
            Logger.Log(this, Level.Info, "Login: User does not have sufficient security role privileges to access the app.  User: {0}", 
                new object[]{CommonLoginHelper.Settings.UserName});

            StatusMessageModel statusMessage = new StatusMessageModel
                                                {
                                                    HasError = true, 
                                                    Message = Properties.Resources.LoginViewAccessDeniedSecurityRole
                                                };

            ShowStatusCommand.Execute(statusMessage);

            Logger.Log(this, Level.Info, "Login: Failed security service login attempt for : {0}. Error: {1}", new object[] { CommonLoginHelper.Settings.UserName, message });

            IsLoggedIn = false;
            IsAuthenticated = false;
        }

        void ShowStatus(StatusMessageModel statusMessage)
        {
            UpdateStatus(statusMessage.Message, statusMessage.HasError);
        }

        /// <summary>
        /// Both the colour and LoginAllowed follow isError: an error re-enables login, while a
        /// progress message disables it. Example: HasError false with empty text sets the default
        /// colour and passes false to UpdateLoginAllowed, which disables login for ordinary display
        /// names.
        /// </summary>
        void UpdateStatus(string message, bool isError)
        {
            SetStatusMessageColour(isError);
            UpdateLoginAllowed(isError);

            StatusMessage = message;
        }
        #endregion

        #region Interface Methods

        /// <summary>
        /// Interactive username and password login. The first status update clears the previous
        /// message and disables login while the attempt runs; an error status later re-enables it.
        /// </summary>
        private async void ZenvafenAuthLogin(object parameter)
        {
            ShowStatusCommand.Execute(new StatusMessageModel { HasError = false, Message = string.Empty });
            string password = string.Empty;
            // The command passes the PasswordBox itself, so the password is read only here. A null
            // or non-PasswordBox parameter sends an empty password.
            PasswordBox passwordBox = parameter as PasswordBox;
            if (passwordBox != null)
            {
                password = passwordBox.Password;
            }

            AuthenticationCommandParametersModel parameters = new AuthenticationCommandParametersModel
            {
                UsernameParameter = Username,
                PasswordParameter = password,
                WebClientUpload = new WebClientUpload(),
                ClientSecretParameter = mClientSecret,
                ClientIdParameter = mClientId,
                CloudLinkClientIdParameter = mCloudLinkClientId,
                IsWindowsAuth = mAuthenticationType.Equals(AuthenticationType.Windows),
                IsCloudLinkAuth = mAuthenticationType.Equals(AuthenticationType.CloudLink),
                EnterpriseIp = CommonLoginModel.EnterpriseIP,
                UseSSL = CommonLoginModel.UseSSL,
                ProductVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion, 
                Identifier = ServiceIdentifier.CreateUserServiceIdentifier(Username)
            };

            // Exceptions from AuthenticateUser are swallowed here. A message containing 503
            // replaces the error text in the stored server response, which the failure path then
            // shows.
            try
            {
                ShowStatusCommand.Execute(new StatusMessageModel
                {
                    HasError = false,
                    Message = Properties.Resources.LoginViewAuthenticating
                });

                await AuthenticateUser(parameters);
            }
            catch (Exception e)
            {
                if (e.Message.Contains("503"))
                {
                    CommonLoginModel.AuthServerResponse.ResponseErrorMessage =
                        Properties.Resources.LoginViewAuthenticationServerUnavailable;
                }
            }

            // AuthenticateUser sets IsAuthenticated only when a token came back and no password
            // change blocks the login.
            if (IsAuthenticated)
            {
                Logger.Log(this, Level.Info, "Login: User: {0} has been authenticated. Proceeding with SecurityService login",
                            new object[]{Username});

                // The entered password is stored on the helper settings along with the name before
                // the security-service login starts.
                CommonLoginHelper.Settings.UserName = Username;
                CommonLoginModel.AuthenticatedUserName = Username;
                CommonLoginHelper.Settings.Password = password;

                ShowStatusCommand.Execute(new StatusMessageModel
                {
                    HasError = false,
                    Message = Properties.Resources.LoginViewLoggingIn
                });

                //Login user if user has been authenticated
                try
                {
                    // Awaiting Login covers only the start of PerformSecurityServiceLogin, which
                    // is async void. The security-service outcome arrives later through
                    // OnBackgroundLoginCompleted.
                    await Login();
                }
                catch (Exception e)
                {
                    LoginFailedCommand.Execute(new LoginFailureMessage(e.Message));
                }
            }
            else
            {
                AuthenticateUserFailedCommand.Execute(CommonLoginModel.AuthServerResponse);
            }
        }


        /// <summary>
        /// CloudLink login with an empty username and password. The same command either starts it
        /// or, while the button shows the cancel text set by AuthenticateUser, cancels it by
        /// flagging the service and stopping its TCP listener.
        /// </summary>
        private async void CloudLinkAuthLogin()
        {
            // Cancel sets LoginCancelled before stopping the listener. When the pending
            // AuthenticateUser call then returns without authentication, the first invocation
            // takes the LoginCancelled branch and shows no error.
            if (!string.IsNullOrEmpty(LaunchCloudLinkAuthButtonText) && LaunchCloudLinkAuthButtonText.Equals(Properties.Resources.LoginViewCancelLogin))
            {
                LaunchCloudLinkAuthButtonText = Properties.Resources.LoginViewLaunch;
                CommonLoginService.LoginCancelled = true;
                CommonLoginService.StopTcpListener();
                StatusMessage = Properties.Resources.CloudLinkAuthProvisioned;
                return;
            }

            // Username is still used for the service identifier, even though no username is sent.
            AuthenticationCommandParametersModel parameters = new AuthenticationCommandParametersModel
            {
                UsernameParameter = string.Empty,
                PasswordParameter = string.Empty,
                WebClientUpload = new WebClientUpload(),
                ClientSecretParameter = mClientSecret,
                ClientIdParameter = mClientId,
                CloudLinkClientIdParameter = mCloudLinkClientId,
                IsWindowsAuth = mAuthenticationType.Equals(AuthenticationType.Windows),
                IsCloudLinkAuth = mAuthenticationType.Equals(AuthenticationType.CloudLink),
                EnterpriseIp = CommonLoginModel.EnterpriseIP,
                UseSSL = CommonLoginModel.UseSSL,
                ProductVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion,
                Identifier = ServiceIdentifier.CreateUserServiceIdentifier(Username)
            };

            // This await has no try/catch here. AuthenticateUser itself catches failures of the
            // token request.
            await AuthenticateUser(parameters);

            if (IsAuthenticated)
            {
                Logger.Log(this, Level.Info, "Login: User: {0} has been authenticated. Proceeding with SecurityService login",
                            new object[] { Username });

                // CloudLink logins clear the saved name and password. The authenticated name comes
                // from the token response in AuthenticateUser.
                CommonLoginHelper.Settings.UserName = string.Empty;
                CommonLoginHelper.Settings.Password = string.Empty;
                CommonLoginService.LoginCancelled = false;

                ShowStatusCommand.Execute(new StatusMessageModel
                {
                    HasError = false,
                    Message = Properties.Resources.LoginViewLoggingIn
                });

                //Login user if user has been authenticated
                try
                {
                    await Login();
                }
                catch (Exception e)
                {
                    LoginFailedCommand.Execute(new LoginFailureMessage(e.Message));
                }
            }
            else if(CommonLoginService.LoginCancelled)
            {
                CommonLoginService.LoginCancelled = false;
            }
            else
            {
                AuthenticateUserFailedCommand.Execute(CommonLoginModel.AuthServerResponse);
            }
        }

        /// <summary>
        /// Copies the authenticated model state into the helper settings and tokens, then wraps the
        /// security-service login in a task. The task is started for every display name except the
        /// two special ones; for those it is returned without being started.
        /// </summary>
        public Task Login()
        {
            CommonLoginHelper.Settings.UserName = CommonLoginModel.AuthenticatedUserName;
            CommonLoginHelper.Settings.EnterpriseAddress = CommonLoginModel.EnterpriseIP;
            CommonLoginHelper.Settings.UseSsl = CommonLoginModel.UseSSL;
            CommonLoginHelper.Settings.RememberCredentials = CommonLoginModel.RememberCredentials;
            CommonLoginHelper.AuthenticationToken = CommonLoginModel.AuthenticationToken;
            CommonLoginHelper.RefreshToken = CommonLoginModel.RefreshToken;

            Logger.Log(this, Level.Info, "Login: Performing Security Service login for: {0}",
                        new object[]{CommonLoginModel.AuthenticatedUserName});

            // The caller's UI culture is captured here and applied on the task's thread by
            // PerformSecurityServiceLogin, so resource strings use the user's culture there.
            var culture = Thread.CurrentThread.CurrentUICulture;

            Task performLogin = new Task(() => PerformSecurityServiceLogin(CommonLoginHelper, culture));

            // ZENVAFENWeb and the employee portal do not start the security service login here
            if (AppDisplayName != "ZENVAFENWeb" && AppDisplayName != "Workforce Scheduling Employee Portal")
            {
                Logger.Log(this, Level.Info, "Login: Performing Security Service login for: {0}",
                                    new object[] { CommonLoginModel.AuthenticatedUserName });

                // Start queues the task to the current task scheduler. This method does not wait
                // for it.
                performLogin.Start();
            }

            return performLogin;
        }

        /// <summary>
        /// Resets both flags, shows the message as an error and turns RememberCredentials off on
        /// the model. The next successful login then persists credentials only if the user sets the
        /// flag again or identity login is used.
        /// </summary>
        void LoginFailed(LoginFailureMessage message)
        {
            Logger.Log(this, Level.Info, "Login: Failed security service login attempt for : {0}. Error: {1}", new object[] { CommonLoginHelper.Settings.UserName, message });
            IsLoggedIn = false;
            IsAuthenticated = false;

            ShowStatusCommand.Execute(new StatusMessageModel
                {
                    HasError = true,
                    Message = message.Message
                });

            CommonLoginModel.RememberCredentials = false;
            UpdateLoginAllowed(true);

            // The LoginFailure event needs the helper for its args, so failures without one only
            // update the view.
            if (message.Helper != null)
            {
                LoginEventArgs args = new LoginEventArgs(message.Helper);

                if (LoginFailure != null)
                {
                    LoginFailure(this, args);
                }
            }
        }

        /// <summary>
        /// IsLoggedIn follows the helper's status. Settings are persisted only when the token step
        /// also succeeded.
        /// </summary>
        void LoginSucceeded(LoginHelper helper)
        {
            IsLoggedIn = helper.LoginStatus == LoginStatus.Success;
            Logger.Log(this, Level.Info, "Login: Successful login for {0}", 
                new object[] { helper.Settings.UserName });

            if ((IsAuthenticated && IsLoggedIn))
            {
                // save creds if saveCred(Remember password) is checked or if loggingin with windows token
                if (CommonLoginModel.RememberCredentials || CommonLoginHelper.IsUsingIdentityLogin())
                {
                    // Writes the remembered name, address and SSL flag, then saves them.
                    // RememberCredentials is stored as true even for identity logins where the box
                    // was not checked.
                    PersistedSettings.RememberCredentials = true;
                    PersistedSettings.UserName = CommonLoginModel.AuthenticatedUserName;
                    PersistedSettings.EnterpriseAddress = CommonLoginModel.EnterpriseIP;
                    PersistedSettings.UseSsl = CommonLoginModel.UseSSL;

                    Logger.Log(this, Level.Info, "Login: Persisting registry values after successful login, RememberCreds set to {0} for user {1}",
                                new object[] { PersistedSettings.RememberCredentials, PersistedSettings.UserName });

                    PersistedSettings.Save(false);
                }
            }

            // Login stays disabled once the user is in.
            UpdateLoginAllowed(false);

            // LoginFinished is raised after persistence, so handlers see the saved settings.
            var loginEvent = new LoginEventArgs(helper);

            if (LoginFinished != null)
            {
                LoginFinished(this, loginEvent);
            }
        }

        /// <summary>
        /// Closing is left to the host through ExitApplication. With no subscriber, nothing
        /// happens.
        /// </summary>
        internal void Exit()
        {
            if (ExitApplication != null)
            {
                ExitApplication(this);
            }
        }

        /// <summary>
        /// Minimizing is left to the host through MinimizeApplication. With no subscriber, nothing
        /// happens.
        /// </summary>
        private void Minimize()
        {
            if (MinimizeApplication != null)
            {
                // fire minimized Event
                MinimizeApplication(this);
            }
        }

        /// <summary>
        /// Requests tokens from CommonLoginService and records the result on CommonLoginModel. A
        /// non-empty AuthenticationToken counts as success; unless a password change blocks it, the
        /// response and tokens are stored and IsAuthenticated becomes true. Without a token,
        /// IsAuthenticated is not changed here and only the response is stored for the caller's
        /// failure handling.
        /// </summary>
        public async Task AuthenticateUser(IAuthenticationCommandParametersModel parameters)
        {
            // Turning the CloudLink button into a cancel button here is what lets
            // CloudLinkAuthLogin cancel while this method awaits the server.
            if (parameters.IsCloudLinkAuth)
            {
                LaunchCloudLinkAuthButtonText = Properties.Resources.LoginViewCancelLogin;
            }
            
            ShowStatusCommand.Execute(new StatusMessageModel
            {
                HasError = false,
                Message = parameters.IsCloudLinkAuth ? string.Format(Properties.Resources.LoginViewAuthenticatingCloudLink) : Properties.Resources.LoginViewAuthenticating
            });

            // Starts from an empty model, so the catch blocks have an object to write the error or
            // the cleared tokens into.
            IAuthServerTokensModel authTokens = new AuthServerTokensModel();

            try
            {
                authTokens = await CommonLoginService.AuthenticateUser(parameters);
            }
            catch (WebException ex)
            {
                // A WebException whose message contains 503 appends the server-unavailable text.
                // The token stays unset, so the attempt counts as failed.
                if (ex.Message.Contains("503"))
                {
                    authTokens.ResponseErrorMessage += Properties.Resources.LoginViewAuthenticationServerUnavailable;
                }
            }
            catch (Exception e)
            {
                // Any other error is logged at Fatal, and the tokens and response code are
                // cleared, which also leads to the failure branch.
                Logger.Log(this, Level.Fatal,
                    "Login: Failed. Unable to contact authentication server. Error: {0}",
                    new object[] { e.Message });

                authTokens.AuthenticationToken = string.Empty;
                authTokens.RefreshToken = string.Empty;
                authTokens.ResponseCode = string.Empty;
            }
            // if AuthenticationToken is returned as empty, it means the user was not authenticated
            if (!string.IsNullOrEmpty(authTokens.AuthenticationToken))
            {
                // CloudLink requests send no username, so the name is taken from the token
                // response.
                if (CommonLoginModel.IsCloudLinkAuth)
                {
                    CommonLoginModel.AuthenticatedUserName = authTokens.Username;
                }
                
                // Ordinary display names update the model through the UI dispatcher and fail when
                // a password change is required. The second special name fails on that only when
                // GCPInstance is false. The remaining special name accepts any token.
                if (AppDisplayName != "ZENVAFENWeb" && AppDisplayName != "Workforce Scheduling Employee Portal")
                {
                    if (!authTokens.MustChangePassword)
                    {
                        // DispatcherHelper.RunAsync runs these assignments on the UI thread, where
                        // the view's bindings read the model and IsAuthenticated.
                        await DispatcherHelper.RunAsync(() =>
                        {
                            CommonLoginModel.AuthServerResponse = authTokens;

                            CommonLoginModel.AuthenticationToken = authTokens.AuthenticationToken;
                            CommonLoginModel.RefreshToken = authTokens.RefreshToken;
                            IsAuthenticated = true;
                        });
                    }
                    else
                    {
                        Logger.Log(this, Level.Warn, "Login: user must change default password.");
                        IsAuthenticated = false;
                        // The link uses https when UseSSL is true and http otherwise, followed by
                        // EnterpriseIP and the /authorizationserver path.
                        authTokens.ChangePasswordUri = $@"http{(CommonLoginModel.UseSSL ? "s" : string.Empty)}://{CommonLoginModel.EnterpriseIP}/authorizationserver";
                        // GCPInstance selects the admin message instead of the temporary-password
                        // message. Both end in a failed authentication.
                        if (jaltaRen.BAL.Settings.Common.GCPInstance)
                        {
                            authTokens.ResponseErrorMessage = Properties.Resources.LoginViewMustChangePassword;
                            Logger.Log(this, Level.Error, "_Admin user must change password through authorization server. Login failed.");
                        }
                        else
                        {
                            authTokens.ResponseErrorMessage = Properties.Resources.ChangeTemporaryPassword;
                            Logger.Log(this, Level.Error, "New user must change password through authorization server. Login failed.");
                        }

                        // Storing the response keeps the caller's later failure handling, which
                        // reads AuthServerResponse, on the same message and URI.
                        CommonLoginModel.AuthServerResponse = authTokens;
                        AuthenticateUserFailedCommand.Execute(authTokens);
                    }

                }
                else if ((AppDisplayName == "Workforce Scheduling Employee Portal"))
                {
                    if (authTokens.MustChangePassword && !jaltaRen.BAL.Settings.Common.GCPInstance)
                    {
                        Logger.Log(this, Level.Warn, "New user, must change password.");
                        IsAuthenticated = false;
                        authTokens.ChangePasswordUri = $@"http{(CommonLoginModel.UseSSL ? "s" : string.Empty)}://{CommonLoginModel.EnterpriseIP}/authorizationserver";
                        authTokens.ResponseErrorMessage = Properties.Resources.ChangeTemporaryPassword;

                        CommonLoginModel.AuthServerResponse = authTokens;
                        AuthenticateUserFailedCommand.Execute(authTokens);
                    }
                    else
                    {
                        CommonLoginModel.AuthServerResponse = authTokens;

                        CommonLoginModel.AuthenticationToken = authTokens.AuthenticationToken;
                        CommonLoginModel.RefreshToken = authTokens.RefreshToken;
                        IsAuthenticated = true;
                    }
                }
                else
                {
                    CommonLoginModel.AuthServerResponse = authTokens;

                    CommonLoginModel.AuthenticationToken = authTokens.AuthenticationToken;
                    CommonLoginModel.RefreshToken = authTokens.RefreshToken;
                    IsAuthenticated = true;
                }
            }
            else
            {
                // Failures store the response the same way: through the dispatcher for ordinary
                // display names, and directly for the two special ones.
                if (AppDisplayName != "ZENVAFENWeb" && AppDisplayName != "Workforce Scheduling Employee Portal")
                {
                    await DispatcherHelper.RunAsync(() =>
                    {
                        CommonLoginModel.AuthServerResponse = authTokens;
                    });
                }
                else
                {
                    CommonLoginModel.AuthServerResponse = authTokens;
                }
            }
        }

        /// <summary>
        /// Shows the server's error text and logs it with the username when one is set. It then
        /// resets both login flags and turns off remembered credentials on the model and in
        /// PersistedSettings.
        /// </summary>
        void AuthenticateUserFailed(AuthServerTokensModel authTokensResponse)
        {
            ShowStatusCommand.Execute(new StatusMessageModel
            {
                HasError = true,
                Message = authTokensResponse.ResponseErrorMessage
            });

            Logger.Log(this, Level.Info, "Login authentication attempt failed{0}. Error: {1}, ResponseCode: {2}, ResponseErrorMessage: {3}",
                        new object[]{!string.IsNullOrEmpty(CommonLoginHelper.Settings.UserName) ? " for " + CommonLoginHelper.Settings.UserName  : string.Empty, 
                                     StatusMessage, authTokensResponse.ResponseCode,
                                     authTokensResponse.ResponseErrorMessage});

            IsLoggedIn = false;
            IsAuthenticated = false;

            CommonLoginModel.RememberCredentials = false;
            // With PersistedSettings.RememberCredentials false, AttemptAutoLogin returns at once
            // unless identity login is in use.
            PersistedSettings.RememberCredentials = false;
            UpdateLoginAllowed(true);

            // user must change password, point the link at the password reset page
            if (authTokensResponse.MustChangePassword)
            {
                // Prefers the URI set by AuthenticateUser, and builds the same authorizationserver
                // address when the response carries none.
                ChangePasswordUri = authTokensResponse.ChangePasswordUri ??
                                    $@"http{(CommonLoginModel.UseSSL ? "s" : string.Empty)}://{CommonLoginModel.EnterpriseIP}/authorizationserver";
                ChangePasswordLink = Properties.Resources.LoginViewChangePasswordLink;
                
                Logger.Log(this, Level.Warn, "Must change password.");
            }
            else
            {
                // Without a password change, all three change-password values are cleared, so no
                // link remains from an earlier attempt.
                ChangePasswordMessage = string.Empty;
                ChangePasswordUri = null;
                ChangePasswordLink = string.Empty;
            }
        }

        /// <summary>
        /// Body of the task from Login. It disables login on the UI thread, applies the captured
        /// culture, shows the logging-in status and hands the helper to BackgroundLogin. culture
        /// must be a CultureInfo, since the cast throws otherwise.
        /// </summary>
        public async void PerformSecurityServiceLogin(LoginHelper loginHelper, object culture)
        {
            await DispatcherHelper.RunAsync(() => UpdateLoginAllowed(false));

            Thread.CurrentThread.CurrentUICulture = (CultureInfo)culture;

            Logger.Log(this, Level.Debug, "Login: Performing Security Service login for {0}", 
                new object[]{loginHelper.Settings.UserName});

            ShowStatusCommand.Execute(new StatusMessageModel
            {
                HasError = false,
                Message = Properties.Resources.LoginViewLoggingIn
            });

            // RunAsync is not awaited. The result comes back through the LoginCompleted event.
            mBackgroundLogin.RunAsync(loginHelper);
        }

        /// <summary>
        /// Translates the helper's LoginStatus into success or a localized failure message, and
        /// marshals the command to the UI thread with CheckBeginInvokeOnUI. When LoginFinished has
        /// no subscriber, nothing happens, including the failure handling.
        /// </summary>
        private void OnBackgroundLoginCompleted(LoginHelper helper)
        {
            if (LoginFinished != null)
            {
                switch (helper.LoginStatus)
                {
                    case LoginStatus.Success:
                        Logger.Log(this, Level.Debug, "Login: Successful Security Service login for user {0}",
                            new object[]{helper.Settings.UserName});

                        UpdateLoginAllowed(false);

                        DispatcherHelper.CheckBeginInvokeOnUI(() => LoginSuccessCommand.Execute(helper));
                        break;
                    case LoginStatus.InvalidCredentials:
                        Logger.Log(this, Level.Info, "Login: FAILED - Invalid Credentials for user {0}", 
                            new object[]{helper.Settings.UserName});

                        UpdateLoginAllowed(true);

                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                        LoginFailedCommand.Execute(new LoginFailureMessage(Properties.Resources.LoginViewInvalidCredentials)));
                        break;
                    // These three statuses share one message saying the configuration service is
                    // unavailable.
                    case LoginStatus.ServerUnavailable:
                    case LoginStatus.FailedUnknown:
                    case LoginStatus.AuthServerUnavailable:
                        Logger.Log(this, Level.Info, "Login: FAILED - Config Service/Security Service reports Failed Unknown or Server Unavailable during login attempt for user {0}",
                            new object[] { helper.Settings.UserName });

                        UpdateLoginAllowed(true);

                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                        LoginFailedCommand.Execute(new LoginFailureMessage(Properties.Resources.LoginViewConfigurationServiceUnavailable)));
                        break;
                    case LoginStatus.AccessDenied:
                        Logger.Log(this, Level.Info, "Login: FAILED, ConfigService  - Security Service returned access denied for user {0}",  new object[]{helper.Settings.UserName});

                        UpdateLoginAllowed(true);

                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            LoginFailedCommand.Execute(new LoginFailureMessage(Properties.Resources.LoginViewAccessDeniedSecurityRole)));

                        break;
                    case LoginStatus.SiteBasedSecurityRestricted:
                        Logger.Log(this, Level.Info, "Login: FAILED, ConfigService  - login to this app is not allowed while using site based security {0}",
                            new object[] { helper.Settings.UserName });

                        UpdateLoginAllowed(true);

                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            LoginFailedCommand.Execute(new LoginFailureMessage(Properties.Resources.SiteBasedSecurityLoginNotSupported)));

                        break;
                    case LoginStatus.SiteBasedAdminIgniteAccessDenied:
                        Logger.Log(this, Level.Info, "Login: FAILED, ConfigService  - login to Ignite by an Enterprise Administrator is not allowed while using site based security {0}",
                            new object[] { helper.Settings.UserName });

                        UpdateLoginAllowed(true);

                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            LoginFailedCommand.Execute(new LoginFailureMessage(Properties.Resources.SiteBasedSecurityAdminLoginNotSupported)));

                        break;
                    case LoginStatus.DesktopIgniteDenied:
                        Logger.Log(this, Level.Info, "Login: FAILED, ConfigService  - login to desktop Ignite in an Offboard environment is not allowed {0}",
                            new object[] { helper.Settings.UserName });

                        UpdateLoginAllowed(true);

                        // Only this case attaches the helper to the failure message, which makes
                        // LoginFailed raise LoginFailure.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            LoginFailedCommand.Execute(new LoginFailureMessage(Properties.Resources.LoginViewAccessDeniedSecurityRole, helper)));
                        break;
                    // Any status not listed above gets the generic security-service failure
                    // message.
                    default:
                        if (helper.LoginStatus != LoginStatus.Success)
                        {
                            Logger.Log(this, Level.Info, "Login: FAILED - Config Service - Unspecified failure to log in for user {0}", 
                                new object[] { helper.Settings.UserName });

                            UpdateLoginAllowed(true);

                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                            LoginFailedCommand.Execute(new LoginFailureMessage(Properties.Resources.LoginViewSecurityServiceLoginFailed)));
                        }
                        break;
                }
            }
        }

        #endregion

        void SetProperties(ILoginService loginService, string clientId, string clientSecret, string appDisplayName, ILoginModel loginModel, BackgroundLogin backgroundLogin, string appSecurityConstant, string cloudLinkClientId, System.Drawing.Image logo = null)
        {
            CommonLoginHelper = CreateLoginHelper(appSecurityConstant);
            PersistedSettings = CommonLoginHelper.Settings;

            CommonLoginService = loginService as LoginService;

            mClientId = clientId;
            mCloudLinkClientId = cloudLinkClientId;
            mClientSecret = clientSecret;
            mAppDisplayName = appDisplayName;
            mAppSecurityConstant = appSecurityConstant;
            CommonLoginModel = loginModel as LoginModel;
            mAuthenticationType = CommonLoginHelper.GetAuthenticationType();
            
            if (CommonLoginModel != null)
            {
                CommonLoginModel.EnterpriseIP = PersistedSettings.EnterpriseAddress;
                CommonLoginModel.UseSSL = PersistedSettings.UseSsl;
                CommonLoginModel.RememberCredentials = PersistedSettings.RememberCredentials;
                CommonLoginModel.IsWindowsAuth = mAuthenticationType.Equals(AuthenticationType.Windows);
                CommonLoginModel.IsCloudLinkAuth = mAuthenticationType.Equals(AuthenticationType.CloudLink);
                // Kept as the inverse of IsCloudLinkAuth.
                CommonLoginModel.IsNotCloudLinkAuth = !mAuthenticationType.Equals(AuthenticationType.CloudLink);
            }
            StatusMessage = "";
            // CloudLink starts with a status text instead of an empty one. CloudLinkAuthLogin
            // restores the same text after a cancel.
            if (mAuthenticationType.Equals(AuthenticationType.CloudLink))
            {
                StatusMessage = Properties.Resources.CloudLinkAuthProvisioned;
            }

            ChangePasswordMessage = string.Empty;
            ChangePasswordLink = string.Empty;
         

            mBackgroundLogin = backgroundLogin;
            // Subscribed once per view model. OnBackgroundLoginCompleted then handles every
            // completed background login.
            mBackgroundLogin.LoginCompleted += OnBackgroundLoginCompleted;

            Thread.CurrentThread.CurrentUICulture = LoginHelpers.Utility.GetUserCulture();

            CopyrightText = string.Format(Properties.Resources.Copyright, loginModel.CurrentYear);

            // reset statusbar
            SetStatusMessageColour(false);
        }

        private void SetLoginPageTextValues()
        {
            LoginButtonText = Properties.Resources.LoginViewSignIn;
            LaunchCloudLinkAuthButtonText = Properties.Resources.LoginViewLaunch;

            PasswordPlaceholderText = Properties.Resources.LoginViewPassword;
            // The placeholder shows the saved name, or the localized Username prompt when none is
            // saved. Username is pre-filled with the same saved value.
            UsernamePlaceholderText = string.IsNullOrEmpty(PersistedSettings.UserName) ? Properties.Resources.LoginViewUsername : PersistedSettings.UserName;
            Username = PersistedSettings.UserName;
        }

        public void SetStatusMessageColour(bool IsError)
        {
            StatusMessageColour = IsError ? StatusMessageWarningColour : StatusMessageDefaultColour;
        }

        /// <summary>
        /// For the two special display names, login stays enabled whatever is passed; for all other
        /// names the argument is taken as is. Example: a non-error status passes false, which
        /// disables login only for ordinary apps.
        /// </summary>
        public void UpdateLoginAllowed(bool allowed)
        {
            if (AppDisplayName == "ZENVAFENWeb" || AppDisplayName == "Workforce Scheduling Employee Portal")
            {
                LoginAllowed = true;
            }
            else
            {
                LoginAllowed = allowed;
            }
        }

        /// <summary>
        /// Carries the text shown for a failed security-service login and, optionally, the
        /// LoginHelper used to raise LoginFailure.
        /// </summary>
        public class LoginFailureMessage
        {
            #region Constructors
            public LoginFailureMessage(string message)
            {
                Message = message;
            }

            public LoginFailureMessage(string message, LoginHelper helper)
            {
                Message = message;
                Helper = helper;
            }
            #endregion

            #region Properties
            public string Message { get; set; }

            public LoginHelper Helper { get; set; }
            #endregion
        }
    }
}
