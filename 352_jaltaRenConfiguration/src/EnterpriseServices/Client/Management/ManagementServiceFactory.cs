namespace jaltaRen.Configuration.EnterpriseServices.Client.Management
{
	using jaltaRen.Configuration.EnterpriseServices.Management;

	/// <summary>
	/// Hands out the management service proxies (licensing, security, maintenance support and
	/// process control), each over the given transport or the current one.
	/// </summary>
	public class ManagementServiceFactory
	{
		private static readonly ManagementServiceFactory instance = new ManagementServiceFactory();

		internal static ManagementServiceFactory Instance
		{
			get { return instance; }
		}

		public LicensingService CreateLicensingService()
		{
			return new LicensingService();
		}

		public LicensingService CreateLicensingService(ProxyTransport transport)
		{
			return new LicensingService(transport);
		}

		public ISecurityService CreateSecurityService()
		{
			return new SecurityService();
		}

		public MaintenanceSupportService CreateMaintenanceSupportService()
		{
			return new MaintenanceSupportService();
		}

		public ProcessControllerService CreateProcessControllerService()
		{
			return new ProcessControllerService();
		}
	}
}
