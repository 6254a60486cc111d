using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.Validation.HealthCheckValidator.Engine
{
    /// <summary>
    /// The configuration of the summarize run that the health check follows: the site data and
    /// licence that the data analysis has loaded (Global), loaded from the enterprise services if
    /// it has none yet.
    /// </summary>
    public class SummarizeConfigLoader : ConfigLoader
    {
        public override DSYourSite LoadConfig()
        {
            Global.LoadYourSiteData();
            ReportEnterpriseNameFromGlobalConfiguration();
            return Global.YoursiteDS;
        }

        public override LicenseInformation LoadLicense()
        {
            return Global.License;
        }
    }
}
