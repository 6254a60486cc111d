using System;
using System.ServiceModel.Channels;
using System.Timers;
using jaltaRen.EnterpriseServices.Client.Communications;
using jaltaRen.EnterpriseServices.Communications.Messages;
using jaltaRen.EnterpriseServices.Communications.Types;
using jaltaRen.EnterpriseServices.Properties;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.WCF;

namespace jaltaRen.EnterpriseServices.Client
{
    /// <summary>
    /// This class represents a watch dog that observes service calls that the communications service (e.g. Server.Communications.MessagingService) originates.
    /// This watchdog has a default implementation that reregisters service endpoints.
    /// </summary>
    public class ServiceProxyWatchDog
    {
        /// <summary>
        /// lock used for a static reference
        /// </summary>
        private static readonly object syncObject = new object();

        /// <summary>
        /// static member that contains a lock for reregistering
        /// </summary>
        private static readonly object mReRegisterLock = new object();

        /// <summary>
        /// provides a singleton
        /// </summary>
        private static volatile ServiceProxyWatchDog instance;

        /// <summary>
        /// timer used to reregister the process with the server
        /// </summary>
        private Timer mReRegisterTimer;

        /// <summary>
        /// stores whether we are currently retrying to reregister with the server
        /// </summary>
        private bool mIsRetryingToRegister;

        /// <summary>
        /// create a watch dog that monitors server pings
        /// </summary>
        private ServiceProxyWatchDog()
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the handler may run
            // at the same time as Start, Stop or the Configure methods.
            mReRegisterTimer = new Timer();

            // One-shot: the handler restarts the timer itself after each attempt, so the next
            // interval is picked only after the previous attempt ends.
            mReRegisterTimer.AutoReset = false;

            // A fresh CustomBinding supplies the default ReceiveTimeout, so the first interval is
            // that timeout less five seconds, not the configured maximum.
            mReRegisterTimer.Interval = getReRegisterTimerDefaultInterval();

            mReRegisterTimer.Elapsed += OnReRegisterTimerElapsed;
        }

