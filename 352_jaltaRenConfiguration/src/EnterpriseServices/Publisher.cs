/*
 * Sends a message, event or ping to one subscriber endpoint. WSE endpoints get a SOAP envelope
 * sent asynchronously through SoapSender, and sendComplete finishes the send. WCF endpoints get
 * the call on the subscriber's duplex callback, run on a thread-pool work item. Any subscriber
 * whose channel is closed, missing or failing is unregistered through SubscriptionManager, and the
 * matching performance counter is bumped. ExceptionHelper and sendComplete share that failure
 * handling, so a subscriber that has gone offline is dropped on the first failed delivery.
 */
using System;
using System.ServiceModel;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Addressing;
using Microsoft.Web.Services3.Messaging;
using jaltaRen.Configuration.EnterpriseServices.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Diagnostics;
using jaltaRen.Configuration.EnterpriseServices.Properties;
using jaltaRen.Framework.Common.Logging;
using System.Threading;
using Action = Microsoft.Web.Services3.Addressing.Action;

namespace jaltaRen.Configuration.EnterpriseServices {
    /// <summary>
    /// Stateless static helper; the only state it touches is SubscriptionManager's registrations
    /// and the shared performance counter singletons.
    /// </summary>
    public class Publisher {
        /// <summary>
        /// Passed as the async state of BeginSend so sendComplete can call EndSend on the same
        /// SoapSender and still knows which endpoint to unregister if the send failed.
        /// </summary>
        private class SendMessageState {
            public SoapSender Sender { get; set; }
            public EndPoint To { get; set; }
        }

