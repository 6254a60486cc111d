using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using jaltaRen.Framework.Common.WCF;
using WcfConfiguration = jaltaRen.Framework.Common.WCF.Configuration;
using Xunit;

namespace jaltaRen.Tests.Framework.WCF
{
    [ServiceContract]
    public interface IEchoService
    {
        [OperationContract]
        string Echo(string text);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class EchoService : IEchoService
    {
        public string Echo(string text)
        {
            return "echo:" + text;
        }
    }

    public class EchoProxy : ClusterdServiceProxyBase<IEchoService>
    {
        public EchoProxy(string[] addresses) : base(addresses)
        {
        }

        public string Echo(string text)
        {
            return Invoke<string>("Echo", text);
        }
    }

    /// <summary>
    /// A clustered proxy calls the first address it is given and, when nothing answers there,
    /// fails over to the next one (the binding comes from Configuration.GetBinding by scheme).
    /// </summary>
    public class ClusteredProxyTests
    {
        private static string FreeAddress()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return "http://127.0.0.1:" + port + "/Echo";
        }

        [Fact]
        public void CallFailsOverFromADeadAddressToTheLiveOne()
        {
            string live = FreeAddress();
            var host = new ServiceHost(new EchoService());
            host.AddServiceEndpoint(typeof(IEchoService), WcfConfiguration.GetBinding(live), live);
            host.Open();
            try
            {
                using (var proxy = new EchoProxy(new[] { FreeAddress(), live }))
                {
                    Assert.Equal("echo:hi", proxy.Echo("hi"));
                    Assert.Equal(live, proxy.Endpoint.Address.Uri.ToString());
                    Assert.False(proxy.InFailOver);
                }
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void CallThrowsOnceEveryAddressHasFailed()
        {
            using (var proxy = new EchoProxy(new[] { FreeAddress(), FreeAddress() }))
            {
                Assert.Throws<MaximumFailOverAttemptException>(() => proxy.Echo("hi"));
            }
        }

        [Fact]
        public void CallFailsOverPastTwoDeadAddressesToTheThird()
        {
            string live = FreeAddress();
            var host = new ServiceHost(new EchoService());
            host.AddServiceEndpoint(typeof(IEchoService), WcfConfiguration.GetBinding(live), live);
            host.Open();
            try
            {
                using (var proxy = new EchoProxy(new[] { FreeAddress(), FreeAddress(), live }))
                {
                    Assert.Equal("echo:hi", proxy.Echo("hi"));
                }
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void ProxyLeavesFailOverOnceEveryAddressHasFailed()
        {
            using (var proxy = new EchoProxy(new[] { FreeAddress(), FreeAddress() }))
            {
                Assert.Throws<MaximumFailOverAttemptException>(() => proxy.Echo("hi"));
                // one left in failover would never pulse again when its channel faults
                Assert.False(proxy.InFailOver);
            }
        }

        [Fact]
        public void UnknownAddressSchemeHasNoBinding()
        {
            Assert.Throws<Exception>(() => WcfConfiguration.GetBinding("ftp://127.0.0.1/Echo"));
        }
    }
}
