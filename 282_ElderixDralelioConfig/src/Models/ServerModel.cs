/*
 * Data holder for a server's address, domain, fully qualified name, application type and
 * concurrent update download limit.
 */
using jaltaRen.Configuration.BusinessObjects;

namespace Elderix.DralelioConfig.Models
{
    public class ServerModel : ModelBase
    {
        public string IpAddressOrDnsName { get; set; }
        public string Domain { get; set; }
        public string FQDN { get; set; }
        public AppType ServerType { get; set; }
        public string MitaiBindingIP { get; set; }
        public int MaxAllowedConcurrentUpdateDownloaders { get; set; }
    }
}
