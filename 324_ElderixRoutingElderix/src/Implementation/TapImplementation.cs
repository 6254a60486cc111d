using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;

namespace Elderix.Routing.Elderix.Implementation
{
    using System;
    using System.Reactive.Linq;
    using global::Elderix.Routing.Workflow.Common.Media;

    /// <summary>
    /// Hands a queued call to a UPiQ/HPiQ port, then reports how the tap ends. In callback mode the
    /// outcome comes from HPiQ workflow completion instead.
    /// </summary>
    internal class TapImplementation : ActionImplementation
    {
        private Guid mSubroutineRefID = Guid.Empty;
        private int mCallID = 0;
        private ElderixQueueDevice mQueue = null;
        private ElderixUpiqDevice mUpiqDevice = null;
        private string mPreviousSubroutineName = null;
        private IDisposable mRXTelephoneResponse = null;
        private bool mIsCallbackTap = false;

        /// <summary>
        /// 
        /// This is TAPping implementation when the call is queued and picked up by UPiQPort.
        /// 
        /// </summary>
        public TapImplementation( ElderixQueueDevice queue, Guid subroutineRefID, ElderixUpiqDevice upiqDevice, int callID, int actionTimeout, string previousSubroutineName, bool isCallbackTap = false )
            : base( queue.LoggingToken, actionTimeout )
        {
            this.mSubroutineRefID = subroutineRefID;
            this.mUpiqDevice = upiqDevice;
            this.mCallID = callID;
            this.mQueue = queue;
            this.mPreviousSubroutineName = previousSubroutineName;
            this.mIsCallbackTap = isCallbackTap;

            // With no port there is nothing to hook. Execute then completes immediately with
            // PortNotAvailable.
            if( this.mUpiqDevice != null )
            {
                this.mUpiqDevice.CallCleared += this.mUpiqDevice_CallCleared;

                // The workflow-complete hook is attached only for callback taps on an HPiQ device.
                // Dispose unhooks on the callback flag alone.
                if( this.mIsCallbackTap && this.mUpiqDevice is ElderixHPiQDevice )
                {
                    ( this.mUpiqDevice as ElderixHPiQDevice ).OnWorkflowComplete += this.mHpiqDevice_WorkflowComplete;
                }
            }

            // Listens on the queue device rather than the port, because the tap command is issued
            // through the queue.
            var source = Observable.FromEventPattern<TelephonyResponseArg>( handler => this.mQueue.OnTelephonyResponse += handler, handler => this.mQueue.OnTelephonyResponse -= handler )
                                   .Select( evt => evt.EventArgs );
            this.mRXTelephoneResponse = source.Subscribe( evt => this.ProcessOnTelephonyResponse( evt ) );
        }

        /// <summary>
        /// This is a blocking call - it does not return until the subroutine is finished.
        /// </summary>
        public void Wait()
        {
            // Waits with no timeout. PortNotAvailable and Failure throw, and any other non-success
            // branch returns normally.
            if( this.mCompletionSignal.WaitOne() )
            {
                if( this.mBranchToFollow != eBranchType.Success )
                {
                    Logger.Log( Level.Error, this.mQueue.LoggingToken, "{0} - Activity Branching to [{1}] branch.", this, this.mBranchToFollow.ToString() );

                    if( this.mBranchToFollow == eBranchType.PortNotAvailable )
                    {
                        throw new MediaProviderPortNotAvailableException();
                    }

                    if( this.mBranchToFollow == eBranchType.Failure )
                    {
                        throw new Exception();
                    }
                }
            }
        }

        /// <summary>
        /// Waits with the action timeout. Only PortNotAvailable throws here, so a Failure branch
        /// returns normally.
        /// </summary>
        public override void WaitOne()
        {
            if( !this.mCompletionSignal.WaitOne( this.mActionTimeout, true ) )
            {
                Logger.Log( Level.Error, this.mQueue.LoggingToken, "{0} - Command has Timed out after [{1}] ms - Executing Failure Branch.", this, this.mActionTimeout );
                throw new Exception( "TapActivity Timed out - Executing Failure Branch" );
            }

            if( this.mBranchToFollow != eBranchType.Success )
            {
                Logger.Log( Level.Error, this.mQueue.LoggingToken, "{0} - Activity Branching to [{1}] branch.", this, this.mBranchToFollow.ToString() );

                if( this.mBranchToFollow == eBranchType.PortNotAvailable )
                {
                    throw new MediaProviderPortNotAvailableException();
                }
            }
        }

        public void Dispose()
        {
            if( this.mUpiqDevice != null )
            {
                this.mUpiqDevice.CallCleared -= this.mUpiqDevice_CallCleared;

                if( this.mIsCallbackTap )
                {
                    ( this.mUpiqDevice as ElderixHPiQDevice ).OnWorkflowComplete -= this.mHpiqDevice_WorkflowComplete;
                }
            }

            if( this.mRXTelephoneResponse != null )
            {
                this.mRXTelephoneResponse.Dispose();
            }

            Logger.Log( Level.Info, this.mQueue.LoggingToken, "{0} - Execution Completed.", this );
        }

