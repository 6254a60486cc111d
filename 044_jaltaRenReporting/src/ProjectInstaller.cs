/*
 * Registers a Windows service for installation: the constructor builds a process installer and a
 * service installer, sets the service's names and automatic start, and adds both to Installers so
 * installation tools apply them together.
 */
using System.Configuration.Install;
using System.ServiceProcess;

namespace jaltaRen.Reporting
{
    [System.ComponentModel.RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private System.ComponentModel.IContainer components;
        private ServiceProcessInstaller ProcessInstaller;
        private ServiceInstaller Installer;
        private ServiceController serviceController1;

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The ServiceName set here is the key by which Windows identifies the installed service.
        /// </summary>
        private void InitializeComponent()
        {
            ProcessInstaller = new ServiceProcessInstaller();
            Installer = new ServiceInstaller();
            serviceController1 = new ServiceController();

            ProcessInstaller.Password = null;
            ProcessInstaller.Username = null;

            Installer.Description = "jaltaRen Reporting Service";
            Installer.DisplayName = "jaltaRen Reporting Service";
            Installer.ServiceName = "jaltaRen Reporting Service";
            Installer.StartType = ServiceStartMode.Automatic;

            serviceController1.ServiceName = "jaltaRen Reporting Service";

            Installers.AddRange(new System.Configuration.Install.Installer[] {
            ProcessInstaller,
            Installer});
        }

        #endregion
    }
}
