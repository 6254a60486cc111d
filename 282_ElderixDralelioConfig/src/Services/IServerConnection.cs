/*
 * Declares a server connection that exposes readiness, realtime status, uptime and server time. It
 * also has an async ConnectAsync, which takes a SynchronizationContext, a cancellation token and
 * an address, and a status snapshot method.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Elderix.DralelioConfig.Models;
using jaltaRen.MCC.Server.Common;

namespace Elderix.DralelioConfig.Services {
    public interface IServerConnection {
        bool IsReady { get; }
        bool IsRealtimeConnected { get; }
        TimeSpan ServerUpTime { get; }
        DateTimeOffset ServerTime { get; }
        Task ConnectAsync(SynchronizationContext context, CancellationToken token, string address);
        ServerStatusModel GetCurrentStatus();
    }
}
