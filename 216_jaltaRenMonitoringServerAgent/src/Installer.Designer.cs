namespace jaltaRen.Monitoring.ServerAgent
{
	partial class Installer
	{
		/// <summary>
		///   Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///   Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose ( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose ();
			}
			base.Dispose ( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		///   Required method for Designer support - do not modify
		///   the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent ()
		{
			this.mServiceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller ();
			this.mServiceInstaller = new System.ServiceProcess.ServiceInstaller ();
			//
			// mServiceProcessInstaller
			//
			this.mServiceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
			this.mServiceProcessInstaller.Password = null;
			this.mServiceProcessInstaller.Username = null;
			//
			// mServiceInstaller
			//
			this.mServiceInstaller.DelayedAutoStart = true;
			this.mServiceInstaller.Description = "jaltaRen Server Monitoring Agent monitors other services for activity and collects alarm data";
			this.mServiceInstaller.DisplayName = "jaltaRen Server Monitoring Agent";
			this.mServiceInstaller.ServiceName = "ServerMonitoringAgent";
			this.mServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
			//
			// Installer
			//
			this.Installers.AddRange ( new System.Configuration.Install.Installer[]
			{
				this.mServiceProcessInstaller,
				this.mServiceInstaller
			} );
		}

		#endregion

		private System.ServiceProcess.ServiceProcessInstaller mServiceProcessInstaller;
		private System.ServiceProcess.ServiceInstaller mServiceInstaller;
	}
}
