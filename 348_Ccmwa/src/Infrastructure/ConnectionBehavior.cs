/*
 * Three connection modes: listen only, echo, or broadcast.
 */
namespace Ccmwa.Infrastructure
{
    public enum ConnectionBehavior
    {
        ListenOnly,
        Echo,
        Broadcast
    }
}
