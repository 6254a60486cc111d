
/*
 * Holds integrated softphone gateway and issuer settings, all as strings, including the port.
 */
namespace Elderix.RenvoVik.Models
{
    public class IntegratedSoftphoneModel
    {
        public string GatewayMediaServerType { get; set; }

        public string GatewayMediaServerDomain { get; set; }

        public string GatewayMediaServerPort { get; set; }

        public string GatewayMediaServerConsumerId { get; set; }

        public string GatewayMediaServerSharedSecret { get; set; }

        public string IntegratedSoftphonePassword { get; set; }

        public string JwtIssuer { get; set; }
    }
}
