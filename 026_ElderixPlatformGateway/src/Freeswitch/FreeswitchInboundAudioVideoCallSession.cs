/*
 * Marks an inbound audio/video call session; it adds no behavior and passes the connection and
 * media-bypass flag to the base constructor.
 */
using Elderix.PlatformGateway.Freeswitch.FSSocket;

namespace Elderix.PlatformGateway.Freeswitch
{
    public class FreeswitchInboundAudioVideoCallSession : FreeswitchAudioVideoCallSession
    {
        public FreeswitchInboundAudioVideoCallSession(FSSocketPlatformConnection connection, bool enableMediaByPass) : base(connection, enableMediaByPass)
        {
        }
    }
}
