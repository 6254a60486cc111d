/*
 * Redirects the current call on a device to a destination and reports the outcome through the
 * completion branch. The constructor subscribes to the device's telephony responses at once, so a
 * result arriving any time after construction is seen. Execute only issues RedirectCall, and
 * WaitOne blocks until a response completes the activity or the action timeout passes. An
 * ACTION_RETURN call event means success and a failure return code means failure; Dispose ends the
 * subscription.
 */
namespace Elderix.Routing.Elderix.Implementation
{
    using System;
    using System.Reactive.Linq;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Interfaces.MiTAI;
    using global::Elderix.Routing.Workflow.Common.Media;

    internal class RedirectImplementation : ActionImplementation
    {
        /// <summary>
        /// Live from construction until Dispose; while set, every telephony response from the
        /// device goes to ProcessOnTelephonyResponse.
        /// </summary>
        private IDisposable mRXTelephoneResponse = null;
        private string mDestination = string.Empty;
        private ElderixBaseDevice mElderixBaseDevice;


        public RedirectImplementation(ElderixBaseDevice elderixBaseDevice, string destination, int actionTimeout)
            : base( elderixBaseDevice.LoggingToken, actionTimeout )
        {
            this.mDestination = destination;
            this.mElderixBaseDevice = elderixBaseDevice;
            var source = Observable.FromEventPattern<TelephonyResponseArg>( handler => this.mElderixBaseDevice.OnTelephonyResponse += handler, handler => this.mElderixBaseDevice.OnTelephonyResponse -= handler )
                                   .Select( evt => evt.EventArgs );

            this.mRXTelephoneResponse = source.Subscribe( evt => this.ProcessOnTelephonyResponse( evt ) );
        }

        public override void WaitOne()
        {
            // Waits at most mActionTimeout ms; the second argument is WaitHandle's exitContext
            // flag. A timeout throws TimeoutException carrying the port DN before the branch is
            // examined.
            if( !this.mCompletionSignal.WaitOne( this.mActionTimeout, true ) )
            {
                Logger.Log( Level.Error, this.mElderixBaseDevice.LoggingToken, "{0} - Activity Timed out after [{1}] ms", this, this.mActionTimeout );
                throw new TimeoutException( string.Format( "Port: [{0}]", this.mElderixBaseDevice.Device.DN ) );
            }

            // Only Failure and Abandoned throw; any other non-success branch is logged and WaitOne
            // returns normally.
            if( this.mBranchToFollow != eBranchType.Success )
            {
                Logger.Log( Level.Error, this.mElderixBaseDevice.LoggingToken, "{0} - Activity Branching to [{1}] branch.", this, this.mBranchToFollow.ToString() );

                if( this.mBranchToFollow == eBranchType.Failure )
                {
                    throw new MediaProviderFailureException( string.Format( "Port: [{0}]", this.mElderixBaseDevice.Device.DN ) );
                }

                if( this.mBranchToFollow == eBranchType.Abandoned )
                {
                    throw new MediaProviderCallAbandonedException( string.Format( "Port: [{0}]", this.mElderixBaseDevice.Device.DN ) );
                }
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

                // Only sends the request; the result arrives later as a telephony response handled
                // by ProcessOnTelephonyResponse.
                this.mElderixBaseDevice.RedirectCall( this.mDestination );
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
                // Call events other than ACTION_RETURN are logged and ignored, so intermediate
                // events do not complete the activity; response types other than these two are
                // dropped silently.
                if( evt is TelephonyResponseMiTAICallEventArg )
                {
                    var miTAICallEvtRespArg = ( evt as TelephonyResponseMiTAICallEventArg );

                    if( miTAICallEvtRespArg.MiTAICallEvt.EventType == jaltaRen.CallControl.Events.EventType.ACTION_RETURN )
                    {
                        Logger.Log( Level.Info, this.mElderixBaseDevice.LoggingToken, "{0} - Call successfully Redirected to destination [{1}]", this, mDestination );
                        this.SetComplete( eBranchType.Success );
                    }
                    else
                    {
                        Logger.Log( Level.Warning, this.mElderixBaseDevice.LoggingToken, "{0} - Ignoring MiTAIEvent: [{1}].", this, ( miTAICallEvtRespArg ).MiTAICallEvt.EventType.ToString() );
                    }
                }
                else if( evt is TelephonyResponseFailureReturnCodeArg )
                {
                    var rc = ( evt as TelephonyResponseFailureReturnCodeArg ).ReturnCode;
                    Logger.Log( Level.Error, this.mElderixBaseDevice.LoggingToken, "{0} - Failed to Redirect call to Destination [{1}] - ReturnCode [{2}].", this, mDestination, rc.ToString() );
                    this.SetComplete( eBranchType.Failure );
                }
            }
            catch( Exception ex )
            {
                // Logged and swallowed so the exception does not reach the code raising
                // OnTelephonyResponse; if no branch was set, WaitOne ends by timing out.
                Logger.Log( this.mElderixBaseDevice.LoggingToken, ex );
            }
        }
    }
}
