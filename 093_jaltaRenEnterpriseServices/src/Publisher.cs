/*
 * Delivers a message to one endpoint according to the endpoint's transport. For WSE endpoints,
 * SendMessage builds a SOAP envelope and begins an asynchronous send; sendComplete finishes it
 * using the sender and target carried in a SendMessageState. For WCF endpoints, the subscriber is
 * looked up in SubscriptionManager and its callback is invoked on a thread-pool thread for ping,
 * event and message actions. A failed WCF delivery or a failed asynchronous WSE send is logged and
 * the endpoint is unregistered; WCF failures also increment a counter chosen by action. Endpoints
 * that are neither WSE nor WCF are ignored.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Web.Services3.Messaging;
using Microsoft.Web.Services3.Addressing;
using jaltaRen.EnterpriseServices.Communications.Types;
using Microsoft.Web.Services3;
using jaltaRen.EnterpriseServices.Client.Communications;
using System.ServiceModel;
using jaltaRen.EnterpriseServices.Communications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.EnterpriseServices.Communications.Messages;
using System.Threading;
using jaltaRen.EnterpriseServices.Diagnostics;

namespace jaltaRen.EnterpriseServices
{
    /// <summary>
    /// Publisher
    /// </summary>
    public class Publisher
    {
        #region Publish support methods
        /// <summary>
        /// Publish
        /// </summary>
        /// <param name="from">from</param>
        /// <param name="to">to</param>
        /// <param name="aAction">aAction</param>
        /// <param name="aMessage">aMessage</param>
        public static void Publish(EndPoint from, EndPoint to, string aAction, Message aMessage)
        {
            // The WSE branch calls SendMessage with sendAsync true, so Publish returns once the
            // send has begun and sendComplete handles the outcome. Validation and URI errors
            // thrown inside SendMessage still reach the caller.
            if (to.IsWSE)
            {
                SendMessage(from, to, aAction, aMessage, true);
            }
            else if (to.IsWCF)
            {
                // One ReceivedEventArgs wraps the message and is captured by whichever callback is
                // queued below.
                ReceivedEventArgs wcfArgs = new ReceivedEventArgs(aMessage);
                IMessagingServiceCallback subscriber = SubscriptionManager.GetSubscriberForEndPoint(to);
                // No registered subscriber: the failure is counted, logged and the endpoint
                // unregistered, with no attempt to send.
                if (subscriber == null)
                {
                    // The counter is picked by the exact action URI. Ping and Event have their own
                    // counters, and every other action, including unknown ones, counts as a failed
                    // message.
                    switch (aAction)
                    {
                        case "http://www.jaltaren.com/es/2005/07/communications/PingAction":
                            // Counters are touched only when CreatedSuccessfully is true;
                            // otherwise the count is skipped and the rest of the logic still runs.
                            if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully)
                            {
                                MessagingServicePerformanceCounters.Instance.TotalFailedPings.Increment();
                            }
                            break;
                        case "http://www.jaltaren.com/es/2005/07/communications/EventAction":
                            if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully)
                            {
                                MessagingServicePerformanceCounters.Instance.TotalFailedEvents.Increment();
                            }
                            break;
                        default:
                            if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully)
                            {
                                MessagingServicePerformanceCounters.Instance.TotalFailedMessages.Increment();
                            }
                            break;
                    }

                    // Replace removes every Action substring for the log, so the ping action URI
                    // shows ending in Ping. Format argument {2} appears twice in the text.
                    Logger.Log(Level.Information, new Token(typeof(Publisher)),
                        "Subscriber no longer registered at {2}.  Sending {0} Failed for {1} at {2}. Possible reasons is that this client is no longer online. This message can be ignored.\n\n", 
                        aAction.Replace("Action", String.Empty), 
                        to.Identifier.ToString(), 
                        to.ListeningUri);
                    
                    // Every WCF-side unregister in this class passes UnregisterEvents as false;
                    // sendComplete does not set it.
                    SubscriptionManager.UnRegisterService(new UnRegisterServiceRequest() { EndPoint = to, UnregisterEvents = false });

                    return;
                }

                try
                {
                    // Only the delegate for the matching action is assigned in a call, and the
                    // locals start null, so each call builds a fresh closure.
                    WaitCallback callbackForMessage = null;
                    WaitCallback callbackForEvent = null;
                    WaitCallback callbackForPing = null;

                    // A subscriber that is not an IContextChannel keeps the Faulted default, so
                    // the check below treats it as a dead channel and unregisters it.
                    IContextChannel callbackContext = subscriber as IContextChannel;
                    CommunicationState callbackState = CommunicationState.Faulted;

                    if(callbackContext != null)
                    {
                        // The timeout comes from application settings and is set before any work
                        // is queued, so it governs the callback calls made on the worker thread.
                        callbackContext.OperationTimeout = Properties.Settings.Default.MessagingServiceCallbackOperationTimeout;
                        callbackState = callbackContext.State;
                    }

                    // A faulted, closing or closed channel is dropped here, before any work is
                    // queued. Unlike the no-subscriber path, this path increments no failure
                    // counter.
                    if (callbackState == CommunicationState.Faulted || callbackState == CommunicationState.Closing || callbackState == CommunicationState.Closed)
                    {
                        Logger.Log(Level.Warning, new Token(typeof(Publisher)),
                        "The subscriber callback channel state is {3}.  Sending {0} Failed for {1} at {2}. Possible reasons is that this client is no longer online. This message can be ignored.\n\n",
                        aAction.Replace("Action", String.Empty),
                        to.Identifier.ToString(),
                        to.ListeningUri,
                        callbackState.ToString());

                        SubscriptionManager.UnRegisterService(new UnRegisterServiceRequest() { EndPoint = to, UnregisterEvents = false });

                        return;
                    }

                    // Actions other than Ping, Event and Message fall to default and are neither
                    // sent nor counted.
                    switch (aAction)
                    {
                        case "http://www.jaltaren.com/es/2005/07/communications/PingAction":
                            if (callbackForPing == null)
                            {
                                // The delegate captures subscriber, to, wcfArgs and callbackState.
                                // The state it re-checks is the snapshot read before queuing, not
                                // a fresh read, so a channel that fails afterwards shows up as an
                                // exception instead.
                                callbackForPing = delegate (object cb)
                                    {
                                        try
                                        {
                                            if (callbackContext != null)
                                            {
                                                if (!(callbackState == CommunicationState.Faulted || callbackState == CommunicationState.Closing || callbackState == CommunicationState.Closed))
                                                {
                                                    // Pings and messages pass the target's Identifier as
                                                    // the first argument, while events pass the sender's
                                                    // ListeningUri.
                                                    subscriber.OnPingReceived(to.Identifier.ToString(), wcfArgs);

                                                    if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully)
                                                    {
                                                        MessagingServicePerformanceCounters.Instance.TotalPingsSent.Increment();
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // Exceptions on the pool thread can't reach Publish's
                                            // caller, so ExceptionHelper counts, logs and
                                            // unregisters instead.
                                            ExceptionHelper(ex, to, aAction);
                                        }
                                    };
                            }

                            //queue subscription management ping work onto thread pool
                            ThreadPool.QueueUserWorkItem(callbackForPing);
                            break;
                        case "http://www.jaltaren.com/es/2005/07/communications/EventAction":
                            if (callbackForEvent == null)
                            {
                                callbackForEvent = delegate (object cb)
                                    {
                                        try
                                        {
                                            if (callbackContext != null)
                                            {
                                                if (!(callbackState == CommunicationState.Faulted || callbackState == CommunicationState.Closing || callbackState == CommunicationState.Closed))
                                                {
                                                    // The first argument is the sending endpoint's
                                                    // ListeningUri, which also picks the counter below.
                                                    subscriber.OnEventReceived(from.ListeningUri, wcfArgs);

                                                    if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully)
                                                    {
                                                        // An entity-data-changed event resets the two
                                                        // config-service counters to zero, so they count
                                                        // client sync operations since the latest such
                                                        // event. The event is still counted in
                                                        // TotalEventsFired below.
                                                        if(from.ListeningUri.Equals("http://www.jaltaren.com/events/entitydatachanged.evt"))
                                                        {
                                                            MessagingServicePerformanceCounters.Instance.TotalEntityDataChangedEventsFired.Increment();

                                                            if(jaltaRen.EnterpriseServices.Diagnostics.EnterpriseConfigServicePerformanceCounters.Instance.CreatedSuccessfully)
                                                            {
                                                                jaltaRen.EnterpriseServices.Diagnostics.EnterpriseConfigServicePerformanceCounters.Instance.TotalClientSyncYourSiteCompressedOpsSinceLastEntityDataChanged.RawValue = 0;
                                                                jaltaRen.EnterpriseServices.Diagnostics.EnterpriseConfigServicePerformanceCounters.Instance.TotalClientSyncYourSiteNonCompressedOpsSinceLastEntityDataChanged.RawValue = 0;
                                                            }
                                                        }

                                                        MessagingServicePerformanceCounters.Instance.TotalEventsFired.Increment();
                                                        MessagingServicePerformanceCounters.Instance.TotalEventsPerSecond.Increment();
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            ExceptionHelper(ex, to, aAction);
                                        }
                                    };
                            }

                            //queue subscription management event work onto thread pool
                            ThreadPool.QueueUserWorkItem(callbackForEvent);
                            break;
                        case "http://www.jaltaren.com/es/2005/07/communications/MessageAction":
                            if (callbackForMessage == null)
                            {
                                callbackForMessage = delegate(object cb)
                                    {
                                        try
                                        {
                                            if (callbackContext != null)
                                            {
                                                if (!(callbackState == CommunicationState.Faulted || callbackState == CommunicationState.Closing || callbackState == CommunicationState.Closed))
                                                {
                                                    //Send the message
                                                    subscriber.OnMessageReceived(to.Identifier.ToString(), wcfArgs);

                                                    if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully)
                                                    {
                                                        // Sent and per-second counters rise only after
                                                        // OnMessageReceived returns without throwing.
                                                        MessagingServicePerformanceCounters.Instance.TotalMessagesSent.Increment();
                                                        MessagingServicePerformanceCounters.Instance.TotalMessagesPerSecond.Increment();
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            ExceptionHelper(ex, to, aAction);
                                        }
                                    };
                            }

                            //queue subscription management message work onto thread pool
                            ThreadPool.QueueUserWorkItem(callbackForMessage);
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Covers the synchronous setup, such as setting OperationTimeout and queuing
                    // work. The queued callbacks catch their own exceptions.
                    ExceptionHelper(ex, to, aAction); 
                }
            }
        }

        /// <summary>
        /// Shared failure path. It picks the counter by action exactly as the no-subscriber branch
        /// does, logs the exception message and unregisters the endpoint.
        /// </summary>
        private static void ExceptionHelper(Exception ex, EndPoint to, string aAction)
        {
            switch (aAction)
            {
                case "http://www.jaltaren.com/es/2005/07/communications/PingAction":
                    if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully)
                    {
                        MessagingServicePerformanceCounters.Instance.TotalFailedPings.Increment();
                    }
                    break;
                case "http://www.jaltaren.com/es/2005/07/communications/EventAction":
                    if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully)
                    {
                        MessagingServicePerformanceCounters.Instance.TotalFailedEvents.Increment();
                    }
                    break;
                default:
                    if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully)
                    {
                        MessagingServicePerformanceCounters.Instance.TotalFailedMessages.Increment();
                    }
                    break;
            }

            Logger.Log(Level.Warning, new Token(typeof(Publisher)),
                "Sending {0} Failed for {1} at {2}. Possible reasons is that this client is no longer online. This message can be ignored.\n\n {3}",
                aAction.Replace("Action", String.Empty),
                to.Identifier.ToString(),
                to.ListeningUri,
                ex.Message);

            SubscriptionManager.UnRegisterService(new UnRegisterServiceRequest() { EndPoint = to, UnregisterEvents = false });
        }

        /// <summary>
        /// SendMessage
        /// </summary>
        /// <param name="from">from</param>
        /// <param name="to">to</param>
        /// <param name="action">action</param>
        /// <param name="message">message</param>
        /// <param name="sendAsync">sendAsync</param>
        private static void SendMessage(EndPoint from, EndPoint to, string action, Message message, Boolean sendAsync)
        {
            #region Validators

            // to must be non-null with a non-empty ListeningUri, and action must be non-empty.
            // These checks throw synchronously before any envelope is built, even on the async
            // path.
            if (to == null || to.ListeningUri == null || to.ListeningUri == string.Empty)
                throw new ArgumentNullException("You must set the to and provide a listening URI");
            if (action == null || action == string.Empty)
                throw new ArgumentNullException("You must specify an action");

            #endregion
            
            #region Build and Send the Envelope

            SoapEnvelope soap = new SoapEnvelope();
            // The action string becomes the WS-Addressing Action header of the envelope.
            Microsoft.Web.Services3.Addressing.Action mythAction = new Microsoft.Web.Services3.Addressing.Action(action);
            soap.Context.Addressing.Action = mythAction;
            string ToID = string.Empty;
            // The To address uses the endpoint's Identifier text if present, else its
            // ListeningUri. Whichever string is chosen must parse as an absolute URI, or new Uri
            // throws UriFormatException.
            if (to != null)
            {
                if (to.Identifier != null)
                    ToID = to.Identifier.ToString();
                else if (to.ListeningUri != null)
                    ToID = to.ListeningUri;
            }
            else
            {
                ToID = "http://schemas.xmlsoap.org/ws/2004/03/addressing/role/anonymous/";
            }
            To soapTo = new To(new Uri(ToID));
            soap.Context.Addressing.To = soapTo;
            String FromID = string.Empty;
            // from may be null, in which case the From header gets the anonymous-role address;
            // otherwise the same Identifier-then-ListeningUri rule as for To applies.
            if (from != null)
            {
                if (from.Identifier != null)
                    FromID = from.Identifier.ToString();
                else if (from.ListeningUri != null)
                    FromID = from.ListeningUri;
            }
            else
            {
                FromID = "http://schemas.xmlsoap.org/ws/2004/03/addressing/role/anonymous/";
            }
            From soapFrom = new From(new Uri(FromID));
            soap.Context.Addressing.From = soapFrom;

            // Without a message, the envelope is sent with an empty body.
            if (message != null)
                soap.SetBodyObject(message);

            // A target listening on the anonymous-role address has nowhere to send to, so the
            // built envelope is discarded and the method returns.
            if (to.ListeningUri == "http://schemas.xmlsoap.org/ws/2004/03/addressing/role/anonymous/") return;
            // The state object pairs the sender with the target, so sendComplete can end the send
            // and report on or unregister the right endpoint.
            SendMessageState messageState = new SendMessageState();
            SoapSender client = new SoapSender(new Uri(to.ListeningUri));
            messageState.Sender = client;
            messageState.To = to;

            try
            {
                // A failure to apply the named policy is only logged, and the send goes ahead
                // without it.
                client.SetPolicy("pfSecurity");
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warning, new Token(typeof(Publisher)), "Error setting policy. WSE 3 not configured? || {0}" + e);
            }

            // With sendAsync, BeginSend returns at once and sendComplete runs when the send
            // finishes. Otherwise Send blocks and its exceptions reach the caller.
            if (sendAsync)
            {
                AsyncCallback senderCallback = new AsyncCallback(Publisher.sendComplete);
                client.BeginSend(soap, senderCallback, messageState);
                return;
            }
            client.Send(soap);

            #endregion
        }

        /// <summary>
        /// sendComplete
        /// </summary>
        /// <param name="result">result</param>
        private static void sendComplete(IAsyncResult result)
        {
            // Callback for BeginSend. When IsCompleted is false nothing is done, and the wait
            // handle is not closed either.
            if (result.IsCompleted)
            {
                SendMessageState messageState = null;
                SoapSender client = null;
                try
                {
                    messageState = result.AsyncState as SendMessageState;
                    client = messageState.Sender;
                    // EndSend rethrows any error from the send, which lands in the catch below.
                    client.EndSend(result);
                }
                catch (Exception ex)
                {
                    String data = String.Format("Sending Message Failed for {0} at {1}. Possible reasons is that this client is no longer online. This message can be ignored.\n\n{2}", messageState.To.Identifier.ToString(), messageState.To.ListeningUri, ex.ToString());
                    Logger.Log(Level.Warning, new Token(typeof(Publisher)), data);
                    // Unlike the WCF failure paths, this one increments no counter and leaves
                    // UnregisterEvents unset.
                    SubscriptionManager.UnRegisterService(new UnRegisterServiceRequest() { EndPoint = messageState.To });
                }
                finally
                {
                    // The state always has the WaitHandle
                    result.AsyncWaitHandle.Close();
                }
            }
        }
        #endregion

        #region Class utilities

        /// <summary>
        /// SendMessageState
        /// </summary>
        private class SendMessageState
        {
            /// <summary>
            /// m_sender
            /// </summary>
            private SoapSender m_sender;
            /// <summary>
            /// m_to
            /// </summary>
            private EndPoint m_to;

            /// <summary>
            /// Sender
            /// </summary>
            public SoapSender Sender
            {
                // The SoapSender that began the send; EndSend must be called on this same
                // instance.
                get { return m_sender; }
                set { m_sender = value; }
            }

            /// <summary>
            /// To
            /// </summary>
            public EndPoint To
            {
                // Target endpoint, used only for the failure log and for unregistering.
                get { return m_to; }
                set { m_to = value; }
            }
        }

        #endregion
    }
}
