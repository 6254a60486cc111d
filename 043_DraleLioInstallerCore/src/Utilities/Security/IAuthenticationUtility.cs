using jaltaRen.Configuration.EnterpriseServices.Management.Types;

namespace DraleLio.Installer.Core.Utilities.Security
{
    /// <summary>
    /// Interface for handling Client logins:
    /// 1.) Authenticates the client with the server.
    /// 2.) Forces the client to run initial configuration.
    /// </summary>
    public interface IAuthenticationUtility
    {
        /// <summary>
        /// Logs the client in to the server at the given address and runs its initial
        /// configuration; returns the resulting login status.
        /// </summary>
        LoginStatus LoginProcess(string ipAddress);
    }
}
