using System;
using System.ServiceModel;
using Csla.Server.Hosts;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.WCF;
using Xunit;

namespace jaltaRen.Tests.Services
{
    /// <summary>
    /// The configuration service's data portal host (CSLA's WcfPortal, opened first by its
    /// CreateServiceHosts) answers a business-object fetch that a client sends through the
    /// program's own proxy: with no SQL Server on this machine the answer is the server's own
    /// error, carried back to the caller.
    /// </summary>
    public class ConfigServiceTests
    {
        private const string cPortalUrl = "net.tcp://127.0.0.1:7001/ConfigService";

        [Fact]
        public void PortalHostAnswersABusinessObjectFetch()
        {
            var host = new ServiceHost(typeof(WcfPortal));
            host.AddServiceEndpoint(typeof(IWcfPortal), global::jaltaRen.Framework.Common.WCF.Configuration.GetBinding<NetTcpBinding>(), cPortalUrl);
            host.ConfigureServiceSerializationBehavior(int.MaxValue);
            host.OpenHost();
            var previousUrl = ClientContext.DataPortalUrl;
            try
            {
                ClientContext.DataPortalUrl = cPortalUrl;
                Csla.ApplicationContext.DataPortalProxy = typeof(ZENVAFENProxy).AssemblyQualifiedName;

                var error = Record.Exception(() => new EnterpriseCollection().Load());

                // The server ran the fetch and its SQL error came back through the portal.
                Assert.IsType<Csla.DataPortalException>(error);
                Assert.IsType<System.Data.SqlClient.SqlException>(error.InnerException);
            }
            finally
            {
                Csla.ApplicationContext.DataPortalProxy = null;
                ClientContext.DataPortalUrl = previousUrl;
                host.Teardown();
            }
        }
    }
}
