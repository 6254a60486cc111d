using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects.Login;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.CustomControls.CommonLogin;
using jaltaRen.CustomControls.CommonLogin.Models;
using jaltaRen.BAL;
using jaltaRen.Framework.Common.Logging;
using System.Threading;
using GalaSoft.MvvmLight.Threading;
using Ignite.Annotations;
using LoginHelpers = jaltaRen.CustomControls.CommonLogin.LoginHelpers;
using NotifyPropertyChangedInvocatorAttribute = Symerix.GridComponent.Annotations.NotifyPropertyChangedInvocatorAttribute;
using Ignite.Controllers;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Services;

namespace Ignite.Views
{
    /// <summary>
    /// Interaction logic for Splash.xaml
    /// </summary>
    public partial class Splash : Window, ISignInServiceProvider, IEnterpriseStatusObserver
    {
        public event Action<string> SignInError;

        public FrameworkElement View { get; set; }
        /// <summary>
        /// The login helper.
        /// </summary>
        private jaltaRen.Configuration.BusinessObjects.Login.LoginHelper mLoginHelper;

        /// <summary>
        /// The Login View
        /// </summary>
        private readonly jaltaRen.CustomControls.CommonLogin.LoginView mLoginView;

        /// <summary>
        /// The profile
        /// </summary>
        private jaltaRen.Configuration.EnterpriseServices.Configuration.Profile mProfile;

        /// <summary>
        /// The realtime server
        /// </summary>
        public IRealtimeServer mRealtimeServer;

        /// <summary>
        /// Gets if signed into the application
        /// </summary>
        public bool IsSignedIn { get; private set; }
        /// <summary>
        /// Gets or sets the credentials.
        /// </summary>
        /// <value>The credentials.</value>
        public IAuthenticationDetails Credentials { get; set; }

        /// <summary>
        /// Gets or sets the name of the origin extension.
        /// </summary>
        /// <value>The name of the origin extension.</value>
        public string OriginExtensionName
        {
            // The assembly full name of this window's type identifies where the sign-in came from.
            get { return System.Reflection.Assembly.GetAssembly(GetType()).FullName; }
        }

        #region Properties

        private static App IgniteApp
        {
            get { return (App) System.Windows.Application.Current; }
        }

