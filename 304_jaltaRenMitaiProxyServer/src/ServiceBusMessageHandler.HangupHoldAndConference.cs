/*
 * Handles hang-up, swap-hold and conference requests for an agent line by sending commands to a
 * node's MitaiEngine. Hang-up and conference follow the same pattern. They make a tag, subscribe
 * to the CallControlEventReceived and MitaiReturnCodeReceived streams filtered to that node, line
 * and tag, send the command, then block on wait handles until an event decides the outcome or a
 * timeout passes. Hang-up publishes work-item completion when the return code reports success.
 * Conference takes the stored consume context for its correlation ID, clears the line on any
 * result other than Conferenced, and always answers with an OriginateConversationResponse once the
 * wait ends.
 */
using System;
using System.Threading;
using System.Reactive.Linq;
using MassTransit;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.CallControl.Events;
using jaltaRen.CallControl.Softphone;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream.Softphone;
using jaltaRen.Server.Messaging;

namespace jaltaRen.MitaiProxyServer
{
    public partial class ServiceBusMessageHandler
        : Consumes<AgentAcceptRequest>.All,
        Consumes<AgentHoldWorkItem>.All,
        Consumes<AgentRemoveHoldOnWorkItem>.All,
        Consumes<WorkItemCompleteRequest>.All,
        Consumes<WorkItemTransferred>.All,
        Consumes<WorkItemTransferredExternally>.All,
        Consumes<SetAccountCode>.All,
        Consumes<TagSilentMonitor>.Context,
        Consumes<PerformRequestHelp>.Context,

        Consumes<PerformConsultationCall>.All,
        Consumes<OriginateConversation>.Context,
        Consumes<AddDeviceToConference>.Context,

        Consumes<CancelMessage>.All,
        Consumes<SwapHoldMessage>.All,
        Consumes<Dtmf>.All

