/*
 * Plain holder for the record distributor, site configuration and licence, handed to each Listener
 * through its Context property.
 */
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

namespace jaltaRen.Validation.HealthCheckValidator.Engine
{
    public class Context
    {
        public RecordDistributor Distributor;
        public DSYourSite YourSiteConfig;
        public LicenseInformation License;
    }
}
