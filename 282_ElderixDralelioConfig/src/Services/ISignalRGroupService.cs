/*
 * Declares SignalR group membership and broadcast operations keyed by a ClaimsIdentity, a
 * connection id and a device id. They are generic over a stream type and a hub type.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Hubs;

namespace Elderix.DralelioConfig.Services {
    public interface ISignalRGroupService {
        /// <summary>
        /// Only THubType is constrained, and it must implement IHub; TStreamType accepts any type.
        /// </summary>
        Task AddGroupMember<TStreamType, THubType>(ClaimsIdentity user, string connectionId, string deviceId)
            where THubType : IHub;

        Task RemoveGroupMember<TStreamType, THubType>(ClaimsIdentity user, string connectionId, string deviceId)
            where THubType : IHub;

        /// <summary>
        /// The send methods take an Action&lt;object&gt; callback instead of a payload and return
        /// void rather than a task.
        /// </summary>
        void SendToClients<TStreamType, THubType>(Action<object> sendToClientAction, string deviceId)
            where THubType : IHub;

        void SendToAllClients<THubType>(Action<object> sendToClientAction)
            where THubType : IHub;

        List<string> GetGroups(string userId);
    }
}
