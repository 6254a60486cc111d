using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Types
{
	/// <summary>
	/// Install Error constants
	/// </summary>
	[DataContract]
	public enum InstallErrorResults
	{
		#region install error constants

		/// <summary>
		/// no error
		/// </summary>
		[EnumMember] NoError,

		/// <summary>
		/// key reuse warning
		/// </summary>
		[EnumMember] CodeReuseWarning,

		/// <summary>
		/// defer to server
		/// </summary>
		[EnumMember] DeferServerError,

		/// <summary>
		/// async request started
		/// </summary>
		[EnumMember] AsyncRequestStarted,

		/// <summary>
		/// no license server
		/// </summary>
		[EnumMember] NoLicenseServers,

		/// <summary>
		/// demo already installed previously
		/// </summary>
		[EnumMember] DemoInstallOnPrevRegisteredSystem,

		/// <summary>
		/// demo license key is disabled
		/// </summary>
		[EnumMember] InstallKeyDisabled,

		/// <summary>
		/// fatal error
		/// </summary>
		[EnumMember] FatalError = 99,

		/// <summary>
		/// invalid key error
		/// </summary>
		[EnumMember] InvalidCode = 100,


		/// <summary>
		/// key reuse error
		/// </summary>
		[EnumMember] CodeReuseBlocked,

		/// <summary>
		/// invalid certificate
		/// </summary>
		[EnumMember] InvalidCertificate,

		/// <summary>
		/// server error
		/// </summary>
		[EnumMember] ServerError,

		/// <summary>
		/// no such application
		/// </summary>
		[EnumMember] NoSuchApplication,

		/// <summary>
		/// demo already installed permanently
		/// </summary>
		[EnumMember] DemoInstallOnRegisteredSystem,

		/// <summary>
		/// demo already expired
		/// </summary>
		[EnumMember] DemoExpired,

		/// <summary>
		/// cert save error
		/// </summary>
		[EnumMember] CertSaveError,

		/// <summary>
		/// no operation was called
		/// </summary>
		[EnumMember] NoOperationCalled,

		/// <summary>
		/// subscription expired
		/// </summary>
		[EnumMember] SubscriptionExpired,

		/// <summary>
		/// DataMigration Site Id conflicts with Entitlement.RegistrationKey
		/// </summary>
		[EnumMember]
		UpdateDBConflict,

		/// <summary>
		/// plugin BLOCK
		/// </summary>
		[EnumMember] PluginBlock = 10000

		#endregion install error constants
	}
}
