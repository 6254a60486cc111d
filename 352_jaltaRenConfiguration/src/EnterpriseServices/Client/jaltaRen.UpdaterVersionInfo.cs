namespace jaltaRen.Configuration.EnterpriseServices.Client {
    using jaltaRen.BAL.Settings;
    using jaltaRen.Common;
    using System;

    /// <summary>
    /// The structure storing updater version and Enterprise Server IP.
    /// </summary>
    [Serializable]
    public class UpdaterVersionInfo {

        /// <summary>
        /// The product version of the updater.
        /// </summary>
        public string ProductVersion { get; set; }

        /// <summary>
        /// The file version of the updater.
        /// </summary>
        public string BuildVersion { get; set; }

        /// <summary>
        /// The service pack level of the updater.
        /// </summary>
        public string ServicePackLevel { get; set; }

        /// <summary>
        /// The type of server authentication per the updater's EnterpriseServices.Client.config.
        /// </summary>
        public AuthenticationType AuthenticationType { get; set; }

        /// <summary>
        /// The IP address for the Enterprise Server.
        /// </summary>
        public string EnterpriseServerIp { get; set; }

        /// <summary>
        /// Flag determining if SSL is enabled or not.
        /// </summary>
        public bool SSL { get; set; }

        /// <summary>
        /// YSE Artichoke - Port to listen for connections.
        /// </summary>
        public int CloudLinkGatewayListeningPortYSE { get; set; }

        /// <summary>
        /// CCC Artichoke - Port to listen for connections.
        /// </summary>
        public int CloudLinkGatewayListeningPortCCC { get; set; }

        /// <summary>
        /// Flex Insights Artichoke - Port to listen for connections.
        /// </summary>
        public int CloudLinkGatewayListeningPortFLEX { get; set; }

        /// <summary>
        /// Workforce Scheduling Artichoke - Port to listen for connections.
        /// </summary>
        public int CloudLinkGatewayListeningPortWFS { get; set; }

        /// <summary>
        /// Inspectors Artichoke - Port to listen for connections.
        /// </summary>
        public int CloudLinkGatewayListeningPortInspectors { get; set; }

        /// <summary>
        /// Flex Forecasting Artichoke - Port to listen for connections.
        /// </summary>
        public int CloudLinkGatewayListeningPortForecasting { get; set; }

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public UpdaterVersionInfo() {
            // These defaults stand in until the real updater values are filled in;
            // EnterpriseServerIp empty means no server is known yet.
            ProductVersion = "0.0.0.0";
            BuildVersion = "0.0.0.0";
            ServicePackLevel = "0";
            // Database authentication and SSL off are the starting assumptions until the updater's
            // config replaces them.
            AuthenticationType = AuthenticationType.DraleLio;
            EnterpriseServerIp = string.Empty;
            SSL = false;
            // Every gateway port starts from the shared default in Common, so an instance built
            // without data still carries usable ports.
            CloudLinkGatewayListeningPortYSE = Common.CloudLinkGatewayListeningPortYSE;
            CloudLinkGatewayListeningPortCCC = Common.CloudLinkGatewayListeningPortCCC;
            CloudLinkGatewayListeningPortFLEX = Common.CloudLinkGatewayListeningPortFLEX;
            CloudLinkGatewayListeningPortWFS = Common.CloudLinkGatewayListeningPortWFS;
            CloudLinkGatewayListeningPortInspectors = Common.CloudLinkGatewayListeningPortInspectors;
            CloudLinkGatewayListeningPortForecasting = Common.CloudLinkGatewayListeningPortForecasting;
        }
    }
}
