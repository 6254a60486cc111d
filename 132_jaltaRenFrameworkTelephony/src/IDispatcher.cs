/*
 * Declares a dispatcher with an ID that accepts telephony events through ProcessTelephonyEvent and
 * lets callers attach and detach handlers, per device ID, for workflow start and stop events
 * carrying DispatcherEventArgs.
 */
using System;
using jaltaRen.IQInterfaces;
using jaltaRen.IQFramework.IQLogging;

namespace jaltaRen.Framework.Telephony
{
    public interface IDispatcher
    {
        string DispatcherID { get; }
        void SubscribeStartWorkflowEvent(IDeviceID deviceID, EventHandler<DispatcherEventArgs> subscriber);
        void UnsubscribeStartWorkflowEvent(IDeviceID deviceID, EventHandler<DispatcherEventArgs> subscriber);
        void SubscribeStopWorkflowEvent(IDeviceID deviceID, EventHandler<DispatcherEventArgs> subscriber);
        void UnsubscribeStopWorkflowEvent(IDeviceID deviceID, EventHandler<DispatcherEventArgs> subscriber);
        void ProcessTelephonyEvent(TelephonyEventArgs args);
    }
}
