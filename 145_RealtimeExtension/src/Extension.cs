/*
 * Entry object for the extension. The constructor publishes it as the static Instance, which
 * Feature's constructor and Initialize read to reach the host, so it must exist before any Feature
 * is built. Initialize stores the host, registers this object as an enterprise status observer and
 * copies the current theme; Shutdown removes that registration. The observer callbacks cache the
 * latest credentials, employee assistant and enterprise assistant, and clear the first two on
 * sign-out or unload. Static helpers run actions on the UI dispatcher or the thread pool, and two
 * pass-through methods let other observers subscribe to the same host.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.Models;
using Ignite.Extensibility.Services;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.UI.Controls;
using Ignite.Extensibility.Utilities;
using RealtimeExtension.Features;

namespace RealtimeExtension
{
    /// <summary>
    /// Primary class for the visualization extension. Implements the
    /// base extension interface IExtension.
    /// </summary>
    public class Extension : ImplNotifyPropertyChanged, IExtension, IEnterpriseStatusObserver
    {
        #region Instance

        /// <summary>
        /// Realtime extension instance.
        /// </summary>
        public static Extension Instance { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Public constructor.
        /// </summary>
        public Extension()
        {
            this.StartProfile();
            // Each construction overwrites Instance, so the most recently built Extension is the
            // one every Feature registers with.
            Instance = this;
            this.StopProfile();
        }

        #endregion
        #region Events

        /// <summary>
        /// Event fired when there is a change to the overlay state.
        /// </summary>
        public event Action<bool> OverlayInUseChanged
        {
            add { }
            remove { }
        }


        #endregion

        #region Properties

        /// <summary>
        /// Gets the feature for the extension.
        /// </summary>
        public Feature Feature { get; private set; }

        #region CurrentThemeUri - Member

        /// <summary>
        /// Holds null until Initialize copies the host's theme into it.
        /// </summary>
        private Uri _currentThemeUri = null!;

        /// <summary>
        /// Gets or sets the URI for the current theme.
        /// </summary>
        public Uri CurrentThemeUri
        {
            get { return _currentThemeUri; }
            set { SetPropertyValue(value, ref _currentThemeUri!); }
        }

        #endregion

        #region EmployeeAssistant - Member

        /// <summary>
        /// Gets the current employee assitant
        /// </summary>
        public IEmployeeAssistant EmployeeAssistant { get; private set; } = null!;

        /// <summary>
        /// Gets the current enterprise assitant
        /// </summary>
        public IEnterpriseAssistant EnterpriseAssistant { get; private set; } = null!;

        #endregion

        #region ExtensionHost - Member

        /// <summary>
        /// Set only by Initialize, so it is null before then; the observer pass-through methods
        /// check for that case.
        /// </summary>
        public IExtensionHost ExtensionHost { get; private set; } = null!;

        #endregion

        #region enterprise properties

        /// <summary>
        /// Null before the first sign-in, replaced on each sign-in and reset to null on sign-out.
        /// </summary>
        public IAuthenticationDetails Credentials { get; private set; } = null!;

        #endregion

        #endregion

        #region IExtension Methods

        /// <summary>
        /// Initializes the realtime extension.
        /// </summary>
        /// <param name="host">Extension host that provides common services.</param>
        public void Initialize(IExtensionHost host)
        {
            ExtensionHost = host;
            // Registering this object lets the host's sign-in, employee and enterprise callbacks
            // below fill Credentials, EmployeeAssistant and EnterpriseAssistant.
            ExtensionHost.AddObserver(this);

            if (ExtensionHost != null)
            {
                // The theme is read only here at initialization.
                CurrentThemeUri = ExtensionHost.AppCurrentTheme;
            }
        }

        /// <summary>
        /// Shuts down the realtime extension.
        /// </summary>
        public void Shutdown()
        {
            // Undoes the registration made in Initialize.
            ExtensionHost.RemoveObserver(this);
        }

        #endregion

        #region Not Used IExtension Members

        public void ShowNotificationMessage(string notificationKey,
            INotificationDetails info)
        {
        }

        public void RemoveNotificationMessage(string notificationKey)
        {
        }

        #endregion
        #region internal Methods
        internal void SetFeature(IFeature feature)
        {
            // The 'as' cast leaves Feature null if the argument is some other IFeature
            // implementation.
            Feature = feature as Feature;
        }
        #endregion internal Methods


        #region public Methods

        #region uithread, threadpool

        /// <summary>
        /// Execute Action.
        /// </summary>
        public static Action ExecuteOnUIThread
        {
            // Usage is assignment, for example ExecuteOnUIThread = () => ...; the setter runs or
            // queues the action and keeps nothing.
            set
            {
                if (_Dispatcher == null)
                {
                    // The application dispatcher is looked up once and cached in the static field
                    // for later calls.
                    _Dispatcher = Application.Current.Dispatcher;
                }

                // On the UI thread itself, or with no dispatcher to use, the action runs
                // synchronously before the setter returns.
                if (_Dispatcher == null || Dispatcher.FromThread(Thread.CurrentThread) == _Dispatcher)
                {
                    value();
                }
                else
                {
                    // From any other thread the action is queued on the UI thread and the caller
                    // continues without waiting.
                    _Dispatcher.BeginInvoke(value);
                }
            }
        }
        public static Action ExecuteOnThreadPool
        {
            // Queues the action and returns at once; the work-item state argument is ignored.
            set => ThreadPool.QueueUserWorkItem(state => value());
        }

        private static Dispatcher _Dispatcher;
        #region IEnterpriseStatusObserver

        /// <summary>
        /// Before Initialize sets ExtensionHost the request is ignored, so the observer receives no
        /// callbacks.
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

        #endregion
        #endregion

        #endregion
        #region IEnterpriseStatusObserver members
        void IEnterpriseStatusObserver.OnApplicationSignedIn(object sender, IAuthenticationDetails authenticationDetails)
        {
            Credentials = authenticationDetails;
        }

        void IEnterpriseStatusObserver.OnApplicationPreSignOut()
        {
        }

        void IEnterpriseStatusObserver.OnApplicationSignedOut(object sender, IAuthenticationDetails authenticationDetails)
        {
            // Sign-out clears the cached credentials.
            Credentials = null;
        }

        void IEnterpriseStatusObserver.OnApplicationLoadedEmployee(object sender, IEmployeeAssistant employeeAssistant)
        {
            EmployeeAssistant = employeeAssistant;
        }

        void IEnterpriseStatusObserver.OnApplicationUnloadedEmployee(object sender, IEmployeeAssistant employeeAssistant)
        {
            // Any unload clears the cached assistant, whichever assistant the host passes.
            EmployeeAssistant = null;
        }

        void IEnterpriseStatusObserver.OnApplicationLoadedEnterprise(object sender, IEnterpriseAssistant enterpriseAssistant)
        {
            // Nothing in this class clears EnterpriseAssistant once it has been set.
            EnterpriseAssistant = enterpriseAssistant;
        }

        #endregion

        public void UpdateOverlayInUse(bool inUse)
        {
        }
    }
}
