/*
 * Registers the dispatcher as an automatically starting Windows service under the LocalSystem
 * account. Its name is taken from the assembly name, so it matches the name the running service
 * uses.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace jaltaRen.MaintenanceAlarmDispatcher
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();
            mServiceInstaller.ServiceName = MaintenanceAlarmDispatcherService.GetServiceName();
            // Removes the installers that ServiceInstaller nests by default, such as its event log
            // installer, so only the service registration itself is installed and uninstalled.
            mServiceInstaller.Installers.Clear();
        }
       
    }

    partial class ProjectInstaller
    {
        private IContainer components;
        private ServiceProcessInstaller mServiceProcessInstaller;
        private ServiceInstaller mServiceInstaller;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            mServiceInstaller = new ServiceInstaller();
            mServiceProcessInstaller = new ServiceProcessInstaller();

            mServiceInstaller.Description = "jaltaRen Maintenance Alarm Dispatcher";
            mServiceInstaller.DisplayName = "jaltaRen Maintenance Alarm Dispatcher";
            mServiceInstaller.ServiceName = "MaintenanceAlarmDispatcher";
            mServiceInstaller.StartType = ServiceStartMode.Automatic;

            mServiceProcessInstaller.Account = ServiceAccount.LocalSystem;
            mServiceProcessInstaller.Password = null;
            mServiceProcessInstaller.Username = null;
            Installers.AddRange( new Installer[] { mServiceProcessInstaller, mServiceInstaller } );
        }
    }
}
