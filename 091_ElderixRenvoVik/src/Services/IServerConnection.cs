using Elderix.RenvoVik.Models;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// The web API's connection to the server: readiness, live link state, server clock and status.
    /// </summary>
    public interface IServerConnection
    {
        /// <summary>
        /// True when a call to <see cref="ConnectAsync"/> succeeds.
        /// </summary>
        /// <remarks>
        /// Everything is initialized and request/response traffic is exclusively routed through the webservice api.
        /// This does not guarantee subscription management is connected.  Check <see cref="IsRealtimeConnected"/>
        /// </remarks>
        bool IsReady { get; }

        /// <summary>
        /// True when the subscription management connection has been established with SignalR.
        /// </summary>
        bool IsRealtimeConnected { get; }

        /// <summary>
        /// The server's uptime
        /// </summary>
        TimeSpan ServerUpTime { get; }

        /// <summary>
        /// The server's current time
        /// </summary>
        DateTimeOffset ServerTime { get; }

        /// <summary>
        /// Connects to the server and prepares the MCC Server connection for use.
        /// </summary>
        /// <remarks>
        /// Errors are indicated by exceptions.
        /// OperationCanceledException is raised when the token is cancelled.
        /// </remarks>
        /// <param name="context">The synchronization context to use to marshal raised events.  Set to null to raise events on the thread pool.</param>
        /// <param name="token">A cancellation token for early completion.</param>
        /// <param name="address">The server host address</param>
        Task ConnectAsync(SynchronizationContext context, CancellationToken token, string address);


        /// <summary>
        /// Get the last status responded by the server.  Otherwise, this provides initial values.
        /// </summary>
        /// <returns>The current server status.</returns>
        ServerStatusModel GetCurrentStatus();

        /// <summary>
        /// Gets the current server version
        /// </summary>
        /// <returns>The version of the server.</returns>
        ServerVersionModel GetCurrentVersion();
    }
}
