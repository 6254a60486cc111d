/*
 * Factory that supplies an IServiceInstaller through Create.
 */
namespace jaltaRen.Framework.Common.ServiceProcess
{
    public interface IServiceInstallerFactory
    {
          IServiceInstaller Create();
    }
}
