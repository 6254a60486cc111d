/*
 * Sets Internet Explorer compatibility mode for this process or a named one.
 */
namespace jaltaRen.Framework.Common.Utils
{
    public interface IInternetExplorerUtils
    {
        void SetInternetExplorerCompatibilityModeForCurrentProcess();
        void SetInternetExplorerCompatibilityModeForProcess(string processName);
    }
}
