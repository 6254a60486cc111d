/*
 * Registers a single Windows service, "jaltaRen Storage Service", which runs as LocalSystem and
 * starts automatically. Program.Install and Uninstall use it, and installers that honour
 * RunInstaller can use it too.
 */
using System.Collections.Generic;
using System.Configuration.Install;
using System.ServiceProcess;
using System.ComponentModel;

namespace Storage
{
	[RunInstaller(true)]
	public class ProjectInstaller : System.Configuration.Install.Installer
	{

		public ProjectInstaller()
		{
			InitializeComponent();			
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose (disposing);
		}

		private IContainer components = null;

		private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
		private System.ServiceProcess.ServiceInstaller serviceInstaller1;

		private void InitializeComponent()
		{
			serviceProcessInstaller1 = new ServiceProcessInstaller();
			serviceInstaller1 = new ServiceInstaller();

			serviceProcessInstaller1.Account = ServiceAccount.LocalSystem;
			serviceProcessInstaller1.Password = null;
			serviceProcessInstaller1.Username = null;

			serviceInstaller1.Description = "jaltaRen Storage Service";
			serviceInstaller1.DisplayName = "jaltaRen Storage Service";
			serviceInstaller1.ServiceName = "jaltaRen Storage Service";
			serviceInstaller1.ServicesDependedOn = new[] { "" };
			serviceInstaller1.StartType = ServiceStartMode.Automatic;

			// Add installers to collection. Order is not important.
			Installers.AddRange( new Installer[] { serviceProcessInstaller1, serviceInstaller1 } );
		}
	}
}
