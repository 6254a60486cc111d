using System;
using System.Web;
using System.Web.Security;
using System.Diagnostics;
using System.Configuration;


#region Using Directives
using jaltaRen.Server.Registry;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Client;
#endregion

namespace DalvoRia
{
	/// <summary>
	/// Reads settings from app config, application state, the registry and the license; callers get
	/// a value even when some lookups fail.
	/// </summary>
	public class SiteConfigCS
	{
        private const string S_COMPANY_NAME = "CompanyName";
        private const string S_DEFAULT_LANGUAGE = "DefaultLanguageID";
        private const string S_ENABLE_COOKIE_BASED_LOGIN = "EnableCookieBasedLogin";
		private const string S_IS_BROWSER_CHECK_ENFORCED = "IsBrowserCheckEnforced";
		public const string S_SHOW_STACK_TRACE_IN_BROWSER = "ShowStackTraceInBrowser";
				
		private const string S_MAIL_REGISTER_NOW_TO = "MailRegisterNowRequestTo";
		private const string S_DEFAULT_REGISTER_NOW_TO = "registernow@vendor.example";
			
		private const string S_WARRANTY_EXPIRED_WANRING_DAYS = "WarranyExpiredWarningDays";
		private const string S_MINIMUM_REQUIRED_CLIENT = "MinimumRequiredClient";
		private const string S_MINIMUM_REQUIRED_CRITICAL = "MinimumRequiredCritical";
		
		private const string S_MINIMUM_REQUIRED_MDAC = "MinimumRequiredMDAC";
		private const string S_MINIMUM_REQUIRED_IE = "MinimumRequiredIE";
		private const string S_MINIMUM_REQUIRED_RUNTIME = "MinimumRequiredRuntime";
		private const string S_LOG_NOTIFY_REAL_TIME_EVENT = "LogNofityRealTimeEvent";
		private const string S_DEFAULT_COUNTRY_ID = "DefaultCountryID";
        private const string S_LICENSE_VIOLATION_DAYS = "LicenseViolationDays";
        private const string S_LOCALSERVEROVERRIDEADDRESS = "LocalServerOverrideAddress";

        public static string GetServerAddressForProxyCalls()
        {
            // Used unless the LocalServerOverrideAddress app setting holds a non-empty value,
            // which then replaces it unchanged.
            string serverAddress = "http://127.0.0.1/ZENVAFENWeb"; //this is the local server loopback address
            string overrideAddress = System.Configuration.ConfigurationManager.AppSettings[S_LOCALSERVEROVERRIDEADDRESS];
            if (!String.IsNullOrEmpty(overrideAddress) && overrideAddress.Length > 0)
            {
                serverAddress = overrideAddress;
            }
            return serverAddress;
        }

		public static void SetShowStackTraceInBrowser ( bool bOn )
		{
			// Locking keeps concurrent requests from interleaving writes to the shared application
			// state.
			HttpContext.Current.Application.Lock();
			HttpContext.Current.Application[ S_SHOW_STACK_TRACE_IN_BROWSER ] = bOn;
			HttpContext.Current.Application.UnLock();
		}
        	
		public static string GetDefaultLanguageCode()
		{
			try
			{
                // On any failure, for example a missing setting or an ID with no matching
                // language, the error goes to the event log and English is used.
                int languageID = new jaltaRen.Server.Registry.V46110ZENVAFENCommon().DefaultLanguage;
				return  jaltaRen.Lookup.Utility.getLanguageCodeForID( (jaltaRen.Lookup.Languages)languageID );				
			}
			catch ( Exception ex )
			{
				UtilityCS.WriteErrorToNTEventLog ( ex.Message, ex.StackTrace, EventLogEntryType.Error );
				return jaltaRen.Lookup.Utility.getLanguageCodeForID( jaltaRen.Lookup.Languages.English_UnitedStates );
			}
		}

        /// <summary>
        /// Loop up the key
        /// </summary>
        /// <returns>bool indicating whether site cookie based login is enabled</returns>
        public static bool IsSiteCookieLoginEnabled()
        {
            try
            {
                // A missing key makes ToLower throw, so an absent setting lands in the catch and
                // enables cookie login; any value other than "true" in any case disables it.
                return ConfigurationManager.AppSettings[S_ENABLE_COOKIE_BASED_LOGIN].ToLower() == "true";                
            }
            catch (Exception ex)
            {
                UtilityCS.WriteErrorToNTEventLog(ex.Message, ex.StackTrace, EventLogEntryType.Error);
                return true;
            }
        }

        /// <summary>
        /// Returns the current server version
        /// </summary>
        /// <returns></returns>
        public static Version GetCurrentServerVersion()
        {
            // Throws if ProductVersion is not a parsable version string.
            return new Version( jaltaRen.BAL.Settings.Common.ProductVersion );
        }

        /// <summary>
        /// Gets the connection string in an isolated way
        /// We might need to know the connection string before the providers are up, so thats why
        /// this one is separate from the routine in the LiveCache
        /// </summary>
        /// <returns></returns>
        public static string GetConnectionStringFromRegistry()
        {
            return jaltaRen.BAL.Settings.Server.ConnectionString;
        }

        /// <summary>
        /// Gets the company name
        /// </summary>
        /// <returns>Company name</returns>
        public static string GetCompanyNameFromApplicationObject()
        {
            // Throws if LoadCompanyName has not run first, because the missing entry is null
            // before ToString.
            return HttpContext.Current.Application[S_COMPANY_NAME].ToString();
        }

        /// <summary>
        /// Loads the company name into the application state
        /// </summary>
        public static void LoadCompanyName()
        {
            // Application.Add on an existing key sets the value rather than failing, so calling
            // this again refreshes the stored name.
            HttpContext.Current.Application.Add(S_COMPANY_NAME, GetCompanyName());
        }

        /// <summary>
        /// Gets the company name from the license
        /// </summary>
        /// <returns>Company Name</returns>
        public static string GetCompanyName()
        {
            return LicenseHelperCS.GetLicenseManager().CompanyName;
        }
	}
}
