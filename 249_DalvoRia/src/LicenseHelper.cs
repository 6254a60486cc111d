/*
 * Fetches license information from the licensing service and caches the whole response in
 * application state under APPLICATION_LICENSING, so later requests reuse it without calling the
 * service again. The public GetLicenseManager tries a 10-second fetch and then a 5-minute one, and
 * the feature checks each read one member of its result. ReloadLicense and DemoIsExpired clear the
 * cache to force a fresh fetch. The two session getters store their per-employee answers in
 * session state, so the employee record is loaded once per session, and they send the user to the
 * login page when no EmployeeKey is present.
 */
using System;
using System.Linq;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework;
using jaltaRen.Configuration.EnterpriseServices.Client;

using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

using jaltaRen.Framework.Common.Logging;

namespace DalvoRia
{
    public class LicenseHelper
    {
        // Contact Center ActiveX Zero Footprint Client constants
        private const string C_STR_REGEDIT_HIVE_COMMON = @"Software\jaltaRen Software Inc\ZENVAFEN\Common";
        private const string C_STR_REGEDIT_KEY_FLEXREP = "FlexibleReporting";

        private const string S_REG_NOW = "Register Now!!www.vendor.example";
        private const string S_INVALID_LIC = "No Customer-License Validation Failed!";

        public const string APPLICATION_LICENSING = "licMgr";

        /// <summary>
        /// Matches the licensing service's GetLicenseInformation so the call can be started with
        /// BeginInvoke and waited on with a time limit.
        /// </summary>
        private delegate GetLicenseInformationResponse AsyncGetLicenseInformation(GetLicenseInformationRequest request);

        public static Boolean LicenseIsRegistered()
        {
            bool bStatus;
            var sCompanyName = SiteConfig.GetCompanyName().ToLower();
            // The license counts as registered unless the site's company name matches one of the
            // two placeholder strings, ignoring case; for example, a company name equal to
            // S_INVALID_LIC lowercases to the same text and gives false.
            bStatus = !((sCompanyName == S_INVALID_LIC.ToLower()) | (sCompanyName == S_REG_NOW.ToLower()));
            return bStatus;
        }

        /// <summary>
        /// Forces a fresh fetch by emptying the cache and calling GetLicenseManager, which stores a
        /// new response when it succeeds.
        /// </summary>
        public static void ReloadLicense()
        {
            Logger.Log(Level.Debug, "LicenseHelper: ReloadLicense() Called");
            // Keep a reference to the current cache, because we can't update it on
            // failure.
            var currentCache = System.Web.HttpContext.Current.Application[APPLICATION_LICENSING];
            try
            {
                // This should reload the license, and set the app cache
                System.Web.HttpContext.Current.Application[APPLICATION_LICENSING] = null;
                LicenseHelper.GetLicenseManager();
            }
            catch (Exception ex)
            {
                // Errors from the service call itself are logged inside GetLicenseManager(int) and
                // do not land here. The old response is put back only if the cache is still empty,
                // and the exception is rethrown when there was no old response to restore.
                Logger.Log(Level.Critical, "Error in ReloadLicense", ex);
                // Fallback to whatever old cache is available
                if (System.Web.HttpContext.Current.Application[APPLICATION_LICENSING] == null)
                {
                  if(currentCache != null)
                  {
                    // fallback to the original cache
                    Logger.Log(Level.Critical, "Using cached license");
                    System.Web.HttpContext.Current.Application[APPLICATION_LICENSING] = currentCache;
                  }
                  else
                    throw;
                }
            }
        }

        /// <summary>
        /// A cached response that has a License answers at once. Otherwise this waits up to 10000
        /// ms, then up to 300000 ms (5 minutes) if the first attempt gave null, and it can still
        /// return null when both attempts fail.
        /// </summary>
        public static LicenseInformation GetLicenseManager()
        {
          LicenseInformation licMan = null;

            // Default Time Out to 10 seconds
            try { licMan = LicenseHelper.GetLicenseManager(10000); }
            catch (Exception ex)
            {
                // Any exception from the first attempt is logged here, and control then falls
                // through to the second attempt.
                Logger.Log(Level.Critical, "GetLicenseManagerError - timed out after 10 seconds.", ex.ToString());
            }

            // Null means the call timed out, the service reported an error, or the response
            // carried no License.
            if (licMan == null)
            {
                // User is not logged in or we didn't receive licensing information within 10 seconds.
                // Give it 5 minutes and try again
                licMan = LicenseHelper.GetLicenseManager(300000);
            }

            return licMan;
        }

