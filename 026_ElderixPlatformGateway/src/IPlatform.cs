using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Elderix.PlatformGateway
{
    /// <summary>
    /// A media platform (BasePlatform: FreeSWITCH, UCMA): its connections to the media servers by
    /// host, and the endpoints it listens on by media server. Bound by name in the routing
    /// services' kernel and handed to the voice media providers.
    /// </summary>
    public interface IPlatform
    {
        ConcurrentDictionary<string, IPlatformConnection> Connections { get; set; }
        ConcurrentDictionary<Guid, List<ILocalEndpoint>> MediaEndpoints { get; set; }

        Task Startup(PlatformSettings settings);
        ILocalEndpoint AddEndpoint(Guid mediaID, string mediaName, string mediaServerIPAddresses, string fsHostIP, string uri, bool isRoutingEndpoint, bool enableMediaByPass);
        ILocalEndpoint RemoveEndpoint(Guid mediaID, string mediaName, string fsHostIP, string uri);
        void RemoveEndpoint(Guid mediaID, string fsHostIP);
        Task Shutdown();
        Task Shutdown(string hostIP);
    }
}
