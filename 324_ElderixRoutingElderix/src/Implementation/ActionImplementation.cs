/*
 * Base for workflow steps that start an asynchronous telephony operation and then block until an
 * event finishes it. A subclass starts the work, and its event handlers call SetComplete, which
 * stores the branch to follow and releases the auto-reset event that the subclass's WaitOne waits
 * on. The result starts as Not_Set.
 */
using jaltaRen.Framework.Common.Logging;
using System.Threading;

namespace Elderix.Routing.Elderix.Implementation
{
    abstract class ActionImplementation
    {
        /// <summary>
        /// Success through Failure take 0 to 8 implicitly, so the explicit Default = 9 and None =
        /// 10 keep the values contiguous.
        /// </summary>
        protected enum eBranchType { 
            Success, 
            Timeout, 
            DestinationBusy, 
            InvalidDestination, 
            Abandoned, 
            PortNotAvailable, 
            ClientDisconnected, 
            AgentDisconnected,
            Failure,
            Default = 9,
            None = 10,
        }

        /// <summary>
        /// Starts as Success, so reading it before any SetComplete reports Success.
        /// </summary>
        protected eBranchType mBranchToFollow = eBranchType.Success;
        protected AutoResetEvent mCompletionSignal { get; set; }
        protected int mActionTimeout { get; set; }
        protected Workflow.Common.eActivityReturns mActionResult { get; set; }
        private Token mLoggingToken;

        public ActionImplementation(Token loggingToken, int actionTimeout)
        {
            mActionTimeout = actionTimeout;
            mLoggingToken = loggingToken;
            mActionResult = Workflow.Common.eActivityReturns.Not_Set;
            // Created unsignalled, so WaitOne blocks until the first SetComplete. Because it is
            // auto-reset, one Set releases one wait and then clears.
            mCompletionSignal = new AutoResetEvent(false);
        }
        public abstract void WaitOne();
        protected virtual void SetComplete(eBranchType branchToFollow)
        {
            // The branch is stored before signalling, so a waiter released by Set reads the new
            // value.
            mBranchToFollow = branchToFollow;
            mCompletionSignal.Set();
        }

        /// <summary>
        /// The device's telephony responses for a step with no handler of its own: a request the
        /// switch refused ends the step on Failure; the step's own agent events end it otherwise.
        /// </summary>
        protected void ProcessOnTelephonyResponse(TelephonyResponseArg evt)
        {
            // Any other response type is ignored, and the step keeps waiting.
            if (evt is TelephonyResponseFailureReturnCodeArg failure)
            {
                Logger.Log(Level.Warn, mLoggingToken, "{0} Failed - ReturnCode [{1}] CallID [{2}].", this, failure.ReturnCode, failure.CallID);
                SetComplete(eBranchType.Failure);
            }
        }
    }
}
