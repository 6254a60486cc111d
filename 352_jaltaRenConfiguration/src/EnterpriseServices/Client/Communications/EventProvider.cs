namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using jaltaRen.BAL.Settings;
    using jaltaRen.Configuration.EnterpriseServices.Communications;

    internal class EventProvider
    {
        private static volatile EventProvider mInstance;
        /// <summary>
        /// The singleton getter, every add and remove method, Combine, Remove and RaiseEvent all
        /// lock this object. C# locks are reentrant, so Combine and Remove can take it again while
        /// the public methods already hold it.
        /// </summary>
        private static readonly object mSyncObject = new object();
        /// <summary>
        /// A null field means no handlers are registered. Delegates are immutable, so each add or
        /// remove replaces the field rather than changing it.
        /// </summary>
        private SubscriptionEndDelegate mSubscriptionEndDelegate;
        private MessageReceivedDelegate mMessageReceivedDelegate;
        private RemoteEventReceivedDelegate mRemoteEventReceivedDelegate;
        private EventHandler mPingReceived;

        public static EventProvider Instance
        {
            // Use a thread-safe singleton pattern with lazy instantiation.
            get
            {
                // For a good overview of the following double-checked logic and why the second check must be inside the lock, see:
                // https://www.securecoding.cert.org/confluence/display/java/LCK10-J.+Use+a+correct+form+of+the+double-checked+locking+idiom#LCK10-J.Useacorrectformofthedouble-checkedlockingidiom-NoncompliantCodeExample(Runtime.maxMemory())
                if (mInstance == null)
                {
                    lock (mSyncObject)
                    {
                        if (mInstance == null)
                        {
                            mInstance = new EventProvider();
                        }
                    }
                }

                return mInstance;
            }
        }

        private EventProvider()
        {
            
        }

        public void AddSubscriptionEndedHandler(Delegate handler)
        {
            // The field is read under the same lock that Combine takes, so two concurrent adds
            // cannot start from the same snapshot.
            lock (mSyncObject)
            {
                // The field is passed by value, so Combine hands the new combined delegate back
                // through this callback, which stores it with a cast to the field's delegate type.
                EventProvider.Combine(this.mSubscriptionEndDelegate, handler,
                    /* successfulCombineAction */ subscriptionEndDelegate => this.mSubscriptionEndDelegate = (SubscriptionEndDelegate)subscriptionEndDelegate);
            }
        }

        public void RemoveSubscriptionEndedHandler(Delegate handler)
        {
            lock (mSyncObject)
            {
                EventProvider.Remove(this.mSubscriptionEndDelegate, handler,
                    /* successfulRemoveAction */ subscriptionEndDelegate => this.mSubscriptionEndDelegate = (SubscriptionEndDelegate)subscriptionEndDelegate);
            }
        }

        public void AddEventReceivedHandler(Delegate handler)
        {
            lock (mSyncObject)
            {
                EventProvider.Combine(this.mRemoteEventReceivedDelegate, handler,
                    /* successfulCombineAction */ remoteEventReceivedDelegate => this.mRemoteEventReceivedDelegate = (RemoteEventReceivedDelegate)remoteEventReceivedDelegate);
            }
        }

        public void RemoveEventReceivedHandler(Delegate handler)
        {
            lock (mSyncObject)
            {
                EventProvider.Remove(this.mRemoteEventReceivedDelegate, handler,
                    /* successfulRemoveAction */ remoteEventReceivedDelegate => this.mRemoteEventReceivedDelegate = (RemoteEventReceivedDelegate)remoteEventReceivedDelegate);
            }
        }

        public void AddMessageReceivedHandler(Delegate handler)
        {
            lock (mSyncObject)
            {
                EventProvider.Combine(this.mMessageReceivedDelegate, handler,
                    /* successfulCombineAction */ messageReceivedDelegate => this.mMessageReceivedDelegate = (MessageReceivedDelegate)messageReceivedDelegate);
            }
        }

        public void RemoveMessageReceivedHandler(Delegate handler)
        {
            lock (mSyncObject)
            {
                EventProvider.Remove(this.mMessageReceivedDelegate, handler,
                    /* successfulRemoveAction */ messageRecievedDelegate => this.mMessageReceivedDelegate = (MessageReceivedDelegate)messageRecievedDelegate);
            }
        }

        public void AddPingReceivedHandler(Delegate handler)
        {
            lock (mSyncObject)
            {
                EventProvider.Combine(this.mPingReceived, handler,
                    /* successfulCombineAction */ pingReceivedDelegate => this.mPingReceived = (EventHandler)pingReceivedDelegate);
            }
        }

        public void RemovePingReceivedHandler(Delegate handler)
        {
            lock (mSyncObject)
            {
                EventProvider.Remove(this.mPingReceived, handler,
                    /* successfulRemoveAction */ pingReceivedDelegate => this.mPingReceived = (EventHandler)pingReceivedDelegate);
            }
        }

        /// <summary>
        /// Only handlers whose target is a RemoteEvent with the same EventUri as eventService are
        /// considered. Each matching handler is queued with BeginInvoke, and the callback closes
        /// the wait handle once the call has finished.
        /// </summary>
        public void FireEventReceived(Uri eventService, ReceivedEventArgs args)
        {
            RaiseEvent(this.mRemoteEventReceivedDelegate, eventService,
                /* raiseEventAction */ (remoteEventReceivedDelegate, remoteEvent) =>
                {
                    // This is custom functionality that should only be used when the object that the Event was fired with was converted
                    // and dispatched to the correct owner.
                    IFilteredEventArgs filteredEvent = args.Message.GetObject() as IFilteredEventArgs;
                    // eventService is not null here, so RaiseEvent passes only handlers whose
                    // target is a RemoteEvent, and remoteEvent is set. For example, a message
                    // object with filter "A" reaches a subscription whose filter is "A" but not
                    // one whose filter is "B". A message object that does not implement
                    // IFilteredEventArgs reaches every subscription for that URI.
                    if (filteredEvent == null ||
                        (remoteEvent.FilterExpression.Equals(filteredEvent.FilterExpression)))
                    {
                        ((RemoteEventReceivedDelegate)remoteEventReceivedDelegate).BeginInvoke(this, args,
                            asyncResult => asyncResult.AsyncWaitHandle.Close(), null);
                    }
                });
        }

        public void FireSubscriptionEndReceived(Uri eventService, ReceivedEventArgs args)
        {
            // Handlers are invoked synchronously on the caller's thread while the lock is held. An
            // exception from a handler propagates to the caller, and the remaining handlers are
            // then skipped.
            RaiseEvent(this.mSubscriptionEndDelegate, eventService,
                /* raiseEventAction */ (subscriptionEndDelegate, remoteEvent) =>
                    ((SubscriptionEndDelegate)subscriptionEndDelegate).Invoke(this, args));
        }

        public void FireMessageReceived(ReceivedEventArgs args)
        {
            // With a null Uri, RaiseEvent passes every handler in the list, whatever its target.
            RaiseEvent(this.mMessageReceivedDelegate, null,
                /* raiseEventAction */ (messageReceivedDelegate, remoteEvent) =>
                    {
                        // Any exception thrown while queuing the call is swallowed, so the loop
                        // goes on to the next handler. Exceptions raised by the handler itself
                        // happen on another thread and are not seen here.
                        try
                        {
                            ((MessageReceivedDelegate)messageReceivedDelegate).BeginInvoke(this, args,
                                asyncResult => asyncResult.AsyncWaitHandle.Close(), null);
                        }
                        catch
                        {
                        }
                    });
        }

        public void FirePingReceived(EventArgs args)
        {
            RaiseEvent(this.mPingReceived, null,
                /* raiseEventAction */ (pingReceivedDelegate, remoteEvent) =>
                    {
                        try
                        {
                            ((EventHandler)pingReceivedDelegate).BeginInvoke(this, args,
                                                    asyncResult => asyncResult.AsyncWaitHandle.Close(), null);
                        }
                        catch
                        {
                        }
                    });
        }

        /// <summary>
        /// The duplicate test compares only Target. Two different methods on the same object
        /// therefore count as duplicates, and so do two static methods, since both have a null
        /// Target. In those cases the second add is silently ignored.
        /// </summary>
        private static void Combine(Delegate combinedDelegates, Delegate newDelegate, Action<Delegate> successfulCombineAction)
        {
            lock (mSyncObject)
            {
                bool delegateExists = combinedDelegates != null && combinedDelegates.GetInvocationList().Any(@delegate => newDelegate.Target == @delegate.Target);

                if (combinedDelegates == null || !delegateExists)
                {
                    // Delegate.Combine(null, d) returns d, so the first add stores the new handler
                    // itself.
                    successfulCombineAction(Delegate.Combine(combinedDelegates, newDelegate));
                }
            }
        }

        /// <summary>
        /// Like Combine, the test matches by Target only. If the Target matches but the method
        /// differs, Delegate.Remove returns the list unchanged, and that unchanged list is stored.
        /// Removing the last handler makes Delegate.Remove return null, which resets the field to
        /// empty.
        /// </summary>
        private static void Remove(Delegate currentDelegates, Delegate delegateToRemove, Action<Delegate> successfulRemoveAction)
        {
            if (currentDelegates != null)
            {
                lock (mSyncObject)
                {
                    bool delegateExists = currentDelegates.GetInvocationList().Any(@delegate => delegateToRemove.Target == @delegate.Target);

                    if (delegateExists)
                    {
                        successfulRemoveAction(Delegate.Remove(currentDelegates, delegateToRemove));
                    }
                }
            }
        }

        /// <summary>
        /// The lock is held while every handler runs, so a synchronous handler that waits on
        /// another thread which is adding or removing handlers would block both threads.
        /// </summary>
        private static void RaiseEvent(Delegate eventDelegate, Uri eventUri, Action<Delegate, RemoteEvent> raiseEventAction)
        {
            if (eventDelegate != null)
            {
                lock (mSyncObject)
                {
                    foreach (Delegate handler in eventDelegate.GetInvocationList())
                    {
                        RemoteEvent eventProcessor = handler.Target as RemoteEvent;
                        // URIs are matched by comparing their AbsoluteUri strings, so the scheme,
                        // host, port, path and query must all agree.
                        if (eventUri == null || (eventProcessor != null &&
                                eventProcessor.EventUri.AbsoluteUri == eventUri.AbsoluteUri))
                        {
                            raiseEventAction(handler, eventProcessor);
                        }
                    }
                }
            }
        }
    }
}