        private string mRTConnectionFailedReturnCode { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// Event raised when an extension invokes the StartLoad method
        /// </summary>
        public event Action LoadStarted;

        /// <summary>
        /// Event raised when an extension invokes the CompleteLoad method
        /// </summary>
        public event Action LoadCompleted;

        /// <summary>
        /// Event raised when an extension invokes the StartSignIn method
        /// </summary>
        public event Action SignInStarted;

        /// <summary>
        /// Event raised when authentication is complete
        /// </summary>
        public event Action SignedIn;

        /// <summary>
        /// Event raised when an extension invokes the SignOut method
        /// </summary>
        public event Action SignedOut;

        #endregion

        #region Common Event Members

        /// <summary>
        /// Raises the <see cref="SignInStarted"/> event.
        /// </summary>
        protected virtual void OnSignInStarted()
        {
            if (SignInStarted != null)
                SignInStarted();
        }

        /// <summary>
        /// Raises the <see cref="SignedOut"/> event.
        /// </summary>
        protected virtual void OnSignedOut()
        {
            if (SignedOut != null)
                SignedOut();
        }

        /// <summary>
        /// Raises the <see cref="LogoutAgents"/> event.
        /// </summary>
        protected virtual void OnLogoutAgents()
        {
            if (LogoutAgents != null)
                LogoutAgents();
        }

        /// <summary>
        /// Raises the <see cref="LoadCompleted"/> event.
        /// </summary>
        protected virtual void OnLoadCompleted()
        {
            if (LoadCompleted != null)
                LoadCompleted();
        }

        /// <summary>
        /// Raises the <see cref="PreSignOut"/> event.
        /// </summary>
        protected virtual void OnPreSignOut()
        {
            if (PreSignOut != null)
                PreSignOut();
        }

        /// <summary>
        /// Raises the <see cref="ProfileLoaded"/> event.
        /// </summary>
        /// <param name="obj">The object.</param>
        protected virtual void OnProfileLoaded(string obj)
        {
            if (ProfileLoaded != null)
                ProfileLoaded(obj);
        }


        #endregion

        #region ISignInService Members

        /// <summary>
        /// Event raised when signing out and about to zero out agent UI
        /// </summary>
        public event Action LogoutAgents;

        /// <summary>
        /// Event that gets raised before sign out
        /// </summary>
        public event Action PreSignOut;

        /// <summary>
        /// Event that gets raised when the roaming profile is loaded
        /// </summary>
        public event Action<string> ProfileLoaded;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Splash"/> class.
        /// </summary>
        public Splash()
        {
            InitializeComponent();

            // Initialize runs before the login view is created. The connection-failure handler is
            // in place before any sign-in can start.
            Initialize();
            DispatcherHelper.Initialize();
            mLoginView = new LoginView();
            mLoginView.SetProperties("Ignite", "Ignite", null, "IgniteMCC", null);
            mLoginView.loginViewModel.LoginFinished += OnSplashLoginCompleted;
            mLoginView.loginViewModel.ExitApplication += OnSplashLoginFormExitApplication;
            mLoginView.loginViewModel.MinimizeApplication += OnSplashLoginFormMinimizeApplication;
            mLoginView.loginViewModel.LoginFailure += LoginViewModelLoginFailure;
            DataContext = mLoginView.DataContext;

            MouseDown += (b, c) =>
            {
                DragMove();
            };

            // The window registers itself as the sign-in service so extensions can subscribe
            // through AddObserver.
            ExtensionController controller = ExtensionController.Instance;
            controller.SignInService = this;
            controller.InitializeSignInService();
        }

        private void LoginViewModelLoginFailure(object sender, LoginHelpers.LoginEventArgs arg)
        {
            if (arg.LoginHelper != null)
            {
                mLoginHelper = arg.LoginHelper;
                // Only an outdated application version offers the web client. Other failures just
                // keep the login helper for later use.
                if (arg.LoginHelper.LoginStatus.Equals(LoginStatus.InvalidApplicationVersion))
                {
                    // log user off and invoke 'show update website' action
                    arg.LoginHelper.LogoutAndShowFailureMessageWithAction(this,
                        () =>
                        {
                            try
                            {
                                Process.Start(
                                    $"http{(mLoginHelper.Settings.UseSsl ? "s" : string.Empty)}://{mLoginHelper.Settings.EnterpriseAddress}/Ignite");
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(this, Level.Error,
                                    "An Error occurred trying to launch the uri for Web Ignite. {0}", ex);
                            }
                        });
                }
            }
        }

        private void OnSplashLoginFormExitApplication(object sender)
        {
            // Exit is ignored while the user is logged in. Only the login form can close the
            // application before sign-in.
            if (mLoginView.loginViewModel.IsLoggedIn == false)
            {
                Logger.Log(this, Level.Info, "...Sign Out and Exit.");
                ((App) System.Windows.Application.Current).Shutdown();
            }
        }

        private void OnSplashLoginFormMinimizeApplication(object sender)
        {
            WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            // The config provider is bound to the current SynchronizationContext. Initialize must
            // therefore run on the UI thread, which it does from the constructor.
            IConfigProvider dataInterface = AgentControlExtension.Extension.Instance.ExtensionHost.ServerDataFactory.Encapsulate<IConfigProvider>(SynchronizationContext.Current);
            mRealtimeServer = AgentControlExtension.Extension.Instance.ExtensionHost.ServerFactory.Encapsulate<IRealtimeServer>(dataInterface);
            AgentControlExtension.Extension.Instance.ExtensionHost.AddObserver(this);
            mRealtimeServer.ConnectionFailed += RealtimeServerOnConnectionFailed;
        }

        private void RealtimeServerOnConnectionFailed(IServerConnection serverConnection, string resultCode)
        {
            // The result code is compared as an exact, case-sensitive string.
            if (resultCode == "LoginMultipleUserLogin")
            {
                Logger.Log(this, Level.Warning,
                    "RealTime Server login failed, user is already logged in on another machine.");
                // The message is stored rather than shown. LoginSuccessTasks displays it after
                // Connect returns with no connection.
                mRTConnectionFailedReturnCode = Properties.Resources.LoginRealTimeFailedDuplicateUser;
            }
            else
            {
                mRTConnectionFailedReturnCode = Properties.Resources.LoginRealtimeConnectionFailed;
            }
        }

        /// <summary>
        /// Called when extensions should log out from their agent account.
        /// </summary>
        public Task LogoutAgentsTask()
        {
            // Agent logout handlers run on a thread-pool thread. Observers must marshal any UI
            // access themselves.
            return Task.Factory.StartNew(OnLogoutAgents);
        }

        /// <summary>
        /// Performs the sign-out process.
        /// </summary>
        /// <returns></returns>
        public Task SignOut(string error="")
        {
            // PreSignOut is raised synchronously on the caller's thread, before any sign-out work
            // is queued.
            OnPreSignOut();

            // The status update is queued on the dispatcher and not awaited. SignedOut can reach
            // observers before the login view shows the error.
            return Task.Factory.StartNew(() =>
            {
                Dispatcher.BeginInvoke(
                   new MethodInvoker(
                       () =>
                       {
                           mLoginView.loginViewModel.StatusMessage = error;
                           // Stored credentials are cleared whenever identity login or "remember
                           // me" is in use. After a sign-out the login form does not refill the
                           // user name or password.
                           if (mLoginView.loginViewModel.CommonLoginHelper.IsUsingIdentityLogin() || 
                               mLoginView.loginViewModel.CommonLoginHelper.Settings.RememberCredentials)
                           {
                               mLoginView.loginViewModel.CommonLoginHelper.Settings.RememberCredentials = false;
                               mLoginView.loginViewModel.CommonLoginHelper.Settings.UserName = string.Empty;
                               mLoginView.loginViewModel.CommonLoginHelper.Settings.Password = string.Empty;
                           }
                           mLoginView.loginViewModel.LoginFailedCommand.Execute(mLoginView.loginViewModel.StatusMessage);
                       }));
                OnSignedOut();
            });
        }

        /// <summary>
        /// Handle success condition for login process.
        /// </summary>
        /// <returns></returns>
        private Task LoginSuccessTasks()
        {
            // The returned task is completed here once the success work is done. The caller's
            // await resumes after a successful sign-in.
            var loginSuccessShowStatus = new TaskCompletionSource<object>();
            mLoginHelper.Settings.Save();

            IsSignedIn = true;

            PersistedLoginSettings.SaveCurrentCulture();
            var identity = Authentication.Instance.CurrentIdentity as UserIdentity;
            Credentials = new AuthenticationDetails
            {
                IsSignedIn = true,
                IsUsingSSL = mLoginHelper.Settings.UseSsl,
                IsUsingWindowsAuth = mLoginHelper.IsUsingIdentityLogin(),
                IsValid = true,
                LoggedInEmployeeId = identity == null ? Guid.Empty : identity.EmployeeID,
                Password = mLoginHelper.Settings.Password,
                RememberMe = mLoginHelper.Settings.RememberCredentials,
                ServerAddress = mLoginHelper.Settings.EnterpriseAddress,
                SignInTime = DateTime.UtcNow,
                Username = mLoginHelper.Settings.UserName,
            };


            // Load the profile, so it is ready for extensions that need it
            try
            {
                // The profile is loaded before the real-time connection. Extensions receive their
                // settings through ProfileLoaded before SignedIn is raised.
                mProfile = Authentication.Instance.CurrentPrincipal.ProfileProvider.LoadRoamingApplicationProfile();
                // Go ahead and raise the event to send this profile up to the extensions synchronously
                // so it's immediately available for the UI.
                if (ProfileLoaded != null)
                    ProfileLoaded(mProfile.GetValue("igniteappsettings"));

                
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error loading profile: {0}", e);
                // If loading fails, mProfile is null. SaveProfileSettings then does nothing until
                // a later sign-in loads a profile.
                mProfile = null;
            }

            var message = new StatusMessageModel { HasError = false, Message = Properties.Resources.LoginRealtimeConnectionAttempt };
            Dispatcher.BeginInvoke( 
                new MethodInvoker(
                    () =>
                    {
                        mLoginView.loginViewModel.ShowStatusCommand.Execute(message);
                    }));

            // Connect runs on the calling thread. The code after it relies on ConnectionFailed
            // having already set mRTConnectionFailedReturnCode when IsConnected is false.
            mRealtimeServer.Connect(Credentials);

            // On failure the user is logged out and the sign-in button is re-enabled. Neither the
            // main window nor any extension event is raised.
            if (mRealtimeServer.IsConnected == false)
            {
                // error message
                mLoginHelper.Logout();
                message.HasError = true;
                message.Message = mRTConnectionFailedReturnCode;
                Dispatcher.BeginInvoke(
                    new MethodInvoker(
                        () =>
                        {
                            mLoginView.loginViewModel.ShowStatusCommand.Execute(message);
                        }));
                Dispatcher.BeginInvoke(
                    new MethodInvoker(
                        () =>
                        {
                            mLoginView.loginViewModel.UpdateLoginAllowed(true);
                        }));
            }
            else
            {
                // The main window is created only once. A later successful sign-in in the same
                // process reuses the existing MainWindow.
                if (IgniteApp.MainWindow as MainWindow == null)
                {
                    var window = new MainWindow();
                    IgniteApp.MainWindow = window;
                }

                // SignedIn is raised before LoadStarted. Extensions are told the user is
                // authenticated before the main window load begins.
                SignedIn?.Invoke();
                LoadStarted?.Invoke();
            }
            loginSuccessShowStatus.SetResult(null);
            return loginSuccessShowStatus.Task;
        }

        private void ReflectSignedInUserCulture()
        {
            string lastLoginCulture = Client.LastLoginCulture;

            PersistedLoginSettings.SaveCurrentCulture();

            string currentLoginCulture = Client.LastLoginCulture;
            // A change in the saved culture cannot be applied to the running UI, so the
            // application restarts. RememberCredentials is forced on so the restarted process can
            // sign in again. forgetUser records whether to clear the credentials afterwards.
            if (!lastLoginCulture.Equals(currentLoginCulture))
            {
                if (mLoginHelper.IsUsingIdentityLogin())
                {
                    IgniteApplication.forgetUser = false;
                }
                else
                {
                    // Identity login never stores a password, so forgetUser only matters for
                    // credential login when the user had not chosen to be remembered.
                    IgniteApplication.forgetUser = !mLoginHelper.Settings.RememberCredentials;
                }
                mLoginHelper.Settings.RememberCredentials = true;
                mLoginHelper.Settings.Save(true);
                IgniteApplication.RestartOnProcessTerminate();
                IgniteApplication.ShutDown();
            }
            else
            {
                //forget user if user is signed out
                if (IgniteApplication.forgetUser)
                {
                    Task.Factory.StartNew(() =>
                    {
                        mLoginHelper.Settings.RememberCredentials = false;
                        mLoginHelper.Settings.Save();
                    }).Wait();
                    IgniteApplication.forgetUser = false;
                }
            }
        }

        /// <summary>
        /// Called with new user credentials.
        /// </summary>
        private async void OnSplashLoginCompleted(object sender, LoginHelpers.LoginEventArgs e)
        {
            mLoginHelper = e.LoginHelper;
            if (mLoginHelper.LoginStatus == LoginStatus.Success)
            {
                // Culture is checked before LoginSuccessTasks. If it changed, the process shuts
                // down and the real-time connection is made after the restart instead.
                ReflectSignedInUserCulture();
                await LoginSuccessTasks();
            }
            else
            {
                // A failed login raises PreSignOut and SignedOut through SignOut.
                // Observers therefore receive each of these events once.
                IsSignedIn = false;
                await SignOut();

                if (SignInError != null)
                    SignInError(e.LoginHelper.Error.Message);
            }
        }

        /// <summary>
        /// Cancels the sign-in.
        /// </summary>
        public void CancelSignIn()
        {
        }

        #region ISignInService Members

        /// <summary>
        /// Add an object to be notified when events happen in the sign in service
        /// </summary>
        /// <param name="observer"></param>
        public void AddObserver(ISignInServiceObserver observer)
        {
            // A null observer is ignored. Adding the same observer twice subscribes its handlers
            // twice, and each RemoveObserver call takes off one set.
            if (observer != null)
            {
                LoadStarted += observer.OnLoadStarted;
                LoadCompleted += observer.OnLoadCompleted;
                SignInStarted += observer.OnSignInStarted;
                SignedIn += observer.OnSignedIn;
                SignedOut += observer.OnSignedOut;
                LogoutAgents += observer.OnLogoutAgents;
                SignInError += observer.OnSignInError;
                PreSignOut += observer.OnPreSignOut;
                ProfileLoaded += observer.OnProfileLoaded;
            }
        }

        public void RemoveObserver(ISignInServiceObserver observer)
        {
            if (observer != null)
            {
                LoadStarted -= observer.OnLoadStarted;
                LoadCompleted -= observer.OnLoadCompleted;
                SignInStarted -= observer.OnSignInStarted;
                SignedIn -= observer.OnSignedIn;
                SignedOut -= observer.OnSignedOut;
                LogoutAgents -= observer.OnLogoutAgents;
                SignInError -= observer.OnSignInError;
                PreSignOut -= observer.OnPreSignOut;
                ProfileLoaded -= observer.OnProfileLoaded;
            }
        }

        #endregion

        #region IEnterpriseStatusObserver Members

        public void OnApplicationSignedIn(object sender, IAuthenticationDetails credentials)
        {
        }

        public void OnApplicationSignedOut(object sender, IAuthenticationDetails credentials)
        {
        }

        public void OnApplicationLoadedEmployee(object sender, IEmployeeAssistant assistant)
        {
        }

        public void OnApplicationUnloadedEmployee(object sender, IEmployeeAssistant assistant)
        {
        }

        public void OnApplicationPreSignOut()
        {
        }

        public void OnApplicationLoadedEnterprise(object sender, IEnterpriseAssistant enterprise)
        {
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when a property is changed.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        /// <summary>
        /// called from main window to indicate that the load has completed
        /// </summary>
        public void CompleteLoad()
        {
            // The splash closes only after LoadCompleted handlers have run on the UI thread.
            Dispatcher.BeginInvoke(
                new MethodInvoker(
                    () =>
                    {
                        if (LoadCompleted != null)
                        {
                            LoadCompleted();
                        }
                        Close();
                    }));
        }

        /// <summary>
        /// Called to save profile settings
        /// </summary>
        /// <param name="settings"></param>
        public void SaveProfileSettings(string settings)
        {

            // A null settings string never overwrites the stored profile value. Save errors are
            // logged and not passed back to the caller.
            if (settings != null && mProfile != null)
            {
                try
                {
                    mProfile.SetValue("igniteappsettings", settings);
                    mProfile.Save();
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "Error saving profile settings: {0}", e);
                }
            }
        }
    }
}
