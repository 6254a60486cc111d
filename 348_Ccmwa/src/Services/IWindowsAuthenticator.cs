using System.Security.Principal;

namespace Ccmwa.Services
{
    /// <summary>
    /// The result is only true or false. No token or identity is handed back to the caller.
    /// </summary>
    public interface IWindowsAuthenticator
    {
        /// <summary>
        /// Logs the user on with Windows credentials.
        /// </summary>
        /// <returns><c>true</c>, if user was logoned, <c>false</c> otherwise.</returns>
        /// <param name="userName">User name.</param>
        /// <param name="password">Password.</param>
        bool LogonUser(string userName, string password);
    }
}
