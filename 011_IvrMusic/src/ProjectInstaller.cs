using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace IvrMusic
{
    /// <summary>
    /// Installs the IvrMusic service (Program's /i and /u): LocalSystem, started automatically, under
    /// the name that IvrMusicService runs and stops by.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            Installers.Add(new ServiceProcessInstaller { Account = ServiceAccount.LocalSystem });
            Installers.Add(new ServiceInstaller { ServiceName = "IvrMusic", StartType = ServiceStartMode.Automatic });
        }
    }
}
