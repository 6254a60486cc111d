/*
 * Carries out one hold or retrieve request on an agent's line and blocks the caller until the
 * phone system confirms it. The constructor uses Rx wrappers over device events to subscribe to
 * telephony responses and to agent-monitor events chosen by the hold type: CallHeld for Hold, and
 * CallRetreived and CallConferenced for Retreive. Execute sets the device's hold-state lock and
 * sends the request. WaitOne blocks on the completion signal for up to the action timeout, and any
 * watched agent event completes the action with Success. Dispose releases whichever subscriptions
 * were made, which removes the handlers from the device events.
 */
namespace Elderix.Routing.Elderix.Implementation
{
    using System;
    using jaltaRen.Framework.Common.Logging;
    using global::Elderix.Routing.Workflow.Common.Media;
    using global::Elderix.Routing.Workflow.Common.Telephony;
    using jaltaRen.Client.CallControl;
    using jaltaRen.CallControl.Events;
    using System.Reactive.Linq;
    using jaltaRen.Interfaces.MiTAI;
    using System.Reactive;

    internal partial class HoldImplementation : ActionImplementation, IDisposable
    {
        #region Fields

        /// <summary>
        /// Forwards every OnTelephonyResponse of the device to ProcessOnTelephonyResponse, and is
        /// created for either hold type.
        /// </summary>
        private IDisposable mRXDeviceTelephonyReponse;
        /// <summary>
        /// The constructor fills the next three subscriptions according to mHoldTypes: held for
        /// Hold, and retrieved plus conferenced for Retreive. The ones not made stay null, which is
        /// why Dispose checks each one.
        /// </summary>
        private IDisposable mRXAgentCallRetreived;
        private IDisposable mRXAgentCallHeld;
        private IDisposable mRXAgentCallConferenced;
        private ElderixBaseDevice mElderixBaseDevice;
        private HoldTypes mHoldTypes;
        /// <summary>
        /// Line identifier passed unchanged to HoldCall or RetreiveCall.
        /// </summary>
        private string mLineToHold;

        #endregion

        #region Constructors

        /// <summary>
        /// Subscriptions are set up here, before Execute can be called, so a confirming event
        /// raised while the request runs still reaches the handlers.
        /// </summary>
        public HoldImplementation(ElderixBaseDevice elderixBaseDevice, HoldTypes holdType, string lineToHold, int actionTimeout)
            : base(elderixBaseDevice.LoggingToken, actionTimeout)
        {
            mElderixBaseDevice = elderixBaseDevice;
            mHoldTypes = holdType;
            mLineToHold = lineToHold;

            //setup our rx subscription
            this.mRXDeviceTelephonyReponse = Observable.FromEventPattern<TelephonyResponseArg>(
                handler => mElderixBaseDevice.OnTelephonyResponse += handler,
                handler => mElderixBaseDevice.OnTelephonyResponse -= handler)
                    .Select(evt => evt.EventArgs)
                    .Subscribe(evt => ProcessOnTelephonyResponse(evt));

            // Only the event that confirms the requested operation is watched. A HoldTypes value
            // other than Hold or Retreive gets only the telephony-response subscription, and
            // Execute sends no request for it.
            if (mHoldTypes == HoldTypes.Hold)
            {
                this.mRXAgentCallHeld =
                   Observable.FromEventPattern<CallHeldEventArgs>(
                       handler => mElderixBaseDevice.AgentMonitor.CallHeld += handler,
                       handler => mElderixBaseDevice.AgentMonitor.CallHeld -= handler)
                       .Select(evt => evt.EventArgs)
                       .Subscribe(evt => ProcessAgentEvents(evt));
            }
            else if (mHoldTypes == HoldTypes.Retreive)
            {
                //Due to the change of Line Observer, we are now able to make use of the CallConferenced Event to determine
                //a successful Hold/Retreive scenario.
                this.mRXAgentCallRetreived =
                    Observable.FromEventPattern<CallRetreivedEventArgs>(
                        handler => mElderixBaseDevice.AgentMonitor.CallRetreived += handler,
                        handler => mElderixBaseDevice.AgentMonitor.CallRetreived -= handler)
                        .Select(evt => evt.EventArgs)
                        .Subscribe(evt => ProcessAgentEvents(evt));

                // A retrieved event and a conferenced event both route to ProcessAgentEvents, so
                // either one completes the action.
                this.mRXAgentCallConferenced =
                    Observable.FromEventPattern<CallConferencedEventArgs>(
                        handler => mElderixBaseDevice.AgentMonitor.CallConferenced += handler,
                        handler => mElderixBaseDevice.AgentMonitor.CallConferenced -= handler)
                        .Select(evt => evt.EventArgs)
                        .Subscribe(evt => ProcessAgentEvents(evt));
            }
        }

