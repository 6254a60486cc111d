namespace jaltaRen.CustomControls.CommonLogin.LoginHelpers
{
    using System.Globalization;

    /// <summary>
    /// Class containing reusable code for login related scenarios.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Returns the user's culture, using "en-US" if one is not found.
        /// </summary>
        /// <returns>Returns the CultureInfo object.</returns>
        public static CultureInfo GetUserCulture()
        {
            // Used when the last login culture is null or empty.
            var loginCulture = "en-US";

            if (!string.IsNullOrEmpty(BAL.Settings.Client.LastLoginCulture))
            {
                loginCulture = BAL.Settings.Client.LastLoginCulture;
            }

            // A stored name the framework does not recognise throws CultureNotFoundException here
            // instead of falling back to en-US.
            return new CultureInfo(loginCulture);
        }

        /// <summary>
        /// Gets the software version from the registry.
        /// </summary>
        /// <returns>String value of the product version.</returns>
        public static string GetSoftwareVersion()
        {
            // The Common key's ProductVersion; "8.0" where it was never written.
            string version = BAL.Settings.Common.ProductVersion;
            return string.IsNullOrEmpty(version) ? "8.0" : version;
        }
    }
}
