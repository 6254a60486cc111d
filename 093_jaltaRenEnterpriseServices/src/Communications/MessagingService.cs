/*
 * Implements the messaging contract as a WCF service that resolves registered endpoints through
 * SubscriptionManager and delivers to them through Publisher, skipping endpoints that are not
 * listening or use the anonymous URI. Because the behavior is per-call, each call gets a fresh
 * instance, and the only state shared between calls is the static list of in-flight FireEvent
 * requests, guarded by a lock. FireEvent adds its request to that list, lets a newer request for
 * the same event cancel or absorb an older one, and hands off to SendEvent, which sends to
 * subscribers in throttled batches and checks the cancel flag after each pause. SendMessage
 * delivers point to point and, for chat messages with logging enabled in the registry, builds an
 * XML conversation log and writes it to a capped MSMQ queue. Subscription, registration and lookup
 * calls pass straight through to SubscriptionManager.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ServiceModel;
using Microsoft.Win32;
using System.Xml;
using jaltaRen.Framework.Common.Logging;
using System.Messaging;
using System.Threading;
using jaltaRen.Framework.Common.MessageQueueing;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.EnterpriseServices.Communications.Messages;
using jaltaRen.EnterpriseServices.Types;
using jaltaRen.EnterpriseServices.Communications.Types;
using jaltaRen.EnterpriseServices.Client.Communications;
using jaltaRen.EnterpriseServices.Properties;
using jaltaRen.EnterpriseServices.Configuration.Types;
using Message = jaltaRen.EnterpriseServices.Communications.Types.Message;

namespace jaltaRen.EnterpriseServices.Communications
{
    /// <summary>
    /// With PerCall, instance fields never survive from one call to the next, so anything
    /// concurrent calls must share is kept in static fields.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class MessagingService : IMessagingService
    {
        /// <summary>
        /// Lock for currentEventProgressList. Every read or change of that list happens under it,
        /// because concurrent FireEvent calls on separate instances share the list.
        /// </summary>
        private static object syncObject = new object();

        //Note that its the responsibility of the sender to trigger the event to the same instance again
        private static List<FireEventRequest> currentEventProgressList = new List<FireEventRequest>();
        /// <summary>
        /// Registry subkey under HKLM, read in its 32-bit view. Its values switch chat logging on,
        /// cap the queue size and choose per-session labels. The queue path below names a private
        /// queue on the local machine.
        /// </summary>
        private const string c_EXTENSIONS_SUBKEY = "SOFTWARE\\jaltaRen Software Inc\\Extensions";
        private const string c_MSMQCHATLOGENABLED = "MSMQChatLogEnabled";
        private const string c_MSMQCHATLOGMAXNUMOFMESSAGES = "MSMQChatLogMaxNumberOfMessages";
        private const string c_MSMQCHATLOGONEMESSAGEPERQUEUE = "MSMQChatLogOneMessagePerSession";
        private const string c_MSMQCHATLOGQUEUENONPROCESSED = ".\\Private$\\ChatLogQueueNonProcessed";
        private const string c_NETTCPPREFIX = "net.tcp"; 

        public MessagingService():base()
        {}

        #region IMessagingService Members

        /// <summary>
        /// Send a message to all subscribed clients
        /// </summary>
        /// <param name="request"></param>
        /// <returns>number of recipients we sent to</returns>
        public FireEventResponse FireEvent(FireEventRequest request)
        {
            //Cancel any events with the same name that are currently being processed and are not finished
            lock (syncObject)
            {
                //tell any current fireevent with the same name to stop
                for (int i = 0; i < currentEventProgressList.Count; i++)
                {
                    // A services-only request leaves the loop on its first pass, so it never
                    // cancels or merges into a running event. It is still added to the in-flight
                    // list below.
                    if (request.ServicesOnly) break;

                    FireEventRequest runningEvent = currentEventProgressList[i];
                    // Events match by name, ignoring case. A running request with no payload is
                    // simply superseded. One carrying data is only touched when it is an
                    // EntityDataChanged event, and any other match keeps running alongside the new
                    // request.
                    if (runningEvent.EventName.Equals(request.EventName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (runningEvent.Message == null || string.IsNullOrEmpty(runningEvent.Message.ObjectData))
                        {
                            Logger.Log(Level.Info, new Token(typeof(MessagingService)), "Canceling running event for {0}", request.EventName);
                            runningEvent.Cancel = true;
                        }
                        else if (runningEvent.EventName.Equals(MessagingConsts.EntityDataChangedEvent, StringComparison.InvariantCultureIgnoreCase))
                        {
                            //EntityDataChanged events contain a change list, merge that instead
                            try
                            {
                               // The running event's changes are appended to the new request's
                               // list and written back into its message, so canceling the older
                               // send drops none of its changes. For example, running {A,B} and
                               // new {C} leaves the new request with {C,A,B}.
                               EntityDataChangedEventArgs runningChangeList = runningEvent.Message.GetObject() as EntityDataChangedEventArgs;
                               if (runningChangeList != null)
                               {
                                   EntityDataChangedEventArgs newChangeList = request.Message.GetObject() as EntityDataChangedEventArgs;
                                   if (newChangeList != null)
                                   {
                                       newChangeList.ChangeList.AddRange(runningChangeList.ChangeList);
                                       request.Message.SetObject(newChangeList);
                                       Logger.Log(Level.Info, new Token(typeof(MessagingService)), "Canceling running event for {0}. Merging changelists", request.EventName);
                                       runningEvent.Cancel = true;
                                   }
                               }
                            }
                            catch (Exception e)
                            {
                                //something happened trying to merge the change list. So dont cancel the request, just log the issue
                                Logger.Log(Level.Warning, new Token(typeof(MessagingService)), "Error occured during the merge of change lists. Event will not be canceled: {0}", e.Message);
                            }
                        }
                    }
                }
                //keep track of the fire event for this request even if services only so we can find it to cancel later
                currentEventProgressList.Add(request);
            }

            FireEventResponse response = new FireEventResponse();

            try
            {
                if (request == null)
                    throw new ArgumentNullException("You must send a valid request");

                // SendEvent returns how many subscribers were found for the event, not how many
                // were actually published to.
                response.NumberOfSubscribers = SendEvent(request);
                Logger.Log(Level.Info, new Token(typeof(MessagingService)), "Fired Event : {0} {1} subscribers", request.EventName, response.NumberOfSubscribers);
            }
            catch (OperationCanceledException e)
            {
                // A cancellation by a newer request for the same event is not treated as an error:
                // the response carries no error, and NumberOfSubscribers is left unset.
                Logger.Log(Level.Info, new Token(typeof(MessagingService)), "FireEvent {0}. Canceled", e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, new Token(typeof(MessagingService)), "FireEvent Failed {0}", e);
                response.HasErrors = true;
                response.Error = ESException.FromException(e);
            }
            finally
            {
                lock (syncObject)
                {  
                    // The request is always removed from the in-flight list, whether it finished,
                    // was canceled or failed, so later requests cannot match a stale entry.
                    currentEventProgressList.Remove(request);
                }
            }

            return response;
        }

        /// <summary>
        /// Send a message from aFrom to aTo via the passed in action
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SendMessageResponse SendMessage(SendMessageRequest request)
        {
            SendMessageResponse response = new SendMessageResponse();
            StringBuilder messagingErrors = new StringBuilder();
            try
            {
                // To must contain at least one endpoint.
                if (request == null || request.To == null || request.To.Length == 0)
                    throw new ArgumentNullException("You must send a valid request");

                foreach (EndPoint ep in request.To)
                {
                    try
                    {
                        // Each recipient is resolved by its identifier to the currently registered
                        // endpoint. The address on the incoming EndPoint is not used for delivery.
                        EndPoint receiver = SubscriptionManager.GetEndPointFromServiceIdentifier(ep.Identifier.ToString());
                        if (receiver == null)
                            throw new Exception("No service registered with this Identifier");

                        // Recipients that are not listening, or that use the anonymous URI, are
                        // skipped without an error.
                        if (receiver.IsListening && receiver.ListeningUri != MessagingConsts.AnonymousUserUri)
                        {
                            Publisher.Publish(request.From, receiver, request.Action, request.Message);
                        }
                    }
                    catch (Exception e)
                    {
                        // A failing recipient does not stop delivery to the others. Its error text
                        // is kept and thrown after the loop, so the response reports errors even
                        // when some deliveries worked.
                        messagingErrors.AppendLine("Message: " + e.Message);
                        messagingErrors.AppendLine("Stack Trace: " + e.StackTrace);

                        if (e.InnerException != null)
                            messagingErrors.AppendLine("Inner Exception: " + e.InnerException.ToString());
                    }
                }
                // Chat logging applies only when the message's runtime type is exactly
                // ChatMessage. It runs after delivery, whether or not some recipients failed.
                if (request.Message != null && request.Message.GetType() == typeof(ChatMessage))
                { 
                    // The key is opened read-only in the 32-bit registry view. If the key is
                    // absent, nothing is logged.
                    using (RegistryKey Key = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, c_EXTENSIONS_SUBKEY, false))
                    if (Key != null)
                    {
                        // Flags are compared case-insensitively with "true" and default to off
                        // when the value is missing.
                        if (Key.GetValue(c_MSMQCHATLOGENABLED, "False").ToString().ToLower() == "true")
                        {
                            XmlDocument XmlDoc = SerializeChatConversationLog(request.From, request.To, request.Message.ID);
                            // The cap defaults to 10000. A value that is not a number makes
                            // long.Parse throw, and the outer catch turns that into an error
                            // response.
                            long MaxNumberOfMessages = long.Parse(Key.GetValue(c_MSMQCHATLOGMAXNUMOFMESSAGES, "10000").ToString());
                            
                            // With one message per session, the label is built from the message
                            // ID, so a log already queued under that ID is not written again.
                            // Otherwise each call gets a new GUID and always adds a message.
                            if (Key.GetValue(c_MSMQCHATLOGONEMESSAGEPERQUEUE, "False").ToString().ToLower() == "true")
                                SendContentToMSMQ(c_MSMQCHATLOGQUEUENONPROCESSED, XmlDoc.InnerXml.ToString(), MaxNumberOfMessages, request.Message.ID);
                            else
                                SendContentToMSMQ(c_MSMQCHATLOGQUEUENONPROCESSED, XmlDoc.InnerXml.ToString(), MaxNumberOfMessages);
                        }
                    }
                }
                // Recipient errors are raised here, after chat logging, so the catch below reports
                // them all in one response.
                if (messagingErrors.Length > 0)
                    throw new Exception(messagingErrors.ToString());
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, new Token(typeof(MessagingService)), "SendMessage Failed {0}", e);
                response.HasErrors = true;
                response.Error = ESException.FromException(e);
            }

            return response;
        }

        /// <summary>
        /// Serialize chat conversation log
        /// </summary>
        /// <param name="from"></param>
        /// <param name="participants"></param>
        /// <returns></returns>
        public XmlDocument SerializeChatConversationLog(EndPoint from, EndPoint[] participants, string sessionID)
        {
            // Builds the XML log: a declaration, then a ChatConversationLog root holding Session
            // (the given ID and the current local time in the current culture's format), Sender
            // and Participants.
            XmlDocument doc = new XmlDocument();
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            doc.AppendChild(dec);
            XmlNode docNode = doc.CreateElement(null, "ChatConversationLog", null);
            doc.AppendChild(docNode);

            XmlElement sessionElement = doc.CreateElement("Session");
            sessionElement.SetAttribute("id", sessionID);
            sessionElement.SetAttribute("DateTime", DateTime.Now.ToString());
            doc.DocumentElement.AppendChild(sessionElement);

            XmlElement senderElement = doc.CreateElement("Sender");
            senderElement.SetAttribute("ServiceIdentifier", from.Identifier.ToString());
            doc.DocumentElement.AppendChild(senderElement);

            XmlElement participantsElement = doc.CreateElement("Participants");
            doc.DocumentElement.AppendChild(participantsElement);

            foreach (EndPoint p in participants)
            {
                // Participants are filtered by the same rule as delivery, so the log lists only
                // those the message could have reached. Unresolved or non-listening participants
                // are left out.
                EndPoint receiver = SubscriptionManager.GetEndPointFromServiceIdentifier(p.Identifier.ToString());
                if (receiver != null && receiver.IsListening && receiver.ListeningUri != MessagingConsts.AnonymousUserUri)
                {
                    XmlElement participantEntryElement = doc.CreateElement("Participant");
                    participantEntryElement.SetAttribute("ServiceIdentifier", p.Identifier.ToString());
                    participantsElement.AppendChild(participantEntryElement);
                } 
            }
            
            return doc;
        }

        /// <summary>
        /// Send log contents to MSMQ
        /// </summary>
        /// <param name="messageQueuePath"></param>
        /// <param name="content"></param>
        public void SendContentToMSMQ(string messageQueuePath, string content, long MaxNumberOfMessages)
        {
            // A fresh GUID as the ID means the label never matches an existing message, so this
            // overload always sends.
            SendContentToMSMQ(messageQueuePath, content, MaxNumberOfMessages, Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Send log contents to MSMQ based on a specific MessageID if there's a need to update the existing message
        /// </summary>
        /// <param name="messageQueuePath"></param>
        /// <param name="content"></param>
        public void SendContentToMSMQ(string messageQueuePath, string content, long MaxNumberOfMessages, string MessageID)
        {
            MessageQueue mq = null;
            MessageEnumerator me = null;
            try
            {
                mq = MessageQueueWrapper.CreateQueue(messageQueuePath);
                bool messageExists = false;
                long currentNumberOfMessages = 0;
                
                // One pass over the queue counts its messages and looks for the label "MSG" plus
                // the ID.
                me = mq.GetMessageEnumerator2();
                while (me.MoveNext())
                {
                    currentNumberOfMessages++;
                    if (me.Current.Label.ToString().Equals("MSG" + MessageID))
                        messageExists = true;
                }
                if (!messageExists)
                {
                    // At or over the cap, the first message in enumeration order is received by
                    // its ID to remove it before the new one is added. For example, a cap of 3
                    // with 3 queued leaves 3 afterwards. Only one message is removed per send, so
                    // a queue already above the cap stays above it.
                    if (currentNumberOfMessages >= MaxNumberOfMessages)
                    {
                        me.Reset();
                        if (me.MoveNext())
                            mq.ReceiveById(me.Current.Id.ToString());
                    }
                    System.Messaging.Message msg = new System.Messaging.Message();
                    msg.Priority = MessagePriority.Normal;
                    msg.UseJournalQueue = false;
                    // The label ties the message to its ID for the duplicate check above.
                    msg.Label = "MSG" + MessageID;
                    msg.Body = content;
                    mq.Send(msg);
                }
                mq.Close();

            }
            catch (MessageQueueException e)
            {
                // Queue failures are only logged and never reach the caller, so SendMessage still
                // succeeds when chat logging fails.
                Logger.Log(Level.Error, new Token(typeof(MessagingService)), "Error number: {0}. Error while sending chat conversation log to MSMQ: {1}\n{2}", e.MessageQueueErrorCode, e.Message, e.StackTrace);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, new Token(typeof(MessagingService)), "OutputContentToMSMQ Failed {0}", e);
            }
            finally
            {
                // The enumerator and the queue are closed on every path, including after an
                // exception.
                if (me != null)
                    me.Close();
                if (mq != null)
                    mq.Close();
            }
        }

        /// <summary>
        /// Remove an existing subscription to the event or service
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public UnSubscribeResponse UnSubscribe(UnSubscribeRequest request)
        {
            return SubscriptionManager.RemoveSubscription(request);
        }

        /// <summary>
        /// Subscribe this endpoint to the event
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SubscribeResponse Subscribe(SubscribeRequest request)
        {
            return SubscriptionManager.AddSubscription(request);
        }

        /// <summary>
        /// See if we can receive messages at this URI
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public PingResponse Ping(PingRequest request)
        {
            PingResponse response = new PingResponse();
            try
            {
                if (request == null || request.Destination == null)
                    throw new ArgumentNullException("You must send a valid request and EndPoint");

                // An unreachable endpoint yields IsListening false without HasErrors. Only a
                // missing request or destination sets an error.
                response.IsListening = pingEndPoint(request.Destination);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, new Token(typeof(MessagingService)), "Ping Failed {0}", e);
                response.HasErrors = true;
                response.Error = ESException.FromException(e);
            }
            return response;
        }

        public CancelSubscriptionsResponse CancelSubscriptions(CancelSubscriptionsRequest request)
        {
            return SubscriptionManager.CancelSubscriptions(request);
        }

        /// <summary>
        /// Register a service endpoint with the MassageService
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public RegisterServiceResponse RegisterService(RegisterServiceRequest request)
        {
            RegisterServiceResponse response = new RegisterServiceResponse();
            try
            {
                // The manager's response replaces the default one created above.
                response = SubscriptionManager.RegisterService(request);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warning, new Token(typeof(MessagingService)), "RegisterService Failed for " + request.EndPoint.Identifier.ToString() + " @ "
                                    + request.EndPoint.ListeningUri + Environment.NewLine + e.ToString());
                response.HasErrors = true;
                response.Error = ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Any subscriptions and watches this endpoint is subscribed to will be removed
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public UnRegisterServiceResponse UnRegisterService(UnRegisterServiceRequest request)
        {
            return SubscriptionManager.UnRegisterService(request);
        }

        public BroadcastMessageResponse BroadcastMessage(BroadcastMessageRequest request)
        {
            BroadcastMessageResponse response = new BroadcastMessageResponse();
            try
            {
                if (request == null)
                    throw new ArgumentNullException("You must send a valid request");

                // The targets are all registered services matching the filter, looked up with the
                // caller's identity.
                EndPoint[] endPoints = SubscriptionManager.GetRegisteredServices(
                    new GetRegisteredServicesRequest() { Filter = request.Filter, RequestIdentity = request.RequestIdentity }).Services;

                if (endPoints != null && endPoints.Length > 0)
                {
                    // Unlike SendMessage, there is no catch per endpoint. The first failing
                    // publish ends the loop, the remaining endpoints are not sent to, and the
                    // response reports that error.
                    foreach (EndPoint ep in endPoints)
                    {
                        if (ep.IsListening && ep.ListeningUri != MessagingConsts.AnonymousUserUri)
                        {
                            Publisher.Publish(request.From, ep, request.Action, request.Message);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, new Token(typeof(MessagingService)), "BroadcastMessage Failed {0}", e);
                response.HasErrors = true;
                response.Error = ESException.FromException(e);
            }
            return response;
        }

        public GetRegisteredServicesResponse GetRegisteredServices(GetRegisteredServicesRequest request)
        {
            return SubscriptionManager.GetRegisteredServices(request);
        }

        #endregion

        private int SendEvent(FireEventRequest aRequest)
        {
            int totalNumberOfRelivantSubscribers;
            SubscriptionInfo subscriptionInfo;

            // The name is lowercased both for the subscriber lookup and for the sender URI that
            // receivers see.
            string notificationUri = aRequest.EventName.ToLower();
            Message message = aRequest.Message;
            // Throttling is on unless the request disables it.
            bool throttle = !aRequest.DisableThrottle;
            
            //publish the event to every uri's listening on this event
            List<SubscriptionInfo> allSubscribers = SubscriptionManager.GetAllSubscribersForEvent(notificationUri, aRequest.ServicesOnly);
            // Without throttling, the wait is zero and no batch pauses occur.
            TimeSpan waitValue = throttle ? GetWaitTime() : TimeSpan.FromSeconds(0);
            Logger.Log(Level.Info, new Token(typeof(MessagingService)), "Firing Event {0} notifications. Subscribers= {1} BatchSize= {2} WaitInterval= {3} ServicesOnly= {4}", notificationUri, allSubscribers.Count, BatchSize, waitValue, aRequest.ServicesOnly);

            // The sender endpoint carries only the event URI.
            EndPoint sender = new EndPoint { ListeningUri = notificationUri };
            if (allSubscribers.Count > 0)
            {
                StringBuilder eventErrors = new StringBuilder();

                for (totalNumberOfRelivantSubscribers = 0; totalNumberOfRelivantSubscribers < allSubscribers.Count; totalNumberOfRelivantSubscribers++)
                {
                    // Before each subscriber whose index is a nonzero multiple of BatchSize, the
                    // loop pauses and then checks for cancellation. With BatchSize 50 and 120
                    // subscribers, pauses come before indexes 50 and 100. A canceled request
                    // throws here, out of the loop, back to FireEvent. A BatchSize of 0 makes the
                    // modulo throw DivideByZeroException, which FireEvent reports as an error.
                    if (throttle && totalNumberOfRelivantSubscribers > 0 && totalNumberOfRelivantSubscribers % BatchSize == 0)
                    {
                        Logger.Log(Level.Info, new Token(typeof(MessagingService)), "Firing Event {0} notifications. CurrentBatchCount= {1}. WaitingNow= {2}", notificationUri, totalNumberOfRelivantSubscribers, waitValue);
                        Thread.Sleep(waitValue);
                        if (aRequest.Cancel)
                            throw new OperationCanceledException(notificationUri);
                    }
                  
                    subscriptionInfo = allSubscribers[totalNumberOfRelivantSubscribers];
                    EndPoint receiver = SubscriptionManager.GetEndpointFrom(subscriptionInfo);

                    try
                    {
                        // Subscribers that are not listening, or are anonymous, are skipped but
                        // still counted in the return value.
                        if (subscriptionInfo.IsListening && subscriptionInfo.ListeningUri != MessagingConsts.AnonymousUserUri)
                        {
                            //if the message implements IFilteredEventArgs, only publish it to those that will receive it
                            string tempMessageString = message != null ? message.ObjectData : null; //before we messed with the message probably
                            // ShouldSendMessage may rewrite the message's data with this
                            // subscriber's filter, so the original string is saved first and
                            // restored afterwards. The next subscriber then starts from the
                            // unfiltered data.
                            if (ShouldSendMessage(message, subscriptionInfo))
                            {
                                //take first chance to cancel. avoid sending events after its canceled
                                if (aRequest.Cancel)
                                    throw new OperationCanceledException(notificationUri);

                                // Each subscriber gets its own copy of the message, built from its
                                // current, possibly filtered, state.
                                Publisher.Publish(sender, receiver, MessagingConsts.EventAction,
                                    message != null ? new Message(message) : null);
                            }
                            if (message != null)
                                message.ObjectData = tempMessageString;//retore the old string
                        }
                    }
                    catch (Exception e)
                    {
                        // Failures for individual subscribers are collected and logged once as a
                        // warning. They do not fail the FireEvent response.
                        eventErrors.AppendLine(string.Format("{0} : {1}", subscriptionInfo.EndTo, subscriptionInfo.ListeningUri));
                        eventErrors.AppendLine(e.ToString());
                    }
                }
                if (eventErrors.Length > 0)
                    Logger.Log(Level.Warning, new Token(typeof(MessagingService)), "Send event failed. Subscribers no longer listening. {0}", eventErrors);
            }
            // This counts every subscriber found, including those skipped or filtered out.
            return allSubscribers.Count;
        }

        private static bool ShouldSendMessage(Message aMessage, SubscriptionInfo aSubscriber)
        {
            // Only messages whose object implements IFilteredEventArgs are filtered. A null
            // message, or any other object, goes to every subscriber.
            IFilteredEventArgs myEventArgs = aMessage != null ? aMessage.GetObject() as IFilteredEventArgs : null;
            if (myEventArgs != null)            
            {
                // The subscriber's filter expression is set on the args. On a match, the args are
                // written back into the message so the published copy carries them. On no match,
                // the message is left as it is and nothing is sent to that subscriber.
                myEventArgs.FilterExpression = aSubscriber.FilterExpression;
                if (myEventArgs.IsMatch)
                {
                    aMessage.SetObject(myEventArgs);
                    return true;
                }
                return false;
            }
            return true;
        }
        
        private static int BatchSize
        {
            // Read from application settings on every access, so a changed setting applies to the
            // next batch check.
            get { return Settings.Default.RemoteEventThrottleBatchSize; }
        }

        private static TimeSpan GetWaitTime()
        {
            // Random.Next excludes its upper bound, so the wait is a whole number of seconds from
            // the min threshold up to one less than the max. For example, min 2 and max 5 give 2,
            // 3 or 4 seconds, and equal thresholds give exactly that value. The seed is the
            // current tick count cast to int.
            return TimeSpan.FromSeconds(new Random((int)DateTime.Now.Ticks).Next(Settings.Default.RemoteEventThrottleMinThreshold, Settings.Default.RemoteEventThrottleMaxThreshold));
        }

        private bool pingEndPoint(EndPoint endPoint)
        {
            bool returnedValue = false;
            try
            {
                EndPoint endPointToPing;
                // A destination with a ListeningUri is pinged at that address directly. Otherwise
                // it is looked up by identifier among the registered services.
                if (!string.IsNullOrEmpty(endPoint.ListeningUri))
                    endPointToPing = endPoint;
                else
                    endPointToPing = SubscriptionManager.GetEndPointFromServiceIdentifier(endPoint.Identifier.ToString());

                if (endPointToPing == null)
                    throw new ArgumentNullException("No service is registered to this endpoint");

                //The proxy should already be configured to timeout quickly for us
                Publisher.Publish(null, endPointToPing, MessagingConsts.PingAction, null);
                // Reaching this line means the publish did not throw, and that alone counts as
                // listening. Any exception, including an unknown identifier, yields false.
                returnedValue = true;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, new Token(typeof(MessagingService)), "pingEndPoint Failed: {0}", e);
                returnedValue = false;
            }
            return returnedValue;
        }
    }
}
