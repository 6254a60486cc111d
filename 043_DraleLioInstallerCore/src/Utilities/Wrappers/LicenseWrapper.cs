namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    /// <summary>
    /// The installer's ILicenseWrapper: each answer is read from the license information that
    /// LicenseUtility gets from the license service.
    /// </summary>
    public class LicenseWrapper : ILicenseWrapper
    {
        public bool IsLicensedForWorkforceScheduling()
        {
            return LicenseUtility.LicenseInformation.IsLicensedForWorkforceScheduling;
        }

        public bool IsLicensedForIVR()
        {
            return LicenseUtility.LicenseInformation.IsLicensedForIVR;
        }

        public bool IsLicensedForHighAvailability()
        {
            return LicenseUtility.LicenseInformation.IsLicensedForHighAvailability;
        }

        public string GetSiteKey()
        {
            return LicenseUtility.LicenseInformation.SiteKey;
        }
    }
}