        #endregion

        #region Methods

        /// <see cref="ActionImplementation"/>
        public override void WaitOne()
        {
            //Wait for an active EventRecord or timeout
            if (!mCompletionSignal.WaitOne(this.mActionTimeout, true))
            {
                //Line is in the watched state - if hold, then Held, if retreive, then Conferenced - timeout
                if ((this.mHoldTypes == HoldTypes.Hold && mElderixBaseDevice.MiTAILineState == eLineState.HOLD) ||
                    (this.mHoldTypes == HoldTypes.Retreive && mElderixBaseDevice.MiTAILineState == eLineState.TALKING_CONFERENCED))
                {
                    // The timeout is logged in milliseconds, the unit the wait uses.
                    Logger.Log(
                        Level.Warning,
                        this.mElderixBaseDevice.LoggingToken,
                        "{0} - Activity Timed out after [{1}] ms",
                        this,
                        this.mActionTimeout);

                    // The exception names the device's DN so the failing port can be identified.
                    throw new TimeoutException(string.Format("Port: [{0}]", this.mElderixBaseDevice.Device.DN));
                }
            }
        }

        /// <see cref="IDisposable"/>
        public void Dispose()
        {
            if (this.mRXAgentCallRetreived != null)
            {
                this.mRXAgentCallRetreived.Dispose();
            }

            if (this.mRXAgentCallHeld != null)
            {
                this.mRXAgentCallHeld.Dispose();
            }

            if (this.mRXDeviceTelephonyReponse != null)
            {
                this.mRXDeviceTelephonyReponse.Dispose();
            }

            if (this.mRXAgentCallConferenced != null)
            {
                mRXAgentCallConferenced.Dispose();
            }

            Logger.Log(
                Level.Verbose,
                this.mElderixBaseDevice.LoggingToken,
                "{0} - Execution Completed.",
                this);
        }

        public void Execute()
        {
            try
            {
                // AgentCallId is read here before any request is sent. If it is null, this line
                // throws, and the catch below logs and rethrows.
                Logger.Log(
                    Level.Verbose,
                    this.mElderixBaseDevice.LoggingToken,
                    "{0} - Executing [{1}] on Line[{2}] with CallID[{3}]...",
                    this, this.mHoldTypes.ToString(),
                    this.mLineToHold,
                    this.mElderixBaseDevice.AgentCallId.ID);

                //Execute the Hold/Retreive
                switch (this.mHoldTypes)
                {
                    case HoldTypes.Hold:
                        {
                            // The hold-state lock is changed before the request is sent: true
                            // before HoldCall, false before RetreiveCall. It therefore already
                            // reflects the requested state by the time a confirming event can
                            // arrive.
                            this.mElderixBaseDevice.SetAgentHoldStateLock(true);
                            this.mElderixBaseDevice.AgentMonitor.HoldCall(this.mLineToHold, this.mElderixBaseDevice.AgentCallId);

                            break;
                        }

                    case HoldTypes.Retreive:
                        {
                            this.mElderixBaseDevice.SetAgentHoldStateLock(false);
                            // Retrieval also passes the phone monitor's registration DN, along
                            // with the line and the agent call.
                            this.mElderixBaseDevice.AgentMonitor.RetreiveCall(this.mElderixBaseDevice.MiTAIPhoneMonitor.RegistrationDN, this.mLineToHold, this.mElderixBaseDevice.AgentCallId);
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                Logger.Log(this.mElderixBaseDevice.LoggingToken, e);
                // The original exception is kept as the inner exception, and the caller sees a
                // plain Exception with the same message.
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Shared handler for every agent-monitor subscription. The arrival of any such event is
        /// the success signal; the event type is only logged.
        /// </summary>
        private void ProcessAgentEvents(CallEventArgs evt)
        {
            try
            {
                Logger.Log(
                    Level.Verbose,
                    this.mElderixBaseDevice.LoggingToken,
                    "{0} Received MitaiEvent: [{1}] on Agent: [{2}] - HoldTypes: [{3}]",
                    this,
                    evt.CallEventData.EventType,
                    this.mElderixBaseDevice.AgentMonitor.ACDAgent,
                    this.mHoldTypes);

                //if we get the event we are expecting then completed
                this.SetComplete(ActionImplementation.eBranchType.Success);
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so they do not propagate out of the Rx
                // subscription into the code raising the agent event.
                Logger.Log(this.mElderixBaseDevice.LoggingToken, e);
            }
        }

        #endregion
    }
}
