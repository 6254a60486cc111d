namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    /// <summary>
    /// Provides simplified access to ComputerInfo, promoting clean code and easier testing.
    /// </summary>
    public interface IComputerInfo
    {
        /// <summary>
        /// Gets the amount of physical memory available to the current session.
        /// </summary>
        ulong TotalPhysicalMemory { get; }
    }
}
