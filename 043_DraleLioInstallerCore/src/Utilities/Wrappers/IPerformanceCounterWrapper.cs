/*
 * Wraps a performance counter so that its next sample can be read.
 */
namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    public interface IPerformanceCounterWrapper
    {
        float GetNextValue();
    }
}
