/*
 * Factory that supplies an IApplicationInstalledChecker through Create.
 */
namespace jaltaRen.Framework.Common.Installation
{
    public interface IApplicationInstalledCheckerFactory
    {
        IApplicationInstalledChecker Create();
    }
}
