using System;
using System.Data;
using System.Web;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;

namespace DalvoRia
{
	/// <summary>
	/// Static helpers that fetch the product licence from the licensing service, keep it in
	/// application state under APPLICATION_LICENSING, and answer licence questions for the site and
	/// for the employee in the session.
	/// </summary>
	public class LicenseHelperCS
	{
		private const string C_STR_REGEDIT_HIVE_COMMON = "Software\\jaltaRen Software Inc\\ZENVAFEN\\Common";
		private const string C_STR_REGEDIT_KEY_FLEXREP = "FlexibleReporting";

		private const string S_REG_NOW = "Register Now!!www.zalraren.com";
		private const string S_INVALID_LIC = "No Customer-License Validation Failed!";
		public const String APPLICATION_LICENSING = "licMgr";

		/// <summary>
		/// The site counts as registered unless the company name matches one of the two placeholder
		/// strings, compared without regard to case. Any other name, even an empty one, counts as
		/// registered.
		/// </summary>
		public static bool LicenseIsRegistered()
		{
			string s = SiteConfigCS.GetCompanyName().ToLower();
			return !(s == S_INVALID_LIC.ToLower() || s == S_REG_NOW.ToLower());
		}

		/// <summary>
		/// Forces a fresh fetch by clearing the cached entry first. If the fetch throws and nothing
		/// new was cached, the previous entry is put back so the site keeps working. The exception
		/// is rethrown only when there was no earlier entry to fall back on.
		/// </summary>
		public static void ReloadLicense() 
		{
			Logger.Log(Level.verbose,"Reloading license");
			Object old;
			old = HttpContext.Current.Application[APPLICATION_LICENSING];

			try 
			{
				HttpContext.Current.Application[APPLICATION_LICENSING] = null;
				GetLicenseManager();
			}
			catch (Exception exp) 
			{
				Logger.Log(Level.error,"Error in ReloadLicense",exp);
				// A failed fetch may already have stored a response, so the old entry is restored
				// only when the slot is still empty.
				if (HttpContext.Current.Application[APPLICATION_LICENSING] == null)
				{
					if (null != old)
					{
						Logger.Log(Level.error,"Using previously cached license");
						HttpContext.Current.Application[APPLICATION_LICENSING] = old;
					}
					else
					{
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Tries a 10 second wait first, then a 300 second wait. A failure on the first try is
		/// logged and swallowed; a failure on the second try reaches the caller. Once a response is
		/// cached, both calls return it without contacting the service.
		/// </summary>
		public static LicenseInformation GetLicenseManager()
		{
			LicenseInformation licenseManager = null;

			try
			{
				// try once quickly
				licenseManager = GetLicenseManager(10000);
			}
			catch(Exception e)
			{
				// try again the long way
				Logger.Log(Level.error, string.Format("GetLicenseManagerError - timed out after 10 seconds. Error is: {0}", e.ToString()));
			}

			// 10 seconds wasn't long enough, so try again...
			if(licenseManager == null)
				licenseManager = GetLicenseManager(300000);

			return licenseManager;
		}

		/// <summary>
		/// Returns the cached licence when one is present, whatever the timeout. Otherwise it calls
		/// the service asynchronously and waits up to timeOutValue milliseconds. Only a response
		/// that completes in time and passes CheckErrorsAndThrow is cached. A timeout throws, and
		/// the call left running is never ended.
		/// </summary>
		public static LicenseInformation GetLicenseManager(int timeOutValue)
		{
			LicensingService svc = null;
			GetLicenseInformationRequest req = new GetLicenseInformationRequest();
			GetLicenseInformationResponse res = null;
			LicenseInformation li = null;
			if (HttpContext.Current.Application[APPLICATION_LICENSING] == null)
			{
				try
				{
					svc = ServiceFactory.Management.CreateLicensingService();
					req.IncludeAllocationInformation = true;

					AsyncGetLicenseInformation getLicenseAsync = new AsyncGetLicenseInformation(svc.GetLicenseInformation);
					IAsyncResult iAR = getLicenseAsync.BeginInvoke(req, null, null);
					// WaitOne's return value is ignored. IsCompleted is checked below instead, so
					// a call that finishes just after the wait still counts.
					iAR.AsyncWaitHandle.WaitOne(timeOutValue, false);

					if (iAR.IsCompleted)
						res = getLicenseAsync.EndInvoke(iAR);
					else
						res = null;

					if(res != null)
					{
						res.CheckErrorsAndThrow();
						li = res.License;
					}
					else
					{
						throw new Exception("Error retrieving license information.  Make sure that the Config Service is running. The call to licensing service timed out at " + timeOutValue.ToString());
					}

					// The whole response is cached, not just the licence. The else branch depends
					// on this when it casts the entry back to GetLicenseInformationResponse.
					HttpContext.Current.Application[APPLICATION_LICENSING] = res;
				}
				catch(Exception ex)
				{
					Logger.Log(Level.error,"Error loading license manager. There is a problem with the licensing service.  Make sure the Config Service is running.",ex);
					throw;
				}
			}
			else
			{	// Request already cached
				res = (GetLicenseInformationResponse)HttpContext.Current.Application[APPLICATION_LICENSING];
				li = res.License;
				Logger.Log(Level.debug, "Returning previously cached copy of license.");
			}

			return li;
		}

		private delegate GetLicenseInformationResponse AsyncGetLicenseInformation(GetLicenseInformationRequest request);

		/// <summary>
		/// An expired demo clears the cache, so the second GetLicenseManager call fetches the
		/// licence again from the service. The value returned reflects that new fetch, not the
		/// first read.
		/// </summary>
		public static bool DemoIsExpired()
		{

			bool demoExpired = GetLicenseManager().IsDemoExpired;

			if (demoExpired)
			{
				// We need to clear the license information that is stored in the application object here that way
				// we won't display error pages after demo pages have been expired even though the license service
				// has not been restarted.
				HttpContext.Current.Application[APPLICATION_LICENSING] = null;
			}

			return GetLicenseManager().IsDemoExpired;
		}

		/// <summary>
		/// Checks to see if the customer is licensed for Flexible reporting.
		/// </summary>
		/// <returns>
		/// True - if customer is licensed for flexible reporting
		/// False - if customer isn't licensed for flexible reporting
		/// </returns>
		public static bool IsLicensedForFlexibleReporting()
		{

			return GetLicenseManager().IsLicensedForFlexibleReporting;
		}

		/// <summary>
		/// Checks to see if the customer is licensed for chat integration.
		/// </summary>
		/// <returns>
		/// True - if customer is licensed for chat integration
		/// False - if customer isn't licensed for chat integration
		/// </returns>
		public static bool IsLicensedForChatIntegration()
		{

			return GetLicenseManager().IsLicensedForChatIntegration;
		}

		/// <summary>
		/// Checks to see if the customer is licensed for custom reports.
		/// </summary>
		/// <returns>
		/// True - if customer is licensed for custom reports
		/// False - if customer isn't licensed for custom report
		/// </returns>
		public static bool IsLicensedForCustomReports()
		{

			return GetLicenseManager().IsLicensedForCustomReports;
		}

		/// <summary>
		/// Checks to see if the customer is licensed for selected custom report.
		/// </summary>
		/// <returns>
		/// True - if customer is licensed for custom reports
		/// False - if customer isn't licensed for custom report
		/// </returns>
		public static bool IsLicensedForSingleCustomReport(int iFKReport)
		{

			return GetLicenseManager().IsLicensedForCustomReport(iFKReport);
		}

		/// <summary>
		/// Checks to see if the customer is licensed at all.
		/// </summary>
		/// <returns>
		/// True - if they're licensed at all.
		/// False - if they are unlicensed.
		/// </returns>
		public static bool IsLicensed()
		{

			return GetLicenseManager().IsLicensed;
		}

		/// <summary>
		/// Checks if User is licensed for Integrated Client v1.x Screen Pops
		/// without allowing changes to the Employee Interface Screen
		/// without allowing 2nd column on Employee Screen Interface (country, zip, gander)
		/// </summary>
		/// <returns>
		/// True - if Licensed for Screen Pop without ability to edit Employee Interface Screen
		/// False - if not licensed for Screen Pop and not allowed to Edit Interface Screen
		/// </returns>
		public static bool IsLicensedForScreenPop()
		{
			return GetLicenseManager().IsLicensedForScreenPop;
		}

		public static bool IsLicensedForVWM()
		{
			return GetLicenseManager().IsLicensedForIVR;
		}

		public static bool IsLicensedForElderix()
		{
			return GetLicenseManager().IsLicensedForElderixCC;
		}

		public static bool IsLicensedForWFS()
		{
			return GetLicenseManager().IsLicensedForWorkforceScheduling;
		}

		/// <summary>
		/// Accepts the pending changes of the incoming table and returns it.  If that
		/// fails the error is written to the event log and the table is returned.
		/// </summary>
		public static DataTable RemoveUnlicensedCustomReports(DataTable dt)
		{
			try
			{
				dt.AcceptChanges();
			}
			catch (Exception e)
			{
				UtilityCS.WriteErrorToNTEventLog("Error while attempting to prune custom reports list", 
					e.ToString(), System.Diagnostics.EventLogEntryType.Error);
			}

			return dt;
		}

		/// <summary>
		/// Accepts the pending changes of the incoming table and returns it.  If that
		/// fails the error is written to the event log and the table is returned.
		/// </summary>
		public static DataTable RemoveUnlicensedBusinessEditionReports(DataTable dt, string colName)
		{
			try
			{
				dt.AcceptChanges();
			}
			catch (Exception e)
			{
				UtilityCS.WriteErrorToNTEventLog("Error while attempting to prune non licensed business edition reports list", 
					e.ToString(), System.Diagnostics.EventLogEntryType.Error);
			}

			return dt;
		}

		public static EmployeeSupervisorLicenseType GetSupervisorLicenseType(Guid employeeId)
		{
			Employee emp = Employee.GetByID(employeeId);
			return emp.SupervisorLicense;
		}

		/// <summary>
		/// CHECKS IF EMPLOYEE HAS A LICENSE FOR MCC AND/OR VOICE
		/// RETURNS TRUE IF EITHER.
		/// </summary>
		/// <param name="employeeId"></param>
		/// <returns></returns>
		public static bool HasEmployeeLicense(Guid employeeId)
		{
			Employee emp = Employee.GetByID(employeeId);
			return emp.HasLicenseForMCC || emp.HasLicenseForVoice;
		}

		/// <summary>
		/// Checks if employee has a Screen Pop license
		/// Returns TRUE if has a Screen Pop License,
		/// False if not.
		/// </summary>
		/// <param name="employeeId"></param>
		/// <returns></returns>
		public static bool IsEmployeeLicensedForIntegratedClient(Guid employeeId)
		{
			bool bldIsLicensed = false;
			Employee emp = Employee.GetByID(employeeId);
			bldIsLicensed = emp.HasLicenseForScreenPop;
			return bldIsLicensed;
		}

		/// <summary>
		/// Reads the licence type from the session and loads it once from the employee record when
		/// it is missing. With no EmployeeKey in the session this redirects to login and returns
		/// None.
		/// </summary>
		public static EmployeeSupervisorLicenseType GetSupervisorLicenseTypeFromSession()
		{
			EmployeeSupervisorLicenseType result = EmployeeSupervisorLicenseType.None;

			if(HttpContext.Current.Session["EmployeeKey"] != null)
			{
				if(HttpContext.Current.Session["SupervisorLicenseType"] != null )
				{
					result = (EmployeeSupervisorLicenseType) HttpContext.Current.Session["SupervisorLicenseType"];
				}
				else
				{
					result = Employee.GetByID((Guid)HttpContext.Current.Session["EmployeeKey"]).SupervisorLicense;
					SetSessionSupervisorLicenseType(result);
				}
			}
			else
			{
				LoginHelperCS.GotoLoginPage();
			}

			return result;
		}

		/// <summary>
		/// Same caching rule as GetSupervisorLicenseTypeFromSession. It returns false and redirects
		/// to login when there is no EmployeeKey.
		/// </summary>
		public static bool GetEmployeeLicenseFromSession()
		{
			bool result = false;

			if(HttpContext.Current.Session["EmployeeKey"] != null)
			{
				if(HttpContext.Current.Session["EmployeeLicenseType"] != null )
				{
					result = (bool) HttpContext.Current.Session["EmployeeLicenseType"];
				}
				else
				{
					result = HasEmployeeLicense((Guid)HttpContext.Current.Session["EmployeeKey"]);
					SetSessionEmployeeLicenseType(result);
				}
			}
			else
			{
				LoginHelperCS.GotoLoginPage();
			}

			return result;
		}

		public static void SetSessionSupervisorLicenseType(EmployeeSupervisorLicenseType licType)
		{
			HttpContext.Current.Session["SupervisorLicenseType"] = licType;
		}

		public static void SetSessionEmployeeLicenseType(bool licType)
		{
			HttpContext.Current.Session["EmployeeLicenseType"] = licType;
		}
	}
}
