/*
 * Runs the WPF application object: startup sets up logging, the global exception handlers, the
 * theme list and the extension controller with its three extensions, features and server
 * factories. Shutdown stops the extensions and then waits on the logger. As extension host and
 * enterprise status provider, it queues notification work to the UI thread, forwards dashboard
 * requests to the dashboard view model, and relays sign-in, sign-out, employee and enterprise
 * events to registered observers. An adopted employee assistant's voice agent states are filtered
 * and watched, so their changes trigger agent greeting resync, toaster settings and the presence
 * text sent to the communicator on a background task. It also makes agents busy on desktop lock,
 * undoes that on unlock, and keeps per-key profile strings in one '&'-separated text.
 */
using AgentControlExtension;
using MultimediaExtension;
using MultimediaExtension.ViewModels;
using RealtimeExtension;
using RealtimeExtension.Features;
using Ignite.Controllers;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.Services;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Utilities;
using Win32 = Ignite.Extensibility.UI.Controls.Win32;
using Ignite.Properties;
using Ignite.Views;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Ignite.ViewModels;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.ContactCenterManagement.Windows.Forms.Dialogs.Tasks;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jalreVia;
using jaltaRen.Application.Data.RealTime.Statistics;
using static Ignite.Extensibility.UI.UniversalResources;