        // Use this only to sync the first HTTP request after restart of the app pool
        // to make sure we get the license.
        // Prefer to use GetLicenseManager (with no params)
        private static LicenseInformation GetLicenseManager(int TimeOutValue)
        {
            object cached_value;
            LicenseInformation licMan;
            LicensingService ls = null;
            GetLicenseInformationResponse licResponse = null;
            GetLicenseInformationRequest licRequest = new GetLicenseInformationRequest();
            licMan = null;

            // The cache holds the whole GetLicenseInformationResponse, not the LicenseInformation,
            // so its License is taken out of the cached response below.
            cached_value = System.Web.HttpContext.Current.Application[APPLICATION_LICENSING];
            if (cached_value != null)
            {
                GetLicenseInformationResponse cached_response = (GetLicenseInformationResponse)System.Web.HttpContext.Current.Application[APPLICATION_LICENSING];
                licMan = cached_response.License;
            }
            // Goes to the service when nothing is cached or when the cached response carries no
            // License.
            if (cached_value == null || licMan == null)
            {
                try
                {
                    ls = ServiceFactory.Management.CreateLicensingService();
                    licRequest.IncludeAllocationInformation = true;
                    AsyncGetLicenseInformation task = new AsyncGetLicenseInformation(ls.GetLicenseInformation);
                    IAsyncResult ar = task.BeginInvoke(licRequest, null, null);
                    // Blocks the request thread for at most TimeOutValue ms. If the call has not
                    // finished by then, EndInvoke is not called and the result is handled as a
                    // timeout.
                    ar.AsyncWaitHandle.WaitOne(TimeOutValue, false);
                    if (ar.IsCompleted)
                    {
                        licResponse = task.EndInvoke(ar);
                    }
                    else
                    {
                        licResponse = null;
                    }

                    if (licResponse != null)
                    {
                        // Throws if the response reports errors, which skips the cache write
                        // below, so a response with errors is not cached.
                        licResponse.CheckErrorsAndThrow();
                        licMan = licResponse.License;
                    }
                    else
                    {
                        // A timeout goes through the same catch, so the cache stays as it was and
                        // the method returns null.
                        throw new Exception("Web service call timed out at " + TimeOutValue);
                    }

                    // Reached only after a completed, error-free response, which then replaces the
                    // cached one for all later requests in the application.
                    System.Web.HttpContext.Current.Application[APPLICATION_LICENSING] = licResponse;
                }
                catch (Exception ex)
                {
                    // Errors are logged rather than thrown, so the caller sees a null result.
                    Logger.Log(Level.Critical, "Error loading license manager. There is a problem with the licensing service.", ex);
                }
            }
            return licMan;
        }

	    public static bool DemoIsExpired()
        {
	        bool DemoIsExpiredRet = false;
            bool dummy = GetLicenseManager().IsDemoExpired;
            // When the cached license reports the demo as expired, the cache is cleared so the
            // second read below fetches a fresh license; a renewed license would then answer
            // false. When the demo is not expired, the second read comes from the cache.
            if(dummy)
                System.Web.HttpContext.Current.Application[APPLICATION_LICENSING] = null; // Recycle the Cache
            DemoIsExpiredRet = GetLicenseManager().IsDemoExpired; 
            return DemoIsExpiredRet;
        }
	    /// <summary>
	    /// The feature checks below each read one member of the current license. They use the
	    /// cached response when one is present and otherwise fetch it with the same two timeouts as
	    /// GetLicenseManager.
	    /// </summary>
	    public static bool IsLicensedForFlexibleReporting()
        {
            bool IsLicensedForFlexibleReportingRet = false;
            IsLicensedForFlexibleReportingRet = GetLicenseManager().IsLicensedForFlexibleReporting; 
		    return IsLicensedForFlexibleReportingRet;
	    }

