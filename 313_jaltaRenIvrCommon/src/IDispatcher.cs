/*
 * Contract for a dispatcher that lets handlers subscribe and unsubscribe, per device ID, to
 * start-workflow and stop-workflow events raised with DispatcherEventArgs. ProcessEvent takes
 * incoming event arguments, and DispatcherID names the instance.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Ivr.Common
{
    public interface IDispatcher
    {
        string DispatcherID { get; }

        void SubscribeStartWorkflowEvent( IDeviceID deviceID, EventHandler<DispatcherEventArgs> subscriber );
        void UnsubscribeStartWorkflowEvent( IDeviceID deviceID, EventHandler<DispatcherEventArgs> subscriber );

        void SubscribeStopWorkflowEvent( IDeviceID deviceID, EventHandler<DispatcherEventArgs> subscriber );
        void UnsubscribeStopWorkflowEvent( IDeviceID deviceID, EventHandler<DispatcherEventArgs> subscriber );

        void ProcessEvent( EventArgs args );
    }
}
