using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using Xunit;

namespace jaltaRen.Tests.Services
{
    /// <summary>
    /// The configuration service's login through the program's own client (Authentication and its
    /// SecurityService proxy on the WCFTcpPort setting): with no host on the port, a process login
    /// ends in the client's own ServerUnavailable path, not in an exception to the caller.
    /// </summary>
    public class ConfigServiceLoginTests
    {
        [Fact]
        public void ALoginWithNoHostOnThePortIsServerUnavailable()
        {
            Assert.Equal(LoginStatus.ServerUnavailable, Authentication.Instance.LoginProcess("127.0.0.1"));
            Assert.False(Authentication.Instance.IsLoggedIn);
        }
    }
}
