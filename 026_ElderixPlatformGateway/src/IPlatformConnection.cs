// Written for this build (not in the tree): the connection to a media switch that a platform holds by
// host and the routers use, with the members FSSocketPlatformConnection implements and its callers
// (BasePlatform, the FreeSWITCH media provider, the ACD conversation router) use through it.
using System.Collections.Generic;
using System.Threading.Tasks;
using Elderix.PlatformGateway.Messaging;

namespace Elderix.PlatformGateway
{
    public interface IPlatformConnection
    {
        bool IsStarted { get; }
        Task Stop();
        bool CallLegExists(string callLegId);
        ConversationEvent GetSessionDetails(string callId);
        List<ConversationEvent> GetActiveCalls(bool retry = false);
    }
}
