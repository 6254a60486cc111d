using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Types
{
	//********************************************************************* 
	// LoginStatus
    //********************************************************************* 
    /// <summary>
    /// Result of a login attempt
    /// </summary>
    [XmlTypeAttribute (Namespace="http://www.jaltaren.com/es/2005/07/management/types/")]
	public enum LoginStatus
	{
		/// <summary>
		/// Login failed for an unknown reason
		/// </summary>
		FailedUnknown = 0,
		/// <summary>
		/// Login succeeded
		/// </summary>
		Success = 1,
		/// <summary>
		/// Access denied
		/// </summary>
		AccessDenied = 2,
		/// <summary>
		/// Invalid credentials
		/// </summary>
		InvalidCredentials = 3,
		/// <summary>
		/// Server unavailable
		/// </summary>
		ServerUnavailable = 4,
		/// <summary>
		/// Demo expired
		/// </summary>
		DemoExpired = 5,
		/// <summary>
		/// Restricted by site based security
		/// </summary>
		SiteBasedSecurityRestricted = 6,
		/// <summary>
		/// Site based admin access denied
		/// </summary>
		SiteBasedAdminIgniteAccessDenied = 7,
		/// <summary>
		/// Authentication server unavailable
		/// </summary>
		AuthServerUnavailable = 8,
		/// <summary>
		/// Desktop access denied
		/// </summary>
		DesktopIgniteDenied = 9,
		Failure = 10,
		InvalidApplicationVersion = 11,
	}
}
