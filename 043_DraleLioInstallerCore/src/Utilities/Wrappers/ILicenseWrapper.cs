namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    /// <summary>
    /// Interface for wrapping access to the License business object.
    /// Allows isolation of dependency and easier testing.
    /// </summary>
    public interface ILicenseWrapper
    {
        /// <summary>
        /// Reports whether the license covers workforce scheduling.
        /// </summary>
        bool IsLicensedForWorkforceScheduling();
        /// <summary>
        /// Reports whether the license covers IVR.
        /// </summary>
        bool IsLicensedForIVR();
        /// <summary>
        /// Reports whether the license covers high availability.
        /// </summary>
        bool IsLicensedForHighAvailability();
        /// <summary>
        /// Returns the site key held by the license.
        /// </summary>
        string GetSiteKey();
    }
}
