
/*
 * Adds an address, a domain and an FQDN string to ModelBase's Id and Name.
 */
namespace Elderix.RenvoVik.Models
{
    public class ServerModel : ModelBase
    {
        public string IpAddressOrDnsName { get; set; }
        public string Domain { get; set; }
        public string FQDN { get; set; }
    }
}
