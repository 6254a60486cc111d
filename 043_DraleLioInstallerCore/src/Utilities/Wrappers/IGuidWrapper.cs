using System;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    /// <summary>
    /// Interface for wrapping access to the Guid object.
    /// Allows isolation of dependency and easier testing.
    /// </summary>
    public interface IGuidWrapper
    {
        /// <summary>
        /// Returns a new GUID; the wrapper lets tests supply a fixed value.
        /// </summary>
        Guid NewGuid();
    }
}
