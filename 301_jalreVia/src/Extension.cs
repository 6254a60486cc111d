using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using jaltaRen.Framework.Common.Logging;

namespace jalreVia
{
    /// <summary>
    /// This class provides a method to handle access to the Application object and how
    /// it interacts with the UI Dispatcher.  The implementation here should be consistent
    /// with the Ignite.Extension.Current design and remove complications on active threads
    /// that may attempt to call Ignite.Extension.Current.
    /// </summary>
    internal class Extension
    {
        private static Extension _instance;
		private static Dispatcher _Dispatcher;

        private Extension()
        {
            try
            {
                // A setting that is missing or fails to read falls back to 30 seconds rather than
                // making the singleton fail to build.
                DefaultTimeout = Properties.Settings.Default.DeviceLoadTimeOut;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Attempted to load the DeviceLoadTimeOut setting, but failed.  Defaulting to 30 seconds: {0}", ex);
                DefaultTimeout = TimeSpan.FromSeconds(30);
            }

            if (Application.Current != null)
			{
				// With a WPF application, work is posted to its dispatcher. Without one, a plain
				// context runs posted work on the thread pool, and it is also installed as the
				// current thread's context.
				UIThreadContext = new DispatcherSynchronizationContext(Application.Current.Dispatcher);
			}
			else
			{
				SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
				UIThreadContext = SynchronizationContext.Current;
			}
        }

		public static Extension Instance
        {
			// This lazy creation has no lock, so two threads reading it at the same time may each
			// build an instance, and only one is kept.
			get { return _instance ?? (_instance = new Extension()); }
        }

        /// <summary>
        /// Returns a synchronization context that can be used to execute tasks on the main
        /// UI thread.
        /// </summary>
		public SynchronizationContext UIThreadContext
        {
			get; 
			private set;
        }

        /// <summary>
        /// Returns a timespan representing how long something may be delayed before
        /// we consider it to be stalled in some way.
        /// </summary>
        public TimeSpan DefaultTimeout
        {
            get; 
            private set;
        }

		/// <summary>
		/// Execute the Action on the UI thread.
		/// </summary>
		public static Action ExecuteOnUIThread
		{
			set
		    {
				// The dispatcher is captured on first use and kept from then on. Until an
				// application exists, the action runs inline on the caller's thread.
				if (_Dispatcher == null && Application.Current != null)
				{
					_Dispatcher = Application.Current.Dispatcher;
				}

				// An action set from the UI thread runs at once, synchronously. From any other
				// thread it is queued and the setter returns before it runs.
				if(_Dispatcher == null || Dispatcher.FromThread(Thread.CurrentThread)  == _Dispatcher)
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
        /// Execute the Action on the ThreadPool thread.
        /// </summary>
        public static Action ExecuteOnThreadPool
        {
            set
            {
                // Exceptions thrown by the action are not caught here.
                ThreadPool.QueueUserWorkItem(state => value());
            }
        }

		/// <summary>
		/// Execute the Action at the end of the dispatcher queue in Idle time.
		/// </summary>
		public static Action ExecuteOnIdle
		{
			set
			{
				if (_Dispatcher == null && Application.Current != null)
				{
					_Dispatcher = Application.Current.Dispatcher;
				}

				// With no dispatcher, the action runs right away instead of waiting for idle time.
				if (_Dispatcher == null)
				{
					value();
				}
                else
                {
                    // ApplicationIdle runs the action only after every higher-priority dispatcher
                    // work item, such as input and rendering, has been processed.
                    _Dispatcher.BeginInvoke(value, DispatcherPriority.ApplicationIdle);
                }				
			}
		}

	    /// <summary>
	    /// Log the Info message to the Ignite log file.
	    /// </summary>
	    public static Action<string> LogInfoMessage
	    {
	        get
	        {
	            return message => LogInfo(message);
	        }
	    }

        /// <summary>
        /// Log the Error message to the Ignite log file.
        /// </summary>
        public static Action<string> LogErrorMessage
        {
            get
            {
                return message => LogError(message);
            }
        }

		public static void LogInfo(string message)
		{
			// The info helpers log at Debug level, not Info.
			Logger.Log(Level.Debug, message, null);
		}

        public static void LogInfo(string message, params object[] messageInfo)
        {
            Logger.Log(Level.Debug, message, messageInfo);
        }

		public static void LogError(string message)
		{
			Logger.Log(Level.Error, message, null);
		}

        public static void LogError(string message, params object[] messageInfo)
        {
            Logger.Log(Level.Error, message, messageInfo);
        }

		public static void LogVerbose(string message, params object[] messageInfo)
		{
			Logger.Log(Level.Verbose, message, messageInfo);
		}

    }
}
