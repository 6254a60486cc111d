/*
 * Declares a port bound to one device ID that runs synchronous commands through ICommandProcessor,
 * exposes its call info, call record, line state and its idle, initialized and enabled status, is
 * started and stopped, and takes subscriptions for controller and log events.
 */
using System;
using jaltaRen.IQFramework;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Framework.Telephony
{
    public interface IPort : ICommandProcessor
    {
        void SubscribeControllerEvent(EventHandler<TelephonyEventArgs> subscriber);
        void UnsubscribeControllerEvent(EventHandler<TelephonyEventArgs> subscriber);
        void SubscribeLogEvent(EventHandler<TelephonyLogEventArgs> subscriber);
        void UnsubscribeLogEvent(EventHandler<TelephonyLogEventArgs> subscriber);
        IDeviceID DeviceID { get;}
        ICallInfo CallInfo {get;}
        ICallRecord CallRecord { get; }
        bool Idle { get; }
        bool IsInitialized { get; }
        bool Enabled { get; set; }
        eLineState LineState { get; }
        void Start();
        void Stop();
    }
}
