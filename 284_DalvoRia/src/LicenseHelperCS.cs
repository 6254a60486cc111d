/*
 * Fetches the product license from the licensing service and keeps the whole response in
 * application state under licMgr, so later queries are answered from that cached copy until
 * something clears it. The per-feature checks go through the parameterless GetLicenseManager,
 * which tries a short wait and then a long one. ReloadLicense and DemoIsExpired clear the slot to
 * force a new fetch. A second group loads an Employee by key to read per-employee license flags,
 * and the session variants cache those answers in session state, calling GotoLoginPage when no
 * employee key is in session.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.UserPreferences.Business;
using jaltaRen.Framework.Common.Logging;

/// <summary>
/// Summary description for LicenseHelperCS
/// </summary>
public class LicenseHelperCS
{
    private const String S_REG_NOW = @"Register Now!!www.product.example";
    private const String S_INVALID_LIC = "No Customer-License Validation Failed!";

    /// <summary>
    /// Lets GetLicenseInformation run through BeginInvoke so the caller can stop waiting after a
    /// set number of milliseconds.
    /// </summary>
    private delegate GetLicenseInformationResponse AsyncGetLicenseInformation(GetLicenseInformationRequest request);

    public const string APPLICATION_LICENSING = "licMgr";

    /// <summary>
    /// Forces a fresh fetch by clearing the cached response before calling GetLicenseManager. If
    /// the fetch fails and nothing was cached again, the response held before the call is put back;
    /// only when there was none does the exception reach the caller.
    /// </summary>
    public static void ReloadLicense()
    {
        Logger.Log(Level.Event, "Reloading license");
        object cachedResponse = HttpContext.Current.Application[APPLICATION_LICENSING];
        try
        {
            HttpContext.Current.Application[APPLICATION_LICENSING] = null;
            GetLicenseManager();
        }
        catch (Exception ex)
        {

            Logger.Log(Level.Error, "Error in ReloadLicense", ex);
            if (HttpContext.Current.Application[APPLICATION_LICENSING] == null)
            {
                if (cachedResponse != null)
                {
                    Logger.Log(Level.Error, "Using previously cached license");
                    HttpContext.Current.Application[APPLICATION_LICENSING] = cachedResponse;

                }
                else
                {
                    throw;
                }
            }
        }
    }

    /// <summary>
    /// Tries the service with a 10000 ms wait; a timeout or any other failure there is logged and
    /// swallowed. A second try then waits up to 300000 ms (five minutes) and lets its exceptions
    /// propagate. When the cache is already filled, the first call returns the cached license and
    /// the second runs only if that license is null.
    /// </summary>
    public static LicenseInformation GetLicenseManager()
    {
        LicenseInformation vLic = null;
        try
        {
            vLic = GetLicenseManager(10000);
        }
        catch (Exception ex)
        {
            Logger.Log(Level.Error, string.Format("GetLicenseManagerError - timed out after 10 seconds. Error is: {0}",ex.ToString()));
        }

        if (vLic == null)
        {
            vLic = GetLicenseManager(300000);
        }

        return vLic;
    }

    /// <summary>
    /// timeOutValue is in milliseconds. With the licMgr slot empty, the request asks for allocation
    /// information and runs asynchronously; if it has not finished in time, that is reported as an
    /// exception. A completed response is checked for errors, and only then is the whole response,
    /// not just its License, cached. With the slot filled, no service call is made.
    /// </summary>
    public static LicenseInformation GetLicenseManager(int timeOutValue)
    {
        LicensingService vLM = null;
        GetLicenseInformationRequest vRequest = new GetLicenseInformationRequest();
        GetLicenseInformationResponse vResult = null;
        LicenseInformation vLic = null;

        if (HttpContext.Current.Application[APPLICATION_LICENSING] == null)
        {
            try
            {
                vLM = ServiceFactory.Management.CreateLicensingService();

                vRequest.IncludeAllocationInformation = true;
                AsyncGetLicenseInformation invoker;

                invoker = new AsyncGetLicenseInformation(vLM.GetLicenseInformation);
                IAsyncResult ias;
                ias = invoker.BeginInvoke(vRequest, null, null);
                ias.AsyncWaitHandle.WaitOne(timeOutValue, false);

                if (ias.IsCompleted)
                {
                    // EndInvoke rethrows any exception raised inside GetLicenseInformation, so
                    // service failures land in the catch below.
                    vResult = invoker.EndInvoke(ias);
                }
                else
                {
                    vResult = null;
                }


                if (vResult != null)
                {
                    vResult.CheckErrorsAndThrow();
                    vLic = vResult.License;
                }
                else //error getting license info
                {
                    throw new Exception("Error retrieving license information.  Make sure that the Config Service is running. The call to licensing service timed out at " + timeOutValue.ToString());
                }

                //cache the license response
                HttpContext.Current.Application[APPLICATION_LICENSING] = vResult;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error loading license manager. There is a problem with the licensing service.  Make sure the Config Service is running.", ex);
                throw;
            }
        }
        else
        {
            vResult = (GetLicenseInformationResponse)HttpContext.Current.Application[APPLICATION_LICENSING];

            vLic = vResult.License;

            Logger.Log(Level.Debug, "Returning previously cached copy of license.");
        }

        return vLic;
    }

    /// <summary>
    /// A cached license saying the demo has expired is dropped, so the second call asks the service
    /// again. A license reporting not expired is served from cache both times.
    /// </summary>
    public static bool DemoIsExpired()
    {
        bool retVal = GetLicenseManager().IsDemoExpired;
        if (retVal)
        {
            HttpContext.Current.Application[APPLICATION_LICENSING] = null;
        }
        return GetLicenseManager().IsDemoExpired;
    }

    public static bool IsLicensedForFlexibleReporting()
    {
        return GetLicenseManager().IsLicensedForFlexibleReporting;
    }

    public static bool IsLicensedForChatIntegration()
    {
        return GetLicenseManager().IsLicensedForChatIntegration;
    }

    public static bool IsLicensedForCustomReports()
    {
        return GetLicenseManager().IsLicensedForCustomReports;
    }

    public static bool IsLicensedForSingleCustomReport(int iFKReport)
    {
        return GetLicenseManager().IsLicensedForCustomReport(iFKReport);
    }

    public static bool IsLicensed()
    {
        return GetLicenseManager().IsLicensed;
    }

    public static bool IsLicensedForScreenPop()
    {
        return GetLicenseManager().IsLicensedForScreenPop;
    }

    /// <summary>
    /// Reports the license's IVR flag.
    /// </summary>
    public static bool IsLicensedForVWM()
    {
        return GetLicenseManager().IsLicensedForIVR;
    }

    // Gets the supervisor license type for the employee with key employeeId
    public static EmployeeSupervisorLicenseType GetSupervisorLicenseType(Guid employeeId)
    {
        // Load the employee useing he emloyeeId key passed in
        Employee emp = Employee.GetByID(employeeId);

        // Return the supervisor license type enumeration
        return emp.SupervisorLicense;
    }

    // Gets whether the employee with key employeeId has an MCC or voice license
    public static bool HasEmployeeLicense(Guid employeeId)
    {
        // Load the employee useing he emloyeeId key passed in
        Employee emp = Employee.GetByID(employeeId);

        // True when the employee holds either an MCC or a voice license.
        return (emp.HasLicenseForMCC || emp.HasLicenseForVoice);
    }

    // Gets the status of Headset (or licensed for ScreenPop) n Employee screen for a given employee.
    public static bool IsEmployeeLicensedForIntegratedClient(Guid employeeId)
    {
        // Load the employee useing he emloyeeId key passed in
        Employee emp = Employee.GetByID(employeeId);

        return emp.HasLicenseForScreenPop;
    }

    public static bool IsEmployeeLicensedForWFS(Guid employeeId)
    {
        Employee emp = Employee.GetByID(employeeId);

        return emp.IsScheduled;
    }

    /// <summary>
    /// Returns the license type cached in session when present; otherwise it loads the employee by
    /// the session's EmployeeKey and caches the result in session. Without an employee key it calls
    /// GotoLoginPage, and licType keeps its None default.
    /// </summary>
    public static EmployeeSupervisorLicenseType GetSupervisorLicenseTypeFromSession()
    {
        EmployeeSupervisorLicenseType licType = EmployeeSupervisorLicenseType.None;

        if (HttpContext.Current.Session["EmployeeKey"] != null)
        {
            if (HttpContext.Current.Session["SupervisorLicenseType"] != null)
            {
                licType = (EmployeeSupervisorLicenseType)HttpContext.Current.Session["SupervisorLicenseType"];
            }
            else
            {
                // get the supervisor license type
                licType = GetSupervisorLicenseType((Guid)HttpContext.Current.Session["EmployeeKey"]);
                // cache it
                SetSessionSupervisorLicenseType(licType);
            }
        }
        else
        {
            // redirect to the login page because we dont have the info that we need to continue
            DalvoRia.LoginHelperCS.GotoLoginPage();
        }

        return licType;
    }

    /// <summary>
    /// Same session caching pattern as the supervisor lookup, using the EmployeeLicenseType slot.
    /// With no employee key it calls GotoLoginPage and the false default remains.
    /// </summary>
    public static bool GetEmployeeLicenseFromSession()
    {
        bool hasEmployeeLicense = false;

        if (HttpContext.Current.Session["EmployeeKey"] != null)
        {
            if (HttpContext.Current.Session["EmployeeLicenseType"] != null)
            {
                hasEmployeeLicense = (bool)HttpContext.Current.Session["EmployeeLicenseType"];
            }
            else
            {
                // get the employee license type
                hasEmployeeLicense = HasEmployeeLicense((Guid)HttpContext.Current.Session["EmployeeKey"]);
                // cache it
                SetSessionEmployeeLicenseType(hasEmployeeLicense);
            }
        }
        else
        {
            // redirect to the login page because we dont have the info that we need to continue
            DalvoRia.LoginHelperCS.GotoLoginPage();
        }

        return hasEmployeeLicense;
    }

    /// <summary>
    /// Writes the session slot that GetSupervisorLicenseTypeFromSession reads before it falls back
    /// to a database load.
    /// </summary>
    public static void SetSessionSupervisorLicenseType(EmployeeSupervisorLicenseType licType)
    {
        HttpContext.Current.Session["SupervisorLicenseType"] = licType;
    }

    public static void SetSessionEmployeeLicenseType(bool licType)
    {
        HttpContext.Current.Session["EmployeeLicenseType"] = licType;
    }
}