        /// <summary>
        /// Chooses the transport from the target endpoint's flags and checks IsWSE first, so an
        /// endpoint with both flags set takes the WSE path. An endpoint with neither flag is
        /// silently ignored. WSE sends are always asynchronous. WCF deliveries are queued and
        /// return at once, so failures are never reported to the caller and are only logged and
        /// counted.
        /// </summary>
        public static void Publish(EndPoint from, EndPoint to, string aAction, Message aMessage) {
            if (to.IsWSE) {
                SendMessage(from, to, aAction, aMessage, true);
            }
            else if (to.IsWCF) {
                // One ReceivedEventArgs wrapping the payload is built before dispatch and captured
                // by whichever work item is queued below.
                var eventArgs = new ReceivedEventArgs(aMessage);

                // A null result means no live callback is registered for this endpoint; that case
                // is handled in the else branch at the bottom.
                var callback = SubscriptionManager.GetSubscriberForEndPoint(to);
                if (callback != null) {
                    try {
                        IContextChannel callbackContext = callback as IContextChannel;

                        // Starts as Faulted so that a callback which is not an IContextChannel is
                        // treated as a dead channel, logged and unregistered rather than called.
                        CommunicationState callbackState = CommunicationState.Faulted;

                        // inject the timeout from the configs into the channel's operation timeout
                        if (callbackContext != null) {
                            // This has to be set before any of the callback calls below, because
                            // it bounds how long a blocked client can hold a thread-pool thread.
                            callbackContext.OperationTimeout = Properties.Settings.Default.MessagingServiceCallbackOperationTimeout;

                            // get the channel state. If its not open an exception will be caught
                            callbackState = callbackContext.State;
                        }

                        // These three states mean the channel can no longer carry calls. The
                        // subscriber is dropped without any callback being attempted, and no
                        // failure counter is incremented on this path.
                        if (callbackState == CommunicationState.Faulted ||
                            callbackState == CommunicationState.Closing ||
                            callbackState == CommunicationState.Closed) {
                            Logger.Log(Level.Warning,
                                       new Token(typeof(Publisher)),
                                       "The subscriber callback channel state is {3}.  Sending {0} Failed for {1} at {2}. Possible reasons is that this client is no longer online. This message can be ignored.\n\n",
                                       aAction.Replace("Action", ""),
                                       to.Identifier.ToString(),
                                       to.ListeningUri,
                                       callbackState.ToString());
                            // UnregisterEvents = false is passed here, as it is on every
                            // unregister in this class except the one in sendComplete.
                            SubscriptionManager.UnRegisterService(new UnRegisterServiceRequest { EndPoint = to, UnregisterEvents = false });
                        }
                        else {
                            // The callback method is chosen from the action. An action that
                            // matches none of the three constants falls out of the switch without
                            // sending, counting or unregistering.
                            switch (aAction) {
                                case MessagingConsts.PingAction:
                                    // The call is made on a pool thread so that a slow or hung
                                    // client only stalls that work item and not the publisher.
                                    System.Threading.ThreadPool.QueueUserWorkItem(cb => {
                                        try {
                                            // callbackContext and callbackState are the values
                                            // captured when the item was queued, not the channel's
                                            // state when the item runs. A channel that faults in
                                            // between is caught as an exception in the catch
                                            // below.
                                            if (callbackContext != null &&
                                                (callbackState != CommunicationState.Faulted ||
                                                 callbackState != CommunicationState.Closing ||
                                                 callbackState != CommunicationState.Closed)) {
                                                    callback.OnPingReceived(to.Identifier.ToString(), eventArgs);
                                                    if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully) {
                                                        MessagingServicePerformanceCounters.Instance.TotalPingsSent.Increment();
                                                    }
                                            }
                                        }
                                        catch (Exception e) {
                                            ExceptionHelper(e, to, aAction);
                                        }
                                    });
                                    break;
                                case MessagingConsts.EventAction:
                                    System.Threading.ThreadPool.QueueUserWorkItem(cb => {
                                        try {
                                            if (callbackContext != null &&
                                                (callbackState != CommunicationState.Faulted ||
                                                 callbackState != CommunicationState.Closing ||
                                                 callbackState != CommunicationState.Closed)) {
                                                // Events are keyed by the sender's ListeningUri,
                                                // whereas pings and messages pass the target's
                                                // Identifier.
                                                callback.OnEventReceived(from.ListeningUri, eventArgs);
                                                if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully) {
                                                    // Only events published from this one listening URI
                                                    // count as entity-data-changed. Every other event
                                                    // increments only the two general event counters
                                                    // below.
                                                    if (from.ListeningUri.Equals("http://www.jaltaren.example/events/entitydatachanged.evt")) {
                                                        MessagingServicePerformanceCounters.Instance.TotalEntityDataChangedEventsFired.Increment();

                                                        // Clear class counters for performance monitoring.
                                                        if (EnterpriseConfigServicePerformanceCounters.Instance.CreatedSuccessfully) {
                                                            // Zeroing the two sync-operation counters makes them
                                                            // count operations since the most recent
                                                            // entity-data-changed event.
                                                            EnterpriseConfigServicePerformanceCounters.Instance.TotalClientSyncYourSiteCompressedOpsSinceLastEntityDataChanged.RawValue = 0;
                                                            EnterpriseConfigServicePerformanceCounters.Instance.TotalClientSyncYourSiteNonCompressedOpsSinceLastEntityDataChanged.RawValue = 0;
                                                        }
                                                    }
                                                    MessagingServicePerformanceCounters.Instance.TotalEventsFired.Increment();
                                                    MessagingServicePerformanceCounters.Instance.TotalEventsPerSecond.Increment();
                                                }
                                            }
                                        }
                                        catch (Exception e) {
                                            ExceptionHelper(e, to, aAction);
                                        }
                                    });
                                    break;
                                case MessagingConsts.MessageAction:
                                    System.Threading.ThreadPool.QueueUserWorkItem(cb => {
                                        try {
                                            if (callbackContext != null &&
                                                (callbackState != CommunicationState.Faulted ||
                                                 callbackState != CommunicationState.Closing ||
                                                 callbackState != CommunicationState.Closed)) {
                                                    callback.OnMessageReceived(to.Identifier.ToString(), eventArgs);
                                                    if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully) {
                                                        MessagingServicePerformanceCounters.Instance.TotalMessagesSent.Increment();
                                                        MessagingServicePerformanceCounters.Instance.TotalMessagesPerSecond.Increment();
                                                    }
                                            }
                                        }
                                        catch (Exception e) {
                                            ExceptionHelper(e, to, aAction);
                                        }
                                    });
                                    break;
                            }
                        }
                    }
                    catch (Exception e) {
                        // This catches failures raised on the calling thread, such as setting the
                        // timeout or reading State. Failures inside the queued work items are
                        // caught separately within each lambda.
                        ExceptionHelper(e, to, aAction);
                    }
                }
                else {
                    // With no callback registered, the delivery counts as failed for its action
                    // kind. Any action other than ping or event counts as a failed message.
                    switch (aAction) {
                        case MessagingConsts.PingAction:
                            if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully) {
                                MessagingServicePerformanceCounters.Instance.TotalFailedPings.Increment();
                            }
                            break;
                        case MessagingConsts.EventAction:
                            if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully) {
                                MessagingServicePerformanceCounters.Instance.TotalFailedEvents.Increment();
                            }
                            break;
                        default:
                            if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully) {
                                MessagingServicePerformanceCounters.Instance.TotalFailedMessages.Increment();
                            }
                            break;
                    }

                    // The endpoint is removed even though no callback was found, so later
                    // publishes no longer target it.
                    SubscriptionManager.UnRegisterService(new UnRegisterServiceRequest { EndPoint = to, UnregisterEvents = false });
                }
            }
        }

        /// <summary>
        /// Shared failure path for WCF deliveries: it counts the failure by action kind with the
        /// same mapping as above, logs a warning and unregisters the subscriber. It can run on a
        /// pool thread, so everything it touches must tolerate concurrent calls.
        /// </summary>
        private static void ExceptionHelper(Exception ex, EndPoint to, string aAction) {
            switch (aAction) {
                case MessagingConsts.PingAction:
                    if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully) {
                        MessagingServicePerformanceCounters.Instance.TotalFailedPings.Increment();
                    }
                    break;
                case MessagingConsts.EventAction:
                    if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully) {
                        MessagingServicePerformanceCounters.Instance.TotalFailedEvents.Increment();
                    }
                    break;
                default:
                    if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully) {
                        MessagingServicePerformanceCounters.Instance.TotalFailedMessages.Increment();
                    }
                    break;
            }

            // Replace removes the word "Action" from the action name for the log text, and
            // ex.Message fills the fourth placeholder.
            Logger.Log(Level.Warning,
                       new Token(typeof(Publisher)),
                       "Sending {0} Failed for {1} at {2}. Possible reasons is that this client is no longer online. This message can be ignored.\n\n {3}",
                       aAction.Replace("Action", ""),
                       to.Identifier.ToString(),
                       to.ListeningUri,
                       ex.Message);

            SubscriptionManager.UnRegisterService(new UnRegisterServiceRequest { EndPoint = to, UnregisterEvents = false });
        }

        /// <summary>
        /// Sends a message to an endpoint with an action
        /// </summary>
        /// <param name="from">The endpoint the message is from</param>
        /// <param name="to">The destination endpoint</param>
        /// <param name="action">The action to perform, is required</param>
        /// <param name="message">An instance of Message to send</param>
        /// <param name="sendAsync">Whether the message is sent asynchronously</param>
        private static void SendMessage(EndPoint from, EndPoint to, string action, Message message, bool sendAsync) {
            // Both a null endpoint and a null or empty ListeningUri are reported as an
            // ArgumentNullException for "to".
            if ((to == null) || (to.ListeningUri == null) ||
                (to.ListeningUri == string.Empty)) {
                throw new ArgumentNullException("to");
            }
            if (string.IsNullOrEmpty(action)) {
                throw new ArgumentNullException("action", "You must specify an action");
            }

            // setup the addressing elements for the SOAP message
            var sendMessage = new SoapEnvelope();
            sendMessage.Context.Addressing.Action = new Action(action);

            // The Identifier is preferred over the ListeningUri for the WS-Addressing To header.
            // Because the check above guarantees a ListeningUri, to1 is never left empty.
            var to1 = String.Empty;
            if (to.Identifier != null) {
                to1 = to.Identifier.ToString();
            }
            else if (to.ListeningUri != null) {
                to1 = to.ListeningUri;
            }

            // The Uri constructor needs an absolute URI, so an Identifier whose text is not an
            // absolute URI makes it throw UriFormatException before anything is sent.
            sendMessage.Context.Addressing.To = new To(new Uri(to1));

            // From follows the same preference. If from exists but has neither Identifier nor
            // ListeningUri, from1 stays empty and new Uri below throws.
            var from1 = String.Empty;
            if (from != null) {
                if (from.Identifier != null) {
                    from1 = from.Identifier.ToString();
                }
                else if (from.ListeningUri != null) {
                    from1 = from.ListeningUri;
                }
            }
            else {
                // A null sender is addressed as the WS-Addressing anonymous role.
                from1 = "http://schemas.xmlsoap.org/ws/2004/03/addressing/role/anonymous/";
            }

            sendMessage.Context.Addressing.From = new From(new Uri(from1));

            // add the payload data
            if (message != null) {
                // A null message leaves the envelope body empty but still sends the addressing
                // headers.
                sendMessage.SetBodyObject(message);
            }

            // Calculate where to send the message
            if (to.ListeningUri == "http://schemas.xmlsoap.org/ws/2004/03/addressing/role/anonymous/") {
                // An anonymous target has no address to post to, so the envelope built above is
                // discarded and nothing is sent.
                return;
            }

            // store the endpoint so that we can unregister if we have a problem

            var state = new SendMessageState();

            // send that sucker off! Async, just in case... Client should have already received it by the time the server can Unsubscribe them
            var sender = new SoapSender(new Uri(to.ListeningUri));

            state.Sender = sender;
            state.To = to;

            try {
                // If the policy cannot be applied, the warning is logged and the message is still
                // sent without it.
                sender.SetPolicy("pfSecurity");
            }
            catch (Exception ex) {
                Logger.Log(Level.Warning, new Token(typeof(Publisher)), "Error setting policy. WSE 3 not configured? || {0}" + ex);
            }

            // Publish always passes true, so the synchronous Send path is used only by other
            // callers. Its exceptions propagate to the caller instead of unregistering the
            // endpoint.
            if (sendAsync) {
                var callback = new AsyncCallback(sendComplete);

                sender.BeginSend(sendMessage, callback, state);
            }
            else {
                sender.Send(sendMessage);
            }
        }

        /// <summary>
        /// Completion callback for BeginSend. EndSend rethrows any error from the send, and that
        /// error leads to the warning and the unregister below.
        /// </summary>
        private static void sendComplete(IAsyncResult result) {
            if (result.IsCompleted) {
                SendMessageState state = null;
                try {
                    // The state is the SendMessageState built in SendMessage, so the cast matches
                    // what BeginSend was given.
                    state = (SendMessageState) result.AsyncState;
                    state.Sender.EndSend(result);
                }
                catch (Exception e) {
                    var error = String.Format(
                        "Sending Message Failed for {0} at {1}. Possible reasons is that this client is no longer online. This message can be ignored.\n\n{2}",
                        state.To.Identifier, state.To.ListeningUri, e);

                    Logger.Log(Level.Warning, new Token(typeof(Publisher)), error);

                    // Unlike the other unregister calls, this request leaves UnregisterEvents at
                    // its default instead of setting it to false.
                    SubscriptionManager.UnRegisterService(new UnRegisterServiceRequest { EndPoint = state.To });
                }
                finally {
                    // The wait handle is closed whether EndSend succeeded or not, because nothing
                    // else waits on it once the callback has run.
                    result.AsyncWaitHandle.Close();
                }
            }
        }
    }
}
