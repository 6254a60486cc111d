/*
 * Supplies the fixed option lists for the supervisor license, telephony endpoint and VWM license
 * choices. Each call builds a new list, so a caller can change its copy without affecting other
 * callers.
 */
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

namespace YourSiteExplorer.Utils
{
	static class LicensingUtil
	{
		public static IList<EmployeeSupervisorLicenseType> CreateSupervisorChoices()
		{
			return new List<EmployeeSupervisorLicenseType>{
				EmployeeSupervisorLicenseType.None,
				EmployeeSupervisorLicenseType.AllServerActivity,
				EmployeeSupervisorLicenseType.UsersOnlyActivity};
		}

		public static IList<TelephonyEndPointType> CreateTelephonyChoices()
		{
			return new List<TelephonyEndPointType>{
				TelephonyEndPointType.Disabled,
				TelephonyEndPointType.PhoneSystem};
		}

		public static IList<EnterpriseVWMLicense> CreateVwmLicenseChoices()
		{
			return new List<EnterpriseVWMLicense>{
				EnterpriseVWMLicense.DISABLED,
				EnterpriseVWMLicense.VWM_ENABLED};
		}

	}
}
