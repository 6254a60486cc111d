namespace jaltaRen.Configuration.EnterpriseServices.Client {

    using jaltaRen.Framework.Common.Logging;
    using System;
    using System.ServiceModel.Channels;
    using System.Timers;

    #region Class ServiceProxyWatchDog

    /// <summary>
    /// Provides a watchdog for the current service proxy connection
    /// </summary>
    public class ServiceProxyWatchDog {
        #region Fields

        /// <summary>
        /// Guards creation of the singleton in Instance; separate from mReRegisterLock so building
        /// the instance never waits on a running re-register pass.
        /// </summary>
        private static readonly object syncObject = new object();
        /// <summary>
        /// Guards mIsRetryingToRegister so a timer callback overlapping a running pass sees the
        /// flag and returns instead of registering twice.
        /// </summary>
        private static readonly object mReRegisterLock = new object();
        /// <summary>
        /// Volatile so the unlocked first null check in Instance never sees a half-built instance
        /// published by another thread.
        /// </summary>
        private static volatile ServiceProxyWatchDog instance;
        private readonly Timer mReRegisterTimer;
        /// <summary>
        /// True only while OnReRegisterTimerElapsed is running its ping and register steps;
        /// OnDisconnected also requires it, so the disconnected event can only be raised from
        /// inside that pass.
        /// </summary>
        private bool mIsRetryingToRegister;
        /// <summary>
        /// Set by Stop and cleared by Start, so a pass running during Stop does not restart the timer.
        /// </summary>
        private bool mIsStopped;
        /// <summary>
        /// Starts true, so the first failed pass raises DisconnectedFromEndPoint and a success
        /// before any failure raises nothing.
        /// </summary>
        private bool isConnected = true;

        #endregion

        #region Constructors

        /// <summary>
        /// Private so Instance is the only way to get a watchdog; the timer is created here but not
        /// started until Start is called.
        /// </summary>
        private ServiceProxyWatchDog() {
            // AutoReset is false so each Elapsed fires once; the finally block in
            // OnReRegisterTimerElapsed restarts it, so passes never overlap through the timer
            // itself.
            mReRegisterTimer = new Timer {
                AutoReset = false,
                Interval = getReRegisterTimerDefaultInterval(),
            };

            mReRegisterTimer.Elapsed += OnReRegisterTimerElapsed;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the ServiceProxyWatchDog Singleton instance.
        /// </summary>
        public static ServiceProxyWatchDog Instance {
            // Double-checked locking: the outer check skips the lock once the instance exists, the
            // inner check stops two racing threads from both constructing one.
            get {
                if (instance == null) {
                    lock (syncObject) {
                        if (instance == null) {
                            instance = new ServiceProxyWatchDog();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Current interval in milliseconds
        /// </summary>
        public double Interval {
            // In milliseconds, as the timer holds it; it changes after each pass to the default or
            // the fault interval.
            get { return mReRegisterTimer.Interval; }
        }

        #endregion

        /// <summary>
        /// Occurs when the current process re-establishes it service proxy connection.
        /// </summary>
        public event EventHandler ReconnectedToEndPoint;

        /// <summary>
        /// Occurs when the current process loses its service proxy connection.
        /// </summary>
        public event EventHandler DisconnectedFromEndPoint;

        #region Public Methods

        /// <summary>
        /// Start monitoring the current service proxy connection.
        /// </summary>
        public void Start() {

            if(jaltaRen.Framework.Common.Logging.Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.Verbose)) {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose, new Token(typeof(ServiceProxyWatchDog)),
                "ServiceProxyWatchDog - Start(): Starting reregister timer with interval of {0}.", TimeSpan.FromMilliseconds(this.mReRegisterTimer.Interval)
                );
            }

            // Starting an already running timer restarts nothing harmful; the first Elapsed comes
            // after the current Interval, not at once.
            lock(mReRegisterLock) {
                this.mIsStopped = false;
                this.mReRegisterTimer.Start();
            }
        }

        /// <summary>
        /// Stops monitoring the current service proxy connection.
        /// </summary>
        public void Stop() {

            // With the ListeningService transport Stop does nothing, so the watchdog keeps running
            // for that transport even when asked to stop.
            if(ProxyHelper.GetCurrentTransport() == ProxyTransport.None) {
                return;
            }

            if (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.Info)) {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, new Token(typeof(ServiceProxyWatchDog)),
                "ServiceProxyWatchDog - Stop(): Stopping reregister timer with interval of {0}.", TimeSpan.FromMilliseconds(this.mReRegisterTimer.Interval)
                );
            }

            lock(mReRegisterLock) {
                this.mIsStopped = true;
                this.mReRegisterTimer.Stop();
            }
        }

        /// <summary>
        /// Configures the current watchdog to use the watchdog fault timeout.
        /// </summary>
        public void ConfigureWithFaultInterval() {
            // Stopped before the interval changes; the caller must call Start again, because
            // neither Configure method restarts the timer.
            this.mReRegisterTimer.Stop();
            this.mReRegisterTimer.Interval = getReRegisterTimerAfterFaultInterval();
        }

        /// <summary>
        /// Configures the current watchdog to use the default watchdog timeout.
        /// </summary>
        public void ConfigureWithDefaultInterval() {
            // A fresh CustomBinding supplies its own ReceiveTimeout, so this path never reaches
            // the settings fallback used for a null binding.
            ConfigureWithDefaultInterval(new CustomBinding());
        }

        /// <summary>
        /// Configures the current watchdog to use the default watchdog timeout.
        /// </summary>
        /// <param name="currentBinding">Current binding.</param>
        public void ConfigureWithDefaultInterval(Binding currentBinding) {
            this.mReRegisterTimer.Stop();
            this.mReRegisterTimer.Interval = getReRegisterTimerDefaultInterval(currentBinding);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The setting is in seconds and the timer wants milliseconds, so 30 seconds becomes 30000.
        /// </summary>
        private static double getReRegisterTimerAfterFaultInterval() {
            return jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.ReRegisterAfterFaultIntervalSeconds * 1000d;
        }

        private static double getReRegisterTimerDefaultInterval() {
            return getReRegisterTimerDefaultInterval(new CustomBinding());
        }

        /// <summary>
        /// The interval is the binding's ReceiveTimeout less 5 seconds, so a re-register pass lands
        /// before the channel would time out. With a 10 minute timeout: 600 - 5 = 595 seconds,
        /// 595000 ms.
        /// </summary>
        private static double getReRegisterTimerDefaultInterval(Binding currentBinding) {
            int interval;

            // A null binding, or a binding whose value the timer cannot use, falls back to the
            // configured maximum; otherwise the binding drives the value.
            if(currentBinding != null) {
                TimeSpan maxInterval = currentBinding.ReceiveTimeout;
                maxInterval = maxInterval.Subtract(TimeSpan.FromSeconds(5));
                // Convert.ToInt32 rounds to the nearest whole second. A ReceiveTimeout of 5
                // seconds or less, or one too large for the timer, uses the configured maximum
                // instead, since the timer's Interval setter rejects such values.
                double seconds = maxInterval.TotalSeconds;
                interval = seconds >= 1 && seconds <= int.MaxValue / 1000
                    ? Convert.ToInt32(seconds)
                    : jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.ReRegisterDefaultMaxIntervalSeconds;
            }
            else {
                interval = jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.ReRegisterDefaultMaxIntervalSeconds;
            }

            return interval * 1000d;
        }

        private void OnReRegisterTimerElapsed(object sender, ElapsedEventArgs e) {

            String tag = typeof(ServiceProxyWatchDog).ToString();

            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose, new Token(tag),
                    $"ServiceProxyWatchDog - OnReRegisterTimerElapsed: Starting");

            // The flag is checked and set under one lock, so of two callbacks arriving together
            // only one passes this check.
            lock(mReRegisterLock) {

                if (this.mIsRetryingToRegister) {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, new Token(tag),
                        $"ServiceProxyWatchDog - mIsRetryingToRegister returing");
                    return;
                }

                this.mIsRetryingToRegister = true;
            }

            try {

                // Set before any network call, so a callback firing during a slow ping or register
                // sees it and returns.
                lock(mReRegisterLock) {
                    this.mIsRetryingToRegister = true;
                }

                // Make sure timer has stopped before we do any processing.
                this.mReRegisterTimer.Stop();

                Boolean pingFailed = false;
                Boolean pingOk = false;

                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose, new Token(tag),
                    "ServiceProxyWatchDog - OnReRegisterTimerElapsed Before Instance Check [{0}] IsCurrentIdentity [{1}]", Authentication.Instance.IsLoggedIn, Authentication.Instance.CurrentIdentity != null);

                // We must be logged in to try to reregister.
                if(Authentication.Instance.IsLoggedIn && Authentication.Instance.CurrentIdentity != null) {

                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose, new Token(tag),
                        "ServiceProxyWatchDog - OnReRegisterTimerElapsed: Attempting to ping server...");

                    EnterpriseServices.Communications.Messages.RegisterServiceResponse response = null;

                    // First attempt to ping the server.  The server will respond to the ping 
                    // by attempting to ping this process.
                    try {
                        // Success means the call returned without HasErrors; a thrown exception is
                        // handled below, and a reply with errors leaves pingOk false without
                        // setting pingFailed.
                        pingOk = !ServiceFactory.Communications.CreateMessagingService().Ping(
                            new jaltaRen.Configuration.EnterpriseServices.Communications.Messages.PingRequest {
                                Destination = Authentication.Instance.CurrentIdentity.EndPoint
                            }
                            ).HasErrors;
                    }
                    catch(Exception ex) {
                        pingFailed = true;
                        // This Stop is harmless: the finally block always restarts the timer.
                        this.mReRegisterTimer.Stop();
                        jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, new Token(tag),
                            "ServiceProxyWatchDog - OnReRegisterTimerElapsed: Failed on Ping call before retrying to register service with the server. You can safely ignore this message unless it is happening very frequently.  Possible reasons for this message being displayed is that the current process has lost communication with the server either via the config service if its proxytransport setting is WCFTcp or enterprise services web if its proxytransport setting is WCFDualHttp or Webservice or the updater service if its proxytransport setting is WCFNamedPipe.  This message will continue to be displayed until it has successfully pinged the server.  We must be able to succesfully get a ping received event back from the server before we attempt to reregister." +
                            (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.Verbose) ? $"The exception is {ex.Message}." : string.Empty)
                            );
                    }

                    // Registration is tried only after a good ping, so a dead link never reaches
                    // RegisterService.
                    if(pingOk) {
                        jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose, new Token(tag),
                            "ServiceProxyWatchDog - OnReRegisterTimerElapsed: Successfully pinged the server. Now attempting to reregister with server...");

                        // Attempt to Reregister with the server.
                        try {
                            response = ServiceFactory.Communications.CreateMessagingService().RegisterService(
                                    new jaltaRen.Configuration.EnterpriseServices.Communications.Messages.RegisterServiceRequest(Authentication.Instance.CurrentIdentity.EndPoint));

                            // In Proxy mode each subscribed endpoint is registered again under the
                            // current identity's ListeningUri; response keeps the first reply with
                            // errors, so a failure on any endpoint takes the fault path.
                            if(ProxyHelper.GetCurrentProxyMode() == ProxyMode.Proxy) {

                                var subscribedServiceEndpoint = SubscriptionManager.GetAllRegisteredServiceEndpoints();

                                foreach(var endpoint in subscribedServiceEndpoint) {

                                    // Mutates the endpoint objects returned by SubscriptionManager
                                    // before they are sent.
                                    endpoint.ListeningUri = Authentication.Instance.CurrentIdentity.EndPoint.ListeningUri;

                                    var endpointResponse = ServiceFactory.Communications.CreateMessagingService().RegisterService(
                                        new jaltaRen.Configuration.EnterpriseServices.Communications.Messages.RegisterServiceRequest(
                                            endpoint));
                                    if (response == null || !response.HasErrors) {
                                        response = endpointResponse;
                                    }
                                }
                            }
                        }
                        catch(Exception ex) {
                            pingFailed = true;
                            this.mReRegisterTimer.Stop();

                            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, new Token(typeof(ServiceProxyWatchDog)), "ServiceProxyWatchDog - OnReRegisterTimerElapsed",
                                "Failed on RegisterService call during retrying to register service with the server. " +
                                (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.Verbose) ? String.Format("The exception is {0}.", ex.Message) : string.Empty)
                            );
                        }
                    }

                    // All four conditions are needed: a good ping, no exception, a register reply,
                    // and no errors in it. Anything else takes the fault path below.
                    if (pingOk && !pingFailed && response != null && !response.HasErrors) {
                        // The next interval comes from the binding that is actually live: a named
                        // pipe binding for ListeningService, otherwise the messaging service's own
                        // binding.
                        mReRegisterTimer.Interval = getReRegisterTimerDefaultInterval(
                            ProxyHelper.GetCurrentTransport() == ProxyTransport.None
                                ? jaltaRen.Framework.Common.WCF.Configuration.GetBinding<System.ServiceModel.NetNamedPipeBinding>()// Transport is named pipe
                                : ServiceFactory.Communications.CreateMessagingService().Binding);
                        jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, new Token(typeof(ServiceProxyWatchDog)), "Successfully reconnected to the server");
                        if (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.Info)) {
                            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, new Token(typeof(ServiceProxyWatchDog)),
                                "ServiceProxyWatchDog - OnReRegisterTimerElapsed: Successfully reregistered.  Starting reregister timer with interval of {0}.", TimeSpan.FromMilliseconds(this.mReRegisterTimer.Interval)
                                );
                        }
                        OnReconnected(this, EventArgs.Empty);
                    }
                    else {
                        // After any failure the shorter or longer fault interval from settings
                        // drives the retry instead of the binding based one.
                        mReRegisterTimer.Interval = getReRegisterTimerAfterFaultInterval();
                        jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, new Token(typeof(ServiceProxyWatchDog)),
                            "Failed to reconnect to the server. Trying again in {0}...", TimeSpan.FromMilliseconds(mReRegisterTimer.Interval)
                            );
                        jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose,
                            "Possible reasons for this message is the current process has lost communication with the server either via the config service if its proxytransport setting is WCFTcp or enterprise services web if its proxytransport setting is WCFDualHttp or Webservice or the updater service if its proxytransport setting is WCFNamedPipe"
                            );

                        // Called while mIsRetryingToRegister is still true, which OnDisconnected
                        // requires before raising the event.
                        OnDisconnected(this, EventArgs.Empty);
                    }
                }
                else {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose, new Token(typeof(ServiceProxyWatchDog)),
                        "ServiceProxyWatchDog - OnReRegisterTimerElapsed: Skipped trying to reregister because the current process is not logged in.");
                }
            }
            catch(Exception ex) {
                // Swallowed so the finally block still clears the flag and restarts the timer; an
                // exception here would otherwise stop the watchdog for good.
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, new Token(tag), "ServiceProxyWatchDog - OnReRegisterTimerElapsed exception [{0}]", ex);
            }
            finally {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose, new Token(tag),
                        "ServiceProxyWatchDog - OnReRegisterTimerElapsed: Finally");

                // The flag is cleared before the restart so the next Elapsed is not turned away as
                // a duplicate.
                lock(mReRegisterLock) {
                    this.mIsRetryingToRegister = false;

                    // Runs on every exit path that got past the early duplicate return, which keeps
                    // the AutoReset false timer cycling unless Stop was called.
                    if (!this.mIsStopped) {
                        this.mReRegisterTimer.Start();
                    }
                }
            }
        }

        protected void OnReconnected(object sender, EventArgs e) {
            // Raised only on the change from disconnected to connected, and isConnected is set
            // even when nobody is subscribed.
            if (!isConnected) {
                // We only want to send the event the first time---not on subsequent reconnects
                isConnected = true;
                if (ReconnectedToEndPoint != null) {
                    ReconnectedToEndPoint(sender, e);
                }
            }
        }

        protected void OnDisconnected(object sender, EventArgs e) {
            
            // Raised only on the change from connected to disconnected, and isConnected is cleared
            // even when nobody is subscribed.
            if (isConnected && this.mIsRetryingToRegister) {
                // We only want to send the event the first time---not on subsequent connect attempts
                isConnected = false;
                if (DisconnectedFromEndPoint != null) {
                    DisconnectedFromEndPoint(sender, e);
                }
            }
        }

        #endregion
    }

    #endregion // Class ServiceProxyWatchDog
}
