/*
 * Blocks a workflow until an agent answers on the device, or until the device reports the call
 * failed or went out of service. The constructor subscribes to the device's telephony responses.
 * Execute asks an HPiQ device to retrieve its callback, and WaitOne waits with no time limit for
 * ProcessOnTelephonyResponse to set the branch. CALL_ESTABLISHED completes on Success;
 * OutOfServiceEvent and CallFailedEvent complete on Failure, which WaitOne turns into
 * MediaProviderFailureException.
 */
namespace Elderix.Routing.Elderix.Implementation
{
    using System;
    using System.Reactive.Linq;
    using jaltaRen.Framework.Common.Logging;
    using global::Elderix.Routing.Workflow.Common.Media;

    internal class WaitForAgentToAnswerImplementation : ActionImplementation,IDisposable
    {
        private IDisposable mRXTelephoneResponse = null;
        private ElderixBaseDevice mElderixBaseDevice;

        /// <summary>
        /// Passes -1 as the action timeout; WaitOne here calls the parameterless WaitOne, so no
        /// timeout is applied in this type.
        /// </summary>
        public WaitForAgentToAnswerImplementation(ElderixBaseDevice elderixBaseDevice)
            : base( elderixBaseDevice.LoggingToken, -1 )
        {
            this.mElderixBaseDevice = elderixBaseDevice;

            var source = Observable.FromEventPattern<TelephonyResponseArg>( handler => this.mElderixBaseDevice.OnTelephonyResponse += handler, handler => this.mElderixBaseDevice.OnTelephonyResponse -= handler )
                                   .Select( evt => evt.EventArgs );

            // Subscribed before Execute runs, so an answer that arrives as soon as the callback is
            // retrieved is still processed.
            this.mRXTelephoneResponse = source.Subscribe( evt => this.ProcessOnTelephonyResponse( evt ) );
        }

        /// <summary>
        /// This is a blocking call - it does not return until the subroutine is finished.
        /// </summary>
        public override void WaitOne()
        {
            // Wait forever until we either get a OutOfService or CallFailed event.
            // Note: We do not get any notification when the call is cleared by the caller.
            if( this.mCompletionSignal.WaitOne() && this.mBranchToFollow == eBranchType.Failure )
            {
                // Only Failure throws; Success or any other branch returns normally.
                throw new MediaProviderFailureException( string.Format( "Port: [{0}]", this.mElderixBaseDevice.Device.DN ) );
            }
        }

        public void Dispose()
        {
            if( this.mRXTelephoneResponse != null )
            {
                this.mRXTelephoneResponse.Dispose();
            }

            Logger.Log( Level.Info, this.mElderixBaseDevice.LoggingToken, "{0} - Execution Completed.", this );
        }

        public void Execute()
        {
            try
            {
                Logger.Log( Level.Info, this.mElderixBaseDevice.LoggingToken, "{0} - Executing...", this );

                // For a device that is not HPiQ nothing is sent, and completion depends on call
                // events that arrive for other reasons.
                if( this.mElderixBaseDevice is ElderixHPiQDevice )
                {
                    ( ( ElderixHPiQDevice )this.mElderixBaseDevice ).RetreiveCallback();
                }
            }
            catch( Exception ex )
            {
                Logger.Log( this.mElderixBaseDevice.LoggingToken, ex );
                throw new Exception( ex.Message, ex );
            }
        }

        private void ProcessOnTelephonyResponse( TelephonyResponseArg evt )
        {
            try
            {
                // Other call event types and non-call responses are ignored, leaving the wait in
                // place.
                if( evt is TelephonyResponseMiTAICallEventArg )
                {
                    var miTAICallEvtRespArg = ( evt as TelephonyResponseMiTAICallEventArg );

                    if( miTAICallEvtRespArg.MiTAICallEvt.EventType == jaltaRen.CallControl.Events.EventType.CALL_ESTABLISHED )
                    {
                        Logger.Log( Level.Info, this.mElderixBaseDevice.LoggingToken, "{0} Success - HPiQPort Established connection with Agent.", this );
                        this.SetComplete( eBranchType.Success );
                    }
                    else if( miTAICallEvtRespArg.MiTAICallEvt.EventType == jaltaRen.CallControl.Events.EventType.OutOfServiceEvent )
                    {
                        Logger.Log( Level.Error, this.mElderixBaseDevice.LoggingToken, "{0} Failed - OutOfServiceEvent received while executing WaitForAgentToAnswerActivity.", this );
                        this.SetComplete( eBranchType.Failure );
                    }
                    else if( miTAICallEvtRespArg.MiTAICallEvt.EventType == jaltaRen.CallControl.Events.EventType.CallFailedEvent )
                    {
                        Logger.Log( Level.Error, this.mElderixBaseDevice.LoggingToken, "{0} Failed - CallFailedEvent received while executing WaitForAgentToAnswerActivity.", this );
                        this.SetComplete( eBranchType.Failure );
                    }
                }
            }
            catch( Exception ex )
            {
                // Logged and swallowed so the exception does not reach the code raising
                // OnTelephonyResponse; with no branch set, WaitOne keeps waiting.
                Logger.Log( this.mElderixBaseDevice.LoggingToken, ex );
            }
        }
    }
}
