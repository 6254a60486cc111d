using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.BAL.Settings;

namespace DraleLio.Installer.Core.Utilities.Security
{
    public class AuthenticationUtility : IAuthenticationUtility
    {
        /// <summary>
        /// Login with the network credentials (the current identity). Assume Windows auth has already taken place (don't have
        /// to pass in a username and password.
        /// </summary>
        /// <returns>The login result. This could be one of several values, including success.</returns>
        public LoginStatus LoginProcess(string ipAddress)
        {
            return Authentication.Instance.LoginProcess(ipAddress);
        }
    }
}
