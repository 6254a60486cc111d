/*
 * Coordinates Ignite's extensions and features with the sign-in service and the realtime server
 * through one shared instance. SetInstance stores a controller, initializes its extensions,
 * features and themes, and registers it as an observer of the realtime server.
 * InitializeSignInService then registers it with the sign-in provider. On sign-in, a background
 * task loads enterprise and employee data, checks the security role, logs the employee into ACD
 * and raises the application's loaded and signed-in events, then starts timers watching voice
 * agent availability and agent states. Sign-out disposes those subscriptions, logs agents out and
 * clears the loaded assistants.
 */
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Utilities;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.HttpClient;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Windows.Input;

namespace Ignite.Controllers
{
    /// <summary>
    /// The purpose of this class is to manage API extensions to Ignite.  The parctical use of this class is to:
    /// 1. Make calls to manage extensions.
    /// 2. Handle events raised by extensions.
    /// </summary>
    internal class ExtensionController : ISignInServiceObserver, IServerConnectionObserver
    {
        //
        //  Singleton support
        //
        /// <summary>
        /// The singleton instance.
        /// </summary>
        private static ExtensionController mInstance;

        /// <summary>
        /// The realtime server connection.
        /// </summary>
        private IRealtimeServer mRealtimeServer;

        /// <summary>
        /// Subscription watching for agent state changes.
        /// </summary>
        private IDisposable _AgentStateChangeObservable;

        /// <summary>
        /// Helper property to cast the applications instance from IIgniteApp to IgniteApp (which provides additional functionality).
        /// </summary>
        private static App IgniteApp
        {
            get
            {
                return ((App)System.Windows.Application.Current);
            }
        }

        /// <summary>
        /// The loaded extensions.
        /// </summary>
        public List<Extensibility.Extensions.IExtension> Extensions
        {
            get;
            set;
        }

        /// <summary>
        /// The loaded features.
        /// </summary>
        public List<Extensibility.Extensions.IFeature> Features
        {
            get;
            set;
        }

        /// <summary>
        /// Get/Set the data factory.  The Ignite shell overwrites the extensions instance of this interface.
        /// </summary>
        public IServerDataFactory ServerDataFactory { get; set; }

        /// <summary>
        /// Get/Set the server factory.  The Ignite shell overwrites the extensions instance of this interface.
        /// </summary>
        public IServerFactory ServerFactory { get; set; }

        /// <summary>
        /// Get/Set the server monitor factory.  The Ignite shell overwrites the extensions instance of this interface.
        /// </summary>
        public IServerMonitorFactory ServerMonitorFactory { get; set; }

        /// <summary>
        /// Backing field for IsRealtimeConnected, which the connection callbacks at the end of the
        /// class set for IRealtimeServer connections.
        /// </summary>
        private Boolean _IsRealtimeConnected;
        public event System.Action<bool> RealtimeConnectedChanged;
        /// <summary>
        /// Every assignment raises RealtimeConnectedChanged, even when the value is unchanged, so a
        /// repeated disconnect notification reaches subscribers twice.
        /// </summary>
        public bool IsRealtimeConnected
        {
            get { return _IsRealtimeConnected; }
            set
            {
                _IsRealtimeConnected = value;
                if (this.RealtimeConnectedChanged != null)
                {
                    this.RealtimeConnectedChanged(value);
                }
            }
        }

        public IEmployeeAssistant EmployeeAssistant { get; private set; }

        public IEnterpriseAssistant EnterpriseAssistant { get; private set; }

        /// <summary>
        /// Sign-in providers added through the SignInService setter; the list is created on the
        /// first assignment.
        /// </summary>
        private List<ISignInServiceProvider> _SignInServices;

        /// <summary>
        /// Setting appends a provider instead of replacing it, while getting returns the first one
        /// added, so later assignments never change what the getter returns. At least one provider
        /// must be set before reading, since First() throws on an empty list and on a list that was
        /// never created.
        /// </summary>
        public ISignInServiceProvider SignInService
        {
            get
            {
                // Just grab the first one.
                return _SignInServices.First();
            }
            set
            {
                if (_SignInServices == null)
                {
                    _SignInServices = new List<ISignInServiceProvider>();
                }

                _SignInServices.Add(value);
            }
        }