	    public static bool IsLicensedForChatIntegration()
	    {
            bool IsLicensedForChatIntegrationRet = false;
            IsLicensedForChatIntegrationRet = GetLicenseManager().IsLicensedForChatIntegration;
		    return IsLicensedForChatIntegrationRet;
	    }

	    public static bool IsLicensedForCustomReports()
        {
            bool IsLicensedForCustomReportsRet = false;
            IsLicensedForCustomReportsRet = GetLicenseManager().IsLicensedForCustomReports;
		    return IsLicensedForCustomReportsRet;
	    }

	    public static bool IsLicensedForSingleCustomReport(int iFKReport)
        {
            bool IsLicensedForSingleCustomReportRet = false;
            // iFKReport is passed straight to the license's per-report check.
            IsLicensedForSingleCustomReportRet = GetLicenseManager().IsLicensedForCustomReport(iFKReport); 
		    return IsLicensedForSingleCustomReportRet;
	    }

	    public static bool IsLicensed()
        {
            bool IsLicensedRet = false;
            IsLicensedRet = GetLicenseManager().IsLicensed;
		    return IsLicensedRet;
	    }

	    public static bool IsLicensedForScreenPop()
        {
            bool IsLicensedForScreenPopRet = false;
            IsLicensedForScreenPopRet = GetLicenseManager().IsLicensedForScreenPop;
		    return IsLicensedForScreenPopRet;
	    }

	    public static bool IsLicensedForVWM()
        {
            bool IsLicensedForVWMMngr = false;
            // The VWM answer comes from the license's IsLicensedForIVR flag.
            IsLicensedForVWMMngr = GetLicenseManager().IsLicensedForIVR;
		    return IsLicensedForVWMMngr;
	    }

	    public static bool IsBusinessReporterOnly()
	    {
            bool IsBusinessReporterOnlyReturn = false;
            IsBusinessReporterOnlyReturn = GetLicenseManager().IsBusinessReporterOnly;
		    return IsBusinessReporterOnlyReturn;
	    }

	    public static bool IsBusinessReporter()
	    {
            bool IsBusinessReporterReturn = false;
            IsBusinessReporterReturn = GetLicenseManager().IsBusinessReporter;
		    return IsBusinessReporterReturn;
	    }

	    public static bool IsCallAccountingOnly()
	    {
            bool IsCallAccountingOnlyReturn = false;
            IsCallAccountingOnlyReturn = GetLicenseManager().IsCallAccountingOnly;
		    return IsCallAccountingOnlyReturn;
	    }

	    public static bool IsLicensedForCallAccounting()
	    {
            bool IsLicensedForCallAccountingReturn = false;
            IsLicensedForCallAccountingReturn = GetLicenseManager().IsLicensedForCallAccounting;
		    return IsLicensedForCallAccountingReturn;
	    }

	    public static bool IsWorkgroupEdition()
        {
            bool IsWorkgroupEditionReturn = false;
            IsWorkgroupEditionReturn = GetLicenseManager().IsWorkgroupEdition;
		    return IsWorkgroupEditionReturn;
	    }


        //Checks if there is a Media Server (such as CTI ethernet 3300) that is only used in Contact Center for historical data and Business Reporter is licensed
        public static bool IsBusinessReporterOnlyAndHistoricalMediaServer()
	    {
            // Loads only the media servers whose IsHistorical property is true.
            MediaServerCollection onlyHistMediaServer = new MediaServerCollection().Where(
                                MediaServerBase.Properties.IsHistorical, true).Load();
            bool retVal = false;
            // The non-short-circuit | and & operators evaluate both license checks every time. The
            // result is true when Business Reporter or call-accounting-only is licensed and at
            // least one historical media server exists.
            if ((LicenseHelper.IsBusinessReporter() | LicenseHelper.IsCallAccountingOnly())
                & onlyHistMediaServer.Count > 0)
            {
                retVal = true;
            }
            return retVal;
	    }

