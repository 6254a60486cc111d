/*
 * Keeps process-wide lists of handlers for four kinds of incoming communication (subscription end,
 * remote event, plain message and ping) and passes received notifications on to them. Proxies such
 * as MessagingService add and remove handlers through the Add/Remove pairs, while MessageReceiver
 * and the service callbacks call the Fire methods. One lock object guards both the lazy singleton
 * and every handler chain. Remote events and subscription ends reach only handlers whose target is
 * a RemoteEvent for the sending service; messages and pings go to every handler.
 */
namespace jaltaRen.EnterpriseServices.Client.Communications
{
    using System;
    using jaltaRen.Framework.Common.Logging;

    /// <summary>
    /// Handles pub/sub events.
    /// </summary>
    class EventProvider
    {

        /// <summary>
        /// Declared volatile so that the unlocked first check in Instance sees a fully published
        /// object written by another thread.
        /// </summary>
        private static volatile EventProvider instance;
        /// <summary>
        /// Used by the singleton creation and by every Add, Remove and Fire method, so all four
        /// handler chains are changed and walked under this same lock.
        /// </summary>
        private static Object syncObject = new Object();

        /// <summary>
        /// Gets the Singleton reference of this EventProvider factory.
        /// </summary>
        /// <value>
        /// The Singleton reference of this EventProvider factory.
        /// </value>
        public static EventProvider Instance
        {
            get
            {
                // The unlocked test skips the lock once the instance exists. The second test
                // inside the lock keeps two threads that both saw null from each creating an
                // instance.
                if (instance == null)
                {
                    lock (syncObject)
                    {
                        if (instance == null)
                        {
                            instance = new EventProvider();
                        }
                    }
                }
                return instance;
            }
        }
        

        /// <summary>
        /// Each field holds a multicast chain. Handlers are added with += and taken out with -=
        /// under syncObject, and the Fire methods walk a snapshot taken with GetInvocationList.
        /// </summary>
        private SubscriptionEndDelegate m_subscriptionEndDelegate;
        private MessageReceivedDelegate m_messageReceivedDelegate;
        private RemoteEventReceivedDelegate m_remoteEventReceivedDelegate;
        private EventHandler m_pingreceived;

        /// <summary>
        /// Adds Subscription ended handler.
        /// </summary>
        /// <param name="handler"></param>
        public void AddSubscriptionEndedHandler(Delegate handler)
        {
            // Duplicates are judged by Target only. If any handler already in the chain belongs to
            // the same object, the new one is skipped even when it points at a different method.
            // Static handlers all have a null Target, so a second static handler is skipped as
            // well.
            bool added = false;

            lock (syncObject)
            {
                if (m_subscriptionEndDelegate != null)
                {
                    foreach (Delegate del in m_subscriptionEndDelegate.GetInvocationList())
                    {
                        if (handler.Target == del.Target)
                        {
                            added = true;
                            break;
                        }
                    }
                }
                if (!added)
                {
                    // The 'as' cast gives null for a delegate of another type, and adding null
                    // leaves the chain unchanged.
                    this.m_subscriptionEndDelegate +=
                        (handler as SubscriptionEndDelegate);
                }
            }
        }

