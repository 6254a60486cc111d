using Microsoft.AspNet.SignalR.Hubs;
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// Maps SignalR connections into per-user and per-device groups so live messages reach only
    /// subscribed clients.
    /// </summary>
    public interface ISignalRGroupService
    {
        /// <summary>
        /// Adds signalR group member so realtime messages by user Id and type are sent to the user.
        /// </summary>
        /// <typeparam name="TStreamType"></typeparam>
        /// <typeparam name="THubType"></typeparam>
        /// <param name="user">The current user for this stream</param>
        /// <param name="connectionId">The signalr connection id for this stream</param>
        /// <param name="deviceId">The device id for this stream. Currently unused.</param>
        /// <returns>The awaitable Task.</returns>
        Task AddGroupMember<TStreamType, THubType>(ClaimsIdentity user, string connectionId, string deviceId) where THubType : IHub;
        
        /// <summary>
        /// Removes a signalR group member for streaning device by user id
        /// </summary>
        /// <typeparam name="TStreamType"></typeparam>
        /// <typeparam name="THubType"></typeparam>
        /// <param name="user">The current user for this stream</param>
        /// <param name="connectionId">The signalr connection id for this stream</param>
        /// <param name="deviceId">The device id for this stream. Currently unused.</param>
        /// <returns></returns>
        Task RemoveGroupMember<TStreamType, THubType>(ClaimsIdentity user, string connectionId, string deviceId) where THubType : IHub;

        /// <summary>
        /// Send realtime message to group subscribed to this device or user
        /// </summary>
        /// <typeparam name="TStreamType"></typeparam>
        /// <typeparam name="THubType"></typeparam>
        /// <param name="sendToClientAction"></param>
        /// <param name="deviceId"></param>
        void SendToClients<TStreamType, THubType>(Action<dynamic> sendToClientAction, string deviceId) where THubType : IHub;

        /// <summary>
        /// Send realtime message to all clients
        /// </summary>
        /// <typeparam name="THubType"></typeparam>
        /// <param name="sendToClientAction"></param>
        void SendToAllClients<THubType>(Action<dynamic> sendToClientAction) where THubType : IHub;

        /// <summary>
        /// Lists the group names a user belongs to.
        /// </summary>
        List<string> GetGroups(string userId);
        /// <summary>
        /// Lists the groups a connection has joined within the given hub type only.
        /// </summary>
        List<string> GetGroupsForHub(string connectionId, Type hubType);
    }
}
