// Written for this build (not in the tree): what BlustarPresenceClient asks of its presence helper,
// the members BlustarPresenceHelper implements under its "IPresenceHelper" region.
using System;
using System.Collections.Generic;
using System.Net;
using Elderix.PlatformGateway.BlueStar.Commands;
using Elderix.PlatformGateway.Socket;

namespace Elderix.PlatformGateway.BlueStar
{
    public interface IPresenceHelper
    {
        TimeSpan SubscriptionLength();
        TimeSpan SubscriptionBufferLength();
        BlustarPresenceState ParsePresenceResponse(string response);
        IPEndPoint GetBlustarEndPoint();
        IElderixSocket GetBlustarEventSocket();
        SubscribeCommand GetSubscribeCommand(IEnumerable<string> userList, IPEndPoint localEndPoint);
    }
}
