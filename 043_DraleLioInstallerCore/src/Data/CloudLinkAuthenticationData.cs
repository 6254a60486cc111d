namespace DraleLio.Installer.Core.Data
{
    /// <summary>
    /// The CloudLink authentication page's listening ports, one for each client application; the
    /// workflow carries it only when authentication is CloudLink, and
    /// UpdateCloudLinkListeningPortsTask writes the ports to the registry.
    /// Written from its callers: the class was in no file.
    /// </summary>
    public class CloudLinkAuthenticationData : BaseData
    {
        public int CloudLinkPortYSE { get; set; }
        public int CloudLinkPortCCC { get; set; }
        public int CloudLinkPortFLEX { get; set; }
        public int CloudLinkPortWFS { get; set; }
        public int CloudLinkPortInspectors { get; set; }
        public int CloudLinkPortForecasting { get; set; }
    }
}
