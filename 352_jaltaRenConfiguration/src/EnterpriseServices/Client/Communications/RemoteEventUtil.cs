using System;
using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications
{
    /// <summary>
    /// Small utility class to simplify certain repetitive remote event
    /// tasks like adding a new remote event etc.
    /// </summary>
    public static class RemoteEventUtil
    {
        /// <summary>
        /// Adds a new client side event delegate and assigns the local and
        /// remote event delegates accordingly.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="aClientEventHandler"></param>
        /// <param name="aLocalEventHandler"></param>
        /// <param name="aRemoteEvent"></param>
        /// <param name="aRemoteEventHandler"></param>
        /// <param name="aRemoteEventName"></param>
        public static void AddEvent<T>(EventHandler<T> aClientEventHandler,
            ref EventHandler<T> aLocalEventHandler, ref RemoteEvent aRemoteEvent,
            RemoteEventReceivedDelegate aRemoteEventHandler, string aRemoteEventName) where T : EventArgs
        {
            // The client handler is chained into the caller's local delegate. The remote event is
            // created only on first use, and later calls just add handlers.
            aLocalEventHandler = (EventHandler<T>)jaltaRen.Framework.Common.EventBroker.DelegateHelper.AddHandler(aLocalEventHandler, aClientEventHandler);
            CreateRemoteEvent(ref aRemoteEvent, aRemoteEventName, aRemoteEventHandler);
        }

        /// <summary>
        /// Creates a new remote event if it doesn't already exist and the
        /// necessary remote event handler.
        /// </summary>
        /// <param name="aRemoteEvent"></param>
        /// <param name="aRemoteEventName"></param>
        /// <param name="aRemoteEventHandler"></param>
        public static void CreateRemoteEvent(ref RemoteEvent aRemoteEvent, string aRemoteEventName,
            RemoteEventReceivedDelegate aRemoteEventHandler)
        {
            // One remote subscription is shared by every handler on the same reference. A second
            // call does not subscribe again or attach the handler.
            if (aRemoteEvent == null)
            {
                aRemoteEvent = new RemoteEvent(aRemoteEventName);
                aRemoteEvent.EventReceived += aRemoteEventHandler;
                aRemoteEvent.Subscribe();
            }

        }

        /// <summary>
        /// Removes a remote event and un-HANDLERS the remote event
        /// </summary>
        /// <param name="aRemoteEvent"></param>
        /// <param name="aRemoteEventHandler"></param>
        public static void RemoveRemoteEvent(ref RemoteEvent aRemoteEvent, RemoteEventReceivedDelegate aRemoteEventHandler)
        {
            if (aRemoteEvent != null)
            {
                // The handler is detached before disposing, so any event that arrives during the
                // asynchronous unsubscribe no longer reaches it.
                aRemoteEvent.EventReceived -= aRemoteEventHandler;
                aRemoteEvent.Dispose();
                aRemoteEvent = null;
            }
        }

        ///<summary>
        /// Removes a client side event delegate and assigns the local and
        /// remote event delegates accordingly.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="aClientEventHandler"></param>
        /// <param name="aLocalEventHandler"></param>
        /// <param name="aRemoteEvent"></param>
        /// <param name="aRemoteEventHandler"></param>
        public static void RemoveEvent<T>(EventHandler<T> aClientEventHandler,
            ref EventHandler<T> aLocalEventHandler, ref RemoteEvent aRemoteEvent,
            RemoteEventReceivedDelegate aRemoteEventHandler) where T : EventArgs
        {
            aLocalEventHandler = (EventHandler<T>)jaltaRen.Framework.Common.EventBroker.DelegateHelper.RemoveHandler(aLocalEventHandler, aClientEventHandler);
            // The remote subscription is released only after the last client handler is removed.
            if (aLocalEventHandler == null) // none of the handlers are hooked up anymore
            {
                RemoveRemoteEvent(ref aRemoteEvent, aRemoteEventHandler);
            }
        }

        /// <summary>
        /// Helper method for getting the EventArgs of the specified generic type
        /// as a generic EventArgs class from the ReceivedEventArgs (msg) argument.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="aArgs"></param>
        /// <returns></returns>
        public static T GetEventArgs<T>(ReceivedEventArgs aArgs) where T : EventArgs
        {
            T lEventArgs = default(T);
            // Accepts arguments already of type T. Otherwise the payload is read from the message,
            // and the result is null when that type does not match.
            if (aArgs is T)
            {
                lEventArgs = aArgs as T;
            }
            else
            {
                if (aArgs.Message != null)
                {
                    lEventArgs = aArgs.Message.GetObject() as T;
                }

            }
            return lEventArgs;
        }

        /// <summary>
        /// Fires the event remotely
        /// </summary>
        /// <param name="aEventName">Remote event name</param>
        /// <param name="aArgs">EventArgs containing data</param>
        /// <param name="aDisableThrottle"></param>
        public static void FireEvent(string aEventName, EventArgs aArgs, bool aDisableThrottle)
        {
            Message lMsg = new Message();
            // This call is synchronous, and the response is ignored, so server errors are not
            // reported to the caller. Unlike RemoteEvent.Fire, the flag passes straight through as
            // DisableThrottle.
            lMsg.SetObject(aArgs);
            FireEventRequest lFireEventReq = new FireEventRequest();
            lFireEventReq.EventName = aEventName;
            lFireEventReq.Message = lMsg;
            lFireEventReq.DisableThrottle = aDisableThrottle;
            ServiceFactory.Communications.CreateMessagingService().FireEvent(lFireEventReq);
        }
    }
}
