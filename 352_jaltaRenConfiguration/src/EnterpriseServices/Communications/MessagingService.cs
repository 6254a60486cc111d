/*
 * Implements the messaging service for events, direct messages, broadcasts, pings and service or
 * subscription registration, and optionally logs chat messages to a local MSMQ queue. Each call
 * gets a new instance, so the only state shared between calls is the static list of in-flight
 * event requests, which is guarded by syncObject. FireEvent registers a request in that list,
 * marks older requests with the same name as cancelled, and may merge their entity change lists
 * into the new one. SendEvent then walks the subscribers in throttled batches and checks the
 * Cancel flag so a superseded event can stop early. SendMessage publishes to each target, gathers
 * the failures, and may write a chat log to MSMQ based on registry settings.
 */
using Microsoft.Win32;
using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.MessageQueueing;
using jaltaRen.Framework.Common.Registry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Messaging;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Xml;
using Message = jaltaRen.Configuration.EnterpriseServices.Communications.Types.Message;

namespace jaltaRen.Configuration.EnterpriseServices.Communications
{
    /// <summary>
    /// PerCall creates a fresh instance for every call, so coordination between concurrent calls
    /// can only go through the static fields below.
    /// </summary>
    [ServiceBehavior(UseSynchronizationContext = false, InstanceContextMode = InstanceContextMode.PerCall ,ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class MessagingService : IMessagingService
    {
        private static readonly object syncObject = new object();
        /// <summary>
        /// Holds every FireEvent request whose sending is in progress. FireEvent adds a request
        /// before sending and removes it in finally, and later FireEvent calls set Cancel on
        /// matching entries. The shown code only touches the list while holding syncObject.
        /// </summary>
        private static readonly List<FireEventRequest> currentEventProgressList = new List<FireEventRequest>();
        /// <summary>
        /// Read through the 32-bit registry view under HKEY_LOCAL_MACHINE by SendMessage to decide
        /// whether and how chat messages are queued.
        /// </summary>
        private const string c_EXTENSIONS_SUBKEY = @"SOFTWARE\jaltaRen Software Inc\Extensions";
        private const string c_MSMQCHATLOGENABLED = "MSMQChatLogEnabled";
        private const string c_MSMQCHATLOGMAXNUMOFMESSAGES = "MSMQChatLogMaxNumberOfMessages";
        private const string c_MSMQCHATLOGONEMESSAGEPERQUEUE = "MSMQChatLogOneMessagePerSession";
        /// <summary>
        /// Local private queue that receives serialized chat conversation logs from SendMessage.
        /// </summary>
        private const string c_MSMQCHATLOGQUEUENONPROCESSED = @".\Private$\ChatLogQueueNonProcessed";

        #region IMessagingService Members

        /// <summary>
        /// Returns after this request's sending finishes or is cancelled, and reports the
        /// subscriber count or the error on the response rather than throwing.
        /// </summary>
        public FireEventResponse FireEvent(FireEventRequest request)
        {
            lock (syncObject)
            {
                // ServicesOnly and null requests cancel nothing, but they are still added to the
                // list below. A null request is then removed again in finally after the
                // ArgumentNullException further down.
                if (request != null && !request.ServicesOnly)
                {
                    // Names match case-insensitively, and the matches are visited newest first.
                    foreach (FireEventRequest runningRequest in currentEventProgressList.Where(eventRequest => string.Equals(eventRequest.EventName, request.EventName, StringComparison.InvariantCultureIgnoreCase)).Reverse())
                    {
                        // A running event without payload data has nothing to merge, so it is
                        // simply superseded by the new request.
                        if (runningRequest.Message == null || string.IsNullOrEmpty(runningRequest.Message.ObjectData))
                        {
                            Logger.Log(this, Level.Info,
                                            "Canceling running event for {0}", request.EventName);
                            //its done - cancel it
                            runningRequest.Cancel = true;
                        }
                        else if (runningRequest.EventName.Equals("http://www.jaltaren.com/events/entitydatachanged.evt", StringComparison.InvariantCultureIgnoreCase))
                        {
                            //see if we can merget with an existing change list
                            try
                            {
                                // For entity-data-changed events, the running request's change
                                // list is prepended to the new one. For example, running [A, B]
                                // and new [C] become [A, B, C], and the running request is then
                                // cancelled.
                                EntityDataChangedEventArgs runningArgs = runningRequest.Message.GetObject() as EntityDataChangedEventArgs;
                                if (runningArgs != null)
                                {
                                    // If the new request has no Message, this call throws and
                                    // lands in the catch below, which leaves the running event
                                    // uncancelled.
                                    EntityDataChangedEventArgs newArgs = request.Message.GetObject() as EntityDataChangedEventArgs;
                                    if (newArgs != null)
                                    {
                                        //insert running at the top - they will take precedence
                                        newArgs.ChangeList.InsertRange(0, runningArgs.ChangeList);

                                        //copy change list to messsage objectdata
                                        request.Message.SetObject(newArgs);

                                        //merge done - cancel running event
                                        Logger.Log(this, Level.Info,
                                                        "Canceling running event for {0}. Merging changelists",
                                                        request.EventName);
                                        // Cancel only takes effect when SendEvent next checks it,
                                        // either after a batch wait or before a publish.
                                        runningRequest.Cancel = true;
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // Any failure while reading or merging leaves the running event to
                                // finish on its own, and the new event is still sent.
                                Logger.Log(this, Level.Warning, "Error occured during the merge of change lists. Event will not be canceled: {0}", e);
                            }
                        }
                    }
                }
                // The request is added after the scan, so it never cancels itself.
                currentEventProgressList.Add(request);
            }


            // Sending happens outside the lock, so later FireEvent calls can set this request's
            // Cancel flag while it is still in progress.
            FireEventResponse response = new FireEventResponse();
            try
            {
                if (request == null)
                {
                    throw new ArgumentNullException("request", "You must send a valid request");
                }

                // The count includes every matched subscriber, including those skipped by filters,
                // not listening, or failing to receive.
                response.NumberOfSubscribers = SendEvent(request);
                Logger.Log(Level.Info, new Token(typeof(MessagingService)), "Fired Event : {0} {1} subscribers", request.EventName, response.NumberOfSubscribers);
            }
            catch (OperationCanceledException opEx)
            {
                // A cancellation is not an error: HasErrors stays unset and no subscriber count is
                // assigned here.
                Logger.Log(Level.Info, new Token(typeof(MessagingService)), "FireEvent {0}. Canceled", opEx.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(MessagingService)), "FireEvent Failed {0}", ex);
                response.HasErrors = true;
                response.Error = jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromException(ex);
            }
            finally
            {
                // lock again and remove it
                lock (syncObject)
                {
                    // Removing the request in finally keeps the list from growing, whether sending
                    // succeeded, failed or was cancelled.
                    currentEventProgressList.Remove(request);
                }
            }

            return response;
        }

        /// <summary>
        /// Sends one message to each recipient listed in To. One recipient failing does not stop
        /// the others, and every failure is reported together in the response error.
        /// </summary>
        public SendMessageResponse SendMessage(SendMessageRequest request)
        {
            SendMessageResponse response = new SendMessageResponse();
            StringBuilder errorStrings = new StringBuilder();
            try
            {
                // An empty recipient array is rejected the same way as a null request.
                if (request == null || request.To == null || request.To.Length == 0)
                {
                    throw new ArgumentNullException("request", "You must send a valid request");
                }

                foreach (EndPoint toEndPoint in request.To)
                {
                    try
                    {
                        // Only the Identifier of each supplied endpoint is used; the registered
                        // endpoint found by SubscriptionManager decides where the message goes.
                        EndPoint targetEndPoint = SubscriptionManager.GetEndPointFromServiceIdentifier(toEndPoint.Identifier.ToString());

                        if (targetEndPoint == null)
                        {
                            throw new Exception("No service registered with this Identifier");
                        }

                        // Endpoints that are not listening, or whose address is the WS-Addressing
                        // anonymous role, are skipped without recording an error.
                        if (targetEndPoint.IsListening && targetEndPoint.ListeningUri != "http://schemas.xmlsoap.org/ws/2004/03/addressing/role/anonymous/")
                        {
                            Publisher.Publish(request.From, targetEndPoint, request.Action, request.Message);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures are collected rather than thrown, so the loop keeps going; the
                        // combined text is thrown once after the chat-log step.
                        errorStrings.AppendLine("Message: " + ex.Message);
                        errorStrings.AppendLine("Stack Trace: " + ex.StackTrace);
                        if (ex.InnerException != null)
                        {
                            errorStrings.AppendLine("Inner Exception: " + ex.InnerException?.ToString());
                        }
                    }
                }

                // The exact type check means a type derived from ChatMessage is not logged.
                if (request.Message != null && request.Message.GetType() == typeof(ChatMessage))
                {
                    // Logging happens only if the extensions key exists and MSMQChatLogEnabled
                    // reads "true" in any letter case; a missing value counts as "False".
                    using (RegistryKey extensionsKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, c_EXTENSIONS_SUBKEY, false))
                    if (extensionsKey != null && extensionsKey.GetValue(c_MSMQCHATLOGENABLED, "False").ToString().ToLower() == "true")
                    {
                        // The chat log is built after all publishes, whether or not they
                        // succeeded, and it lists only participants that pass the same listening
                        // checks.
                        XmlDocument chatLog = SerializeChatConversationLog(request.From, request.To, request.Message.ID);

                        // A non-numeric setting makes long.Parse throw, and the outer catch then
                        // reports that exception as the response error.
                        long MaxNumberOfMessages = long.Parse(extensionsKey.GetValue(c_MSMQCHATLOGMAXNUMOFMESSAGES, "10000").ToString());
                        // In one-message-per-session mode the message ID becomes the queue label,
                        // so a repeated ID is not queued twice. Otherwise each call gets a new
                        // GUID label and is always queued.
                        if (extensionsKey.GetValue(c_MSMQCHATLOGONEMESSAGEPERQUEUE, "False").ToString().ToLower() == "true")
                        {
                            SendContentToMSMQ(c_MSMQCHATLOGQUEUENONPROCESSED, chatLog.InnerXml, MaxNumberOfMessages, request.Message.ID);
                        }
                        else
                        {
                            SendContentToMSMQ(c_MSMQCHATLOGQUEUENONPROCESSED, chatLog.InnerXml, MaxNumberOfMessages);
                        }
                    }
                }

                if (errorStrings.Length > 0)
                {
                    throw new Exception(errorStrings.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(MessagingService)), "SendMessage Failed {0}", ex);
                response.HasErrors = true;
                response.Error = jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Builds a document containing a Session element (id and local time), a Sender element,
        /// and a Participants element with one Participant for each recipient that is registered,
        /// listening and not anonymous. For example, a sender S and recipients A and B, where only
        /// A is listening, produce one Participant with A's identifier.
        /// </summary>
        public XmlDocument SerializeChatConversationLog(EndPoint from, EndPoint[] participants, string sessionID)
        {
            XmlDocument chatLogDocument = new XmlDocument();
            XmlDeclaration xmldecl = chatLogDocument.CreateXmlDeclaration("1.0", "utf-8", null);
            chatLogDocument.AppendChild(xmldecl);

            XmlNode root = chatLogDocument.CreateElement(null, "ChatConversationLog", null);
            chatLogDocument.AppendChild(root);

            XmlElement session = chatLogDocument.CreateElement("Session");
            XmlElement documentElement = chatLogDocument.DocumentElement;
            session.SetAttribute("id", sessionID);
            // Uses local time formatted with the current culture, so the text depends on the
            // server's regional settings.
            session.SetAttribute("DateTime", DateTime.Now.ToString());
            documentElement.AppendChild(session);

            XmlElement sender = chatLogDocument.CreateElement("Sender");
            sender.SetAttribute("ServiceIdentifier", from.Identifier.ToString());
            documentElement.AppendChild(sender);

            XmlElement participantsList = chatLogDocument.CreateElement("Participants");
            documentElement.AppendChild(participantsList);

            // A null participants array throws here, because the loop runs without a null check.
            foreach (EndPoint participantEndpoint in participants)
            {
                EndPoint targetEndpoint = SubscriptionManager.GetEndPointFromServiceIdentifier(participantEndpoint.Identifier.ToString());
                if (targetEndpoint != null && targetEndpoint.IsListening && targetEndpoint.ListeningUri != "http://schemas.xmlsoap.org/ws/2004/03/addressing/role/anonymous/")
                {
                    XmlElement participant = chatLogDocument.CreateElement("Participant");
                    participant.SetAttribute("ServiceIdentifier", participantEndpoint.Identifier.ToString());
                    participantsList.AppendChild(participant);
                }
            }

            return chatLogDocument;
        }

        /// <summary>
        /// Labels the message with a fresh GUID, so the duplicate check in the overload below never
        /// matches and the content is always queued.
        /// </summary>
        public void SendContentToMSMQ(string messageQueuePath, string content, long MaxNumberOfMessages)
        {
            SendContentToMSMQ(messageQueuePath, content, MaxNumberOfMessages, Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Queues content under the label "MSG" followed by MessageID. It skips the send if a
        /// message with that label is already in the queue, and removes the oldest message first
        /// once the queue holds MaxNumberOfMessages or more. Errors are logged and swallowed, so
        /// callers are never told about a failure.
        /// </summary>
        public void SendContentToMSMQ(string messageQueuePath, string content, long MaxNumberOfMessages, string MessageID)
        {
            System.Messaging.MessageQueue messageQueue = null;
            MessageEnumerator me = null;
            try
            {
                messageQueue = MessageQueueUtilities.CreateQueue(messageQueuePath, null, null, false);

                bool messageExists = false;
                long numOfMessages = 0;
                // Walks every message in the queue once to count them and look for the label, so
                // the cost grows with queue length.
                me = messageQueue.GetMessageEnumerator2();
                while (me.MoveNext())
                {
                    numOfMessages++;
                    if (me.Current.Label.Equals("MSG" + MessageID))
                    {
                        messageExists = true;
                    }
                }

                if (!messageExists)
                {
                    // Only one message is removed per call. For example, with a limit of 10000 and
                    // 10000 queued, one is removed and one is added, leaving 10000. A queue
                    // already over the limit stays over it.
                    if (numOfMessages >= MaxNumberOfMessages)
                    {
                        // Reset moves the enumerator back before the first message, so MoveNext
                        // lands on the oldest entry.
                        me.Reset();
                        if (me.MoveNext())
                        {
                            // ReceiveById takes the message off the queue, which is what frees the
                            // slot.
                            messageQueue.ReceiveById(me.Current.Id);
                        }
                    }

                    System.Messaging.Message message = new System.Messaging.Message
                    {
                        Priority = MessagePriority.Normal,
                        UseJournalQueue = false,
                        Label = "MSG" + MessageID,
                        Body = content
                    };
                    
                    messageQueue.Send(message);
                }
                // The queue is also closed in finally, so this close only releases it earlier on
                // the success path.
                messageQueue.Close();
            }
            catch (MessageQueueException msgqEx)
            {
                // Queue errors are logged with their MSMQ error code, and SendMessage still
                // returns without a queue-related error.
                Logger.Log(Level.Error, new Token(typeof(MessagingService)), "Error number: {0}. Error while sending chat conversation log to MSMQ: {1}\n{2}", msgqEx.MessageQueueErrorCode, msgqEx.Message, msgqEx.StackTrace);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(MessagingService)), "OutputContentToMSMQ Failed {0}", ex);
            }
            finally
            {
                if (me != null)
                {
                    me.Close();
                }
                if (messageQueue != null)
                {
                    messageQueue.Close();
                }
            }
        }
        
        
        /// <summary>
        /// Exceptions from SubscriptionManager are not caught here and reach the caller directly,
        /// unlike the calls wrapped in try blocks.
        /// </summary>
        public UnSubscribeResponse UnSubscribe(UnSubscribeRequest request)
        {
            return SubscriptionManager.RemoveSubscription(request);
        }

        public SubscribeResponse Subscribe(SubscribeRequest request)
        {
            return SubscriptionManager.AddSubscription(request);
        }

        /// <summary>
        /// Reports IsListening false for an unreachable endpoint instead of an error. HasErrors is
        /// set only for a null request or a null destination.
        /// </summary>
        public PingResponse Ping(PingRequest request)
        {
            PingResponse response = new PingResponse();
            try
            {
                if (request == null || request.Destination == null)
                {
                    throw new ArgumentNullException("request", "You must send a valid request and EndPoint");
                }
                response.IsListening = pingEndPoint(request.Destination);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(MessagingService)), "Ping Failed {0}", ex);
                response.HasErrors = true;
                response.Error = jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromException(ex);
            }
            return response;
        }
        
        public CancelSubscriptionsResponse CancelSubscriptions(CancelSubscriptionsRequest request)
        {
            return SubscriptionManager.CancelSubscriptions(request);
        }

        public RegisterServiceResponse RegisterService(RegisterServiceRequest request)
        {
            RegisterServiceResponse response = new RegisterServiceResponse();
            try
            {
                // On success the response object created above is replaced by the one
                // SubscriptionManager returns.
                response = SubscriptionManager.RegisterService(request);
            }
            catch (Exception ex)
            {
                // Logged as a warning rather than an error, and the exception is returned in the
                // response.
                Logger.Log(Level.Warning, new Token(typeof(MessagingService)), "RegisterService Failed for " + request.EndPoint.Identifier + " @ " + request.EndPoint.ListeningUri + Environment.NewLine + ex);
                response.HasErrors = true;
                response.Error = jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromException(ex);
            }
            return response;
        }

        public UnRegisterServiceResponse UnRegisterService(UnRegisterServiceRequest request)
        {
            return SubscriptionManager.UnRegisterService(request);
        }

        /// <summary>
        /// Publishes the message to every registered service that matches the request's filter and
        /// is listening on a non-anonymous address.
        /// </summary>
        public BroadcastMessageResponse BroadcastMessage(BroadcastMessageRequest request)
        {
            BroadcastMessageResponse response = new BroadcastMessageResponse();
            try
            {
                if (request == null)
                {
                    throw new ArgumentNullException("request", "You must send a valid request");
                }

                // The filter is passed to SubscriptionManager unchanged; how it matches services
                // is decided there.
                EndPoint[] endpointsFoundUsingName = SubscriptionManager.GetRegisteredServices(new GetRegisteredServicesRequest { Filter = request.Filter }).Services;
                if (endpointsFoundUsingName != null && endpointsFoundUsingName.Length > 0)
                {
                    // Unlike SendMessage, a publish failure here leaves the loop, so the remaining
                    // services are not reached and the failure becomes the response error.
                    foreach (EndPoint serviceEndpoint in endpointsFoundUsingName)
                    {
                        if (serviceEndpoint.IsListening && serviceEndpoint.ListeningUri != "http://schemas.xmlsoap.org/ws/2004/03/addressing/role/anonymous/")
                        {
                            Publisher.Publish(request.From, serviceEndpoint, request.Action, request.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(MessagingService)), "BroadcastMessage Failed {0}", ex);
                response.HasErrors = true;
                response.Error = jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromException(ex);
            }
            return response;
        }

        public GetRegisteredServicesResponse GetRegisteredServices(GetRegisteredServicesRequest request)
        {
            return SubscriptionManager.GetRegisteredServices(request);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Publishes the event to each subscriber and returns how many subscribers matched the
        /// event name. When throttling is on, it waits after each full batch and stops with
        /// OperationCanceledException if the request has been cancelled. Failures for individual
        /// subscribers are logged together and do not stop the loop.
        /// </summary>
        private static int SendEvent(FireEventRequest aRequest)
        {
            // The lowercased name is used both for the subscriber lookup and as the sender
            // ListeningUri that receivers see.
            string name = aRequest.EventName.ToLower();
            Message aMessage = aRequest.Message;
            bool throttle = !aRequest.DisableThrottle;

            List<SubscriptionInfo> subscribers = SubscriptionManager.GetAllSubscribersForEvent(name, aRequest.ServicesOnly);

            // A single random wait is picked for the whole event and reused between every batch.
            TimeSpan waitTime = throttle ? GetWaitTime() : TimeSpan.FromSeconds((double)0);

            Logger.Log(Level.Info, new Token(typeof(MessagingService)), "Firing Event {0} notifications. Subscribers= {1} BatchSize= {2} WaitInterval= {3} ServicesOnly= {4}",
                        name, subscribers.Count, MessagingService.BatchSize, waitTime, aRequest.ServicesOnly);

            EndPoint from = new EndPoint
            {
                ListeningUri = name
            };

            if (subscribers.Count > 0)
            {
                StringBuilder sb = new StringBuilder();

                for (int x = 0; x < subscribers.Count; x++)
                {
                    if (throttle && x > 0)
                    {
                        // With BatchSize 50 and 120 subscribers, the wait happens before index 50
                        // and before index 100, so twice. A BatchSize of zero makes this modulo
                        // throw, and FireEvent reports that as an error.
                        if (x % MessagingService.BatchSize == 0)
                        {
                            Logger.Log(Level.Info, new Token(typeof(MessagingService)), "Firing Event {0} notifications. CurrentBatchCount= {1}. WaitingNow= {2}", name, x, waitTime);
                            Thread.Sleep(waitTime);
                            // Checking right after the wait lets a superseding FireEvent stop this
                            // one at the batch boundary.
                            if (aRequest.Cancel)
                            {
                                //the user must have fired off another event
                                // we need to get out now
                                // we have already waited the max threshold, so just throw
                                throw new OperationCanceledException(name);
                            }
                        }
                    }

                    SubscriptionInfo subscriber = subscribers[x];
                    // This lookup runs outside the try, so a failure here ends the whole event
                    // instead of being recorded for one subscriber.
                    EndPoint target = SubscriptionManager.GetEndpointFrom(subscriber);

                    try
                    {
                        if (subscriber.IsListening && subscriber.ListeningUri != "http://schemas.xmlsoap.org/ws/2004/03/addressing/role/anonymous/")
                        {
                            //try to make a copy for each send
                            string data = aMessage != null ? aMessage.ObjectData : null;
                            // ShouldSendMessage may rewrite aMessage's data with this subscriber's
                            // filter. The original data saved above is restored afterwards, so the
                            // next subscriber starts from the unfiltered payload.
                            if (MessagingService.ShouldSendMessage(aMessage, subscriber))
                            {
                                // we may need to bail out now
                                if (aRequest.Cancel)
                                {
                                    //the user must have fired off another event
                                    // we need to get out now
                                    // we have already waited the max threshold, so just throw
                                    throw new OperationCanceledException(name);
                                }

                                // Each subscriber is sent a new Message built from aMessage, not
                                // the shared instance.
                                Publisher.Publish(from, target, "http://www.jaltaren.com/es/2005/07/communications/EventAction", aMessage != null ? new Message(aMessage) : null);
                            }
                            if (aMessage != null)
                                aMessage.ObjectData = data;
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        // Cancellation is rethrown so the per-subscriber catch below does not
                        // swallow it as a delivery failure.
                        throw;
                    }
                    catch (Exception ex)
                    {
                        // Failed subscribers are recorded by EndTo and ListeningUri and logged
                        // once as a warning after the loop.
                        sb.AppendLine(string.Format("{0} : {1}", subscriber.EndTo, subscriber.ListeningUri));
                        sb.AppendLine(ex.ToString());
                    }
                }

                if (sb.Length > 0)
                {
                    Logger.Log(Level.Warning, new Token(typeof(MessagingService)), "Send event failed. Subscribers no longer listening. {0}", sb);
                }
            }


            return subscribers.Count;
        }

        /// <summary>
        /// Decides whether a subscriber gets the message. Payloads that are IFilteredEventArgs are
        /// tested against the subscriber's FilterExpression, and any other payload, including a
        /// null message, is always sent.
        /// </summary>
        private static bool ShouldSendMessage(Message aMessage, SubscriptionInfo aSubscriber)
        {
            jaltaRen.Configuration.EnterpriseServices.Client.Communications.IFilteredEventArgs args = aMessage != null ? aMessage.GetObject() as jaltaRen.Configuration.EnterpriseServices.Client.Communications.IFilteredEventArgs : null;
            if (args != null)
            {
                // The subscriber's filter is set on the payload before IsMatch is read, so the
                // match result is specific to this subscriber.
                args.FilterExpression = aSubscriber.FilterExpression;
                if (args.IsMatch)
                {
                    // Writes the filter-bearing payload back into the shared message. SendEvent
                    // restores the original data after each subscriber because of this.
                    aMessage.SetObject(args);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            //not sure how to determin anything else yet
            return true;
        }

        private static int BatchSize
        {
            get
            {
                // The number of subscribers sent between throttle waits, read from application
                // settings.
                return Properties.Settings.Default.RemoteEventThrottleBatchSize;
            }
        }

        private static TimeSpan GetWaitTime()
        {
            // Random.Next excludes its upper bound, so the wait is a whole number of seconds from
            // the minimum up to one less than the maximum. For example, min 5 and max 10 give 5 to
            // 9 seconds. Equal bounds return the minimum, and a minimum above the maximum throws.
            return TimeSpan.FromSeconds((double)new Random((int)DateTime.Now.Ticks).Next(Properties.Settings.Default.RemoteEventThrottleMinThreshold, Properties.Settings.Default.RemoteEventThrottleMaxThreshold));
        }

        /// <summary>
        /// Uses the supplied endpoint directly when it has a ListeningUri, and otherwise looks it
        /// up by Identifier. Any exception, including an unregistered identifier, is logged and
        /// returned as false.
        /// </summary>
        private static bool pingEndPoint(EndPoint endPoint)
        {
            bool isListening;
            try
            {
                EndPoint targetEndPoint = (!string.IsNullOrEmpty(endPoint.ListeningUri) ?
                                            endPoint :
                                            SubscriptionManager.GetEndPointFromServiceIdentifier(endPoint.Identifier.ToString()));
                if (targetEndPoint == null)
                    throw new ArgumentNullException("endPoint", "No service is registered to this endpoint");

                // Sends a ping action with no sender and no message; completing the publish
                // without an exception is what counts as listening.
                Publisher.Publish(null, targetEndPoint, "http://www.jaltaren.com/es/2005/07/communications/PingAction", null);
                isListening = true;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(MessagingService)), "pingEndPoint Failed: {0}", ex);
                isListening = false;
            }

            return isListening;
        }

        #endregion
    }
}
