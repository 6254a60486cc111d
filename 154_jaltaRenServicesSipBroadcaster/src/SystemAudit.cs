namespace jaltaRen.Services.SipBroadcaster
{
    using System;
    using System.Threading;
    using Framework.Common.Logging;

    /// <summary>
    /// An Audit of Resources on the system
    /// </summary>
    public class SystemAudit
    {
        /// <summary>
        /// A callback as to what should be done during the execution of the audit
        /// </summary>
        private HandleActivity mActivityDel;

        /// <summary>
        /// A timer that is used to wait until the time to to act
        /// </summary>
        private Timer mTimer;


        /// <summary>
        /// Initializes a new instance of the <see cref="SystemAudit"/> class.  
        /// </summary>
        public SystemAudit()
        {
        }

        /// <summary>
        /// Gets a value indicating whether or not the service is operating
        /// </summary>
        public bool IsRunning { get; private set; }


        /// <summary>
        /// The entry point for the SystemAudit class
        /// </summary>
        /// <param name="activity">Completion routine to invoke on interval expire</param>
        /// <param name="interval">The amount of time to wait before invoking the Completion routine</param>
        public void Start(HandleActivity activity, TimeSpan interval)
        {
            //Set the activity function and create the timer
            this.mActivityDel = activity;
            this.mTimer = new Timer(this.OnTimerElapsed);

            // Start the timer and fire off the audit at the specified intervals
            this.mTimer.Change(new TimeSpan(), interval);
            this.IsRunning = true;
        }

        /// <summary>
        /// Stops the system audit
        /// </summary>
        public void Stop()
        {
            // Change timer to wait for activity(Infinitely)
            var ts = TimeSpan.FromMilliseconds(-1);
            // Stop before Start throws, because the timer is null until Start creates it.
            this.mTimer.Change(ts, ts);
            
            // Set IsRunning flag so that the caller can see if the SystemAudit service is still halted.
            this.IsRunning = false;
        }

        /// <summary>
        /// Delegate the call to the method pointed at by (HandleActivity mActivityDel)on the Timer Object's thread when executed
        /// </summary>
        /// <param name="aState">object aState. Not used. Present for the timer event.</param>
        private void OnTimerElapsed(object aState)
        {
            // Invoke the Completion Function Asynchronously
            this.mActivityDel.BeginInvoke(this.TimerCallback, this.mActivityDel);
        }

        /// <summary>
        /// Callback for the asynchronous invocation of the activity
        /// </summary>
        /// <param name="ar">IAsyncResult of the asynchronous invocation</param>
        private void TimerCallback(IAsyncResult ar)
        {
            // EndInvoke rethrows what the activity threw; it is logged here, because an exception
            // left to escape this pool-thread callback would end the process.
            try
            {
                ((HandleActivity)ar.AsyncState).EndInvoke(ar);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "SystemAudit - The audit activity failed. Error: {0}", ex);
            }
        }

        /// <summary>
        /// Delegate used for time interval invocation
        /// </summary>
        public delegate void HandleActivity();
    }
}
