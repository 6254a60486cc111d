/*
 * Install result codes with fixed numeric values, so an int cast to this type maps to the same
 * member whatever the declaration order.
 */
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Management.Types
{
	public enum InstallErrorResults
	{
		NoError = 0,
		
		CodeReuseWarning = 1,
		
		DeferServerError = 2,

		AsyncRequestStarted = 3,

		NoLicenseServers = 4,

		DemoInstallOnPrevRegisteredSystem = 5,

		InstallKeyDisabled = 6,

		/// <summary>
		/// Values jump from 6 to 99, then run 100 to 110, then jump to 10000; an int in a gap casts
		/// to an undeclared value rather than failing.
		/// </summary>
		FatalError = 99,

		InvalidCode = 100,

		CodeReuseBlocked = 101,

		InvalidCertificate = 102,
		
		ServerError = 103,
		
		NoSuchApplication = 104,

		DemoInstallOnRegisteredSystem = 105,

		DemoExpired = 106,
		
		CertSaveError = 107,
		
		NoOperationCalled = 108,

		SubscriptionExpired = 109,

		UpdateDBConflict = 110,

		PluginBlock = 10000,
	}
}
