// Written for this build: Program.cs installs and uninstalls the service through this installer
// (the original designer file is not in the tree). It registers "jaltaRen Routing Media Service" under LocalSystem.
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Elderix.RoutingMediaService
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private readonly ServiceProcessInstaller serviceProcessInstaller1;
        private readonly ServiceInstaller serviceInstaller1;

        public ProjectInstaller()
        {
            serviceProcessInstaller1 = new ServiceProcessInstaller { Account = ServiceAccount.LocalSystem, Password = null, Username = null };
            // The same name Program.StopServiceIfRunning looks for.
            serviceInstaller1 = new ServiceInstaller { ServiceName = "jaltaRen Routing Media Service", StartType = ServiceStartMode.Automatic };
            Installers.AddRange(new Installer[] { serviceProcessInstaller1, serviceInstaller1 });
        }
    }
}
