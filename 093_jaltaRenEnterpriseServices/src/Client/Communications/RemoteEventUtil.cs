/*
 * Helpers that let a class expose an ordinary EventHandler<T> event backed by one shared
 * RemoteEvent. AddEvent adds a client handler to the caller's local delegate and creates and
 * subscribes the RemoteEvent on first use. RemoveEvent takes the handler off again and, once no
 * local handlers remain, detaches and disposes the RemoteEvent. Because the delegate and the
 * RemoteEvent are passed by ref, the caller's own fields hold all the shared state.
 */
using System;
using jaltaRen.EnterpriseServices.Communications.Messages;
using jaltaRen.EnterpriseServices.Communications.Types;
using jaltaRen.Framework.Common.EventBroker;

namespace jaltaRen.EnterpriseServices.Client.Communications
{
    public static class RemoteEventUtil
    {
        public static void AddEvent<T>(EventHandler<T> aClientEventHandler, ref EventHandler<T> aLocalEventHandler, ref RemoteEvent aRemoteEvent, RemoteEventReceivedDelegate aRemoteEventHandler, string aRemoteEventName) where T : EventArgs
        {
            aLocalEventHandler = (EventHandler<T>)DelegateHelper.AddHandler(aLocalEventHandler, aClientEventHandler);
            CreateRemoteEvent(ref aRemoteEvent, aRemoteEventName, aRemoteEventHandler);
        }

        public static void CreateRemoteEvent(ref RemoteEvent aRemoteEvent, string aRemoteEventName, RemoteEventReceivedDelegate aRemoteEventHandler)
        {
            // Only a null reference leads to creation, so repeated AddEvent calls reuse the
            // subscription already in the caller's field, and the remote handler is attached just
            // once.
            if (aRemoteEvent == null)
            {
                aRemoteEvent = new RemoteEvent(aRemoteEventName);
                aRemoteEvent.EventReceived += aRemoteEventHandler;
                aRemoteEvent.Subscribe();
            }
        }

        public static void RemoveRemoteEvent(ref RemoteEvent aRemoteEvent, RemoteEventReceivedDelegate aRemoteEventHandler)
        {
            if (aRemoteEvent != null)
            {
                aRemoteEvent.EventReceived -= aRemoteEventHandler;
                aRemoteEvent.Dispose();
                // Clearing the caller's field after Dispose lets a later AddEvent build and
                // subscribe a new RemoteEvent.
                aRemoteEvent = null;
            }
        }

        public static void RemoveEvent<T>(EventHandler<T> aClientEventHandler, ref EventHandler<T> aLocalEventHandler, ref RemoteEvent aRemoteEvent, RemoteEventReceivedDelegate aRemoteEventHandler) where T : EventArgs
        {
            aLocalEventHandler = (EventHandler<T>)DelegateHelper.RemoveHandler(aLocalEventHandler, aClientEventHandler);

            if (aLocalEventHandler == null)
            {
                RemoveRemoteEvent(ref aRemoteEvent, aRemoteEventHandler);
            }
        }

        public static T GetEventArgs<T>(ReceivedEventArgs aArgs) where T: EventArgs
        {
            T lRetVal = null;

            // Args that already are of type T are returned as they are; otherwise the object
            // carried by the message is unwrapped, and null comes back when neither matches.
            if (aArgs is T)
            {
                lRetVal = aArgs as T;
            }
            else if (aArgs.Message != null)
            {
                lRetVal = aArgs.Message.GetObject() as T;
            }
            
            return lRetVal;
        }

        public static void FireEvent(string aEventName, EventArgs aArgs, bool aDisableThrottle)
        {
            Message lmsg = new Message();
            lmsg.SetObject(aArgs);

            // A new messaging service is created on each call, and the request is sent
            // synchronously with the args wrapped in a fresh Message.
            ServiceFactory.Communications.CreateMessagingService().FireEvent(new FireEventRequest()
            {
                EventName = aEventName,
                Message = lmsg,
                DisableThrottle = aDisableThrottle,
            });
        }
    }
}