        /// <summary>
        /// Gets the reference to this singleton.
        /// </summary>
        /// <value>The reference to this singleton.</value>
        public static ServiceProxyWatchDog Instance
        {
            // Same double-checked locking as the other singletons; the volatile field keeps the
            // unlocked read correct.
            get
            {
                if (instance == null)
                {
                    lock (syncObject)
                    {
                        if (instance == null)
                        {
                            instance = new ServiceProxyWatchDog();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// The reregister timer's interval in milliseconds
        /// </summary>
        /// <value>The interval in milliseconds.</value>
        public double Interval
        {
            get { return mReRegisterTimer.Interval; }
        }

        /// <summary>
        /// starts the watch dog to watch for whether the client proxy has re-registered with the negotiation service on the server
        /// This should be invoked after a successful login and before any other service client proxy API call is made
        /// </summary>
        public void Start()
        {
            // The check skips the string format when Perf logging is off.
            if (Logger.ShouldLog(Level.Perf))
            {
                Logger.Log(Level.Perf, new Token(typeof (ServiceProxyWatchDog)),
                           "ServiceProxyWatchDog - Start(): Starting reregister timer with interval of {0}.",
                           TimeSpan.FromMilliseconds(mReRegisterTimer.Interval));
            }

            // Nothing fires until this is called; a Configure call stops the timer and needs
            // another Start.
            mReRegisterTimer.Start();
        }

        /// <summary>
        /// stop watching for re-register for this client proxy
        /// This should be done right when logout
        /// </summary>
        public void Stop()
        {
            // Under the Direct transport Stop does nothing, so the timer keeps running after
            // logout; the elapsed handler then only logs a skip once the user is logged out.
            if (ProxyHelper.GetCurrentTransport() == ProxyTransport.Direct)
            {
                return; //nothing to do here
            }


            if (Logger.ShouldLog(Level.Perf))
            {
                Logger.Log(Level.Perf, new Token(typeof (ServiceProxyWatchDog)),
                           "ServiceProxyWatchDog - Stop(): Stopping reregister timer with interval of {0}.",
                           TimeSpan.FromMilliseconds(mReRegisterTimer.Interval));
            }

            mReRegisterTimer.Stop();
        }

        /// <summary>
        /// configures with fault timer interval
        /// </summary>
        public void ConfigureWithFaultInterval()
        {
            // Stopped before the interval changes so the timer does not fire on the old interval;
            // the caller must call Start again.
            mReRegisterTimer.Stop();

            mReRegisterTimer.Interval = getReRegisterTimerAfterFaultInterval();
        }

        /// <summary>
        /// Configures with default timer interval.
        /// </summary>
        public void ConfigureWithDefaultInterval()
        {
            // A fresh CustomBinding means its default ReceiveTimeout decides the interval.
            ConfigureWithDefaultInterval(new CustomBinding());
        }

        /// <summary>
        /// configures with default timer interval.
        /// </summary>
        /// <param name="currentBinding">The current binding.</param>
        public void ConfigureWithDefaultInterval(Binding currentBinding)
        {
            mReRegisterTimer.Stop();

            mReRegisterTimer.Interval = getReRegisterTimerDefaultInterval(currentBinding);
        }

        /// <summary>
        /// create the timer using in milliseconds, interval when a fault occurrs
        /// </summary>
        /// <returns>The timer's interval in milliseconds</returns>
        private double getReRegisterTimerAfterFaultInterval()
        {
            // Settings are in seconds and the timer uses milliseconds; 30 seconds gives 30000.
            return Settings.Default.ReRegisterAfterFaultIntervalSeconds*1000d;
        }

        /// <summary>
        /// create the timer using the default , default binding type, timer interval in milliseconds
        /// </summary>
        /// <returns>The timer's interval in milliseconds</returns>
        private double getReRegisterTimerDefaultInterval()
        {
            return getReRegisterTimerDefaultInterval(new CustomBinding());
        }

        /// <summary>
        /// create the timer using a the binding type and default interval in milliseconds
        /// </summary>
        /// <param name="currentBinding">what the current binding on the server is</param>
        /// <returns>The timer's interval in milliseconds</returns>
        private double getReRegisterTimerDefaultInterval(Binding currentBinding)
        {
            // reregister should be done befor the server disconnects the client proxy

            int aTolerance;

            // A null binding falls back to the configured maximum, still in seconds.
            if (currentBinding != null)
            {
                TimeSpan aServerBindingReceiveTimeout = currentBinding.ReceiveTimeout;

                // make sure the proxy is still connected; a value the timer cannot use (five
                // seconds or less, or infinite) falls back to the configured maximum
                double aSeconds = aServerBindingReceiveTimeout.Subtract(TimeSpan.FromSeconds(5)).TotalSeconds;
                aTolerance = aSeconds >= 1 && aSeconds <= int.MaxValue / 1000
                    ? Convert.ToInt32(aSeconds)
                    : Settings.Default.ReRegisterDefaultMaxIntervalSeconds;
            }
            else
            {
                aTolerance = Settings.Default.ReRegisterDefaultMaxIntervalSeconds;
            }

            return aTolerance*1000d;
        }


        /// <summary>
        /// Handles the ReRegisterTimer.Elapsed event.when the timer has elapsed, we want to ping the server until the ping is received by the server then reregister the endpoints
        /// </summary>
        private void OnReRegisterTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // The token is built from the type name so all log lines from this handler share one
            // source.
            string aToken = typeof (ServiceProxyWatchDog).ToString();
            // check to determine if we are currently connecting back to the server
            // we need a lock because if running on a separate thread, we could not have set the flag before another re-register thread will start which leads to the state response block us firing again
            lock (mReRegisterLock)
            {
                // A second elapsed event that arrives while an attempt is running returns at once,
                // so two attempts never run together.
                if (mIsRetryingToRegister)
                {
                    return;
                }

                mIsRetryingToRegister = true;
            }


            try
            {
                lock (mReRegisterLock)
                {
                    // The flag is already set together with the check above, so setting it
                    // again here changes nothing.
                    mIsRetryingToRegister = true;
                }

                // stop the timer until we successfully reregister; we will restart the timer inside with the server with the new transport name.
                mReRegisterTimer.Stop();

                // This flag is set by a failure in either the ping or the register step, not only
                // the ping.
                bool aHasEncounteredPingError = false;
                bool aIsPingSuccessful = false;

                // When logged out the timer is not restarted, so the watchdog stays idle until
                // Start is called again.
                if (Authentication.Instance.IsLoggedIn && Authentication.Instance.CurrentIdentity != null)
                {
                    Logger.Log(Level.Info, new Token(aToken), "Attempting to reconnect to the server...");
                    Logger.Log(Level.Perf, new Token(aToken),
                               "ServiceProxyWatchDog - OnReRegisterTimerElapsed: Attempting to ping server...");

                    try
                    {
                        PingResponse aPingResponse = null;

                        // ping the server
                        aPingResponse =
                            ServiceFactory.Communications.CreateMessagingService().Ping(new PingRequest()
                                                                                            {
                                                                                                Destination =
                                                                                                    Authentication.
                                                                                                    Instance.
                                                                                                    CurrentIdentity.
                                                                                                    EndPoint
                                                                                            });

                        // A null response throws here, and the catch treats it as a ping failure.
                        aIsPingSuccessful = !aPingResponse.HasErrors;
                    }
                    catch (Exception exc)
                    {
                        aHasEncounteredPingError = true;
                        mReRegisterTimer.Stop();

                        Logger.Log(Level.Warn, new Token(aToken),
                                   "ServiceProxyWatchDog - OnReRegisterTimerElapsed: Failed on Ping call before retrying to register service with the server. You can safely ignore this message unless it is happening very frequently.  Possible reasons for this message being displayed is that the current process has lost communication with the server either via the config service if its proxytransport setting is WCFTcp or enterprise services web if its proxytransport setting is WCFDualHttp or Webservice or the updater service if its proxytransport setting is WCFNamedPipe.  This message will continue to be displayed until it has successfully pinged the server.  We must be able to succesfully get a ping received event back from the server before we attempt to reregister." +
                                   (Logger.ShouldLog(Level.Perf) ? string.Format("The exception is {0}.", exc.Message) : string.Empty));
                    }

                    RegisterServiceResponse aRegisterServiceResponse = null;

                    // Registration is tried only after a ping succeeds; otherwise the fault
                    // interval is used.
                    if (aIsPingSuccessful)
                    {
                        Logger.Log(Level.Perf, new Token(aToken),
                                   "ServiceProxyWatchDog - OnReRegisterTimerElapsed: We successfully pinged the server. Now attempting to reregister with server...");

                        try
                        {
                            aRegisterServiceResponse =
                                ServiceFactory.Communications.CreateMessagingService().RegisterService(
                                    new RegisterServiceRequest(Authentication.Instance.CurrentIdentity.EndPoint));

                            // In Proxy mode every registered subscription endpoint is pointed at
                            // the identity's listening URI and registered again. A failed
                            // response is kept for the success check below.
                            if (ProxyHelper.GetCurrentProxyMode() == ProxyMode.Proxy)
                            {
                                foreach (EndPoint aEndPoint in SubscriptionManager.GetAllRegisteredServiceEndpoints()
                                    )
                                {
                                    aEndPoint.ListeningUri =
                                        Authentication.Instance.CurrentIdentity.EndPoint.ListeningUri;
                                    RegisterServiceResponse aEndPointResponse =
                                        ServiceFactory.Communications.CreateMessagingService().
                                            RegisterService(new RegisterServiceRequest(aEndPoint));
                                    if (aRegisterServiceResponse != null && !aRegisterServiceResponse.HasErrors)
                                    {
                                        aRegisterServiceResponse = aEndPointResponse;
                                    }
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            aHasEncounteredPingError = true;
                            mReRegisterTimer.Stop();

                            Logger.Log(Level.Warn, new Token(typeof (ServiceProxyWatchDog)),
                                       "ServiceProxyWatchDog - OnReRegisterTimerElapsed: " +
                                       "Failed on RegisterService call during retrying to register service with the server. " +
                                       (Logger.ShouldLog(Level.Perf) ? string.Format("The exception is {0}.", exc.Message) : string.Empty));
                        }
                    }

                    // Success needs the ping, no exception, and a register response without
                    // errors; anything else retries on the fault interval.
                    if (aIsPingSuccessful && !aHasEncounteredPingError && aRegisterServiceResponse != null &&
                        !aRegisterServiceResponse.HasErrors)
                    {
                        // Under Direct the interval comes from the named-pipe binding; under other
                        // transports it comes from the messaging service binding.
                        if (ProxyHelper.GetCurrentTransport() == ProxyTransport.Direct)
                        {
                            mReRegisterTimer.Interval =
                                getReRegisterTimerDefaultInterval(
                                    Framework.Common.WCF.Configuration.GetBinding<System.ServiceModel.NetNamedPipeBinding>());
                        }
                        else
                        {
                            mReRegisterTimer.Interval =
                                getReRegisterTimerDefaultInterval(
                                    ServiceFactory.Communications.CreateMessagingService().Binding);
                        }

                        Logger.Log(Level.Info, new Token(typeof (ServiceProxyWatchDog)),
                                   "SUCCESSFULLY reconnected to the server!");
                        if (Logger.ShouldLog(Level.Perf))
                        {
                            Logger.Log(Level.Perf, new Token(typeof (ServiceProxyWatchDog)),
                                       "ServiceProxyWatchDog - OnReRegisterTimerElapsed: SUCCESSFULLY reregistered!.  Starting reregister timer with interval of {0}.",
                                       TimeSpan.FromMilliseconds(mReRegisterTimer.Interval));
                        }
                    }
                    else
                    {
                        // After a failure the shorter fault interval is used until a later attempt
                        // succeeds.
                        mReRegisterTimer.Interval = getReRegisterTimerAfterFaultInterval();
                        Logger.Log(Level.Warn, new Token(typeof (ServiceProxyWatchDog)),
                                   "FAILED to reconnect to the server. We are going to retry again in {0}.  Possible reasons for this message being displayed is that the current process has lost communication with the server either via the config service if its proxytransport setting is WCFTcp or enterprise services web if its proxytransport setting is WCFDualHttp or Webservice or the updater service if its proxytransport setting is WCFNamedPipe.  This message will continue to be displayed until it has successfully reregistered with the server.",
                                   TimeSpan.FromMilliseconds(mReRegisterTimer.Interval));
                    }

                    // Reached after both success and failure while logged in, so the one-shot
                    // timer always rearms here.
                    mReRegisterTimer.Start();
                }
                else
                {
                    Logger.Log(Level.Perf, new Token(typeof (ServiceProxyWatchDog)),
                               "ServiceProxyWatchDog - OnReRegisterTimerElapsed: Skipped trying to reregister because the current process is not logged in.");
                }
            }
                // When we reget the result, allow another trigger      
            finally
            {
                lock (mReRegisterLock)
                {
                    // Cleared in finally so an exception thrown anywhere above still allows the
                    // next elapsed event to try again.
                    mIsRetryingToRegister = false;
                }
            }
        }
    }

    /// <summary>
    /// This class provides a mechanism for storing the version of the updater that the current client proxy is running against.
    /// </summary>
    [Serializable]
    public class UpdaterVersionInfo
    {
        /// <summary>
        /// the product version of the connected Updater instance
        /// </summary>
        public string ProductVersion { get; set; }

        /// <summary>
        /// the build version of the connected Updater instance
        /// </summary>
        public string BuildVersion { get; set; }

        /// <summary>
        /// the service pack level of the connected Updater instance
        /// </summary>
        public string ServicePackLevel { get; set; }

        /// <summary>
        /// creates a version info instance
        /// </summary>
        public UpdaterVersionInfo()
        {
            // These placeholders stand until real values are assigned, so a version is never null.
            ProductVersion = "0.0.0.0";
            BuildVersion = "0.0.0.0";
            ServicePackLevel = "0";
        }
    }
}
