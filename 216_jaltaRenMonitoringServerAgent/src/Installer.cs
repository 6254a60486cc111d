/*
 * A service installer that loads the settings from InitializeComponent, then replaces the service
 * name with ServerMonitor.GetServiceName and clears the service installer's child installers.
 */
using System.ComponentModel;
using System.ServiceProcess;

namespace jaltaRen.Monitoring.ServerAgent
{
	[RunInstaller ( true )]
	public partial class Installer : System.Configuration.Install.Installer
	{
		public Installer ()
		{
			InitializeComponent ();

			mServiceInstaller.ServiceName = ServerMonitor.GetServiceName ();
			mServiceInstaller.Installers.Clear ();
		}
	}
}
