using System;
using System.Web;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Security.Business;

namespace DalvoRia
{
	/// <summary>
	/// Login and session helpers. The licence members mirror LicenseHelperCS, but the retry
	/// timeouts here are shorter and the cache goes through LicenseHelperCS.GetLicenseManager(int)
	/// under the same "licMgr" key.
	/// </summary>
	public class LoginHelperCS
	{		
		
		private const string C_STR_REGEDIT_HIVE_COMMON="Software\\jaltaRen Software Inc\\ZENVAFEN\\Common";
		private const string C_STR_REGEDIT_KEY_FLEXREP="FlexibleReporting";

		public const String APPLICATION_LICENSING = "licMgr";
		private delegate GetLicenseInformationResponse AsyncGetLicenseInformation(GetLicenseInformationRequest request);

		/// <summary>
		/// Same restore-on-failure rule as LicenseHelperCS.ReloadLicense: the old entry is put back
		/// only if the failed fetch cached nothing, and the exception is rethrown only when there
		/// was no old entry.
		/// </summary>
		public static void ReloadLicense() 
		{
			Object old;
			old = HttpContext.Current.Application[APPLICATION_LICENSING];

			try 
			{
				HttpContext.Current.Application[APPLICATION_LICENSING] = null;
				GetLicenseManager();
			}
			catch (Exception exp) 
			{
				Logger.Log(Level.error, "Error in ReloadLicense", exp);
				if (HttpContext.Current.Application[APPLICATION_LICENSING] == null)
				{
					if (null != old)
					{
						Logger.Log(Level.error, "Using cached license");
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
		/// Waits 1000 ms, then 3000 ms, on a cache miss. The 10 second wording in the log message
		/// does not match these values.
		/// </summary>
		public static LicenseInformation GetLicenseManager()
		{

			LicenseInformation licenseManager = null;

			try
			{
				// try once quickly
				licenseManager = LicenseHelperCS.GetLicenseManager(1000);
			}
			catch(Exception e)
			{
				// try again the long way
				Logger.Log(Level.error,"GetLicenseManagerError - timed out after 10 seconds.",e.ToString());
			}

			if(licenseManager == null)
				licenseManager = LicenseHelperCS.GetLicenseManager(3000);

			return licenseManager;

		}


		/// <summary>
		/// Clearing the cache when the demo is expired makes the second call fetch the licence
		/// again from the service.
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

		public static bool IsUsingSiteBasedSecurity()
		{
			Enterprise enter = Enterprise.Get();
			return enter.UseSiteBasedSecurity;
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
			return emp.HasLicenseForVoice || emp.HasLicenseForMCC;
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
		/// Loads the type once per session and caches it. With no EmployeeKey this redirects to
		/// login and returns None.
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
				GotoLoginPage();
			}

			return result;
		}

		/// <summary>
		/// Same rule as GetSupervisorLicenseTypeFromSession: it returns false and redirects to
		/// login when there is no EmployeeKey.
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
				GotoLoginPage();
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

		public static void SetSessionSiteId(Guid siteId)
		{
			HttpContext.Current.Session["AssociatedSiteId"] = siteId;
		}

		//GotoLoginPage will store the target URL.
		public static void GotoLoginPage()
		{
			string strURL = null;
				
			// The requested URL is passed as redirecturl so login can return there. Requests
			// already on the login page skip this, which avoids a redirect loop. A match at
			// position 0 does not count.
			if (HttpContext.Current.Request.FilePath.IndexOf("login.aspx") > 0)
			{
				strURL = "/ZENVAFENWeb/webforms/login.aspx";
			}
			else
			{
				strURL = "/ZENVAFENWeb/webforms/login.aspx?redirecturl=" + HttpUtility.UrlEncode(HttpContext.Current.Request.Url.ToString());
			}

			HttpContext.Current.Response.Redirect( strURL );
		}

		public static void SetSessionUserName(string sName)
		{
			HttpContext.Current.Session["UserName"] = sName;
		}

		public static string GetSessionUserName()
		{
			return Convert.ToString(HttpContext.Current.Session["UserName"]);
		}

		public static void SetSessionSecurityRolePropertiesToSession(RoleProperties MyRoleProperties)
		{
			// Does nothing when there is no HttpContext, so the role is then neither stored in the
			// session nor cached.
			if( System.Web.HttpContext.Current != null )
			{
				System.Web.HttpContext.Current.Session["UserSecurityRoleID"] = MyRoleProperties.Key;
				System.Web.HttpContext.Current.Session["RoleProperties"] = MyRoleProperties;
				SecurityHelperCS.InsertRolePropertiesIntoCache( MyRoleProperties );
			}
		}

		/// <summary>
		/// Gets the Language Code from the language ID and sets this in the session.
		/// </summary>
		/// <param name="langCode">Language ID.</param>
		public static void SetSessionLanguageCode(int langCode)
		{
			string sLangCode = jaltaRen.Lookup.Utility.getLanguageCodeForID((jaltaRen.Lookup.Languages)langCode);
			UtilityCS.SetSessionLangCode(sLangCode);
		}

		/// <summary>
		/// Sets the UserKey in the session object.
		/// </summary>
		/// <param name="iKey">Guid containing the UserKey.</param>
		public static void SetSessionUserKey(Guid iKey)
		{
			HttpContext.Current.Session["UserKey"] = iKey;
		}

		/// <summary>
		/// Retrieves the UserKey via the session object.
		/// </summary>
		/// <returns>Guid containing the UserKey.</returns>
		public static Guid GetSessionUserKey()
		{
			Guid iUserKey = Guid.Empty;
			if(HttpContext.Current.Session["UserKey"] != null)
			{
				iUserKey = (System.Guid)HttpContext.Current.Session["UserKey"];
			}

			return iUserKey;
		}

		/// <summary>
		/// Sets the EmployeeKey in the session object.
		/// </summary>
		/// <param name="iKey">Guid containing the EmployeeKey.</param>
		public static void SetSessionEmployeeKey(Guid iKey)
		{           
			HttpContext.Current.Session["EmployeeKey"] = iKey;
		}

		/// <summary>
		/// Retrieves the EmployeeKey via the session object.
		/// </summary>
		/// <returns>Guid containing the EmployeeKey.</returns>
		public static Guid GetSessionEmployeeKey()
		{
			return (System.Guid)HttpContext.Current.Session["EmployeeKey"];
		}       

		/// <summary>
		/// Sets the state of ChangePasswordRequired in the session object. 
		/// </summary>
		/// <param name="shouldChangePassword">bool indicating whether the password change
		/// screen should be shown.</param>
		public static void SetSessionChangePasswordRequired(bool shouldChangePassword)
		{
			HttpContext.Current.Session["ChangePasswordRequired"] = shouldChangePassword;
		}

		/// <summary>
		/// Retrieves the state of ChangePasswordRequired from the session object.
		/// </summary>
		/// <returns>bool indicating whether the password change screen should be shown.</returns>
		public static bool GetSessionChangePasswordRequired()
		{
			bool changePasswordRequired = false;
			if(HttpContext.Current.Session["ChangePasswordRequired"] != null)
			{
				// A stored value whose text is not a valid bool leaves the result false.
				bool.TryParse(HttpContext.Current.Session["ChangePasswordRequired"].ToString(), out changePasswordRequired);
			}

			return changePasswordRequired;
		}

	}

}
