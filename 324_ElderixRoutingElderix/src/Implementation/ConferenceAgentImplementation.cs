/*
 * Conferences the agent's call through the device's agent monitor as one workflow step. The
 * constructor subscribes to the device's telephony responses, which go to the base failure
 * handling, and, when a monitor exists, to its CallConferenced event. Both subscriptions exist
 * from construction, so events arriving before Execute can already complete the step. Execute
 * either sends ConferenceCall or completes at once. WaitOne blocks on the completion signal for
 * the timeout, and Dispose detaches both handlers.
 */
using jaltaRen.Client.CallControl;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Reactive.Linq;

namespace Elderix.Routing.Elderix.Implementation
{
    partial class ConferenceAgentImplementation : ActionImplementation, IDisposable
    {
        private IDisposable mRXAgentTelephoneResponse;
        private IDisposable mRXTelephoneResponse;
        private ElderixBaseDevice mElderixBaseDevice;

        public ConferenceAgentImplementation(ElderixBaseDevice elderixBaseDevice, int actionTimeout)
            : base(elderixBaseDevice.LoggingToken, actionTimeout)
        {
            mElderixBaseDevice = elderixBaseDevice;

            // FromEventPattern attaches the handler only on Subscribe and detaches it when the
            // subscription is disposed.
            var RXTelephoneResponse =
                Observable.FromEventPattern<TelephonyResponseArg>(
                    handler => mElderixBaseDevice.OnTelephonyResponse += handler,
                    handler => mElderixBaseDevice.OnTelephonyResponse -= handler
                ).Select(evt => evt.EventArgs);
            mRXTelephoneResponse = RXTelephoneResponse.Subscribe(evt => ProcessOnTelephonyResponse(evt));

            // With no monitor, the agent subscription stays null, which Dispose checks for.
            if (mElderixBaseDevice.AgentMonitor != null)
            {
                var RXAgentTelephoneResponse =
                    Observable.FromEventPattern<CallConferencedEventArgs>(
                        handler => mElderixBaseDevice.AgentMonitor.CallConferenced += handler,
                        handler => mElderixBaseDevice.AgentMonitor.CallConferenced -= handler
                    ).Select(evt => evt.EventArgs);

                mRXAgentTelephoneResponse = RXAgentTelephoneResponse.Subscribe(evt => ProcessAgentCallConferenced(evt));
            }
        }

        public override void WaitOne()
        {
            // The timeout is in milliseconds. On expiry this throws with the device DN instead of
            // choosing a branch.
            if (!mCompletionSignal.WaitOne(mActionTimeout, true))
            {
                Logger.Log(Level.Error, mElderixBaseDevice.LoggingToken, "{0} - Activity Timed out after [{1}] ms", this, mActionTimeout);
                throw new TimeoutException(string.Format("Port: [{0}]", mElderixBaseDevice.Device.DN));
            }
        }
        public void Dispose()
        {
            if(mRXTelephoneResponse != null)
            {
                mRXTelephoneResponse.Dispose();
            }
            if (mRXAgentTelephoneResponse != null)
            {
                mRXAgentTelephoneResponse.Dispose();
            }
            Logger.Log(Level.Trace, mElderixBaseDevice.LoggingToken, "{0} - Execution Completed.", this);
        }

        
        public void Execute()
        {
            try
            {
                if(mElderixBaseDevice.AgentMonitor != null)
                {
                    Logger.Log(Level.Trace, mElderixBaseDevice.LoggingToken, "{0} - Executing with Line[{1}] and CallId[{2}]...", this, mElderixBaseDevice.AgentMonitorParams.Value, mElderixBaseDevice.AgentCallId.ID);

					// The flag lives on the device rather than on this object, so once an earlier
					// conference event has set it, no new ConferenceCall is sent.
					if (!mElderixBaseDevice.CallerConferencedByAgent)
					{
						mElderixBaseDevice.AgentMonitor.ConferenceCall(mElderixBaseDevice.AgentMonitorParams.Value, mElderixBaseDevice.AgentCallId);
					}

                    else
                    {
                        Logger.Log(Level.Trace, mElderixBaseDevice.LoggingToken, "{0} - Caller already conferenced - Skipping ConferenceCall operation", this);
                        // Completing inside Execute leaves the event signalled, so the following
                        // WaitOne returns immediately.
                        SetComplete(eBranchType.Success);
                    }
                }
                else 
                {
                    Logger.Log(Level.Error, mElderixBaseDevice.LoggingToken, "{0} - ConferenceAgent Failed - Agent Monitor not set", this);
                    SetComplete(eBranchType.Failure);
                }

            }
            catch (Exception ex)
            {
                Logger.Log(mElderixBaseDevice.LoggingToken, ex);
                // Logs first, then wraps the original as the inner exception, keeping its message.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Any CallConferenced raised by the monitor completes the step. The call id is not
        /// compared.
        /// </summary>
        private void ProcessAgentCallConferenced(CallConferencedEventArgs evt)
        {
			try
			{

                Logger.Log(Level.Trace, mElderixBaseDevice.LoggingToken, "{0} CallConferencedEvent on [{1}]", this, mElderixBaseDevice.AgentMonitorParams.Value);
                // Set before SetComplete, so the flag is visible once the waiter wakes.
                mElderixBaseDevice.CallerConferencedByAgent = true;
                SetComplete(eBranchType.Success);
			}
			catch (Exception ex)
			{
                // Exceptions are swallowed here. If one occurs before SetComplete, the step stays
                // unsignalled and WaitOne ends in its timeout.
                Logger.Log(mElderixBaseDevice.LoggingToken, ex);
			}
        }
    }
}
