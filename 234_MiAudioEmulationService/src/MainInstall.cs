using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using System.Diagnostics;

namespace MiAudioEmulationService
{
    [RunInstaller(true)]
    public class MainInstall : Installer
    {
        private IContainer components;
        private ServiceProcessInstaller ServiceProcInstall;
        private ServiceInstaller ServiceInstall1;

        public MainInstall()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Executes after the standard install
        /// </summary>
        /// <param name="savedState"></param>
        protected override void OnAfterInstall(IDictionary savedState)
        {
            // Runs after the base install because sc.exe can only configure a service that is
            // already registered.
            using (Process process = new Process())
            {
                var startInfo = process.StartInfo;
                // reset= 86400 s is one day; restart/60000 waits 60000 ms; the empty last action
                // means nothing is done after the second failure.
                startInfo.FileName = "sc.exe";
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;

                // Configure the service to have failure recovery, 
                // set failure count reset time to 1 day and then restart service on 1st and 2nd failures after waiting 60 seconds before restarting

                startInfo.Arguments = 
                      "failure \"MiAudioService\" reset= 86400 actions= restart/60000/restart/60000//";

                process.Start();
                process.WaitForExit();
                process.Close();
            }

            // Call ancestor handler
            base.OnAfterInstall(savedState);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ServiceName here must equal the one set in MiAudioService and the name passed to sc.exe.
        /// </summary>
        private void InitializeComponent()
        {
            ServiceProcInstall = new ServiceProcessInstaller();
            ServiceInstall1 = new ServiceInstaller();

            // Service will run under system account
            ServiceProcInstall.Account = ServiceAccount.LocalSystem;
            ServiceProcInstall.Password = null;
            ServiceProcInstall.Username = null;

            // Service will have Automatic start
            ServiceInstall1.Description = "Runs and maintains MiAudio Softphone emulations used by client applications";
            ServiceInstall1.DisplayName = "MiContact Center Softphone";
            ServiceInstall1.ServiceName = "MiAudioService";
            ServiceInstall1.StartType = ServiceStartMode.Automatic;

            // Add installers to collection. Order is not important.
            this.Installers.AddRange(new Installer[] { ServiceProcInstall, ServiceInstall1 });
        }
    }
}
