namespace jaltaRen.Services.SipBroadcaster
{
    using System;
    using System.Threading;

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
            this.mActivityDel.BeginInvoke(this.TimerCallback, null);
        }

        /// <summary>
        /// Callback for the asynchronous invocation of the activity
        /// </summary>
        /// <param name="ar">IAsyncResult of the asynchronous invocation</param>
        private void TimerCallback(IAsyncResult ar)
        {
        }

        /// <summary>
        /// Delegate used for time interval invocation
        /// </summary>
        public delegate void HandleActivity();
    }
}
