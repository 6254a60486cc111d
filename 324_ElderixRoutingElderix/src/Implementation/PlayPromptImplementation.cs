/*
 * Plays a list of prompt recordings on a call leg, but only once the device's transmit (TX) audio
 * channel is open. If TX is already open it plays at once. Otherwise it watches telephony
 * responses and plays on the first TX-open event, on a timed-out attempt after which TX has
 * opened, or after all retry attempts have timed out. The subscription handle in
 * mRXAudioTXChannelState is shared by the Finally handler and both subscriber callbacks, and it
 * serves as the one-shot guard for playback. A null or empty list completes on the Failure branch
 * without playing.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Telephony;


namespace Elderix.Routing.Elderix.Implementation
{
    internal class PlayPromptImplementation : PlayImplementation
    {
        /// <summary>
        /// Execute checks this for null and for zero entries before doing anything else.
        /// </summary>
        private readonly IList<IPromptMemberRecording> mPromptsToPlay;

        public PlayPromptImplementation( ElderixBaseDevice elderixBaseDevice, IMediaRecord mediaRecord, IReportingProvider reportingProvider, CallLeg callLeg, IList<IPromptMemberRecording> promptsToPlay, int actionTimeout, bool bargeInEnabled )
            : base( elderixBaseDevice, mediaRecord, reportingProvider, callLeg, actionTimeout, bargeInEnabled )
        {
            this.mPromptsToPlay = promptsToPlay;
        }

        public override void Execute()
        {
            try
            {
                Logger.Log( Level.Info, this.mElderixBaseDevice.LoggingToken, "{0} - Executing...", this );

                if( this.mPromptsToPlay != null && this.mPromptsToPlay.Count > 0 )
                {
                    // Checked once up front; when TX is already open, no subscription is made and
                    // playback is issued straight from Execute.
                    if( !this.mElderixBaseDevice.TXOpened )
                    {
                        var forcePlay = false;
                        // The logged wait is (mRetry - 1) * cWaitIntervalMs and is only a log
                        // figure; each attempt is actually limited by the 500 ms Timeout below.
                        Logger.Log( Level.Warning, this.mElderixBaseDevice.LoggingToken, "{0} - Phone is NOT ready to play prompt - TX is closed, we will wait a max of {1} ms for TX to open.", this, ( this.mRetry - 1 ) * cWaitIntervalMs );

                        // Only audio-channel responses with TxOpened set get past the filters, so
                        // other telephony traffic never reaches the callbacks and never resets the
                        // timeout.
                        var source = Observable.FromEventPattern<TelephonyResponseArg>( handler => this.mElderixBaseDevice.OnTelephonyResponse += handler, handler => this.mElderixBaseDevice.OnTelephonyResponse -= handler )
                                               .Where( evt => evt.EventArgs is TelephonyResponseAudioChannelArg )
                                               .Where( evt => ( evt.EventArgs as TelephonyResponseAudioChannelArg ).TxOpened )
                                               .Select( evt => evt.EventArgs );

                        // Playback starts from Finally or the subscriber callbacks, whichever comes
                        // first, guarded by the handle so it runs at most once. The handle is
                        // cleared before playing so a second call does nothing.
                        this.mRXAudioTXChannelState =
                            source.Finally( () =>
                                {
                                    // Finally sits upstream of Timeout, so it runs each time an
                                    // attempt times out and is torn down; it then plays only if TX
                                    // has opened in the meantime or forcePlay is set.
                                    if( this.mRXAudioTXChannelState != null )
                                    {
                                        if( forcePlay || this.mElderixBaseDevice.TXOpened )
                                        {
                                            this.mRXAudioTXChannelState.Dispose();
                                            this.mRXAudioTXChannelState = null;

                                            Logger.Log( Level.Info, this.mElderixBaseDevice.LoggingToken, "{0} - TX opened, playing Prompt...", this );

                                            this.mElderixBaseDevice.PlayPrompt( this.mCallLeg, this.mPromptsToPlay );
                                        }
                                    }
                                }
                            ).Timeout( TimeSpan.FromMilliseconds( 500 ) ) // can't wait more than 1/2 sec for audio channel open event - after that we'll start playing audio anyway.
                             .Retry( this.mRetry )
                             .Subscribe(
                                evt =>
                                { // Start playback as soon as the audio channel open event is received.
                                    // The field is copied to a local and nulled before Dispose
                                    // because disposing tears down the chain and runs the Finally
                                    // handler, which must then see null and not play a second
                                    // time.
                                    var subscription = this.mRXAudioTXChannelState;
                                    if( subscription != null )
                                    {
                                        this.mRXAudioTXChannelState = null;
                                        subscription.Dispose();

                                        Logger.Log( Level.Info, this.mElderixBaseDevice.LoggingToken, "{0} - TX opened, playing Prompt...", this );

                                        this.mElderixBaseDevice.PlayPrompt( this.mCallLeg, this.mPromptsToPlay );
                                    }
                                },
                                ex =>
                                {
                                    // Runs only after every retry has timed out. The prompt is
                                    // played here even though TX is still closed.
                                    forcePlay = true;
                                    Logger.Log( Level.Error, this.mElderixBaseDevice.LoggingToken, "{0} - TX is still NOT open after {1}ms. Playing Prompt anyway.", this, ( this.mRetry - 1 ) * cWaitIntervalMs );
                                    // If a Finally run has already cleared the handle after a
                                    // timeout, this path does not play again.
                                    var subscription = this.mRXAudioTXChannelState;
                                    if( subscription != null )
                                    {
                                        this.mRXAudioTXChannelState = null;
                                        subscription.Dispose();
                                        this.mElderixBaseDevice.PlayPrompt( this.mCallLeg, this.mPromptsToPlay );
                                    }
                                } );
                    }
                    else
                    {
                        this.mElderixBaseDevice.PlayPrompt( this.mCallLeg, this.mPromptsToPlay );
                    }
                }
                else
                {
                    // Nothing is thrown here, so the caller learns of the empty list only through
                    // the Failure branch set here.
                    this.SetComplete( eBranchType.Failure );
                    Logger.Log( Level.Error, this.mElderixBaseDevice.LoggingToken, "{0} - Activity Failed - mPromptsToPlay is NULL or has no MembersToPlay.", this );
                }
            }
            catch( Exception ex )
            {
                Logger.Log( this.mElderixBaseDevice.LoggingToken, ex );
                // Rethrows as a plain Exception with the original as InnerException, so callers
                // that catch specific exception types see only Exception.
                throw new Exception( ex.Message, ex );
            }
        }
    }
}