namespace Ignite
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application, IExtensionHost, IEnterpriseStatusProvider, INotifyPropertyChanged
    {
        #region Enumerations

        public enum ClientCommunicator
        {
            MiCollab,
            Lync
        }

        #endregion

        #region Fields

        /// <summary>
        /// Index into _themesUris of the active theme; NextTheme moves it and wraps it back to 0
        /// past the last entry, and CurrentTheme reads it.
        /// </summary>
        private int _currentThemeIndex;

        /// <summary>
        /// Dispatcher cached by the first assignment to ExecuteOnUIThread and reused by every later
        /// assignment.
        /// </summary>
        private static Dispatcher _Dispatcher;

        /// <summary>
        /// Splash window shown by ShowSplash; null once HideSplash has closed it.
        /// </summary>
        private Splash mSplash;

        /// <summary>
        /// Employee state recorded on desktop lock when agents were made busy; read and cleared on
        /// unlock. Null means the lock changed nothing that unlock must undo.
        /// </summary>
        private SystemAgentState? mBeforeLockEmployeeState;

        /// <summary>
        /// Theme resource URIs, filled in OnStartup; CurrentTheme indexes into this list, so it
        /// must hold at least one entry before the theme is read.
        /// </summary>
        private readonly List<Uri> _themesUris = new List<Uri>();

        /// <summary>
        /// One aggregator per App instance, handed out through AppEventService.
        /// </summary>
        private readonly IEventAggregator EventService = new EventAggregator();

        #endregion

        #region Events

        /// <summary>
        /// Invoked by FireApplicationPreSignout; AddObserver and RemoveObserver attach and detach
        /// observers here alongside the five events below.
        /// </summary>
        public Action ApplicationPreSignOut;
        
        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<IAuthenticationDetails> ApplicationSignedIn;

        public event EventHandler<IAuthenticationDetails> ApplicationSignedOut;

        public event EventHandler<IEmployeeAssistant> ApplicationLoadedEmployee;

        public event EventHandler<IEmployeeAssistant> ApplicationUnloadedEmployee;

        public event EventHandler<IEnterpriseAssistant> ApplicationLoadedEnterprise;

        #endregion

        #region Properties

        /// <summary>
        /// Throws ArgumentOutOfRangeException if read before OnStartup has added a theme URI.
        /// </summary>
        public Uri CurrentTheme
        {
            get { return _themesUris[_currentThemeIndex];}
        }

        public IEventAggregator AppEventService
        {
            get { return EventService; }
        }

        public Uri AppCurrentTheme
        {
            get { return CurrentTheme; }
        }

        /// <summary>
        /// OnStartup assigns these three factories on the controller; these properties only read
        /// them back from the singleton.
        /// </summary>
        public IServerDataFactory ServerDataFactory
        {
            get { return ExtensionController.Instance.ServerDataFactory; }
        }

        public IServerFactory ServerFactory
        {
            get { return ExtensionController.Instance.ServerFactory; }
        }

        public IServerMonitorFactory ServerMonitorFactory
        {
            get { return ExtensionController.Instance.ServerMonitorFactory; }
        }
        
        /// <summary>
        /// Executes on the UI thread if the application has a Current Dispatcher. Otherwise executes normally.
        /// </summary>
        public static Action ExecuteOnUIThread
        {
            // Setter-only property: assigning an action runs it. The current Application's
            // dispatcher is cached on first use; when the caller is already on that dispatcher's
            // thread, or no dispatcher was found, the action runs synchronously before the
            // assignment returns, otherwise it is queued with BeginInvoke and the caller does not
            // wait for it.
            set
            {
                if (_Dispatcher == null)
                {
                    _Dispatcher = Current.Dispatcher;
                }

                if (_Dispatcher == null || Dispatcher.FromThread(Thread.CurrentThread) == _Dispatcher)
                {
                    value();
                }
                else
                {
                    _Dispatcher.BeginInvoke(value);
                }
            }
        }

        /// <summary>
        /// Executes on a thread pool thread.
        /// </summary>
        public static Action ExecuteOnThreadPool
        {
            // Assigning queues the action on the thread pool and returns at once; exceptions
            // thrown by the action are not caught here.
            set { ThreadPool.QueueUserWorkItem(state => { value(); }); }
        }

        /// <summary>
        /// Raw profile text set by SetApplicationProfileData and rewritten by StoreProfileData;
        /// null until first set.
        /// </summary>
        public string ApplicationProfileData { get; private set; }

        /// <summary>
        /// May be null; UpdateCommunicatorVoiceAgentPresence checks it and does nothing while it is
        /// unset.
        /// </summary>
        public ICommunicatorController CommunicatorController { get; set; }
        
        public ICommunicatorController IMCommunicatorController { get; set; }
        
        /// <summary>
        /// These settings properties read Settings.Default on every access, so later changes to the
        /// settings object are seen on the next read.
        /// </summary>
        public bool AllowCommandLineParametersForMiCollab
        {
            get { return Settings.Default.AllowCommandLineParametersForMiCollab; }
        }

        public string ClickToCallCommandNoCollabTool
        {
            get { return Settings.Default.ClickToCallCommand_NoCollabTool; }
        }

        public string ClickToIMCommandNoCollabTool
        {
            get { return Settings.Default.ClickToIMCommand_NoCollabTool; }
        }
        
        /// <summary>
        /// The adopted employee assistant; assigned only through FireEmployeeLoaded, and read by
        /// session-switch handling and presence updates.
        /// </summary>
        private IEmployeeAssistant EmployeeAssistant { get; set; }

        /// <summary>
        /// Voice-only view of EmployeeAssistant.AgentStates built by SetVoiceAgentStates; its
        /// change streams drive greeting resync, presence and toaster updates.
        /// </summary>
        private IObservableCollection<AgentState> VoiceAgentStates { get; set; }

        public bool UseLastReplyTemplateFolderLocation
        {
            get { return Settings.Default.UseLastReplyTemplateFolderLocation; }
        }

        #endregion

        #region Public Methods

        public void ShowSplash()
        {
            mSplash = new Splash();
            mSplash.Show();
        }

        public void HideSplash()
        {
            // Clearing the field after closing makes a second call do nothing.
            if (mSplash != null)
            {
                mSplash.Close();
                mSplash = null;
            }
        }

        public void NextTheme()
        {
            // Steps through the themes cyclically: with three URIs the index goes 0, 1, 2, 0; with
            // a single URI it stays at 0.
            _currentThemeIndex++;
            if (_currentThemeIndex > _themesUris.Count - 1)
            {
                _currentThemeIndex = 0;
            }
        
            // Extensions update their themes first; PropertyChanged for CurrentTheme is raised
            // afterwards so bound views re-read the URI.
            ExtensionController.Instance.UpdateExtensionThemes();

            OnPropertyChanged("CurrentTheme");
        }

        #endregion

        #region Protected Methods

        protected override void OnStartup(StartupEventArgs e)
        {
            // Logging is configured before anything else so every later startup failure can be
            // written, with Debug as the level passed in.
            Logger.Detailed.SetupStandardLogging(Logger.DetailedLogger.GetUserPersonalLogDirectory(), Level.Debug);

            // The only theme URI added here; CurrentTheme relies on the list being non-empty.
            _themesUris.Add(new Uri("/Ignite;component/Themes/MetroLight.xaml", UriKind.RelativeOrAbsolute));

            // Unless the AllowHardwareRender setting is on, WPF is switched to software rendering
            // for the whole process.
            if (!Settings.Default.AllowHardwareRender)
            {
                RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
            }

            // Exceptions escaping any thread are logged and shown in the standard error dialog;
            // the object is cast with as, so a thrown object that is not an Exception arrives as
            // null.
            AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
                                                              {
                                                                  Logger.Log(this, args.ExceptionObject as Exception);

                                                                  TaskDialog.ShowStandardErrorDialog(args.ExceptionObject as Exception);
                                                              };

            try
            {
                // A failure to set the compatibility mode is only logged as a warning, and startup
                // continues.
                new InternetExplorerUtils().SetInternetExplorerCompatibilityModeForCurrentProcess();
            }
            catch(Exception ex)
            {
                Logger.Log(this, Level.Warning, "Error occurred setting IE compatibility mode: {0}", ex);
            }

            // UI-thread exceptions go to OnDispatcherUnhandledException, which marks them handled
            // so the dispatcher keeps running.
            Current.Dispatcher.UnhandledException += OnDispatcherUnhandledException;
            // SetObserved stops an unobserved task exception from being escalated, and the Handle
            // callback returns true for each inner exception, so all are logged as warnings and
            // none is rethrown.
            System.Threading.Tasks.TaskScheduler.UnobservedTaskException += (sender, eventArgs) =>
                                                               {
                                                                   eventArgs.SetObserved();
                                                                   eventArgs.Exception.Handle(ex =>
                                                                                                  {
                                                                                                      Logger.Log(this, Level.Warning, "There was an exception occurred in a background task processing: {0}", ex);
                                                                                                      return true;
                                                                                                  });
                                                               };


            // StartProfile and StopProfile time the extension set-up; the StopProfile message
            // receives the elapsed milliseconds as {0}.
            e.StartProfile();
            
            // Starting up rudimentary extension system
            ExtensionController extensionController = ExtensionController.Instance;
            // The two lists pair one extension and one feature from each of the three extension
            // assemblies: agent control, multimedia and realtime.
            extensionController.Extensions = new List<IExtension> { new AgentControlExtension.Extension(), new MultimediaExtension.Extension(), new RealtimeExtension.Extension() };
            extensionController.Features = new List<IFeature> { new AgentControlExtension.Feature(), new MultimediaExtension.Feature(), new RealtimeExtension.Features.Feature() };

            // The server factories are set on the controller before SetInstance, so the
            // ServerDataFactory, ServerFactory and ServerMonitorFactory properties read them from
            // there.
            extensionController.ServerDataFactory = alroLix.Instance;
            extensionController.ServerFactory = pFServerGenerator.Instance;
            extensionController.ServerMonitorFactory = pFRealtimeMonitorFactory.Instance;

            e.StopProfile("Extension loading took {0} milliseconds.");

            ExtensionController.SetInstance(extensionController);


            // throttle down WPF animation any time this App is launched (thera's only one instance of Timeline, so this will affect all Timeline animations)
            Timeline.DesiredFrameRateProperty.OverrideMetadata(typeof(Timeline), new FrameworkPropertyMetadata { DefaultValue = 60 });


            // Lock and unlock events go to OnSystemSessionSwitch for the life of the process.
            SystemEvents.SessionSwitch += OnSystemSessionSwitch;


            // base.OnStartup raises the Startup event last, once handlers, themes and extensions
            // are in place.
            base.OnStartup(e);
        }


        /// <summary>
        /// Acts only when the SetBusyOnDesktopLock setting is on. On lock, if an employee is loaded
        /// and Available and a make-busy code with Reporting "0" exists, the state is recorded and
        /// every agent is set make busy with that code. On unlock, make busy is removed from every
        /// agent only if the recorded state was Available. Example: an Available employee locks the
        /// desktop and the agents go make busy; on unlock they are released and the record is
        /// cleared. Other switch reasons are ignored.
        /// </summary>
        private void OnSystemSessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            if (!Settings.Default.SetBusyOnDesktopLock)
                return;

            switch (e.Reason)
            {
                case SessionSwitchReason.SessionLock:
                    IRealtimeServer realtimeServer = ExtensionController.Instance.ServerFactory.Encapsulate<IRealtimeServer>(null);
                    // The code is the first of the employee's make-busy codes whose Reporting is
                    // "0"; with no employee loaded or no such code, lock changes nothing.
                    MakeBusyReason makebusyCode = EmployeeAssistant != null ? EmployeeAssistant.MakeBusyCodes.Query(q => q.FirstOrDefault(x => x.Reporting == "0")) : null;
                    //mark agents as busy
                    if (EmployeeAssistant != null && realtimeServer != null && makebusyCode != null && EmployeeAssistant.EmployeeState == SystemAgentState.Available)
                    {
                        // The state is recorded only here, so an employee who is not Available at
                        // lock time is left alone on unlock.
                        mBeforeLockEmployeeState = EmployeeAssistant.EmployeeState;
                        EmployeeAssistant.Agents.ToSafeList().ForEach(agent => realtimeServer.SetAgentMakeBusy(agent.ID, makebusyCode.ID));
                    }
                    break;
                case SessionSwitchReason.SessionUnlock:
                    //mark agents as available when before lock state was available
                    IRealtimeServer realtimeServer1 = ExtensionController.Instance.ServerFactory.Encapsulate<IRealtimeServer>(null);
                    // Only a lock that actually made agents busy leaves Available recorded; any
                    // other record skips the release.
                    if (mBeforeLockEmployeeState == SystemAgentState.Available)
                    {
                        EmployeeAssistant.Agents.ToSafeList().ForEach(agent =>
                        {
                            realtimeServer1.RemoveAgentMakeBusy(agent.ID);
                        });
                    }
                    // Cleared on every unlock, so a later unlock without a matching lock does
                    // nothing.
                    mBeforeLockEmployeeState = null;
                    break;
            }
        }



        /// <summary>
        /// base.OnExit runs first, then the extensions shut down, then the call waits on the
        /// detailed logger so messages logged during shutdown are written.
        /// </summary>
        protected override void OnExit(ExitEventArgs aArgs)
        {
            base.OnExit(aArgs);

            ExtensionController.Instance.Shutdown();

            Logger.Detailed.WaitUntilFinishedProcessing();
        }

        #endregion

        #region Event Post-processing Methods

        // Create the OnPropertyChanged method to raise the event
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Setting Handled keeps the application running after a UI-thread exception; the exception
        /// is only logged.
        /// </summary>
        private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            Logger.Log(this, e.Exception);
            
            e.Handled = true;
        }

        #endregion

        #region IExtensionHost implementation

        /// <summary>
        /// Queued on the dispatcher so callers on any thread can raise notifications; a null or
        /// empty key flashes the application instead of showing a notification.
        /// </summary>
        public void ShowNotificationMessage(string notificationKey, INotificationDetails info)
        {
            Dispatcher.BeginInvoke((Action)(() =>
            {
                if (string.IsNullOrEmpty(notificationKey))
                {
                    NotificationWindow.FlashApplication();
                }
                else
                {
                    NotificationWindow.ShowNotification(notificationKey, info);
                }
            }));
        }

        /// <summary>
        /// Like ShowNotificationMessage, queued on the dispatcher, so this returns before the
        /// notification is removed.
        /// </summary>
        public void RemoveNotificationMessage(string notificationKey)
        {
            Dispatcher.BeginInvoke((Action)(() => NotificationWindow.PopNotification(notificationKey)));
        }

        public void UpdateNotificationMessage(string notificationKey, string fromName, string fromAddress, IDictionary<string, MatchedPair<string>> supplementalDetails, NodeTypes nodeType)
        {
            Dispatcher.BeginInvoke((Action)(() => NotificationWindow.Update(notificationKey, fromName, fromAddress, supplementalDetails, nodeType)));
        }

        /// <summary>
        /// Reaches the dashboard through the main window's DataContext; if that is not a
        /// DashboardViewModel nothing happens, and exceptions such as a missing main window are
        /// logged rather than thrown.
        /// </summary>
        public void HideVoiceAgentWarning()
        {
            try
            {
                DashboardViewModel dashboardViewModel = Current.MainWindow.DataContext as DashboardViewModel;
                if (dashboardViewModel != null)
                    dashboardViewModel.ShowVoiceAgentWarning = false;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error hiding voice agent warning for Ignite: {0}", ex);
            }
        }

        /// <summary>
        /// Same lookup and error handling as HideVoiceAgentWarning.
        /// </summary>
        public void ShowSidebarRegion()
        {
            try
            {
                DashboardViewModel dashboardViewModel = Current.MainWindow.DataContext as DashboardViewModel;
                if (dashboardViewModel != null)
                    dashboardViewModel.ShowSidebarRegion();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error showing sidebar region for Ignite: {0}", ex);
            }
        }

        public void CloseSidebarRegion()
        {
            try
            {
                DashboardViewModel dashboardViewModel = Current.MainWindow.DataContext as DashboardViewModel;
                if (dashboardViewModel != null)
                    dashboardViewModel.CloseSidebarRegion();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error closing sidebar region for Ignite: {0}", ex);
            }
        }

        /// <summary>
        /// Looks the command up by name in ApplicationStateController's command collection when
        /// that collection is a string-keyed dictionary; unknown names are ignored, and a found
        /// command is executed without consulting CanExecute.
        /// </summary>
        public void CallCommand(string commandName, object parameter)
        {
            IDictionary<string, object> commandCollection = ApplicationStateController.Instance.Commands as IDictionary<string, object>;

            if(commandCollection != null)
            {
                if (commandCollection.ContainsKey(commandName))
                {
                    ((ICommand)commandCollection[commandName]).Execute(parameter);
                }
            }
        }

        public void UpdateQueueSelectSettings()
        {
            try
            {
                DashboardViewModel dashboardViewModel = Current.MainWindow.DataContext as DashboardViewModel;
                if (dashboardViewModel != null)
                {
                    // First throws when the dashboard holds no agent control feature; that case is
                    // caught and logged like any other failure.
                    var agentControlFeature = dashboardViewModel.Features.First(f => (f as AgentControlExtension.Feature) != null) as AgentControlExtension.Feature;
                    if (agentControlFeature != null)
                        agentControlFeature.InitializeQueueSelectSettings();
                }
            } 
            catch(Exception ex)
            { 
                Logger.Log(this, Level.Error, "Error updating individual queue selection in Ignite: {0}", ex); 
            }
        }

        /// <summary>
        /// Returns the first multimedia feature on the dashboard view model, or null if there is
        /// none.
        /// </summary>
        public IFeature GetMultimediaFeature()
        {
            return ApplicationStateController.Instance.DashboardViewModel.Features.FirstOrDefault(vm => vm is MultimediaExtension.Feature) as IFeature;
        }

        public IFeature GetAgentControlFeature()
        {
            return ApplicationStateController.Instance.DashboardViewModel.Features.FirstOrDefault(vm => vm is AgentControlExtension.Feature) as IFeature;
        }

        /// <summary>
        /// These agent greeting methods forward to the agent control feature and do nothing when it
        /// is absent.
        /// </summary>
        public void AgentGreetingCallReceived()
        {
            AgentControlExtension.Feature AgentControlFeature = GetAgentControlFeature() as AgentControlExtension.Feature;
            if (AgentControlFeature != null)
                AgentControlFeature.AgentGreetingCallReceived();
        }

        public void AddQueueForAgentGreeting(QueueBase queue)
        {
            AgentControlExtension.Feature AgentControlFeature = GetAgentControlFeature() as AgentControlExtension.Feature;
            if (AgentControlFeature != null)
                AgentControlFeature.AddQueueForAgentGreeting(queue);
        }

        public void RemoveQueueForAgentGreeting(QueueBase queue)
        {
            AgentControlExtension.Feature AgentControlFeature = GetAgentControlFeature() as AgentControlExtension.Feature;
            if (AgentControlFeature != null)
                AgentControlFeature.RemoveQueueForAgentGreeting(queue);
        }
        #endregion

        #region IEnterpriseStatusProvider implementation

        /// <summary>
        /// Subscribes all six of the observer's handlers; null is ignored. Adding the same observer
        /// twice subscribes it twice, so each AddObserver needs its own RemoveObserver.
        /// </summary>
        public void AddObserver(IEnterpriseStatusObserver observer)
        {
            if (observer != null)
            {
                ApplicationSignedIn += observer.OnApplicationSignedIn;
                ApplicationSignedOut += observer.OnApplicationSignedOut;
                ApplicationLoadedEmployee += observer.OnApplicationLoadedEmployee;
                ApplicationUnloadedEmployee += observer.OnApplicationUnloadedEmployee;
                ApplicationPreSignOut += observer.OnApplicationPreSignOut;
                ApplicationLoadedEnterprise += observer.OnApplicationLoadedEnterprise;
            }
        }

        /// <summary>
        /// Each call detaches one subscription of each handler; handlers that were never attached
        /// are unaffected.
        /// </summary>
        public void RemoveObserver(IEnterpriseStatusObserver observer)
        {
            if (observer != null)
            {
                ApplicationSignedIn -= observer.OnApplicationSignedIn;
                ApplicationSignedOut -= observer.OnApplicationSignedOut;
                ApplicationLoadedEmployee -= observer.OnApplicationLoadedEmployee;
                ApplicationUnloadedEmployee -= observer.OnApplicationUnloadedEmployee;
                ApplicationPreSignOut -= observer.OnApplicationPreSignOut;
                ApplicationLoadedEnterprise -= observer.OnApplicationLoadedEnterprise;
            }
        }

        /// <summary>
        /// A non-null assistant other than the current one (the first load, or a new sign-in) is
        /// adopted and wired up, along with its voice-state subscriptions. Observers are told about
        /// every call, including calls with null.
        /// </summary>
        public void FireEmployeeLoaded(IEmployeeAssistant employeeAssistant)
        {
            // The handler is removed before either branch so it is never attached twice: it is
            // re-added when the same assistant or null arrives, and left off when a different
            // assistant replaces the current one.
            if (EmployeeAssistant != null)
            {
                EmployeeAssistant.PropertyChanged -= OnEmployeePropertyChanged;
                if (employeeAssistant != null && employeeAssistant != EmployeeAssistant)
                {
                    // Sign-out disposed the old assistant; the block below adopts the new one.
                    EmployeeAssistant = null;
                }
                else
                {
                    EmployeeAssistant.PropertyChanged += OnEmployeePropertyChanged;
                }
            }

            // Only a newly adopted assistant gets the voice-state filter and subscriptions.
            // Example: a first call with A adopts A; a second call with A only re-attaches the
            // handler; a later call with B drops A and adopts B.
            if (employeeAssistant != null && EmployeeAssistant == null)
            {
                EmployeeAssistant = employeeAssistant;
                EmployeeAssistant.PropertyChanged += OnEmployeePropertyChanged;
                
                // SetVoiceAgentStates must run before the two subscribe methods, which use the
                // VoiceAgentStates it builds and only log a warning when it is null.
                SetVoiceAgentStates();
                SubscribeToVoiceAgentStatesChanges();
                SubscribeForEnableDisableToaster();

                // Sends the initial presence for the newly adopted assistant.
                UpdateCommunicatorVoiceAgentPresence();
            }

            // Observers receive the argument as passed, even when it is null or was not adopted.
            if (ApplicationLoadedEmployee != null)
            {
                ApplicationLoadedEmployee(this, employeeAssistant);
            }
        }

        /// <summary>
        /// Observers are notified with null as the assistant, before the presence update is queued
        /// as a background task.
        /// </summary>
        public void FireEmployeeUnloaded()
        {
            if (ApplicationUnloadedEmployee != null)
            {
                ApplicationUnloadedEmployee(this, null);
            }

            // Force logout because employee assistant has been destroyed already
            UpdateCommunicatorVoiceAgentPresence(false, true);
        }

        public void FireApplicationSignedIn(IAuthenticationDetails credentials)
        {
            if (ApplicationSignedIn != null)
            {
                ApplicationSignedIn(this, credentials);
            }
        }

        /// <summary>
        /// Card view group settings are saved before any pre-sign-out observer runs.
        /// </summary>
        public void FireApplicationPreSignout()
        {
            SortAndGroupViewModel.SaveCardViewGroupProfileSettings();

            if (ApplicationPreSignOut != null)
            {
                ApplicationPreSignOut();
            }
        }

        /// <summary>
        /// Observers run first; the forced logged-out presence is sent only while an assistant is
        /// still held.
        /// </summary>
        public void FireApplicationSignedOut(IAuthenticationDetails credentials)
        {
            if (ApplicationSignedOut != null)
            {
                ApplicationSignedOut(this, credentials);
            }

            if (EmployeeAssistant != null)
            {
                UpdateCommunicatorVoiceAgentPresence(false, true);
            }
        }

        public void FireEnterpriseLoaded(IEnterpriseAssistant enterpriseAssistant)
        {
            if (ApplicationLoadedEnterprise != null)
            {
                ApplicationLoadedEnterprise(this, enterpriseAssistant);
            }
        }

        #endregion

        #region IApplicationHost implementation

        /// <summary>
        /// Uses base.Shutdown because this class's own Shutdown hides the base method, and goes
        /// through ExecuteOnUIThread because Application.Shutdown must be called on the
        /// application's thread.
        /// </summary>
        public void Restart()
        {
            IgniteApplication.RestartOnProcessTerminate();

            ExecuteOnUIThread = () => base.Shutdown();
        }

        /// <summary>
        /// Callable from any thread; the shutdown itself runs on, or is queued to, the UI thread.
        /// </summary>
        public void Shutdown()
        {
            ExecuteOnUIThread = () => base.Shutdown();
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// True when the 0x8000 bit is set in the state returned for the key;
        /// SetApplicationProfileData uses it to read the keyboard at the moment of the call.
        /// </summary>
        public static bool IsKeyDown(Keys vKey)
        {
            return (Win32.GetAsyncKeyState((int)vKey) & 0x8000) != 0;
        }

        /// <summary>
        /// Holding Ctrl and R while this runs replaces the given data with an empty string, so the
        /// session starts with no stored profile sections.
        /// </summary>
        internal void SetApplicationProfileData(string data)
        {
            if (IsKeyDown(Keys.ControlKey) && IsKeyDown(Keys.R))
            {
                ApplicationProfileData = "";
            }
            else
            {
                ApplicationProfileData = data;
            }
        }
        
        /// <summary>
        /// Profile text is a list of "key&lt;data&gt;" sections joined by '&amp;'. A section is
        /// found by the prefix key + "&lt;", so key "ab" does not match "abc&lt;...&gt;". Nothing
        /// is stored while ApplicationProfileData is null, so SetApplicationProfileData must run
        /// first.
        /// </summary>
        public void StoreProfileData(string key, string data)
        {
            if ((ApplicationProfileData != null))
            {
                string workingData = ApplicationProfileData;
                List<string> individualSections = workingData.Split('&').ToList();

                // First see if the section exists
                string section = individualSections.FirstOrDefault(substring => substring.StartsWith(key + "<"));

                //add a new section
                string newSection = MakeSection(key, data);
                // Missing key: the new section is appended, or becomes the whole text when that
                // was empty. Example: "a<1>" with StoreProfileData("b", "2") gives "a<1>&b<2>".
                if (string.IsNullOrEmpty(section))
                {
                    if (string.IsNullOrEmpty(workingData))
                        workingData = newSection;
                    else
                        workingData = workingData + "&" + newSection;
                }
                else
                {
                    // Existing key: only the first matching section is replaced in place. Example:
                    // "a<1>&b<2>" with ("b", "3") gives "a<1>&b<3>".
                    int index = individualSections.IndexOf(section);
                    individualSections[index] = newSection;
                    workingData = string.Join("&", individualSections);
                }
                ApplicationProfileData = workingData;
            }
        }


        /// <summary>
        /// Yields an empty string when there is no profile text, no key, no matching section or any
        /// exception; each such case is logged at Info level.
        /// </summary>
        public void LoadProfileData(string key, out string data)
        {
            if (string.IsNullOrEmpty(ApplicationProfileData) || string.IsNullOrEmpty(key))
            {
                Logger.Log(Level.Info, "Attempting to retrieve profile data with key {0}, but the profile data is not available.", key.Descriptive());
                data = "";
                return;
            }

            try
            {
                List<string> individualSections = ApplicationProfileData.Split('&').ToList();
                data = ExtractSectionData(individualSections.FirstOrDefault(substring => substring.StartsWith(key + "<")));
            }
            catch (Exception e)
            {
                Logger.Log(Level.Info, "Attempt to retrieve profile data with key {0} failed. Returning empty value as failover action. Exception {1}", key.Descriptive(), e);
                data = "";
            }
        }

        /// <summary>
        /// Builds the "key&lt;data&gt;" form that StoreProfileData writes and ExtractSectionData
        /// reads.
        /// </summary>
        static string MakeSection(string key, string data)
        {
            return key + "<" + data + ">";
        }

        /// <summary>
        /// Returns the text between the first '&lt;' and the first '&gt;'; for "b&lt;3&gt;" start
        /// is 2 and finish 3, giving "3". A null or empty section gives "".
        /// </summary>
        static string ExtractSectionData(string section)
        {
            if (string.IsNullOrEmpty(section))
                return "";

            int start = section.IndexOf('<') + 1;
            int finish = section.IndexOf('>');
            return section.Substring(start, finish - start);
        }

        #endregion
        /// <summary>
        /// Only EmployeeState and AvailabilityReasonCode changes refresh presence, the two
        /// assistant values the presence text is chosen from.
        /// </summary>
        private void OnEmployeePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == "EmployeeState" || args.PropertyName == "AvailabilityReasonCode")
            {
                UpdateCommunicatorVoiceAgentPresence();
            }
        }

        /// <summary>
        /// Wraps AgentStates in a filtered view keeping only states whose AgentMediaServerType is a
        /// voice server; that property is named in FilterProperties beside the predicate that reads
        /// it. A null AgentStates or an exception leaves VoiceAgentStates as it was and is logged.
        /// </summary>
        private void SetVoiceAgentStates()
        {
            try
            {
                if (EmployeeAssistant.AgentStates != null)
                {
                    VoiceAgentStates = new FilteredObservableCollection<AgentState>(
                                                EmployeeAssistant.AgentStates)
                                                {
                                                    FilterProperties = new Tuple<IList<string>, Predicate<AgentState>>(
                                                        new List<string> { "AgentMediaServerType" }, 
                                                        state => state.AgentMediaServerType.IsVoiceServer())
                                                };
                }
                else
                {
                    Logger.Log(this, Level.Warning, "Could not set the VoiceAgentStates FilteredObservableCollection because EmployeeAssistant.AgentStates was null...");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error occurred when trying to set the VoiceAgentStates FilteredObservableCollection: {0}", ex);
            }
        }

        /// <summary>
        /// Sets up four subscriptions: a CurrentState change on any voice state, or an add or
        /// remove, resyncs the agent greeting, while any non-move collection change or CurrentState
        /// change refreshes presence in login/logout-only mode.
        /// </summary>
        private void SubscribeToVoiceAgentStatesChanges()
        {
            try
            {
                if (VoiceAgentStates != null)
                {
                    VoiceAgentStates
                        .AsChildPropertyObservable()
                        .Where(args => args.PropertyName == "CurrentState")
                        .Subscribe(args => { ResyncAgentGreeting(true); });

                    VoiceAgentStates
                        .AsCollectionObservable()
                        .Where(args => args.Action == NotifyCollectionChangedAction.Remove
                                        || args.Action == NotifyCollectionChangedAction.Add)
                        .Subscribe(args => { ResyncAgentGreeting(true); });

                    // Move is excluded, so reordering the voice states alone does not refresh
                    // presence.
                    VoiceAgentStates
                        .AsCollectionObservable()
                        .Where(args => args.Action != NotifyCollectionChangedAction.Move)
                        .Subscribe(args => { UpdateCommunicatorVoiceAgentPresence(true); });

                    VoiceAgentStates
                        .AsChildPropertyObservable()
                        .Where(args => args.PropertyName == "CurrentState")
                        .Subscribe(args => { UpdateCommunicatorVoiceAgentPresence(true); });
                }
                else
                {
                    Logger.Log(this, Level.Warning, "Could not subscribe to changes in the VoiceAgentStates FilteredObservableCollection because it was null...");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error occurred when trying to subscribe to changes in the VoiceAgentStates FilteredObservableCollection: {0}", ex);
            }
        }

        /// <summary>
        /// Whenever voice states are added, removed, replaced or reset, or a state's CurrentState
        /// changes, the toaster setting is reapplied.
        /// </summary>
        private void SubscribeForEnableDisableToaster()
        {
            try
            {
                if (VoiceAgentStates != null)
                {
                    VoiceAgentStates
                        .AsCollectionObservable()
                        .Where(args => args.Action != NotifyCollectionChangedAction.Move)
                        .Subscribe(args => { ChangeCommunicatorToasterSettings(); });

                    VoiceAgentStates
                        .AsChildPropertyObservable()
                        .Where(args => args.PropertyName == "CurrentState")
                        .Subscribe(args => { ChangeCommunicatorToasterSettings(); });
                }
                else
                {
                    Logger.Log(this, Level.Warning, "Could not subscribe to changes in the VoiceAgentStates FilteredObservableCollection because it was null...");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error occurred when trying to subscribe to changes in the VoiceAgentStates FilteredObservableCollection: {0}", ex);
            }
        }

        /// <summary>
        /// Acts only when the DisableCommunicatorToaster setting is on, and then calls
        /// EnableToaster with false and the current assistant.
        /// </summary>
        private void ChangeCommunicatorToasterSettings()
        {
            if (Settings.Default.DisableCommunicatorToaster)
            {
                CommunicatorController.EnableToaster(false, EmployeeAssistant);
            }
        }

        /// <summary>
        /// Passes eventCheck on to the agent control feature; does nothing when that feature is
        /// absent.
        /// </summary>
        public void ResyncAgentGreeting(bool eventCheck)
        {
            AgentControlExtension.Feature AgentControlFeature = GetAgentControlFeature() as AgentControlExtension.Feature;
            if (AgentControlFeature != null)
                AgentControlFeature.ResyncAgentGreeting(eventCheck);
        }

        /// <summary>
        /// The work runs in a background task, so this returns before presence is set and the try
        /// only catches failures in starting it. Exceptions inside the task are not caught here;
        /// left unobserved, they are logged by the UnobservedTaskException handler set in
        /// OnStartup. Nothing happens without a CommunicatorController or while the communicator is
        /// not running.
        /// </summary>
        public void UpdateCommunicatorVoiceAgentPresence(bool updateOnlyLoginLogout = false, bool forceLogout = false)
        {
            try
            {
                if (CommunicatorController != null)
                {
                    Task.Factory.StartNew(() =>
                    {
                        if (CommunicatorController.IsCommunicatorRunning)
                        {
                            Logger.Log(this, Level.Debug, "UpdateCommunicatorVoiceAgentPresence: updateOnlyLoginLogout={0}, EmployeeAssistant.EmployeeState={1}, forceLogout={2}", updateOnlyLoginLogout, EmployeeAssistant.EmployeeState.ToString(), forceLogout.ToString());

                            // forceLogout overrides every other input. With updateOnlyLoginLogout
                            // set, presence changes only while the employee is Available;
                            // otherwise the checks below always run.
                            if (forceLogout)
                            {
                                CommunicatorController.SetPresenceStatus(Ignite.Properties.Resources.LoggedOut);
                            }
                            else if (!updateOnlyLoginLogout || EmployeeAssistant.EmployeeState == SystemAgentState.Available)
                            {
                                // Checked in order: a false VerifyAnyOfflineVoiceAgents gives
                                // LoggedOut, then a false VerifyAnyNonPresentVoiceAgents gives
                                // NotAvailableForACD, and only after both pass does the employee
                                // state pick the text.
                                if (!EmployeeAssistant.VerifyAnyOfflineVoiceAgents())
                                {
                                    Logger.Log(this, Level.Debug, "UpdateCommunicatorVoiceAgentPresence: updateOnlyLoginLogout={0}, VoiceAgent offline", updateOnlyLoginLogout);
                                    CommunicatorController.SetPresenceStatus(Ignite.Properties.Resources.LoggedOut);
                                }
                                else if (!EmployeeAssistant.VerifyAnyNonPresentVoiceAgents())
                                {
                                    Logger.Log(this, Level.Debug, "UpdateCommunicatorVoiceAgentPresence: updateOnlyLoginLogout={0}, VoiceAgent not present", updateOnlyLoginLogout);
                                    CommunicatorController.SetPresenceStatus(Ignite.Properties.Resources.NotAvailableForACD);
                                }
                                else
                                {
                                    // Most states map to the Busy text followed by the state's own
                                    // text in parentheses; a state not listed here leaves presence
                                    // unchanged.
                                    switch (EmployeeAssistant.EmployeeState)
                                    {
                                        case SystemAgentState.LoggedOff:
                                            CommunicatorController.SetPresenceStatus(Ignite.Properties.Resources.LoggedOut);
                                            break;
                                        case SystemAgentState.Available:
                                            CommunicatorController.SetPresenceStatus(Ignite.Properties.Resources.AvailableForACD);
                                            break;
                                        case SystemAgentState.Outbound:
                                            CommunicatorController.SetPresenceStatus(string.Format("{0} ({1})", Ignite.Properties.Resources.Busy, Ignite.Properties.Resources.Outbound));
                                            break;
                                        case SystemAgentState.OutboundHold:
                                            CommunicatorController.SetPresenceStatus(string.Format("{0} ({1})", Ignite.Properties.Resources.Busy, Ignite.Properties.Resources.OutboundHold));
                                            break;
                                        case SystemAgentState.OffHook:
                                                CommunicatorController.SetPresenceStatus(string.Format("{0} ({1})", Ignite.Properties.Resources.Busy, Ignite.Properties.Resources.OffHook));
                                            break;
                                        case SystemAgentState.Ringing:
                                            CommunicatorController.SetPresenceStatus(string.Format("{0} ({1})", Ignite.Properties.Resources.Busy, Ignite.Properties.Resources.Ringing));
                                            break;
                                        case SystemAgentState.RingingNonAcd:
                                            CommunicatorController.SetPresenceStatus(string.Format("{0} ({1})", Ignite.Properties.Resources.Busy, Ignite.Properties.Resources.RingingNonAcd));
                                            break;
                                        case SystemAgentState.Acd:
                                            CommunicatorController.SetPresenceStatus(string.Format("{0} ({1})", Ignite.Properties.Resources.Busy, Ignite.Properties.Resources.ACD));
                                            break;
                                        case SystemAgentState.AcdHold:
                                            CommunicatorController.SetPresenceStatus(string.Format("{0} ({1})", Ignite.Properties.Resources.Busy, Ignite.Properties.Resources.ACDHold));
                                            break;
                                        case SystemAgentState.Busy:
                                            // The reason code name is appended only when one is
                                            // set and the site enables
                                            // SetReasonCodeInCollaboration. Example: a reason code
                                            // named "Lunch" gives the Busy text followed by "
                                            // (Lunch)"; otherwise plain Busy.
                                            var busyStatus = (EmployeeAssistant.AvailabilityReasonCode == null || !EmployeeAssistant.Site.SetReasonCodeInCollaboration) 
                                                        ? Ignite.Properties.Resources.Busy 
                                                        : string.Format("{0} ({1})", Ignite.Properties.Resources.Busy, EmployeeAssistant.AvailabilityReasonCode.Name);
                                            CommunicatorController.SetPresenceStatus(busyStatus);
                                            break;
                                        case SystemAgentState.NonAcd:
                                            CommunicatorController.SetPresenceStatus(string.Format("{0} ({1})", Ignite.Properties.Resources.Busy, Ignite.Properties.Resources.NonACD));
                                            break;
                                        case SystemAgentState.NonAcdHold:
                                            CommunicatorController.SetPresenceStatus(string.Format("{0} ({1})", Ignite.Properties.Resources.Busy, Ignite.Properties.Resources.NonACDHold));
                                            break;
                                        case SystemAgentState.MakeBusy:
                                            // Make busy shows as the DND text, with the reason
                                            // code name appended under the same rule as Busy.
                                            var makebusyStatus = (EmployeeAssistant.AvailabilityReasonCode == null || !EmployeeAssistant.Site.SetReasonCodeInCollaboration)
                                                        ? Ignite.Properties.Resources.DND
                                                        : string.Format("{0} ({1})", Ignite.Properties.Resources.DND, EmployeeAssistant.AvailabilityReasonCode.Name);
                                            CommunicatorController.SetPresenceStatus(makebusyStatus);
                                            break;
                                        case SystemAgentState.Unknown:
                                            CommunicatorController.SetPresenceStatus(Ignite.Properties.Resources.Unknown);
                                            break;
                                    }
                                }
                            }
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error occurred when trying to update the communicator agent presence: {0}", ex);
            }
        }
    }
}
