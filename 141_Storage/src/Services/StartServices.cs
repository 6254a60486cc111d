using System.ServiceProcess;
using System.Threading.Tasks;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;

namespace Storage.Services
{
	/// <summary>
	/// The "jaltaRen Storage Service" as the Service Control Manager runs it: on start it logs in
	/// to the enterprise server and runs the ServiceStarter, as the console host does.
	/// </summary>
	public class StartServices : ServiceBase
	{
		private readonly ServiceStarter mServiceStarter = new ServiceStarter();

		public StartServices()
		{
			ServiceName = "jaltaRen Storage Service";
		}

		protected override void OnStart( string[] args )
		{
			Task.Factory.StartNew( () =>
			{
				Authentication.Instance.LoginProcess( jaltaRen.BAL.Settings.Common.EnterpriseIPAddress, true, null, null );
				if ( !Authentication.Instance.IsLoggedIn )
				{
					Logger.Log( Level.Alert, "Unable to Login To server {0}!", jaltaRen.BAL.Settings.Common.EnterpriseIPAddress );
					return;
				}
				mServiceStarter.Start();
			} );
		}

		protected override void OnStop()
		{
			mServiceStarter.Stop();
		}
	}
}
