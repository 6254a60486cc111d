using jaltaRen.ServiceProcess;

namespace jaltaRen.Framework.Common.ServiceProcess
{
    /// <summary>
    /// Always creates the installer from jaltaRen.ServiceProcess, not System.Configuration.Install.
    /// </summary>
    public class ServiceInstallerFactory : IServiceInstallerFactory
    {
        #region IServiceInstallerFactory Members

        public IServiceInstaller Create()
        {
            return new jaltaRen.ServiceProcess.ServiceInstaller();
        }

        #endregion
    }
}
