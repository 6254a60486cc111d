using System.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Utilities.BusinessObjects
{
    public class ClientContextUtility : IClientContextUtility
    {
        /// <summary>
        /// Stays false until a successful login in ConfigureProxy; a failed login never resets it.
        /// </summary>
        public static bool ProxyIsConfigured { get; private set; }


        public void Configure(string ipAddress)
        {
            ClientContext.Configure(ipAddress, (UserIdentity)null);
        }

        public LoginStatus Login(string ipAddress)
        {
            return Authentication.Instance.LoginProcess(ipAddress);
        }

        /// <summary>
        /// Setup what transport to use for communicating to the backend(http or wcf). This also
        /// needs to be called before making any business object as it determines how to make calls from the GUI to the backend,
        /// e.g.
        /// var callCenter = jaltaRen.Configuration.BusinessObjects.CallCenter.NewCallCenter();
        /// callCenter.SaveRecord();
        /// </summary>
        public void ConfigureProxy(ProxyTransport transport, string ipAddress)
        {
            Logger.Log(Level.Info, "Setting proxy transport type to: {0}", transport);
            // Transport and CSLA settings are set before the login so the login call already goes
            // through the chosen proxy.
            ProxyHelper.SetProxyTransport(transport);

            // These settings change only the in-memory configuration of this process, not the
            // config file.
            ConfigurationManager.AppSettings.Set("CslaAuthentication", "Windows");
            ConfigurationManager.AppSettings.Set("CslaDataPortalProxy", "jaltaRen.Configuration.BusinessObjects.ZENVAFENProxy, jaltaRen.Configuration");
            ConfigurationManager.AppSettings.Set("CslaAutoCloneOnUpdate", "False");

            Logger.Log(Level.Info, "Logging in process to: {0}", ipAddress);
            var loginResult = Authentication.Instance.LoginProcess(ipAddress);

            Logger.Log(Level.Info, "Logging in process result: {0}", loginResult);

            if (loginResult == LoginStatus.Success)
            {
                // The client context is configured only after a successful login; other results
                // leave it untouched.
                ClientContext.Configure(ipAddress, (UserIdentity)null);
                ProxyIsConfigured = true;
            }
        }
    }
}
