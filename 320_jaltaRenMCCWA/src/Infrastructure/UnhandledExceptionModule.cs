using jaltaRen.Framework.Common.Logging;
using System;
using System.Web;

namespace jaltaRen.MCCWA.Infrastructure
{
    /// <summary>
    /// Used to log any unhandled exceptions within the app to our logging system
    /// </summary>
    public class UnhandledExceptionModule : IHttpModule
    {
        /// <summary>
        /// Event handler on Unhandled Exception
        /// </summary>
        /// <param name="o">Event Source</param>
        /// <param name="e">Event Argument</param>
        private static void OnUnhandledException(object o, UnhandledExceptionEventArgs e)
        {
            // Logs only when the thrown object is an Exception, so other thrown objects are
            // dropped silently.
            var context = (string)AppDomain.CurrentDomain.GetData(".appId");
            var exception = e.ExceptionObject as Exception;
            if (null != exception)
            {
                Logger.Log(Level.Error, "Unhandled Application Exception found at thread [{0}]!", context, exception.ToString());
            }
        }

        /// <summary>
        /// Event handler on Application Error Event
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event Argument</param>
        private static void AppError(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            if (context != null)
            {
                // May be null when the error event fires without a recorded error; nothing is
                // logged then.
                var exception = context.Server.GetLastError();

                var contextInfo = (string)AppDomain.CurrentDomain.GetData(".appId");
                if (null != exception)
                {
                    Logger.Log(Level.Error, "An error found at [{0}]!", contextInfo, exception.ToString());
                }
            }
        }

        private static readonly object _initLock = new object();
        private static bool _initialized = false;
        private static int _instanceCount = 0;

        /// <summary>
        /// Called by the IIS ASPNET pipeline to initialize the module.
        /// </summary>
        /// <param name="app">The current HTTPapplication instance for the app</param>
        public void Init (HttpApplication app)
        {
            // .Net creates one HTTPModule instance per HTTPApplication instance so there can be many instances of this module 
            // within the same application domain. The same initialization logic is invoked on all those instances. We only want to
            // attach the domain event handler once per application domain so we use a simple locking construct to ensure
            // that this occurs only once. The Error handler belongs to each HttpApplication instance, so it is attached on every one.
            app.Error += AppError;
            lock (_initLock)
            {
                _instanceCount++;
            }
            if (!_initialized)
            {
                lock (_initLock)
                {
                    if (!_initialized)
                    {
                        AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;

                        _initialized = true;
                    }
                }
            }
        }

        /// <summary>
        /// Called when the HTTPApplication instance is discarded 
        /// </summary>
        public void Dispose()
        {
            // The domain handler is removed only when the last instance is disposed, and the flag is
            // reset so a later Init attaches it again.
            lock (_initLock)
            {
                _instanceCount--;
                if (_instanceCount <= 0 && _initialized)
                {
                    _instanceCount = 0;
                    AppDomain.CurrentDomain.UnhandledException -= OnUnhandledException;
                    _initialized = false;
                }
            }
        }
    }
}
