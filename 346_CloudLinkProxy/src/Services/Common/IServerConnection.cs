/*
 * Exposes the server's overall state as settable flags for authentication, connection and
 * readiness of each backend, plus async connect, disconnect and restart calls. ConnectAsync takes
 * a SynchronizationContext and a CancellationToken. GetCurrentStatus packs the state into a
 * ServerStatusModel, and GetLocalServices lists the IService instances.
 */
using CloudLinkProxy.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;

namespace CloudLinkProxy.Services.Common
{
    public interface IServerConnection
    {
        /// <summary>
        /// IsReady is the only flag here without a setter.
        /// </summary>
        bool IsReady { get; }
        bool IsDralelioAuthenticated { get; set; }
        bool IsDralelioConfigConnected { get; set; }
        bool IsRenvoVikConnected { get; set; }
        bool IsDralelioRouterReady { get; set; }
        bool IsCloudlinkConfigured { get; set; }
        bool IsCloudlinkAuthenticated { get; set; }
        bool IsCloudlinkConnected { get; set; }
        bool IsCloudlinkAuthentication { get; set; }
        bool IsMultimediaFeaturesEnabled { get; set; }
        string CloudlinkAccount { get; set; }
        TimeSpan ServerUpTime { get; }
        DateTimeOffset ServerTime { get; }        

        Task ConnectAsync(SynchronizationContext context, CancellationToken token);

        Task Disconnect();

        Task Restart();

        ServerStatusModel GetCurrentStatus();

        List<IService> GetLocalServices();
    }
}
