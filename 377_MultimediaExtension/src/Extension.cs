/*
 * Serves as the extension's entry point and shared service hub. The constructor publishes the
 * instance through a static property. Initialize stores the host, registers for enterprise status
 * callbacks, copies the host's theme and initializes the media view factory. Sign-in, employee and
 * enterprise callbacks are cached in properties for other code to read. The Feature registers
 * itself through SetFeature and is disposed by Shutdown. Static helpers lazily capture the
 * application's dispatcher into one shared field and use it to queue actions onto the UI thread,
 * run them inline, or hand them to the thread pool. Static logging wrappers forward to Logger.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.Models;
using Ignite.Extensibility.Services;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Utilities;
using MultimediaExtension.Controllers;
using jaltaRen.Framework.Common.Logging;

namespace MultimediaExtension
{
    /// <summary>
    /// Extension class.
    /// </summary>
    public class Extension : 
        ImplNotifyPropertyChanged, 
        IExtension, 
        IEnterpriseStatusObserver
    {
        #region Fields
        /// <summary>The dispatcher associated with the servicing thread.</summary>
        private static Dispatcher _Dispatcher;

        /// <summary>
        /// Gets or sets the _CurrentThemeUri
        /// </summary>
        private Uri _CurrentThemeUri;

        #endregion Fields

        #region Threading Ext_Props
        /// <summary>
        /// Returns the cached field without filling it, so each helper below performs the lazy
        /// capture before reading this.
        /// </summary>
        private static Dispatcher Dispatcher
        {
            get
            {
                return _Dispatcher;
            }
        }

        /// <summary>
        /// Assigned by the constructor, and the most recently constructed instance wins. Feature's
        /// constructor and its RealtimeServer getter read this, so an Extension must exist before
        /// any Feature is created.
        /// </summary>
        public static Extension Instance { get; private set; }

        public Uri CurrentThemeUri
        {
            get
            {
                return this._CurrentThemeUri;
            }
            set
            {
                this.SetPropertyValue( value, ref this._CurrentThemeUri, "CurrentThemeUri" );
            }
        }

        public Ignite.Extensibility.Extensions.IExtensionHost ExtensionHost
        {
            get;
            private set;
        }

        /// <summary>
        /// Schedules an action to be processed on the UI thread during Idle state.
        /// </summary>
        /// <param name="action">The action to execute.</param>
        /// <returns>Operation object.</returns>
        public static DispatcherOperation ExecuteOnIdleOperation( Action action )
        {
            // Captures the application dispatcher on first use. When no WPF Application exists
            // yet, the field stays null and the fallback below runs instead.
            if( (_Dispatcher == null) && (Application.Current != null) )
            {
                _Dispatcher = Application.Current.Dispatcher;
            }

            if( _Dispatcher == null )
            {
                // Without a dispatcher the action runs synchronously on the calling thread and
                // null is returned, so callers must accept a null operation.
                action(); 
                return null;
            }

            // ApplicationIdle priority queues the action behind higher-priority dispatcher work
            // such as input and rendering.
            return _Dispatcher.BeginInvoke( action, DispatcherPriority.ApplicationIdle, null );
        }

        /// <summary>
        /// Schedules an action to be processed on the UI thread with the specified DispatcherPriority.
        /// </summary>
        /// <param name="action">The action to execute.</param>
        /// <param name="priority">DispatcherPriority of the action to execute.</param>
        /// <returns>Operation object.</returns>
        public static DispatcherOperation ExecuteOnPrioritySpecified( Action action, DispatcherPriority priority )
        {
            if( (_Dispatcher == null) && (Application.Current != null) )
            {
                _Dispatcher = Application.Current.Dispatcher;
            }

            if( _Dispatcher == null )
            {
                action();
                return null;
            }

            // The returned operation lets the caller wait on the queued action or abort it.
            return _Dispatcher.BeginInvoke( action, priority, null );
        }

        /// <summary>Executes the specified action on the dispatcher.</summary>
        /// <param name="action">The action.</param>
        /// <returns>Operation object.</returns>
        public static DispatcherOperation ExecuteOnUIThreadOperation( Action action )
        {
            if( (_Dispatcher == null) && (Application.Current != null) )
            {
                _Dispatcher = Application.Current.Dispatcher;
            }

            // Runs inline when there is no dispatcher or the caller is already on the dispatcher's
            // thread. In both cases nothing is queued and null is returned.
            if( (Dispatcher == null) 
                || (Dispatcher.FromThread( Thread.CurrentThread ) == Dispatcher) )
            {
                action();
                return null;
            }

            // BeginInvoke without a priority queues the action at Normal priority and returns
            // immediately.
            return Dispatcher.BeginInvoke( action );
        }


        /// <summary>Executes the specified action on the dispatcher.</summary>
        /// <value>The action.</value>
        public static Action ExecuteOnUIThread
        {
            // Write-only property used like a method: assigning an action runs it. It follows the
            // same inline-or-queue rule as ExecuteOnUIThreadOperation but discards the operation.
            set
            {
                if( (_Dispatcher == null) && (Application.Current != null) )
                {
                    _Dispatcher = Application.Current.Dispatcher;
                }
            
                if( (Dispatcher == null)
                    || (Dispatcher.FromThread( Thread.CurrentThread ) == Dispatcher) )
                {
                    value();
                }
                else
                {
                    Dispatcher.BeginInvoke( value );
                }
            }       
        }

        /// <summary>Executes the specified action and blocks until it has been processed on the main thread.</summary>
        /// <value>The action.</value>
        public static Action ExecuteOnUIThreadSynchronous
        {
            set
            {
                if( (_Dispatcher == null) && (Application.Current != null) )
                {
                    _Dispatcher = Application.Current.Dispatcher;
                }
                
                if( (Dispatcher == null)
                    || (Dispatcher.FromThread( Thread.CurrentThread ) == Dispatcher) )
                {
                    value();
                }
                else
                {
                    // Invoke blocks the calling thread until the UI thread has run the action,
                    // unlike the BeginInvoke-based helpers.
                    Dispatcher.Invoke( value );
                }
            }           
        }

        /// <summary>Threads the pool, executes the specified action in the background.</summary>
        /// <value>The action.</value>
        public static Action ExecuteOnThreadPool
        {
            set
            {
                // The task is started and not kept, so callers cannot wait on it or observe its
                // exceptions.
                Task.Factory.StartNew( value );
            }
        }

        /// <summary>Executes the specified action on the dispatcher.</summary>
        /// <value>The action.</value>
        public static Action ExecuteOnIdle
        {
            set
            {
                if ((Extension._Dispatcher == null) && (Application.Current != null))
                {
                    Extension._Dispatcher = Application.Current.Dispatcher;
                }
                if (Extension._Dispatcher == null)
                {
                    value();
                    return;
                }
                // Same path as ExecuteOnIdleOperation, but the queued operation is discarded.
                Extension._Dispatcher.BeginInvoke(value, DispatcherPriority.ApplicationIdle, new object[0]);
            }
        }

        #endregion Threading Ext_Props

        public Feature Feature { get; private set; }

        /// <summary>
        /// Gets or sets the employee assistant.
        /// </summary>
        /// <value>The employee assistant.</value>
        public IEmployeeAssistant EmployeeAssistant { get; set; }

        public IEnterpriseAssistant EnterpriseAssistant { get; set; }

        public IAuthenticationDetails Credentials { get; private set; }

        #region Logging

        public static Action<string> LogInfoMessage
        {
            // The method group converts to the LogInfo(string) overload, because it is the exact
            // match for Action<string>.
            get { return LogInfo; }
        }

        #endregion

        #region  Ext_Props

        /// <summary>Event raised when the overlay usage changes.</summary>
        public event Action<bool> OverlayInUseChanged;

        /// <summary>Gets a value indicating whether the overlay is in use.</summary>
        /// <value>True if the overlay is in use; otherwise, false.</value>
        public bool OverlayInUse { get; private set; }

        /// <summary>
        /// Gets or sets the dialed numbers.
        /// </summary>
        /// <value>
        /// The dialed numbers.
        /// </value>
        public List<string> OutboundDialedNumbers { get; set; }

        #endregion  Ext_Props

        public Extension()
        {
            // The profiling calls bracket the assignment of the static Instance.
            Ignite.Extensibility.Utilities.Extensions.StartProfile(this);
            Instance = this;
            Ignite.Extensibility.Utilities.Extensions.StopProfile(this, null); 
        }

        public void Initialize(IExtensionHost host)
        {
            this.ExtensionHost = host;
            // Registering as an observer lets the host deliver the sign-in, employee and
            // enterprise callbacks handled below.
            this.ExtensionHost.AddObserver(this);
            if (this.ExtensionHost != null)
            {
                CurrentThemeUri = this.ExtensionHost.AppCurrentTheme;
            }
            
            MediaViewControlFactory.Initialize();
        }

        internal void SetFeature(IFeature feature)
        {
            // The 'as' cast leaves Feature null for any IFeature that is not a Feature, and
            // Shutdown then disposes nothing.
            Feature = feature as Feature;
        }

        public void Shutdown()
        {
            // Does nothing when no Feature has registered.
            if (this.Feature != null) this.Feature.Dispose();
        }

        #region Notifications

        public void ShowNotificationMessage(string notificationKey, INotificationDetails info)
        {
            // Notification calls are silently dropped until Initialize has supplied a host.
            if( (this.ExtensionHost != null) )
            {
                this.ExtensionHost.ShowNotificationMessage(notificationKey, info);
            }
        }
        
        public void RemoveNotificationMessage(string notificationKey)
        {
            if ((this.ExtensionHost != null))
            {
                this.ExtensionHost.RemoveNotificationMessage(notificationKey);
            }
        }

        #endregion Notificaitons

        #region IEnterpriseStatusObserver

        void IEnterpriseStatusObserver.OnApplicationSignedIn(object sender, IAuthenticationDetails credentials)
        {
            // Credentials stay set until OnApplicationSignedOut clears them. The pre-sign-out
            // callback leaves them untouched.
            Credentials = credentials;
        }

        void IEnterpriseStatusObserver.OnApplicationPreSignOut()
        {
        }

        void IEnterpriseStatusObserver.OnApplicationSignedOut(object sender, IAuthenticationDetails credentials)
        {
            Credentials = null;
        }

        void IEnterpriseStatusObserver.OnApplicationLoadedEmployee(object sender, IEmployeeAssistant assistant)
        {
            EmployeeAssistant = assistant;
        }

        void IEnterpriseStatusObserver.OnApplicationUnloadedEmployee(object sender, IEmployeeAssistant assistant)
        {
            EmployeeAssistant = null;
        }

        void IEnterpriseStatusObserver.OnApplicationLoadedEnterprise(Object sender, IEnterpriseAssistant enterpriseAssistant)
        {
            // There is no unload callback for the enterprise assistant here, so the last value
            // stays in place.
            this.EnterpriseAssistant = enterpriseAssistant;
        }

        #endregion


        public void UpdateOverlayInUse(bool inUse)
        {
            // The property is set before the event is raised, so handlers that read OverlayInUse
            // see the new value. The event fires even when the value is unchanged.
            OverlayInUse = inUse;
            if (OverlayInUseChanged != null)
            {
                OverlayInUseChanged(OverlayInUse);
            }
        }

        #region Logging

        public static void LogInfo(string message)
        {
            // The single-argument overloads pass null for the message arguments. The params
            // overloads forward their array.
            Logger.Log(Level.Info, message, null);
        }

        public static void LogInfo(string message, params object[] messageInfo)
        {
            Logger.Log(Level.Info, message, messageInfo);
        }

        public static void LogError(string message)
        {
            Logger.Log(Level.Error, message, null);
        }

        public static void LogError(string message, params object[] messageInfo)
        {
            Logger.Log(Level.Error, message, messageInfo);
        }

        public static void LogVerbose(string message)
        {
            Logger.Log(Level.Verbose, message, null);
        }

        public static void LogVerbose(string message, params object[] messageInfo)
        {
            Logger.Log(Level.Verbose, message, messageInfo);
        }

        #endregion
    }
}