 	    public static EmployeeSupervisorLicenseType GetSupervisorLicenseType(Guid employeeId)
        {
            // Loads the employee record on each call with no session caching;
            // GetSupervisorLicenseTypeFromSession is the cached form of this lookup.
            Employee emp = Employee.GetByID(employeeId);
		    EmployeeSupervisorLicenseType rlicenseType = emp.SupervisorLicense;
		    return rlicenseType;
	    }

	    public static bool HasEmployeeLicense(Guid employeeId)
	    {
		    Employee emp = Employee.GetByID(employeeId);
		    // True when the employee holds either the MCC license or the voice license.
		    bool hasEmployeeLicense = emp.HasLicenseForMCC || emp.HasLicenseForVoice;
		    return hasEmployeeLicense;
	    }

	    public static bool IsEmployeeLicensedForIntegratedClient(Guid employeeId)
	    {
		    Employee emp = Employee.GetByID(employeeId);
		    bool hasLicense = emp.HasLicenseForScreenPop;
		    return hasLicense;
	    }

	    public static bool IsSiteBasedSecurityEnabled()
	    {
		    Enterprise enterprise = Enterprise.Get();
		    bool useSiteSecurity = enterprise.UseSiteBasedSecurity;
		    return useSiteSecurity;
	    }

        public static EmployeeSupervisorLicenseType GetSupervisorLicenseTypeFromSession()
        {
            EmployeeSupervisorLicenseType licenseType = default(EmployeeSupervisorLicenseType);
            // An EmployeeKey in session is required. Without it, the login page is requested and
            // the enum's default value is returned.
            if (System.Web.HttpContext.Current.Session["EmployeeKey"] != null)
            {
                if (System.Web.HttpContext.Current.Session["SupervisorLicenseType"] != null)
                {
                    // The session value goes through Convert.ToInt32 and is then cast, so it reads
                    // both the enum stored by SetSessionSupervisorLicenseType and a plain integer.
                    licenseType = (EmployeeSupervisorLicenseType)
                        (Convert.ToInt32(System.Web.HttpContext.Current.Session["SupervisorLicenseType"]));
                }
                else
                {
                    // The first call in a session loads the employee and caches the answer, so
                    // later calls skip the lookup and keep returning that answer until the session
                    // value is replaced.
                    licenseType = Employee.GetByID(
                        (Guid)System.Web.HttpContext.Current.Session["EmployeeKey"]).SupervisorLicense;
                    SetSessionSupervisorLicenseType(licenseType);
                }
            }
            else
            {
                LoginHelper.GotoLoginPage();
            }
            return licenseType;
        }

        public static bool GetEmployeeLicenseFromSession()
        {
            // Follows the same session-cached pattern under the EmployeeLicenseType key and
            // returns false when no employee key is in session.
            bool emplLicenseType = false; 
            if (System.Web.HttpContext.Current.Session["EmployeeKey"] != null)
            {
                if (System.Web.HttpContext.Current.Session["EmployeeLicenseType"] != null)
                {
                    emplLicenseType = Convert.ToBoolean(System.Web.HttpContext.Current.Session["EmployeeLicenseType"]);
                }
                else
                {
                    // Caches the MCC-or-voice result from HasEmployeeLicense for the rest of the
                    // session.
                    emplLicenseType = LicenseHelper.HasEmployeeLicense((Guid)System.Web.HttpContext.Current.Session["EmployeeKey"]);
                    SetSessionEmployeeLicenseType(emplLicenseType);
                }
            }
            else
            {
                LoginHelper.GotoLoginPage();
            }
            return emplLicenseType;
        }
        /// <summary>
        /// Writes the session values read by the two getters above; calling these setters replaces
        /// the cached answers.
        /// </summary>
        public static void SetSessionSupervisorLicenseType(EmployeeSupervisorLicenseType licType)
        {
            System.Web.HttpContext.Current.Session["SupervisorLicenseType"] = licType;
        }

        public static void SetSessionEmployeeLicenseType(bool licType)
        {
            System.Web.HttpContext.Current.Session["EmployeeLicenseType"] = licType;
        }
    }
}