        #region Singleton support
        /// <summary>
        /// Lazily creates a controller on first access; that controller has no extensions, features
        /// or factories assigned, so its Initialize finds nothing to initialize and creates no
        /// realtime server.
        /// </summary>
        public static ExtensionController Instance
        {
            get
            {
                if (mInstance == null)
                {
                    SetInstance(new ExtensionController());
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Replaces the shared instance and initializes it immediately, so Extensions, Features and
        /// ServerFactory must already be set on the controller passed in. Calling it twice
        /// initializes the second controller without shutting down the first.
        /// </summary>
        public static void SetInstance(ExtensionController controller)
        {
            mInstance = controller;
            mInstance.Initialize();
        }

        /// <summary>
        /// Extensions are initialized before their themes are applied, and the realtime server is
        /// only created when a ServerFactory is present; without one, mRealtimeServer stays null
        /// and Shutdown skips disposing it.
        /// </summary>
        private void Initialize()
        {
            this.InitializeExtensions();
            this.InitializeFeatures();
            this.UpdateExtensionThemes();

            if (this.ServerFactory != null)
            {
                // Registering as observer lets the IServerConnectionObserver callbacks drive
                // IsRealtimeConnected.
                this.mRealtimeServer = this.ServerFactory.Encapsulate<IRealtimeServer>(null);
                this.mRealtimeServer.AddObserver(this);
            }
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Initialize the extensions.
        /// </summary>
        internal void InitializeExtensions()
        {
            if (this.Extensions != null)
            {
                this.Extensions.Apply(e => e.Initialize(IgniteApp));
            }
        }

        /// <summary>
        /// Initialize the features.
        /// </summary>
        internal void InitializeFeatures()
        {
            if (this.Features != null)
            {
                this.Features.Apply(f => f.Initialize());
            }
        }

        /// <summary>
        /// Update the extensions theme.
        /// </summary>
        internal void UpdateExtensionThemes()
        {
            if (this.Extensions != null)
            {
                // Each call pushes the application's current theme URI to every loaded extension.
                this.Extensions.Apply(e => e.CurrentThemeUri = (System.Windows.Application.Current as App).CurrentTheme);
            }
        }
        #endregion

        #region Generic 'Fire' Methods
        /// <summary>
        /// Notify any applicable extensions that the Overlay is in use.
        /// </summary>
        internal void NotifyOverlayIsInUse(bool inUse)
        {
            // Stored for the 100 ms overlay poll, which stops both voice agent timers once this is
            // false.
            this.mIsOverlayInUse = inUse;

            if (this.Extensions != null)
            {
                this.Extensions.ForEach(ext => ext.UpdateOverlayInUse(inUse));
            }
        }
        #endregion

        /// <summary>
        /// Registers this controller for sign-in callbacks; it must run after a provider has been
        /// assigned to SignInService.
        /// </summary>
        public void InitializeSignInService()
        {
            if (this.SignInService != null)
            {
                this.SignInService.AddObserver(this);
            }
        }

        /// <summary>
        /// Close any resources in extensions, etc...
        /// </summary>
        public void Shutdown()
        {
            // Extensions are shut down first, then the realtime server created in Initialize is
            // disposed; Features are not touched here and are disposed in OnApplicationExit.
            if (this.Extensions != null)
            {
                this.Extensions.Apply(e => e.Shutdown());
            }

            if (this.mRealtimeServer != null)
            {
                this.mRealtimeServer.Dispose();
            }
        }

        #region ISignInServiceObserver members

        void ISignInServiceObserver.OnSignInStarted()
        {
        }

        void ISignInServiceObserver.OnSignedIn()
        {
            // The whole sign-in sequence runs on Scheduler.Default, so the blocking loads, the ACD
            // login retries and their sleeps stay off the caller's thread. Any exception escaping
            // the steps below is logged and turns into a sign-out with a generic message.
            Observable.Start(
                    () => {
                        try
                        {
                            // This realtime server is encapsulated separately and passed to both
                            // assistant loads; the ACD login uses mRealtimeServer from Initialize
                            // instead.
                            var realtimeServer = ServerFactory.Encapsulate<IRealtimeServer>();

                            // Enterprise data loads first; its failure signs out and skips the
                            // employee load, and an employee load failure likewise signs out, so
                            // the role check only runs with both assistants loaded.
                            if (!LoadEnterpriseAssistant(realtimeServer))
                            {
                                SignInService.SignOut(Properties.Resources.UnableToLoadEnterprise);
                            }

                            else if (!LoadEmployeeAssistant(realtimeServer))
                            {
                                SignInService.SignOut(Properties.Resources.UnableToLoadEmployee);
                            }
                            else
                            {

                                // After signing out for a prohibited role the task returns, so no
                                // ACD login and no loaded events happen.
                                if (!EmployeeAssistant.Employee.GetSecurityRole().CanAccessCCCnIgnite)
                                {
                                    Logger.Log(this, Level.Error, "Security Role prohibits use of Desktop Ignite");

                                    SignInService.SignOut(String.Format(Properties.Resources.UnableToLoginRenvoVik,
                                                                   Properties.Resources.EmployeeRoleDoesNotSupportIgnite));

                                    return;
                                }

                                // A true value lets the sign-in continue: a supervisor with no
                                // agents skips the ACD login and continues, otherwise the flag
                                // becomes the login result, true for 200 OK or 202 Accepted.
                                var bailOnEmployeeAcdLogin = EmployeeAssistant.IsSupervisor &&
                                                             !EmployeeAssistant.Agents.ToSafeList().Any();

                                // This empty response is only read when the login ran and failed,
                                // in which case it has been replaced, so its default contents
                                // never reach the sign-out message.
                                HttpResponse webResult = new HttpResponse();
                                if (!bailOnEmployeeAcdLogin)
                                {
                                    webResult = LoginEmployeeAcd();

                                    bailOnEmployeeAcdLogin = webResult.HttpStatusCode == HttpStatusCode.Accepted ||
                                                             webResult.HttpStatusCode == HttpStatusCode.OK;
                                }

                                if (bailOnEmployeeAcdLogin)
                                {
                                    // Let the login services know we have finished loading.  This eallows the login services to perform cleanup if needed.
                                    if (SignInService is Views.Splash)
                                        ((SignInService as Views.Splash)).CompleteLoad();

                                    // Enterprise is announced before employee, and the signed-in
                                    // event is raised on another background task so its handlers
                                    // run apart from this sequence.
                                    IgniteApp.FireEnterpriseLoaded(EnterpriseAssistant);
                                    IgniteApp.FireEmployeeLoaded(EmployeeAssistant);

                                    var theApp = ((App)System.Windows.Application.Current);

                                    Observable.Start(() => theApp.FireApplicationSignedIn(SignInService.Credentials), Scheduler.Default);

                                    // The availability timers only start when the unavailable
                                    // warning was actually raised, that is when
                                    // VerifyAnyOfflineVoiceAgents returned false and a handler was
                                    // attached.
                                    if (WarnIfVoiceAgentsOffline())
                                    {
                                        PeriodicallyCheckForVoiceAgentOfflineWarningOverride();
                                        PeriodicallyCheckIfVoiceAgentBecomesOnline();
                                    }

                                    // A one-shot timer waits 5 seconds, then subscribes to
                                    // CurrentState changes of the agent states, each change
                                    // re-running CheckAllEmployeeAgentsStillLoggedIn. If there are
                                    // no agent states at that moment, no subscription is made and
                                    // no later check runs; errors are only logged.
                                    mLoggedInAgentCheckObservable = Observable.Timer(TimeSpan.FromSeconds(5))
                                        .Subscribe(t =>
                                        {
                                            try
                                            {
                                                var empAsst = this.EmployeeAssistant;

                                                var agentsStats = empAsst.AgentStates;

                                                if (empAsst != null && !agentsStats.IsNullOrEmpty())
                                                {
                                                    _AgentStateChangeObservable = agentsStats.AsChildPropertyObservable()
                                                        .Where(args => args.PropertyName == "CurrentState")
                                                        .Subscribe(args => CheckAllEmployeeAgentsStillLoggedIn());
                                                }
                                            }
                                            catch (System.Exception ex)
                                            {
                                                Logger.Log(this, Level.Error, "Error checking observable for logged in agent {0}", ex);
                                            }
                                        });
                                }
                                else
                                {
                                    Logger.Log(this, Level.Error, "Unable to login employee ACD");
                                    SignInService.SignOut(String.Format(Properties.Resources.UnableToLoginRenvoVik, webResult.StatusText));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(this, Level.Error, "Unknown error encountered while logging in employee agents... The error was: {0}", ex);

                            SignInService.SignOut(Properties.Resources.UnableToLoginEmployeeAgents);
                        }
                    }
                    
                    , Scheduler.Default);
            
        }

        void ISignInServiceObserver.OnLogoutAgents()
        {
            try
            {
                this.ServerDataFactory.Encapsulate<IEmployeeAssistant>().LogoutAgents();
            }
            catch (System.Exception ex)
            {
                Logger.Log(this, Level.Error, "Error OnLogoutAgents. The error was {0}", ex);
            }
        }


        void ISignInServiceObserver.OnSignedOut()
        {
            // Everything runs in one try block, so an exception in an earlier step skips the
            // remaining steps, including the enterprise authentication logout, and is only logged.
            try
            {
                // Subscriptions are disposed before agents are logged out, so state changes caused
                // by the logout no longer reach CheckAllEmployeeAgentsStillLoggedIn.
                if (mLoggedInAgentCheckObservable != null)
                {
                    mLoggedInAgentCheckObservable.Dispose();
                }

                if (_AgentStateChangeObservable != null)
                {
                    _AgentStateChangeObservable.Dispose();
                    _AgentStateChangeObservable = null;
                }

                if (mOverlayCheckObservable != null)
                {
                    mOverlayCheckObservable.Dispose();
                    mOverlayCheckObservable = null;
                }

                if (mVoiceAgentLoginCheckObservable != null)
                {
                    mVoiceAgentLoginCheckObservable.Dispose();
                    mVoiceAgentLoginCheckObservable = null;

                    // The poll no longer clears the signed-out employee's warning, and the next
                    // sign-in restarts it only when its agents are offline, so clear it here.
                    if (VoiceAgentsAvailable != null)
                    {
                        VoiceAgentsAvailable();
                    }
                }

                // Agents are logged out through an assistant obtained from ServerDataFactory
                // rather than through EmployeeAssistant.
                this.ServerDataFactory.Encapsulate<IEmployeeAssistant>().LogoutAgents();

                if (IgniteApp != null)
                {
                    // Unloaded and signed-out events fire before EmployeeAssistant is disposed and
                    // both assistants are cleared.
                    IgniteApp.FireEmployeeUnloaded();

                    var theApp = System.Windows.Application.Current as App;

                    if (theApp != null)
                    {
                        theApp.FireApplicationSignedOut(SignInService.Credentials);
                    }

                    if (EmployeeAssistant != null)
                    {
                        EmployeeAssistant.Dispose();
                    }

                    EmployeeAssistant = null;
                    EnterpriseAssistant = null;
                }

                jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.Logout();
            }
            catch (System.Exception ex)
            {
                Logger.Log(this, Level.Error, "Error OnSignOut. The error was {0}", ex);
            }
        }

        /// <summary>
        /// Pre-signout handlers run before the profile is saved, so changes they make to
        /// ApplicationProfileData in time are part of what the provider saves.
        /// </summary>
        void ISignInServiceObserver.OnPreSignOut()
        {
            (System.Windows.Application.Current as App).FireApplicationPreSignout();

            SignInService.SaveProfileSettings(((App)System.Windows.Application.Current).ApplicationProfileData);
        }

        void ISignInServiceObserver.OnSignInError(string error)
        {
            Logger.Log(Level.Error, "OnSignInError. The error was: {0}", error);
        }

        void ISignInServiceObserver.OnLoadStarted()
        {
            
        }


        void ISignInServiceObserver.OnLoadCompleted()
        {
            
        }

        /// <summary>
        /// Stores the provider's profile data on the application.
        /// </summary>
        void ISignInServiceObserver.OnProfileLoaded(string profileData)
        {
            IgniteApp.SetApplicationProfileData(profileData);
            
        }

        #endregion

        


        /// <summary>
        /// Blocks on the load task's Result; the assistant stays assigned to EnterpriseAssistant
        /// even when the load returns false or throws, and both outcomes return false, with
        /// exceptions logged.
        /// </summary>
        private bool LoadEnterpriseAssistant(IRealtimeServer realtimeServer)
        {
            EnterpriseAssistant = ServerDataFactory.Encapsulate<IEnterpriseAssistant>();

            if (EnterpriseAssistant != null)
            {
                try
                {
                    if (EnterpriseAssistant.Load(realtimeServer).Result)
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error, "Error getting enterprise data during sign in. The error was: {0}", ex);
                }
            }

            return false;
        }

        /// <summary>
        /// Any agent-state subscription left from an earlier session is disposed and cleared before
        /// a new assistant replaces EmployeeAssistant. The load blocks on its task; a false result
        /// is thrown and caught right away so it is logged the same way as a real exception, and
        /// both give false.
        /// </summary>
        private bool LoadEmployeeAssistant(IRealtimeServer realtimeServer)
        {
            if (EmployeeAssistant != null || _AgentStateChangeObservable != null)
            {
                if (_AgentStateChangeObservable != null)
                {
                    _AgentStateChangeObservable.Dispose();
                }

                _AgentStateChangeObservable = null;

            }

            EmployeeAssistant = ServerDataFactory.Encapsulate<IEmployeeAssistant>();

            if (EmployeeAssistant != null)
            {
                try
                {
                    if (EmployeeAssistant.Load(SignInService.Credentials, realtimeServer).Result)
                    {
                        return true;
                    }
                    throw new Exception("employee Load failed");
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error, "Error getting employee data during sign in. The error was: {0}", ex);
                }
            }

            return false;
        }

        #region Observable setup

        /// <summary>
        /// Poll that raises VoiceAgentsAvailable once agents come online; the pollers dispose it
        /// without clearing it, and OnSignedOut clears it.
        /// </summary>
        IDisposable mVoiceAgentLoginCheckObservable;

        /// <summary>
        /// Poll that stops both voice timers once the overlay is no longer in use.
        /// </summary>
        IDisposable mOverlayCheckObservable;

        /// <summary>
        /// One-shot 5 second timer that sets up the agent-state subscription after sign-in.
        /// </summary>
        IDisposable mLoggedInAgentCheckObservable;

        /// <summary>
        /// Last value passed to NotifyOverlayIsInUse.
        /// </summary>
        bool mIsOverlayInUse;

        #region Voice Agent Unavailable

        /// <summary>
        /// Returns true only when the warning was raised; with no VoiceAgentsUnavailable handler
        /// nothing is raised and the caller starts no timers.
        /// </summary>
        private bool WarnIfVoiceAgentsOffline()
        {
            if (!EmployeeAssistant.VerifyAnyOfflineVoiceAgents())
            {
                if (VoiceAgentsUnavailable != null)
                {
                    VoiceAgentsUnavailable();
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Checks every 100 ms; as soon as the overlay is not in use it disposes both timers,
        /// ending the online poll without raising VoiceAgentsAvailable. If the overlay is not in
        /// use at the first tick, both stop after about 100 ms.
        /// </summary>
        private void PeriodicallyCheckForVoiceAgentOfflineWarningOverride()
        {
            mOverlayCheckObservable = Observable.Timer(TimeSpan.FromMilliseconds(100), TimeSpan.FromMilliseconds(100))
                .Subscribe(t =>
                    {
                        if (!mIsOverlayInUse)
                        {
                            if(mOverlayCheckObservable != null)
                            {
                                mOverlayCheckObservable.Dispose();
                            }

                            if (mVoiceAgentLoginCheckObservable != null)
                            {
                                mVoiceAgentLoginCheckObservable.Dispose();
                            }
                        }
                    });
        }

        /// <summary>
        /// Checks every 500 ms; once VerifyAnyOfflineVoiceAgents returns true it stops both timers
        /// and raises VoiceAgentsAvailable, provided the online poll handle is set.
        /// </summary>
        private void PeriodicallyCheckIfVoiceAgentBecomesOnline()
        {
            mVoiceAgentLoginCheckObservable = Observable.Timer(TimeSpan.FromMilliseconds(500), TimeSpan.FromMilliseconds(500))
                .Subscribe(t =>
                {
                    if (EmployeeAssistant != null && EmployeeAssistant.VerifyAnyOfflineVoiceAgents())
                    {
                        var shouldInvokeAgentsCameOnline = false;

                        if (mOverlayCheckObservable != null)
                        {
                            mOverlayCheckObservable.Dispose();
                        }

                        if (mVoiceAgentLoginCheckObservable != null)
                        {
                            mVoiceAgentLoginCheckObservable.Dispose();
                            shouldInvokeAgentsCameOnline = true;
                        }

                        if (shouldInvokeAgentsCameOnline && VoiceAgentsAvailable != null)
                        {
                            VoiceAgentsAvailable();
                        }
                    }
                });
        }


        #endregion

        #endregion
        /// <summary>
        /// Sends the ACD login for the employee and blocks on the response, retrying after a 3
        /// second sleep while the status is neither 200 nor 202. With the default of 5 attempts, a
        /// server that always fails is called 5 times with 4 sleeps, about 12 seconds of waiting,
        /// and the last failed response is returned.
        /// </summary>
        private HttpResponse LoginEmployeeAcd(int attempts = 5)
        {
            var result = mRealtimeServer.LoginCommand(EmployeeAssistant.Employee.ID);
            result.Wait();
            var webResult = result.Result;

            if (webResult.HttpStatusCode != HttpStatusCode.Accepted &&
                 webResult.HttpStatusCode != HttpStatusCode.OK)
            {
                if (attempts == 1)
                {
                    return webResult;
                }

                Logger.Log(this, Level.Info, "Employee acd login unsuccessful: [{0}]-[{1}], waiting 3 seconds before trying again.",
                                webResult.HttpStatusCode, webResult.StatusText);

                System.Threading.Thread.Sleep(3000);

                return LoginEmployeeAcd(--attempts);
            }
            else
            {
                Logger.Log(this, Level.Info, "Employee acd login successful");
            }

            return webResult;
        }

        #region Events

        /// <summary>
        /// Raised on the sign-in task by WarnIfVoiceAgentsOffline; the paired VoiceAgentsAvailable
        /// comes from the 500 ms timer callback or from OnSignedOut.
        /// </summary>
        public event System.Action VoiceAgentsUnavailable;
        public event System.Action VoiceAgentsAvailable;

        #endregion

        #region Handle Application Events
        /// <summary>
        /// Features are disposed here, separately from Shutdown, which only handles extensions and
        /// the realtime server.
        /// </summary>
        public void OnApplicationExit()
        {
            if (this.Features != null)
            {
                this.Features.ForEach(feature => feature.Dispose());
            }
        }
        #endregion

        /// <summary>
        /// Splits agent states into voice and non-voice, then decides whether to end the session
        /// through the application's SignOut command.
        /// </summary>
        private void CheckAllEmployeeAgentsStillLoggedIn()
        {
            if (EmployeeAssistant != null && !EmployeeAssistant.AgentStates.IsNullOrEmpty())
            {
                var voiceStates =
                    EmployeeAssistant.AgentStates.Query(
                        states => (from state in states where state.AgentMediaServerType.IsVoiceServer() select state));

                var otherMediaServersStates = EmployeeAssistant.AgentStates.Query(
                        states => (from state in states where !state.AgentMediaServerType.IsVoiceServer() select state));

                // With the close setting off and only voice agents present, all voice agents being
                // logged out or unknown keeps the application open.
                if ((!Properties.Settings.Default.CloseIgniteOnVoiceAgentLogout) && (otherMediaServersStates.IsNullOrEmpty()))
                {
                    if (voiceStates.All(state => state.CurrentState == CurrentState.LoggedOut || state.CurrentState == CurrentState.Unknown))
                    {
                        return;
                    }
                }
                
                // Signs out when the close setting is on, non-voice agents exist and every voice
                // agent is logged out or unknown, or in any case when every agent is logged out or
                // unknown. For example, logged-out voice agents plus one logged-in non-voice agent
                // sign out only with the setting on.
                if (((Properties.Settings.Default.CloseIgniteOnVoiceAgentLogout) && (!otherMediaServersStates.IsNullOrEmpty()) &&
                     voiceStates.All(state => state.CurrentState == CurrentState.LoggedOut || state.CurrentState == CurrentState.Unknown)) ||
                    EmployeeAssistant.AgentStates.Query(states => states.All(state => state.CurrentState == CurrentState.LoggedOut || state.CurrentState == CurrentState.Unknown)))
                {
                    // The command is looked up by name; a missing key or a value that is not an
                    // ICommand leaves the session running, and true is passed as the command
                    // parameter.
                    var dict = (IDictionary<string, object>)ApplicationStateController.Instance.Commands;
                    if (dict.ContainsKey("SignOut"))
                    {
                        var signOutCommand = dict["SignOut"] as ICommand;
                        if (signOutCommand != null)
                        {
                            signOutCommand.Execute(true);
                        }
                    }
                }
            }
        }

        #region IServerConnectionObserver members
        /// <summary>
        /// Called when an observed server is attempting to connect.
        /// </summary>
        /// <param name="server">The observed server.</param>
        void IServerConnectionObserver.OnConnecting(IServerConnection server)
        {
        }

        /// <summary>
        /// Called when an observed server has failed to connect.
        /// </summary>
        /// <param name="server">The observed server.</param>
        /// <param name="returnCode">The error description.</param>
        void IServerConnectionObserver.OnConnectionFailed(IServerConnection server, string returnCode)
        {
            // Only realtime server events change IsRealtimeConnected; failures, faults and
            // disconnects set it false and a connection sets it true.
            if (server is IRealtimeServer)
                this.IsRealtimeConnected = false;
        }

        /// <summary>
        /// Called when an error is raised during any server's connection cycle (i.e.: listening for a connection).
        /// </summary>
        /// <param name="server">The observed server.</param>
        /// <param name="errorMessage">The faultcode 'message' property. Either: sender, receiver, or any of the caller supplied faults.</param>
        void IServerConnectionObserver.OnConnectionFaulted(IServerConnection server, string errorMessage)
        {
            if (server is IRealtimeServer)
                this.IsRealtimeConnected = false;
        }

        /// <summary>
        /// Called when an observed server has connected.
        /// </summary>
        /// <param name="server">The observed server.</param>
        void IServerConnectionObserver.OnConnected(IServerConnection server)
        {
            if (server is IRealtimeServer)
                this.IsRealtimeConnected = true;

        }

        void IServerConnectionObserver.OnDisconnecting(IServerConnection server)
        {
        }

        void IServerConnectionObserver.OnDisconnected(IServerConnection server)
        {
            if (server is IRealtimeServer)
                this.IsRealtimeConnected = false;

        }
        #endregion

    }
}
