/*
 * Drives an execute activity as a state machine that plays a waiting prompt while an external
 * process runs, then finishes once that process has completed. The flags PlaybackComplete,
 * ProcessStarted and ProcessCompleted are guarded by SyncLock. ProcessMessage handles media
 * completion, activity timeouts and process-waiting notices. Media and waiting notices go to
 * CompleteExecution, which fires the completed event and resets only after ProcessCompleted is set
 * and the playback rule allows it. Reset clears the process flags so the machine can run again.
 */
using System;
using System.Linq;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Workflow.Telephony.Activities;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Workflow.Caching;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Ivr.Workflow.Activities.Controls;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Workflow.Telephony;
using System.Workflow.ComponentModel.Compiler;
using System.Windows.Forms;
using jaltaRen.Configuration.Data;
using jaltaRen.Interfaces.Activities;
using jaltaRen.Framework.Common.Logging;


namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivityStateMachineExecute : ActivityStateMachineTelephony
    {
        #region Fields
        /// <summary>
        /// Backing fields for the locked properties below. They should be accessed only through
        /// those properties.
        /// </summary>
        bool m_bPlaybackComplete;
        bool m_processCompleted;
        bool m_processStarted;
        #endregion

        #region Properties
        /// <summary>
        /// Stores off the original timeout value because the timeouts are stripped prior to executing the Execution item.
        /// </summary>
        public int OriginalTimeout { get; set; }

        /// <summary>
        /// Copied from the activity's CutOffPromptOnExecutionComplete. When true, process
        /// completion may cut the waiting prompt off instead of waiting for it to end.
        /// </summary>
        public bool BargeInEnabled { get; set; }

        private bool PlaybackComplete
        {
            get
            {
                bool isLocked = false;
                try
                {
                    // Monitor.Enter with a ref flag lets the finally block release the lock only
                    // if it was actually taken. The same pattern is used in every accessor here.
                    System.Threading.Monitor.Enter(this.SyncLock, ref isLocked);
                    return m_bPlaybackComplete;
                }
                finally
                {
                    if (isLocked)
                    {
                        System.Threading.Monitor.Exit(this.SyncLock);
                    }
                }
            }
            set
            {
                bool isLocked = false;
                try
                {
                    System.Threading.Monitor.Enter(this.SyncLock, ref isLocked);
                    m_bPlaybackComplete = value;
                }
                finally
                {
                    if (isLocked)
                    {
                        System.Threading.Monitor.Exit(this.SyncLock);
                    }
                }
            }
        }

        public bool ProcessStarted
        {
            set
            {

                bool isLocked = false;
                try
                {
                    System.Threading.Monitor.Enter(this.SyncLock, ref isLocked);
                    m_processStarted = value;
                }
                finally
                {
                    if (isLocked)
                    {
                        System.Threading.Monitor.Exit(this.SyncLock);
                    }
                }
            }
            get
            {
                bool isLocked = false;
                try
                {
                    System.Threading.Monitor.Enter(this.SyncLock, ref isLocked);
                    return m_processStarted;
                }
                finally
                {
                    if (isLocked)
                    {
                        System.Threading.Monitor.Exit(this.SyncLock);
                    }
                }
            }
        }
        public bool ProcessCompleted
        {
            set
            {
                bool isLocked = false;
                try
                {

                    System.Threading.Monitor.Enter(this.SyncLock, ref isLocked);
                    this.m_processCompleted = value;
                }
                finally
                {
                    if (isLocked)
                    {
                        System.Threading.Monitor.Exit(this.SyncLock);
                    }
                }
            }
            get
            {
                bool isLocked = false;
                try
                {
                    System.Threading.Monitor.Enter(this.SyncLock, ref isLocked);
                    return this.m_processCompleted;
                }
                finally
                {
                    if (isLocked)
                    {
                        System.Threading.Monitor.Exit(this.SyncLock);
                    }
                }
            }
        }
        private ActivityStateBase InstructionsState { get; set; }
        public jaltaRen.Ivr.Common.CallRecord CallRecord { get; set; }
        #endregion

        #region Constructors
        public ActivityStateMachineExecute() { }
        public ActivityStateMachineExecute(ActivityExecutionContext context)
            : base(context)
        { }
        #endregion

        #region Overrides
        public override void SetProperties(ActivityExecutionContext executionContext)
        {
            // Copies the barge-in setting and the timeout from the activity before the base setup
            // runs, so both values are in place before base.SetProperties runs.
            ActivityExecute oActivity = ActivityHelper.GetActivity<ActivityExecute>(executionContext);
            this.BargeInEnabled = oActivity.CutOffPromptOnExecutionComplete;
            this.OriginalTimeout = oActivity.Timeout;
            base.SetProperties(executionContext);
        }

        protected override ActivityStateBase BuildStateTree(ActivityExecutionContext context)
        {
            ActivityStateBase rv = null;
            DateTime dt = DateTime.Now;
            ActivityExecute oActivity = ActivityHelper.GetActivity<ActivityExecute>(context);


            // With no activity or no DeviceID, no tree is built and null is returned.
            if (oActivity != null && oActivity.DeviceID != null)
            {
                rv = new ActivityStatePlay(context, (ActivityStateMachine)this, "WaitingForExecution",
                    new[] { oActivity.WaitingForExecutionPromptRefID },
                    oActivity.CutOffPromptOnExecutionComplete, 0);
                // The play state is its own success child. When the waiting prompt finishes
                // successfully it starts again, looping until execution completes.
                rv.SetChild(rv, eActivityReturns.Success);
            }


            // Logs how long building the tree took, in seconds, at debug level.
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, LoggingTokens.Performance, string.Format("{0} - PERFORMANCE - Completed Building State Tree in {1}s", this, DateTime.Now.Subtract(dt).TotalSeconds));
            return rv;
        }

        public override bool ProcessMessage(ActivityExecutionContext executionContext, object response)
        {
            bool rv = false;

            // Messages that arrive after the machine is complete are ignored and return false. The
            // same happens for any message type not handled below.
            if (base.IsComplete == false)
            {
                ActivityExecute oActivity = ActivityHelper.GetActivity<ActivityExecute>(executionContext);
                Guid g = ((TelephonyWorkflowBase)ActivityHelper.RootActivity(executionContext.Activity)).WorkflowInstanceBaseId;


                if (response is TelephonyResponseMedia)
                {
                    TelephonyResponseMedia m = (TelephonyResponseMedia)response;

                    switch (m.MediaRequest)
                    {
                        case eMediaEvent.PlaybackComplete:
                        case eMediaEvent.RecordingComplete:
                            // Playback completion counts only with barge-in enabled or while the
                            // root play state is current. It then marks playback done and tries to
                            // finish.
                            if (BargeInEnabled || this.CurrentState == this.RootState)
                            {
                                PlaybackComplete = true;
                                CompleteExecution(executionContext);
                            }
                            break;
                    }

                    rv = base.ProcessMessage(executionContext, response);
                }
                else if (response is ActivityTimeoutEventArgs)
                {
                    if (executionContext.Activity != null && executionContext.Activity is IActivityReturnCode)
                    {
                        // The activity handles the timeout itself only when it reports return
                        // codes.
                        oActivity.HandleTimeout(executionContext);
                    }


                    // This will tell the parent state machine to send back out the activity execution...
                    base.FireCompletedEvent(new StateMachineCompletedEventArgs(), executionContext);
                    // Reset runs before the base processes the timeout message, so the process
                    // flags are already cleared at that point.
                    Reset(executionContext);

                    rv = base.ProcessMessage(executionContext, response);
                }
                else if (response is ExecutionProcessWaitingEventArgs)
                {
                    // A process-waiting notice only tries to finish. Nothing happens unless
                    // ProcessCompleted is already set.
                    CompleteExecution(executionContext);
                    rv = base.ProcessMessage(executionContext, response);
                }
            }

            return rv;
        }

        /// <summary>
        /// Does nothing until ProcessCompleted is true. After that it always unregisters the
        /// timeout, even if the prompt is left running.
        /// </summary>
        private void CompleteExecution(ActivityExecutionContext executionContext)
        {
            if (ProcessCompleted)
            {
                ActivityExecute oActivity = ActivityHelper.GetActivity<ActivityExecute>(executionContext);
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, executionContext.GetLoggingToken(), "{0} - Unregistering from timeout ...", this);
                oActivity.UnregisterActivityFromTimeout(executionContext);


                //If we're not done playing, stop playing...
                if ((this.BargeInEnabled == false && (PlaybackComplete == true)) ||
                    (this.BargeInEnabled == true || oActivity.WaitingForExecutionPromptRefID == Guid.Empty))
                {
                    // The stop request is tagged with a new Guid. The completed event is fired
                    // before Reset clears the flags.
                    WFPromptHelper.Stop(Guid.NewGuid(), executionContext);
                    FireCompletedEvent(new StateMachineCompletedEventArgs(), executionContext);
                    Reset(executionContext);
                }
            }
        }

        protected override void OnCurrentStateExecuting(object sender, EventArgs eventArgs)
        {
            // Each time the root waiting prompt starts, including when it loops back to itself,
            // playback is marked unfinished. Each replay therefore needs its own completion
            // message.
            if (this.CurrentState is ActivityStatePlay &&
                this.CurrentState == this.RootState)
            {
                PlaybackComplete = false;
            }

        }

        /// <summary>
        /// Clears the process flags after the base reset, so a reused machine waits for a new
        /// process to complete.
        /// </summary>
        public override void Reset(ActivityExecutionContext context)
        {
            base.Reset(context);
            ProcessStarted = false;
            ProcessCompleted = false;
        }

        #endregion
    }
}
