namespace DraleLio.Installer.Core.Utilities.BusinessObjects
{
    using jaltaRen.Configuration.EnterpriseServices.Client;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;

    /// <summary>
    /// Runs client context operations against a server address: configuration, proxy setup and
    /// login.
    /// </summary>
    public interface IClientContextUtility
    {
        /// <summary>
        /// Forces the client to run its initial configuration.
        /// </summary>
        /// <param name="ipAddress"> The Ip Address. </param>
        void Configure(string ipAddress);

        /// <summary>
        /// Configures the client to reach the server at the given address through the given proxy
        /// transport.
        /// </summary>
        void ConfigureProxy(ProxyTransport transport, string ipAddress);

        /// <summary>
        /// Authenticates the client with the server.
        /// Forces the client to run its initial configuration.
        /// </summary>
        /// <param name="ipAddress"> The Ip Address. </param>
        LoginStatus Login(string ipAddress);
    }
}
