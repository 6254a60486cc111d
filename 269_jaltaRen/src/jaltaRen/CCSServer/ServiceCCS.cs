using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Net;
using System.ServiceProcess;

using jaltaRen.BAL;
using jaltaRen.CCSServer;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;

namespace jaltaRen.CCSServer
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private IContainer components;
        private ServiceProcessInstaller serviceProcessInstallerCCS;
        private ServiceInstaller serviceInstallerCCS;

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstallerCCS = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstallerCCS = new System.ServiceProcess.ServiceInstaller();
            // 
            // serviceProcessInstallerCCS
            // 
            this.serviceProcessInstallerCCS.Account = ServiceAccount.LocalSystem;
            this.serviceProcessInstallerCCS.Password = null;
            this.serviceProcessInstallerCCS.Username = null;
            // 
            // serviceInstallerCCS
            // 
            this.serviceInstallerCCS.Description = "jaltaRen Contact Center Scheduling Server";
            this.serviceInstallerCCS.DisplayName = "jaltaRen CCS Server";
            this.serviceInstallerCCS.ServiceName = "ServiceCCS";
            this.serviceInstallerCCS.ServicesDependedOn = new string[] { "W3SVC" };
            this.serviceInstallerCCS.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
			// 
			// ProjectInstaller
			// 
			this.Installers.AddRange(new System.Configuration.Install.Installer[] {
																					  this.serviceProcessInstallerCCS,
																					  this.serviceInstallerCCS});
        }

        #endregion
    }

    public class ServiceCCS : ServiceBase
	{
		private ServerCCS m_serverCCS;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public ServiceCCS()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		// This method is required by the Windows.Forms Designer.
		// It can be modified using the Windows.Forms Designer.  
		// Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.AutoLog = false;
			//
			// ServiceCCS
			//
			this.ServiceName = "ServiceCCS";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The main entry point for the process
		/// </summary>
		static void Main()
		{
			System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls13 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls;

			// Setup logging
			Logger.Detailed.SetupStandardLogging(jaltaRen.BAL.Settings.Common.LogsDir, jaltaRen.Framework.Common.Logging.Level.Noise);

			// Start the server
			ServiceBase[] services = new ServiceBase[]
				{
					new ServiceCCS()
				};
			Run(services);
		}

		protected override void OnStart(string[] args)
		{
			// Add the event handler for handling non-UI thread exceptions to the event
			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

			try {
				m_serverCCS = new ServerCCS();
				m_serverCCS.Start();
			}
			catch(Exception e1) {
				CurrentDomain_UnhandledException(this, new UnhandledExceptionEventArgs(e1, false));
				Stop();
			}
		}

		private void CurrentDomain_UnhandledException(object sender, System.UnhandledExceptionEventArgs e)
		{
			// Catastrophic
			Exception thrownEx = e.ExceptionObject as Exception;
			Logger.Log(Level.Error, thrownEx.Message, thrownEx.StackTrace);

			try {
				if(ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled()) {
					ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(thrownEx, "").Wait(8 * 1000);
				}
			}
			catch {}

			// Log inner exception
			if(thrownEx.InnerException != null) {
				Exception currEx = thrownEx.InnerException;
				Logger.Log(Level.Error, currEx.Message, currEx.StackTrace);
			}
		}

		protected override void OnStop()
		{
			m_serverCCS.Stop();
		}
	}
}
