/*
 * Abstract base for loaders that supply site configuration and licence data. Subclasses implement
 * LoadConfig and LoadLicense and raise the two status events through the protected Invoke helpers.
 * ReportEnterpriseNameFromGlobalConfiguration reads the shared Global.YoursiteDS, so it reports
 * something only after that data set has been filled.
 */
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.Validation.HealthCheckValidator.Engine
{
    public abstract class ConfigLoader
    {
        public abstract Configuration.EnterpriseServices.Configuration.Types.DSYourSite LoadConfig();
        public abstract Configuration.EnterpriseServices.Management.Types.LicenseInformation LoadLicense();

        public delegate void OnStatusUpdateDelegate(string message);

        public event OnStatusUpdateDelegate OnKnowPackageEnterpriseName;
        protected void InvokeOnKnowPackageEnterpriseName(string enterpriseName)
        {
            // The null check skips the call when no handler is subscribed.
            if (OnKnowPackageEnterpriseName != null)
                OnKnowPackageEnterpriseName(enterpriseName);
        }

        public event OnStatusUpdateDelegate OnStatusUpdate;
        protected void InvokeOnStatusUpdate(string message)
        {
            if (OnStatusUpdate != null)
                OnStatusUpdate(message);
        }

        protected void ReportEnterpriseNameFromGlobalConfiguration()
        {
            foreach (Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_EnterpriseRow ent in Global.YoursiteDS.tblEnterpriseConfig_Enterprise)
            {
                InvokeOnStatusUpdate("Configuration for \"" + ent.Name + "\" successfully loaded.  Loading records...");
                InvokeOnKnowPackageEnterpriseName(ent.Name);

                // Only the first enterprise row is reported. With no rows, neither event is
                // raised.
                return;
            }
        }
    }
}
