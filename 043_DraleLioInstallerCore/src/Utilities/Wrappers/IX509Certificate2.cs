using System.Security.Cryptography.X509Certificates;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    /// <summary>
    /// Interface for wrapping access to the X509Certificate object.
    /// Allows isolation of dependency and easier testing.
    /// </summary>
    public interface IX509Certificate2 
    {
        /// <summary>
        /// The underlying framework certificate.
        /// </summary>
        X509Certificate2 Certificate { get; }
    }
}
