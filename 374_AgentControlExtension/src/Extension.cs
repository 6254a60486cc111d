namespace AgentControlExtension
{
    using Ignite.Extensibility.Enterprise;
    using Ignite.Extensibility.Extensions;
    using Ignite.Extensibility.Models;
    using Ignite.Extensibility.Services;
    using Ignite.Extensibility.UI;
    using Ignite.Extensibility.Utilities;
    using System;
    using System.Threading;
    using System.Windows;
    using System.Windows.Threading;

    /// <summary>
    /// Host-loaded plug-in that records sign-in, employee and enterprise state from host callbacks.
    /// It also offers static helpers that route actions onto the UI thread or the thread pool.
    /// </summary>
    public class Extension : ImplNotifyPropertyChanged, IExtension, IEnterpriseStatusObserver
    {
        private Uri _currentThemeUri;

        /// <summary>
        /// Event that is never raised; subscriptions are ignored.
        /// </summary>
        public event Action<bool> OverlayInUseChanged
        {
            add { }
            remove { }
        }

        public Feature Feature { get; private set; }

        /// <summary>
        /// Gets the current theme URI.
        /// </summary>
        /// <value>The current theme URI.</value>
        public Uri CurrentThemeUri
        {
            get { return _currentThemeUri; }
            set { SetPropertyValue(value, ref _currentThemeUri, nameof(CurrentThemeUri)); }
        }

        /// <summary>
        /// Gets or sets the employee assistant.
        /// </summary>
        /// <value>The employee assistant.</value>
        public IEmployeeAssistant EmployeeAssistant { get; set; }

        /// <summary>
        /// Gets or sets the enterprise assistant.
        /// </summary>
        /// <value>The enterprise assistant.</value>
        public IEnterpriseAssistant EnterpriseAssistant { get; set; }

        /// <summary>
        /// Gets the host extensions.
        /// </summary>
        /// <value>The host extensions.</value>
        public IExtensionHost ExtensionHost { get; private set; }

        /// <summary>
        /// Gets the details of the logged in user.
        /// </summary>
        /// <value>The credentials.</value>
        public IAuthenticationDetails Credentials { get; private set; }

        /// <summary>
        /// Provides access to the singleton instance of this extension once instantiated by Ignite.
        /// </summary>
        /// <value>The instance.</value>
        public static Extension Instance { get; private set; }

        public Extension()
        {
            this.StartProfile();
            // Each construction overwrites this static, so Instance always refers to the most
            // recently created extension.
            Instance = this;
            this.StopProfile();
        }

        public void Initialize(IExtensionHost host)
        {
            ExtensionHost = host;
            ExtensionHost.AddObserver(this);

            if (ExtensionHost != null)
            {
                // The assignment goes through SetPropertyValue, so bindings on CurrentThemeUri
                // receive a change notification.
                CurrentThemeUri = ExtensionHost.AppCurrentTheme;
            }
        }

        public void Shutdown()
        {
            // Remove status change listener
            ExtensionHost.RemoveObserver(this);
        }

        #region Notification Methods

        public void ShowNotificationMessage(string notificationKey, INotificationDetails info)
        {
            // do nothing
        }

        public void RemoveNotificationMessage(string notificationKey)
        {
            // do nothing
        }

        #endregion

        internal void SetFeature(IFeature feature)
        {
            // The 'as' cast leaves Feature null when the host passes an IFeature that is not a
            // Feature.
            Feature = feature as Feature;
        }

        /// <summary>
        /// Runs the assigned action on the UI thread and waits for it to complete.
        /// </summary>
        public static Action ExecuteOnUIThreadSynchronous
        {
            set
            {
                // Find a reference to the UI thread if we don't already have one
                if (_Dispatcher == null && Application.Current != null)
                {
                    _Dispatcher = Application.Current.Dispatcher;
                }

                // if we are on the UI thread or if we don't know what the UI thread is then just
                // run the action now.
                if (_Dispatcher == null || Dispatcher.FromThread(Thread.CurrentThread) == _Dispatcher)
                {
                    value();
                }
                // else invoke the action on the UI thread and wait for it to execute before continuing
                else
                {
                    // Invoke blocks the caller until the UI thread runs the action. If the UI
                    // thread is itself waiting on this caller, neither side can proceed. An
                    // exception thrown by the action is rethrown here.
                    _Dispatcher.Invoke(value);
                }
            }
        }

        /// <summary>
        /// Runs the assigned action on the UI thread without waiting for it.
        /// </summary>
        public static Action ExecuteOnUIThread
        {
            set
            {
                // ensure we have cached a reference to the UI thread if one exists
                if (_Dispatcher == null && Application.Current != null)
                {
                    _Dispatcher = Application.Current.Dispatcher;
                }

                // if we are on the UI thread or if we don't know what the UI thread is then just
                // run the action now.
                if (_Dispatcher == null || Dispatcher.FromThread(Thread.CurrentThread) == _Dispatcher)
                {
                    value();
                }
                // else invoke the action on the UI thread asynchronously
                else
                {
                    // BeginInvoke returns at once. Any exception from the action surfaces on the
                    // UI thread, not to the caller.
                    _Dispatcher.BeginInvoke(value);
                }
            }
        }

        /// <summary>
        /// Runs the assigned action on the thread pool.
        /// </summary>
        public static Action ExecuteOnThreadPool
        {
            set {
                // The action runs with no surrounding handler. In .NET Framework an unhandled
                // exception on a pool thread ends the process.
                ThreadPool.QueueUserWorkItem(state => value());
            }
        }

        /// <summary>
        /// Runs an action on the UI thread.
        /// </summary>
        /// <returns>DispatcherOperation.</returns>
        public static DispatcherOperation ExecuteOnUIThreadOperation(Action action)
        {
            // Find a reference to the UI thread if we don't already have one
            if (_Dispatcher == null && Application.Current != null)
            {
                _Dispatcher = Application.Current.Dispatcher;
            }

            // If we are on the UI thread or if we don't know what the UI thread is then just
            // run the action now.
            if (_Dispatcher == null || Dispatcher.FromThread(Thread.CurrentThread) == _Dispatcher)
            {
                // When the action runs inline, it has already finished before the method returns.
                action();
            }
            else
            {
                // else invoke the action on the UI thread asynchronously
                return _Dispatcher.BeginInvoke(action);
            }

            // Null is returned only when the action ran inline, so callers must check for null
            // before waiting on the operation.
            return null;
        }

        /// <summary>
        /// This forwards to the host and does nothing if Initialize has not yet supplied a host.
        /// </summary>
        public void AddEnterpriseStatusObserver(IEnterpriseStatusObserver observer)
        {
            if (ExtensionHost != null)
            {
                ExtensionHost.AddObserver(observer);
            }
        }

        public void RemoveEnterpriseStatusObserver(IEnterpriseStatusObserver observer)
        {
            if (ExtensionHost != null)
            {
                ExtensionHost.RemoveObserver(observer);
            }
        }

        /// <summary>
        /// This is cached on first use from Application.Current and never refreshed. If no
        /// Application exists yet, every helper runs actions on the calling thread.
        /// </summary>
        private static Dispatcher _Dispatcher;

        void IEnterpriseStatusObserver.OnApplicationSignedIn(object sender, IAuthenticationDetails authenticationDetails)
        {
            // These credentials remain available until the host reports sign-out.
            Credentials = authenticationDetails;
        }

        void IEnterpriseStatusObserver.OnApplicationPreSignOut() { }

        void IEnterpriseStatusObserver.OnApplicationSignedOut(object sender, IAuthenticationDetails authenticationDetails)
        {
            // This is cleared on sign-out, so readers must expect null whenever no user is signed
            // in.
            Credentials = null;
        }

        void IEnterpriseStatusObserver.OnApplicationLoadedEmployee(object sender, IEmployeeAssistant employeeAssistant)
        {
            EmployeeAssistant = employeeAssistant;
        }

        void IEnterpriseStatusObserver.OnApplicationUnloadedEmployee(object sender, IEmployeeAssistant employeeAssistant)
        {
            // This is cleared when the host unloads the employee. Callers must null-check it
            // between loads.
            EmployeeAssistant = null;
        }

        void IEnterpriseStatusObserver.OnApplicationLoadedEnterprise(object sender, IEnterpriseAssistant enterpriseAssistant)
        {
            EnterpriseAssistant = enterpriseAssistant;
        }

        public void UpdateOverlayInUse(bool inUse) { }
    }
}
