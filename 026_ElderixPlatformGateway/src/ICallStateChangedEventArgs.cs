using Elderix.PlatformGateway.Messaging;

namespace Elderix.PlatformGateway
{
    /// <summary>
    /// A change of a call's state, as a call session reports it: the session, the state it is in
    /// now, and the platform event (with its devices and cause) that brought the change.
    /// </summary>
    public interface ICallStateChangedEventArgs
    {
        IAudioVideoCallSession Sender { get; }

        /// <summary>The state the call was in before this change.</summary>
        DeviceState PreviousState { get; }

        DeviceState CurrentState { get; }

        EventType EventType { get; }

        ConversationEvent ConversationEvent { get; }
    }
}
