using System;
using System.Configuration;
using System.Net.Sockets;
using System.Reflection;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.WCF;
using Xunit;

namespace jaltaRen.Tests.Services
{
    /// <summary>
    /// A process login through the program's own security proxy
    /// (ServiceFactory.Management.CreateSecurityService) reaches the SecurityService host that the
    /// configuration service builds with ServiceHostHelper on its standard net.tcp base address. The
    /// tests' App.config points the clients at that port (WCFTcpPort 7003). With no host there the
    /// proxy cannot connect; with the host open the answer is the host's
    /// process login (no Server connection string here, so no SQL is asked).
    /// </summary>
    public class SecurityServiceLoginTests
    {
        private const string cServer = "127.0.0.1";

        // ConfigurationService's mTcpStandardBaseAddress.
        private const string cStandardBaseAddress = "net.tcp://localhost:7003/";

        [Fact]
        public void AProcessLoginGetsTheSecurityHostsOwnAnswer()
        {
            // Web parts that other tests run in this process let Mono's System.Web put its configuration
            // system in the host's place; the client reads WCFTcpPort from its own App.config.
            FieldInfo configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object hostConfigSystem = configSystem.GetValue(null);
            if (hostConfigSystem.GetType().Name == "HttpConfigurationSystem")
                configSystem.SetValue(null, Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
            try
            {
                LoginThroughTheSecurityHost();
            }
            finally
            {
                configSystem.SetValue(null, hostConfigSystem);
            }
        }

        [Fact]
        public void AProcessLoginWithoutTheProcessPasswordIsRefused()
        {
            var request = new LoginRequest { Username = "Collector", IsUserLogin = false };
            jaltaRen.Framework.Common.Security.SecurityUtils.EncryptPassword(request, "secret");

            var response = new SecurityService().Login(request);

            Assert.Equal(LoginStatus.InvalidCredentials, response.Status);
            Assert.Null(response.Identity);
        }

        private static void LoginThroughTheSecurityHost()
        {
            // No host yet: the program's login ends ServerUnavailable and keeps the server address
            // its proxies are built on.
            Assert.Equal(LoginStatus.ServerUnavailable, Authentication.Instance.LoginProcess(cServer));
            Assert.Equal(cServer, Authentication.Instance.ServerIPAddress);
            // Mono's net.tcp channel connects as the proxy is built: no host is a refused connection.
            var noHost = Record.Exception(() => ServiceFactory.Management.CreateSecurityService().Login(AuthenticationUtil.CreateProcessLoginRequest()));
            Assert.IsType<SocketException>(noHost.InnerException);

            var host = ServiceHostHelper.CreateService<ISecurityService, SecurityService>(
                new[] { new Uri(cStandardBaseAddress) },
                WCFBinding.NetTcpBinding);
            host.OpenHost();
            try
            {
                var request = AuthenticationUtil.CreateProcessLoginRequest();
                var response = ServiceFactory.Management.CreateSecurityService().Login(request);

                Assert.False(response.HasErrors);
                Assert.Equal(LoginStatus.Success, response.Status);
                Assert.IsType<ProcessIdentity>(response.Identity);
                Assert.Equal(request.Username, response.Identity.Name);
                Assert.True(response.Identity.IsAuthenticated);
            }
            finally
            {
                host.Teardown();
            }
        }
    }
}
