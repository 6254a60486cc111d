/*
 * Replays the device's last recording once the transmit audio channel is open, with the same wait
 * scheme as prompt playback. It plays immediately if TX is open. Otherwise it watches telephony
 * responses for a TX-open audio-channel event, restarting 500 ms timeouts up to mRetry attempts
 * and playing regardless once they are spent. There is no input to validate, so Execute itself
 * never sets a completion branch.
 */
namespace Elderix.Routing.Elderix.Implementation
{
    using jaltaRen.Framework.Common.Logging;
    using global::Elderix.Routing.Workflow.Common.Telephony;
    using System;
    using System.Reactive.Linq;

    internal class PlayRecordingImplementation : PlayImplementation
    {
        /// <summary>
        /// Null is passed for the media record and reporting provider; PlayLastRecording takes no
        /// arguments, so this type needs neither.
        /// </summary>
        public PlayRecordingImplementation( ElderixBaseDevice elderixBaseDevice, CallLeg callLeg, int actionTimeout, bool bargeInEnabled )
            : base( elderixBaseDevice, null, null, callLeg, actionTimeout, bargeInEnabled )
        {
        }

        public override void Execute()
        {
            try
            {
                Logger.Log( Level.Info, this.mElderixBaseDevice.LoggingToken, "{0} - Executing...", this );

                if( !this.mElderixBaseDevice.TXOpened )
                {
                    var forcePlay = false;
                    Logger.Log( Level.Warning, this.mElderixBaseDevice.LoggingToken, "{0} - Phone is NOT ready to play recording - TX is closed, we will wait a max of {1} ms for TX to open.", this, ( this.mRetry - 1 ) * cWaitIntervalMs );

                    // Only events reporting TxOpened pass the filters; each resubscription by
                    // Retry starts a fresh 500 ms Timeout window.
                    var source = Observable.FromEventPattern<TelephonyResponseArg>( handler => this.mElderixBaseDevice.OnTelephonyResponse += handler, handler => this.mElderixBaseDevice.OnTelephonyResponse -= handler )
                                 .Where( evt => evt.EventArgs is TelephonyResponseAudioChannelArg )
                                 .Where( evt => ( evt.EventArgs as TelephonyResponseAudioChannelArg ).TxOpened )
                                 .Select( evt => evt.EventArgs );

                    // The Finally handler and the subscriber callbacks start playback, whichever
                    // comes first. Each plays only while the subscription handle is still
                    // set, then clears it, so playback starts at most once.
                    this.mRXAudioTXChannelState =
                        source.Finally( () =>
                            {
                                // Runs on every teardown of an attempt. After a timeout, TX may
                                // have opened without an event reaching this chain; after the
                                // callbacks dispose the handle, the null check makes this a no-op.
                                if( this.mRXAudioTXChannelState != null )
                                {
                                    if( forcePlay || this.mElderixBaseDevice.TXOpened )
                                    {
                                        this.mRXAudioTXChannelState.Dispose();
                                        this.mRXAudioTXChannelState = null;

                                        Logger.Log( Level.Info, this.mElderixBaseDevice.LoggingToken, "{0} - TX opened, playing recording...", this );

                                        this.mElderixBaseDevice.PlayLastRecording();
                                    }
                                }
                            }
                        ).Timeout( TimeSpan.FromMilliseconds( 500 ) ) // can't wait more than 1/2 sec for audio channel open event - after that we'll start playing audio anyway.
                         .Retry( this.mRetry )
                         .Subscribe(
                            evt =>
                            { // Start playback as soon as the audio channel open event is received.
                                // Nulling the field before Dispose keeps the Finally run triggered
                                // by that Dispose from starting a second playback.
                                var subscription = this.mRXAudioTXChannelState;
                                if( subscription != null )
                                {
                                    this.mRXAudioTXChannelState = null;
                                    subscription.Dispose();

                                    Logger.Log( Level.Info, this.mElderixBaseDevice.LoggingToken, "{0} - TX opened, playing recording...", this );

                                    this.mElderixBaseDevice.PlayLastRecording();
                                }
                            },
                            ex =>
                            {
                                // Reached only after all Retry attempts have timed out. The
                                // recording is played here regardless.
                                forcePlay = true;
                                Logger.Log( Level.Error, this.mElderixBaseDevice.LoggingToken, "{0} - TX is still NOT open after {1}ms. Playing Recording anyway.", this, ( this.mRetry - 1 ) * cWaitIntervalMs );
                                // The error callback repeats the guard, so if a Finally run
                                // already played after a timeout, the recording is not replayed.
                                var subscription = this.mRXAudioTXChannelState;
                                if( subscription != null )
                                {
                                    this.mRXAudioTXChannelState = null;
                                    subscription.Dispose();
                                    this.mElderixBaseDevice.PlayLastRecording();
                                }
                            } );
                }
                else
                {
                    // TX already open: replay at once with no subscription set up.
                    this.mElderixBaseDevice.PlayLastRecording();
                }
            }
            catch( Exception ex )
            {
                Logger.Log( this.mElderixBaseDevice.LoggingToken, ex );
                // Rethrown as a new plain Exception that wraps the original.
                throw new Exception( ex.Message, ex );
            }
        }
    }
}
