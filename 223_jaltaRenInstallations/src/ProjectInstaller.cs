/*
 * Builds the two installers the service setup needs: a process installer running under
 * LocalSystem, and an installer for an automatically started service named UpdaterService.
 * OnAfterInstall later uses that service name to find the service through WMI.
 */
using jaltaRen.Framework.Common;
using System.Configuration.Install;
using System.ServiceProcess;

namespace jaltaRen.Installations
{
    partial class ProjectInstaller
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceInstaller serviceInstaller1;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new ServiceProcessInstaller();
            this.serviceInstaller1 = new ServiceInstaller();
            // 
            // serviceProcessInstaller1
            // 
            serviceProcessInstaller1.Account = ServiceAccount.LocalSystem;
            serviceProcessInstaller1.Password = null;
            serviceProcessInstaller1.Username = null;
            // 
            // serviceInstaller1
            // 
            this.serviceInstaller1.Description = "TorleVia Center Updater";
            this.serviceInstaller1.DisplayName = "TorleVia Center Updater";
            this.serviceInstaller1.ServiceName = "UpdaterService";
            this.serviceInstaller1.StartType = ServiceStartMode.Automatic;

            // 
            // ProjectInstaller
            //
            Installers.AddRange(new Installer[] { serviceProcessInstaller1, serviceInstaller1 });
        }
        #endregion



    }
}
