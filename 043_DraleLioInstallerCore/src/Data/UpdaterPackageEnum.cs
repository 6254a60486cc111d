using System;

namespace DraleLio.Installer.Core.Data
{
    /// <summary>
    /// Enum contains all UpdaterPackages available
    /// </summary>
    public enum UpdaterPackageEnum
    {
        /// <summary>
        /// Designates the ClientComponentPack.
        /// </summary>
        ClientComponentPack,

        /// <summary>
        /// Designates the RemoteServerPack.
        /// </summary>
        RemoteServerPack,

        /// <summary>
        /// Designates the AppStart.
        /// </summary>
        AppStart,

        /// <summary>
        /// Designates the ZenvafenWebStub.
        /// </summary>
        ZenvafenWebStub,

        /// <summary>
        /// Designates the CcsClient.
        /// </summary>
        CcsClient,

        /// <summary>
        /// Designates the ClientRole.
        /// </summary>
        ClientRole,

        /// <summary>
        /// Designates the Collector.
        /// </summary>
        Collector,

        /// <summary>
        /// Designates the ContactCenterClient.
        /// </summary>
        ContactCenterClient,

        /// <summary>
        /// Designates the CCCPlugins.
        /// </summary>
        CCCPlugins,

        /// <summary>
        /// Designates the EmployeePortalStub.
        /// </summary>
        EmployeePortalStub,

        /// <summary>
        /// Designates the FlexibleReporting.
        /// </summary>
        FlexibleReporting,

        /// <summary>
        /// Designates the Ignite.
        /// </summary>
        Ignite,

        /// <summary>
        /// Designates the IvrMusic.
        /// </summary>
        IvrMusic,

        /// <summary>
        /// Designates the MbgConnector.
        /// </summary>
        MbgConnector,

        /// <summary>
        /// Designates the MiAudioEmulationServer.
        /// </summary>
        MiAudioEmulationServer,

        /// <summary>
        /// Designates the MiTAIProxyServer.
        /// </summary>
        MiTAIProxyServer,

        /// <summary>
        /// Designates the RoutingInboundService.
        /// </summary>
        RoutingInboundService,

        /// <summary>
        /// Designates the RoutingMediaService.
        /// </summary>
        RoutingMediaService,

        /// <summary>
        /// Designates the RoutingOutboundService.
        /// </summary>
        RoutingOutboundService,

        /// <summary>
        /// Designates the RoutingUPiQService.
        /// </summary>
        RoutingUPiQService,
        
        /// <summary>
        /// Designates the RoutingHPiQService.
        /// </summary>
        RoutingHPiQService,

        /// <summary>
        /// Designates the SalesForce.
        /// </summary>
        SalesForce,

        /// <summary>
        /// Designates the ServerMonitoring.Agent.
        /// </summary>
        ServerMonitoringAgent,

        /// <summary>
        /// Designates the SipBroadcaster.
        /// </summary>
        SipBroadcaster,

        /// <summary>
        /// Designates the StorageService.
        /// </summary>
        StorageService,

        /// <summary>
        /// Designates the UCMAProxyService.
        /// </summary>
        UCMAProxyService,

        /// <summary>
        /// Designates the UpdaterService.
        /// </summary>
        UpdaterService,

        /// <summary>
        /// Designates the Wallboarder.
        /// </summary>
        Wallboarder,

        /// <summary>
        /// Designates the YSE.
        /// </summary>
        YSE,

        /// <summary>
        /// Designates the PreReqs.
        /// </summary>
        PreReqs,

        /// <summary>
        /// Designates the DraleLioSetup.
        /// </summary>
        DraleLioSetup,

        /// <summary>
        /// Designates the RemoteZENVAFENWeb.
        /// </summary>
        RemoteZENVAFENWeb,

        /// <summary>
        /// Designates an unknown value.
        /// </summary>
        Unknown,
    }
}
