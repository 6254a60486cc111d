namespace EnterpriseServerService
{
	public partial class EnterpriseServerService
	{
		/// <summary>
		/// The server that OnStart takes from the bootstrap and OnStop stops.
		/// </summary>
		private jaltaRen.Services.EnterpriseServer.EnterpriseServer m_enterpriseServer;
	}

	/// <summary>
	/// Custom commands the service takes through OnCustomCommand. Windows keeps the codes below 128
	/// for itself, so these start at 128.
	/// </summary>
	public enum ServiceCommands
	{
		RestartServer = 128,
		KillWatchDog = 129,
		OfferExitEvents = 130,
		LiveITEvents = 131
	}
}
