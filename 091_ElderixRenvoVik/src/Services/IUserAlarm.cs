using Microsoft.AspNet.SignalR.Hubs;
using System;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// Tracks SignalR connections that want user alarm updates for badge counts.
    /// </summary>
    public interface IUserAlarm
    {
        /// <summary>
        /// Adds monitor to current user's user alarms.
        /// Only monitored for updating client badges.
        /// </summary>
        /// <typeparam name="THubType">SignalR hub type</typeparam>
        /// <param name="user">Current user claims</param>
        /// <param name="connectionId">SignalR connection id</param>
        /// <param name="deviceId">The unique device identifier used for the current SignalR connection.</param>
        /// <returns></returns>
        Task AddMonitor<THubType>(ClaimsIdentity user, string connectionId, Guid deviceId) where THubType : IHub;

        /// <summary>
        /// Removes monitor from current user's user alarms.
        /// </summary>
        /// <typeparam name="THubType">SignalR hub type</typeparam>
        /// <param name="user">Current user claims</param>
        /// <param name="connectionId">SignalR connection id</param>
        /// <param name="deviceId">The unique device identifier used for the current SignalR connection.</param>
        /// <returns></returns>
        Task RemoveMonitor<THubType>(ClaimsIdentity user, string connectionId, Guid deviceId) where THubType : IHub;

        /// <summary>
        /// Disposes monitors attached to appropriate streams.
        /// </summary>
        void Dispose();
    }
}
