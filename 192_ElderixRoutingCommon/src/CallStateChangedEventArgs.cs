/*
 * Event data for a device state transition, giving handlers both the new and previous state.
 */
using System;
using Elderix.PlatformGateway.Messaging;
namespace Elderix.Routing.Common {
    public class CallStateChangedEventArgs : EventArgs {
        public DeviceState CurrentState { get; set; }
        public DeviceState PreviousState { get; set; }
    }
}