        public void Execute()
        {
            try
            {
                // Setting completion before returning means a later wait returns straight away
                // with PortNotAvailable.
                if( this.mUpiqDevice == null )
                {
                    this.SetComplete( eBranchType.PortNotAvailable );
                }
                else
                {
                    Logger.Log( Level.Info, this.mQueue.LoggingToken, "{0} - Executing...", this );
                    if( !this.mIsCallbackTap )
                    {
                        this.mQueue.TapCall( this.mUpiqDevice, this.mCallID );
                    }
                    else
                    {
                        this.mQueue.TapCallBack( this.mUpiqDevice as ElderixHPiQDevice, this.mCallID, true );
                    }
                }
            }
            catch( Exception ex )
            {
                Logger.Log( this.mQueue.LoggingToken, ex );
                throw new Exception( ex.Message, ex );
            }
        }

        private void ProcessOnTelephonyResponse( TelephonyResponseArg evt )
        {
            try
            {
                // A call event on the queue only confirms the tap was accepted. It is logged and
                // never completes the step.
                if( evt is TelephonyResponseMiTAICallEventArg )
                {
                    var miTAICallEvtRespArg = ( evt as TelephonyResponseMiTAICallEventArg );

                    var anEvent = string.Format( "[Type:{0} Class:{1} State:{2}]",
                                            miTAICallEvtRespArg.MiTAICallEvt.EventType,
                                            miTAICallEvtRespArg.MiTAICallEvt.EventClass,
                                            miTAICallEvtRespArg.MiTAICallEvt.EventState );

                    Logger.Log( Level.Info, this.mQueue.LoggingToken, "{0} Success - ReturnCode [{1}].", this, anEvent.ToString() );
                    return;
                }

                //
                // 'Event != MiTAICall', first check if this is a fail return code. Otherwise, its a miscellaneous event that is not being handled at this level
                // and needs to be passed on to upiqport implementation
                //
                if( evt is TelephonyResponseFailureReturnCodeArg )
                {
                    var rc = ( evt as TelephonyResponseFailureReturnCodeArg ).ReturnCode;
                    var callid = ( evt as TelephonyResponseFailureReturnCodeArg ).CallID;

                    // Check if return code has the same callID as what this tap implementation is tapping/monitoring
                    if( callid == this.mCallID )
                    {
                        Logger.Log( Level.Error, this.mQueue.LoggingToken, "{0} Failed - ReturnCode [{1}]. Calling Clear Call", this, rc.ToString() );
                        this.mUpiqDevice.ClearCall();
                        this.SetComplete( eBranchType.Failure );
                    }
                    else
                    {
                        Logger.Log( Level.Warning, this.mQueue.LoggingToken, "{0} Failed - ReturnCode [{1}]. Not clearing the call as the callid is different", this, rc.ToString() );
                    }
                }
            }
            catch( Exception ex )
            {
                Logger.Log( this.mQueue.LoggingToken, ex );
            }
        }

        /// <summary>
        /// Runs when the port clears the call. The media record is refreshed from the queue before
        /// the subroutine name is written back, so the caller sees the queue's latest data.
        /// </summary>
        private void mUpiqDevice_CallCleared( object sender, ElderixCallClearedEventArgs e )
        {
            e.MediaRecord = this.mQueue.UpdateMediaRecord( e.MediaRecord, this.mUpiqDevice is ElderixHPiQDevice );
            e.MediaRecord.UpdateVariableData( "<<SubroutineName>>", this.mPreviousSubroutineName, false ); // Module - 1124, bugID - 41575, setting this param to be false so that <<SubroutineName$>> won't be replaced with browser history value but to keep the same value of subroutine name
            Logger.Log( Level.Info, this.mQueue.LoggingToken, "{0} Firing UPiQ/HPiQ CallCleared Event.", this );

            // If the event is due to normal workflow completion and the call is not callback call treat it as success.
            // For callback cases, let the tap activity know the event was fired ad treat is as failure.
            if( !this.mIsCallbackTap )
            {
                this.SetComplete( eBranchType.Success );
            }
            else
            {
                this.SetComplete( eBranchType.Failure );
            }
        }

        /// <summary>
        /// Re-taps the main call only if the step already succeeded. The branch is checked before
        /// SetComplete overwrites it.
        /// </summary>
        private void mHpiqDevice_WorkflowComplete( object sender, EventArgs e )
        {
            // Normal definition of HPiQ workflow termination when HPiQ port is not answered. Tap again into it.
            if( this.mBranchToFollow == eBranchType.Success )
            {
                this.mQueue.TapCallBack( this.mUpiqDevice as ElderixHPiQDevice, this.mCallID, false );

                // The original monitor blocks until the entire callback is complete - we just want to know the main call has been tapped, so we'll setcomplete
                // then on CC, another Tap with isCallbackTap = false continues the monitoring until the call is over.
                SetComplete( eBranchType.Success );
            }
        }
    }
}
