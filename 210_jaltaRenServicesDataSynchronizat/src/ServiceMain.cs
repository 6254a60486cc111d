using System;
using System.ServiceProcess;
using System.Threading;
using jaltaRen.DataSynchronizationEngine;

namespace jaltaRen.Services.DataSynchronizationService
{
    /// <summary>
    /// Service Main
    /// </summary>
    public partial class ServiceMain : ServiceBase
    {
        #region private fields
        /// <summary>
        /// Synchronization service
        /// </summary>
        private SynchronizationService mService;

        /// <summary>
        /// Event which is used to determine if the service is ready to to be shutdown if we are stuck
        /// </summary>
        private readonly ManualResetEvent mCloseWait = new ManualResetEvent(true);
        #endregion private fields

        #region Construction
        /// <summary>
        /// Constructor
        /// </summary>
        public ServiceMain()
        {
            this.InitializeComponent();
        }
        #endregion Construction

        #region protected and private methods
        /// <summary>
        /// OnStart Service
        /// </summary>
        /// <param name="aArgs"></param>
        protected override void OnStart(string[] aArgs)
        {
            // Startup is pushed onto a pool thread so that OnStart returns quickly to the service
            // controller. Because of this, mService can still be null for a short time after
            // start.
            System.Threading.ThreadPool.QueueUserWorkItem(aState =>
            {
                this.mService = new SynchronizationService();
                // The close-wait event is reset while a job is running and set again once every
                // job has finished. It starts in the set state, so a stop request with no work
                // pending does not wait.
                this.mService.ProcessingJob += () => this.mCloseWait.Reset();
                this.mService.FinishedAllJobs += () => this.mCloseWait.Set();
                this.mService.Start();
            });
        }

        /// <summary>
        /// OnStop Service
        /// </summary>
        protected override void OnStop()
        {
            if (this.mService == null) return;
            this.mService.CancelAllJobs();
            // Stop waits at most 30 seconds for running jobs to finish after cancelling them, and
            // then stops the service whether or not they have finished.
            this.mCloseWait.WaitOne( TimeSpan.FromSeconds( 30 ) );
            this.mService.Stop();
        }

        #endregion protected and private methods
    }
}