        /// <summary>
        /// Removes the specified Subscription End handler
        /// </summary>
        /// <param name="handler"></param>
        public void RemoveSubscriptionEndedHandler(Delegate handler)
        {
            // This null check runs outside the lock, so it is repeated under the lock because another
            // thread can empty the list between the check and the walk below.
            if (this.m_subscriptionEndDelegate == null)
            {
                return;
            }
            lock (syncObject)
            {
                if (this.m_subscriptionEndDelegate == null)
                {
                    return;
                }
                // GetInvocationList returns a new array, so changing the field inside the loop
                // does not disturb the walk. The handler passed in, not the matching entry, is
                // what gets removed. If the only entry with that Target is bound to a different
                // method, -= finds nothing equal and the chain stays the same.
                foreach (Delegate del in m_subscriptionEndDelegate.GetInvocationList())
                {
                    if (handler.Target == del.Target)
                    {
                        this.m_subscriptionEndDelegate -=
                            (handler as SubscriptionEndDelegate);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the specified Remote Event Received handler
        /// </summary>
        /// <param name="handler"></param>
        public void AddEventReceivedHandler(Delegate handler)
        {
            // Same rule as the subscription-end chain: a handler is added only if no existing
            // entry has the same target object.
            bool added = false;

            lock (syncObject)
            {
                if (m_remoteEventReceivedDelegate != null)
                {
                    foreach (Delegate del in m_remoteEventReceivedDelegate.GetInvocationList())
                    {
                        if (handler.Target == del.Target)
                        {
                            added = true;
                            break;
                        }
                    }
                }
                if (!added)
                {
                    this.m_remoteEventReceivedDelegate +=
                        (handler as RemoteEventReceivedDelegate);
                }
            }
        }

        /// <summary>
        /// Removes the specified Remote Event Received handler
        /// </summary>
        /// <param name="handler"></param>
        public void RemoveEventReceivedHandler(Delegate handler)
        {
            if (this.m_remoteEventReceivedDelegate == null)
            {
                return;
            }
            lock (syncObject)
            {
                if (this.m_remoteEventReceivedDelegate == null)
                {
                    return;
                }
                foreach (Delegate del in m_remoteEventReceivedDelegate.GetInvocationList())
                {
                    if (handler.Target == del.Target)
                    {
                        // Only the first entry with a matching Target triggers the removal; break
                        // ends the walk after it.
                        this.m_remoteEventReceivedDelegate -=
                            (handler as RemoteEventReceivedDelegate);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds Message Received handler.
        /// </summary>
        /// <param name="handler"></param>
        public void AddMessageReceivedHandler(Delegate handler)
        {
            // Message handlers follow the same one-per-target rule. A delegate that is not a
            // MessageReceivedDelegate becomes null under the cast and adds nothing.
            bool added = false;

            lock (syncObject)
            {
                if (m_messageReceivedDelegate != null)
                {
                    foreach (Delegate del in m_messageReceivedDelegate.GetInvocationList())
                    {
                        if (handler.Target == del.Target)
                        {
                            added = true;
                            break;
                        }
                    }
                }
                if (!added)
                {
                    this.m_messageReceivedDelegate +=
                        (handler as MessageReceivedDelegate);
                }
            }
        }

        /// <summary>
        /// Removes the specified Message Received handler.
        /// </summary>
        /// <param name="handler"></param>
        public void RemoveMessageReceivedHandler(Delegate handler)
        {
            if (this.m_messageReceivedDelegate == null)
            {
                return;
            }
            lock (syncObject)
            {
                foreach (Delegate del in m_messageReceivedDelegate.GetInvocationList())
                {
                    if (handler.Target == del.Target)
                    {
                        this.m_messageReceivedDelegate -=
                            (handler as MessageReceivedDelegate);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the specified Ping Received handler
        /// </summary>
        /// <param name="handler"></param>
        public void AddPingReceivedHandler(Delegate handler)
        {
            // Ping handlers are plain EventHandler delegates. A delegate of any other type becomes
            // null under the cast and is not added.
            bool added = false;

            lock (syncObject)
            {
                if (m_pingreceived != null)
                {
                    foreach (Delegate del in m_pingreceived.GetInvocationList())
                    {
                        if (handler.Target == del.Target)
                        {
                            added = true;
                            break;
                        }
                    }
                }
                if (!added)
                {
                    this.m_pingreceived +=
                        (handler as EventHandler);
                }
            }
        }

        /// <summary>
        /// Removes the specified Ping Received handler
        /// </summary>
        /// <param name="handler"></param>
        public void RemovePingReceivedHandler(Delegate handler)
        {
            if (this.m_pingreceived == null)
            {
                return;
            }
            lock (syncObject)
            {
                foreach (Delegate del in m_pingreceived.GetInvocationList())
                {
                    if (handler.Target == del.Target)
                    {
                        this.m_pingreceived -=
                            (handler as EventHandler);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Fires the Event Received Event.
        /// </summary>
        /// <param name="eventService"></param>
        /// <param name="e"></param>
        public void FireEventReceived(Uri eventService, ReceivedEventArgs e)
        {
            // The unlocked early exit avoids taking the lock when no handler is registered. The
            // test is repeated under the lock before the chain is walked.
            if (this.m_remoteEventReceivedDelegate == null)
            {
                return;
            }
            lock (syncObject)
            {
                if (this.m_remoteEventReceivedDelegate == null)
                {
                    return;
                }
                // Only handlers whose Target is a RemoteEvent take part. Delegates bound to any
                // other object, and static ones, are passed over.
                foreach (Delegate del in this.m_remoteEventReceivedDelegate.GetInvocationList())
                {
                    RemoteEvent remote = del.Target as RemoteEvent;
                    if (remote != null)
                    {
                       // BeginInvoke queues each handler on a thread-pool thread, so the lock is
                       // held only while handlers are queued, not while they run. The callback
                       // closes each call's wait handle and does not call EndInvoke, so handler
                       // results and exceptions are not seen here.
                       AsyncCallback asyncCallback = new AsyncCallback((asyncResult) => asyncResult.AsyncWaitHandle.Close());

                        // First check if its the correct event service uri.  If so, 
                        // make sure the filter criteria is the same before firing the event.
                        if (remote.EventUri.AbsoluteUri == eventService.AbsoluteUri)
                        {
                            IFilteredEventArgs filtered = e.Message.GetObject() as IFilteredEventArgs;
                            if (filtered != null)
                            {
                                // Example: a RemoteEvent listening on service X with filter F
                                // receives an event from X whose payload carries filter F. It does
                                // not receive one from X carrying filter G, or one from service Y.
                                if (remote.FilterExpression.Equals(filtered.FilterExpression))
                                {
                                    (del as RemoteEventReceivedDelegate).BeginInvoke(this, e, asyncCallback, null);
                                }
                            }
                            else
                            {
                                (del as RemoteEventReceivedDelegate).BeginInvoke(this, e, asyncCallback, null);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fires the Subscription End Received Event.
        /// </summary>
        /// <param name="eventService"></param>
        /// <param name="e"></param>
        public void FireSubscriptionEndReceived(Uri eventService, ReceivedEventArgs e)
        {
            // Unlike the other Fire methods, handlers here run synchronously on the calling thread
            // while the lock is held, so the caller waits for all of them. A handler that throws
            // stops the remaining ones. A handler that removes itself on this thread re-enters the
            // lock without blocking, and the snapshot being walked is unaffected.
            if (this.m_subscriptionEndDelegate == null)
            {
                return;
            }
            lock (syncObject)
            {
                foreach (Delegate del in this.m_subscriptionEndDelegate.GetInvocationList())
                {
                    RemoteEvent remote = del.Target as RemoteEvent;
                    if (remote != null)
                    {
                        // The match compares the absolute URI strings of the sending service and
                        // the RemoteEvent's EventUri.
                        if (remote.EventUri.AbsoluteUri == eventService.AbsoluteUri)
                        {
                            (del as SubscriptionEndDelegate)(this, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fires the Message Received Event.
        /// </summary>
        /// <param name="e"></param>
        public void FireMessageReceived(ReceivedEventArgs e)
        {
            if (this.m_messageReceivedDelegate == null)
            {
                return;
            }
            lock (syncObject)
            {
                // One callback object is shared by every queued call; all it does is close each
                // call's wait handle.
                AsyncCallback asyncCallback = new AsyncCallback((asyncResult) => asyncResult.AsyncWaitHandle.Close());

                if (this.m_messageReceivedDelegate == null)
                {
                    return;
                }
                foreach (Delegate del in this.m_messageReceivedDelegate.GetInvocationList())
                {
                    // The empty catch covers only failures while queueing a handler, so one failed
                    // BeginInvoke does not stop the rest. A handler's own exception would surface
                    // at EndInvoke, which is never called.
                    try
                    {
                        (del as MessageReceivedDelegate).BeginInvoke(this, e, asyncCallback, null);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Fires the Ping Received Event.
        /// </summary>
        /// <param name="e"></param>
        public void FirePingReceived(EventArgs e)
        {
            // MessageReceiver passes null as the event args for pings, so handlers receive a null
            // second argument in that case.
            if (this.m_pingreceived == null)
            {
                return;
            }
            // The callback is built before the lock is taken here, which makes no difference to
            // the result.
            AsyncCallback asyncCallback = new AsyncCallback((asyncResult) => asyncResult.AsyncWaitHandle.Close());

            lock (syncObject)
            {
                foreach (Delegate del in this.m_pingreceived.GetInvocationList())
                {
                    try
                    {
                       (del as EventHandler).BeginInvoke(this, e, asyncCallback, null);
                    }
                    catch
                    {
                    }
                }
            }
        }
    }


}
