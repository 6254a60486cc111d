using System;
using System.Configuration;
using System.Web;

namespace DalvoRia
{
    /// <summary>
    /// The site's settings, under the names its pages call: the connection string and default language
    /// from the server's registry settings, the company name from the licence, the rest from appSettings.
    /// </summary>
    public class SiteConfig
    {
        public const string S_SHOW_STACK_TRACE_IN_BROWSER = "ShowStackTraceInBrowser";

        public static string getConnectionString()
        {
            return jaltaRen.BAL.Settings.Server.ConnectionString;
        }

        public static string getDefaultLanguageCode()
        {
            try
            {
                int languageID = new jaltaRen.Server.Registry.V46110ZENVAFENCommon().DefaultLanguage;
                return jaltaRen.Lookup.Utility.getLanguageCodeForID((jaltaRen.Lookup.Languages)languageID);
            }
            catch (Exception)
            {
                return jaltaRen.Lookup.Utility.getLanguageCodeForID(jaltaRen.Lookup.Languages.English_UnitedStates);
            }
        }

        public static string GetCompanyName()
        {
            return LicenseHelper.GetLicenseManager().CompanyName;
        }

        public static bool ShowStackTraceInBrowser()
        {
            return Convert.ToBoolean(HttpContext.Current.Application[S_SHOW_STACK_TRACE_IN_BROWSER] ?? ConfigurationManager.AppSettings[S_SHOW_STACK_TRACE_IN_BROWSER]);
        }

        public static Guid GetEnterpriseCountryFromRegistry()
        {
            Guid country;
            Guid.TryParse(jaltaRen.BAL.Settings.Server.Country, out country);
            return country;
        }

        public static Version getMinimumRequiredRuntime()
        {
            return new Version(ConfigurationManager.AppSettings["MinimumRequiredRuntime"]);
        }

        public static bool DebugSmartClientObjects()
        {
            return string.Equals(ConfigurationManager.AppSettings["DebugSmartClientObjects"], "true", StringComparison.OrdinalIgnoreCase);
        }
    }
}