    {

        /// <summary>
        /// Blocks the calling thread until this call's line is reported down or 95 seconds pass.
        /// Both subscriptions exist before ClearCall is sent, so events raised while the command
        /// runs are still seen. Any exception is logged and swallowed.
        /// </summary>
        private void PerformHangupCall(ClientDeviceControlMessage msg, MitaiCallControlNode node)
        {
            try
            {
                // A new GUID for each hang-up, sent with every ClearCall from this method so its
                // return codes can be matched.
                var traceTag = Guid.NewGuid();
                
                // Passed to WaitOne as 95 * 1000 = 95000 ms.
                int maxWaitSeconds = 95;
                // AutoReset: several Set calls before the wait still release the single WaitOne
                // only once.
                EventWaitHandle waitForMaxFirstDigitTimer = new EventWaitHandle(false, EventResetMode.AutoReset);

                Logger.Log(this, Level.Debug, $"PerformHangupCall - SourceLine: [{msg.SourceLine}] - CallID: [{msg.CallID.ID}] - Tag: [{traceTag}]");

                // Passes only CallEvent instances for this node, this agent line and this call ID;
                // all other call-control events are filtered out.
                var disp1 = Observable
                    .FromEventPattern<CallControlEventArgs>(
                        handler => CallControlEventReceived += handler,
                        handler => CallControlEventReceived -= handler)
                    .Where(evt => (evt.EventArgs.CallControlEvent is CallEvent)
                        && evt.EventArgs.NodeID == node.NodeID && evt.EventArgs.AgentDN == msg.SourceLine
                        && (evt.EventArgs.CallControlEvent as CallEvent).CallID.ID == msg.CallID.ID)
                    .Subscribe(evt =>
                    {

                        Logger.Log(this, Level.Debug, $"RX subscription - PerformHangupCall - Received: [{evt.EventArgs.CallControlEvent.EventType}] on DN: [{evt.EventArgs.CallControlEvent.DN}] - CallID: [{msg.CallID.ID}] - GlobalCallID: [{evt.EventArgs.CallControlEvent.GlobalCallId}] Tag: [{traceTag}]");

                        switch (evt.EventArgs.CallControlEvent.EventType)
                        {
                            case EventType.CallFailed: // Call Failed does not generate an additional ClearCall event

                                // The retry reuses traceTag, so its return code also passes the fy
                                // filter and can publish completion.
                                node.MitaiEngine.ClearCall(traceTag, mMitaiCompletionCallBack, msg.SourceLine);

                                break;

                            case EventType.CallCleared:
                                // Only a confirmed CallCleared ends the wait; a CallCleared in any
                                // other state leaves it blocked.
                                if ((evt.EventArgs.CallControlEvent as CallClearedEvent).EventState == EventState.Mi_Confirmed)
                                {
                                    waitForMaxFirstDigitTimer.Set();
                                }
                                break;

                            // Going on-hook or on-hold on this call counts as the line being
                            // released and ends the wait.
                            case EventType.OnHook:
                            case EventType.OnHold:
                                waitForMaxFirstDigitTimer.Set();

                                break;
                        }
                    });


                // Return codes are matched on traceTag alone, which keeps apart the results of
                // concurrent hang-dalsalor on the same line.
                var fy = Observable
                    .FromEventPattern<MitaiReturnCodeEventArgs>(
                        handler => MitaiReturnCodeReceived += handler,
                        handler => MitaiReturnCodeReceived -= handler)
                    .Where(evt => evt.EventArgs.MiTaiReturn.Tag == traceTag);

                IDisposable disp2 = null;

                disp2 = fy.Subscribe(evt =>
                {
                        // Only Completed or CompletedToConference leads to a publish; any other
                        // reason is received with no action.
                        OriginateResponseReason reason = GetResponseReasonFromMiTai(evt.EventArgs.MiTaiReturn);

                        if (reason == OriginateResponseReason.CompletedToConference || reason == OriginateResponseReason.Completed)
                        {
                            // Runs in the subscription callback on the thread raising
                            // MitaiReturnCodeReceived, separately from the wait, and before or
                            // after it ends.
                            PublishWorkItemCompleted(msg.GlobalCallId.GlobalCallId,
                                                        msg.DeviceId,
                                                        msg.SourceLine,
                                                        msg.MediaSpecificInfo);
                        }
                });

                try
                {
                    node.MitaiEngine.ClearCall(traceTag, mMitaiCompletionCallBack, msg.SourceLine);

                    // The WaitOne result is not checked, so a signal and a timeout lead to the
                    // same cleanup.
                    waitForMaxFirstDigitTimer.WaitOne(maxWaitSeconds * 1000);
                }
                finally
                {
                    Logger.Log(this, Level.Debug, $"RX un-subscription - PerformHangupCall - DN: [{msg.SourceLine}] - CallID: [{msg.CallID.ID}] Tag: [{traceTag}]");

                    // Both handlers are removed before the wait handle is disposed, so no new
                    // event reaches Set on a disposed handle.
                    disp2.Dispose();
                    disp1.Dispose();
                    waitForMaxFirstDigitTimer.Dispose();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Sends AlternateCall with no subscriptions or wait. The outcome arrives only through
        /// mMitaiCompletionCallBack.
        /// </summary>
        private void PerformSwapHold(ClientDeviceControlMessage msg, MitaiCallControlNode node)
        {
            try
            {
                var traceTag = Guid.NewGuid();

                Logger.Log(this, Level.Debug, $"PerformSwapHold - SourceLine: [{msg.SourceLine}] - CallID: [{msg.CallID.ID}] Tag: [{traceTag}]");

                node.MitaiEngine.AlternateCall(traceTag, mMitaiCompletionCallBack, msg.SourceLine, msg.CallID.ID);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// The correlation ID serves as the command tag, the key for the stored consume context and
        /// the filter for return codes. The result decides both the reply and whether the line is
        /// cleared.
        /// </summary>
        private void PerformConferenceCall(ClientDeviceControlMessage msg, MitaiCallControlNode node)
        {
            try
            {
                // msg.CorrelationID must parse as a Guid. Otherwise the outer catch logs the
                // exception and no response is sent.
                var correlationID = new Guid(msg.CorrelationID);
                OriginateResponseReason origNerResponseReason = OriginateResponseReason.Unknown;
                // The context is taken out of the store here and used only for the final Respond.
                // A stored context of another message type makes the cast throw into the outer
                // catch.
                IConsumeContext<AddDeviceToConference> ctx = (IConsumeContext<AddDeviceToConference>)RemoveServiceBusMessageContext(correlationID);

                // WaitAll below succeeds only when this handle and waitForReturnCode are both
                // signaled.
                EventWaitHandle waitForMitaiEvt = new EventWaitHandle(false, EventResetMode.AutoReset);
                EventWaitHandle waitForReturnCode = new EventWaitHandle(false, EventResetMode.AutoReset);

                // Filters on node and agent line but not call ID, so any event on this line during
                // the wait can settle the outcome.
                var disp1 = Observable
                    .FromEventPattern<CallControlEventArgs>(
                        handler => CallControlEventReceived += handler,
                        handler => CallControlEventReceived -= handler)
                    .Where(evt => evt.EventArgs.NodeID == node.NodeID && evt.EventArgs.AgentDN == msg.SourceLine)
                    .Subscribe(evt =>
                    {

                        Logger.Log(this, Level.Debug, $"PerformConferenceCall - Received: [{evt.EventArgs.CallControlEvent.EventType}] on DN: [{evt.EventArgs.CallControlEvent.DN}] - GlobalCallID: [{evt.EventArgs.CallControlEvent.GlobalCallId}] - CorrelationID: [{correlationID}]");

                        switch (evt.EventArgs.CallControlEvent.EventType)
                        {
                            case EventType.CallFailed:

                                var failed = (CallFailedEvent)evt.EventArgs.CallControlEvent;

                                // ProcessCallFailedEvent turns the failure into the reason that is
                                // reported and that triggers the line clear.
                                origNerResponseReason = ProcessCallFailedEvent(failed);

                                waitForMitaiEvt.Set();

                                break;

                            // Either event counts as success and sets Conferenced.
                            case EventType.ConfEstablished:
                            case EventType.IncomingBridgedCall:
                                origNerResponseReason = OriginateResponseReason.Conferenced;

                                waitForMitaiEvt.Set();

                                break;

                            // Progress events leave the reason unchanged and keep waiting.
                            case EventType.CallRinging:
                            case EventType.DestinationAddress:
                            case EventType.DirectedOffering:
                            case EventType.Dormant:
                            case EventType.HookPress:
                                break;

                            default:
                                // Case-insensitive substring test against one configured string.
                                // For example, if the string contains "onhold", an OnHold event is
                                // logged and ignored, and any type name found inside a longer
                                // listed name matches too.
                                if (IgnoreMitaiEvtOnPerformConferenceCall.ToLower().Contains(evt.EventArgs.CallControlEvent.EventType.ToString().ToLower()))
                                {
                                    Logger.Log(this, Level.Debug, $"PerformConferenceCall - Default Case [{evt.EventArgs.CallControlEvent.EventType}] - Setting Reason = Unknown - Ignoring Event CorrelationID [{correlationID}]");
                                    break;
                                }
                                else
                                {
                                    // An event type that is not listed ends the wait with Unknown,
                                    // so the line is cleared.
                                    Logger.Log(this, Level.Warning, $"PerformConferenceCall - Default Case [{evt.EventArgs.CallControlEvent.EventType}] - Setting Reason = Unknown. CorrelationID [{correlationID}]");
                                    origNerResponseReason = OriginateResponseReason.Unknown;

                                    waitForMitaiEvt.Set();

                                    break;
                                }
                        }
                    });

                IDisposable disp2 = Observable
                    .FromEventPattern<MitaiReturnCodeEventArgs>(
                        handler => MitaiReturnCodeReceived += handler,
                        handler => MitaiReturnCodeReceived -= handler)
                    .Where(evt => evt.EventArgs.MiTaiReturn.Tag == correlationID)
                    .Subscribe(evt =>
                    {
                        OriginateResponseReason err = GetResponseReasonFromMiTai(evt.EventArgs.MiTaiReturn);

                        // A Conferenced return code signals only waitForReturnCode and leaves the
                        // outcome to call-control events. Any other code sets the reason and both
                        // handles, so that one code finishes the wait.
                        if (err != OriginateResponseReason.Conferenced)
                        {
                            origNerResponseReason = err;
                            waitForMitaiEvt.Set();
                        }

                        waitForReturnCode.Set();
                    });

                Logger.Log(this, Level.Debug, $"PerformConferenceCall - Performing Conference Call - DN: [{msg.SourceLine}] - CallID: [{msg.CallID.ID}] - CorrelationID: [{correlationID}]");

                try
                {
                    // If the command throws, the subscriptions and handles are released and the
                    // exception reaches the outer catch, so no response is sent.
                    node.MitaiEngine.ConferenceCall(correlationID, mMitaiCompletionCallBack, msg.SourceLine, msg.CallID.ID);
                }
                catch
                {
                    disp1.Dispose();
                    disp2.Dispose();
                    waitForMitaiEvt.Dispose();
                    waitForReturnCode.Dispose();
                    throw;
                }

                // Waits up to one minute for both signals. On timeout the reason is the last value
                // set, or Unknown if nothing arrived.
                var waiting = WaitHandle.WaitAll(new WaitHandle[2] { waitForMitaiEvt, waitForReturnCode }, new TimeSpan(0, 1, 0));

                if (!waiting)
                {
                    Logger.Log(this, Level.Warning, $"PerformConferenceCall - Operation Command timed out - Correlation ID: [{correlationID}]");
                }

                disp1.Dispose();
                disp2.Dispose();
                waitForMitaiEvt.Dispose();
                waitForReturnCode.Dispose();

                // Any result other than Conferenced, including a timeout, clears the line with no
                // completion callback.
                if (origNerResponseReason != OriginateResponseReason.Conferenced)
                {
                    Logger.Log(this, Level.Warning, $"PerformConferenceCall - Operation failed - ClearingLine - Correlation ID: [{correlationID}] - DN: [{msg.SourceLine}]");
                    node.MitaiEngine.ClearCall(correlationID, null, msg.SourceLine, msg.SourceLine);
                }

                Logger.Log(this, Level.Info, $"PerformConferenceCall - Publishing MassTransit OriginateConversationResponse - Correlation ID: [{correlationID}] Reason: [{origNerResponseReason.ToString()}]");

                // The reply carries the request's own CorrelationId and MessageID, so the
                // requester can match it.
                ctx.Respond(new OriginateConversationResponse ( ctx.Message.CorrelationId, ctx.Message.MessageID, origNerResponseReason));
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

    }
}
