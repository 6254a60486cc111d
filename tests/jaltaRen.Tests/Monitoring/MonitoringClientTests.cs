using System;
using System.ServiceModel;
using jaltaRen.Monitoring.Client;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.Client.ServiceMonitoring;
using jaltaRen.Monitoring.Client.ServiceMonitoring.Messages;
using Xunit;

namespace jaltaRen.Tests.Monitoring
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class RecordingServiceMonitor : IServiceMonitor
    {
        public string LastKeptAlive;

        public KeepAliveResponse KeepAlive(KeepAliveRequest request)
        {
            LastKeptAlive = request.ServiceName;
            return new KeepAliveResponse();
        }

        public UnregisterResponse Unregister(UnregisterRequest request)
        {
            return new UnregisterResponse();
        }

        public RestartServicesResponse RestartServices(RestartServicesRequest request)
        {
            return new RestartServicesResponse();
        }
    }

    /// <summary>
    /// The monitoring client: the service monitor proxy's calls over WCF, and an alarm's value
    /// shown through its converter expression.
    /// </summary>
    public class MonitoringClientTests
    {
        [Fact]
        public void KeepAliveReachesTheServiceMonitor()
        {
            var monitor = new RecordingServiceMonitor();
            var host = new ServiceHost(monitor);
            host.AddServiceEndpoint(typeof(IServiceMonitor),
                global::jaltaRen.Framework.Common.WCF.Configuration.GetBinding<NetTcpBinding>(),
                ConnectionUtil.CreateServiceMonitorConnectionUri<IServiceMonitor>("127.0.0.1").Uri);
            host.Open();
            try
            {
                using (var client = new ServiceMonitorClient("127.0.0.1"))
                {
                    var response = client.KeepAlive(new KeepAliveRequest { ServiceName = "SuperAuditor" });
                    Assert.False(response.HasErrors());
                }
                Assert.Equal("SuperAuditor", monitor.LastKeptAlive);
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void CallWithNoServiceMonitorGivesAnErrorResponseInsteadOfThrowing()
        {
            using (var client = new ServiceMonitorClient("127.0.0.1"))
            {
                Assert.True(client.RestartServices(new RestartServicesRequest()).HasErrors());
            }
        }

        [Fact]
        public void AStoppedExecutorRunsItsActionNoMore()
        {
            // A woken loop that re-took the lock before Stop ran again; it won that race most times, not
            // every time, so a few executors are stopped.
            for (int i = 0; i < 5; i++)
            {
                int runs = 0;
                var ran = new System.Threading.ManualResetEvent(false);
                var executor = new PeriodicActionExecutorFactory().Create("KeepAlive", TimeSpan.FromHours(1), "KeepAlive failed", () => { runs++; ran.Set(); });
                executor.Start();
                Assert.True(ran.WaitOne(5000));
                executor.Stop();
                Assert.Equal(1, runs);
            }
        }

        [Fact]
        public void RestartingARunningExecutorDoesNotHang()
        {
            var ran = new System.Threading.AutoResetEvent(false);
            var executor = new PeriodicActionExecutorFactory().Create("KeepAlive", TimeSpan.FromMilliseconds(1), "KeepAlive failed", () => ran.Set());
            executor.Start();
            Assert.True(ran.WaitOne(5000));
            var restarts = new System.Threading.Thread(() => { for (int i = 0; i < 20; i++) executor.Start(); }) { IsBackground = true };
            restarts.Start();
            Assert.True(restarts.Join(10000));
            ran.Reset();
            Assert.True(ran.WaitOne(5000));
            executor.Stop();
        }

        [Fact]
        public void AlarmValueIsShownThroughItsConverterExpression()
        {
            var status = new AlarmStatus(Guid.NewGuid(), "DiskSpace", AlarmSeverity.Minor, 3072) { ValueConverterExpression = "{0} / 1024 + ' GB'" };
            Assert.Equal("3 GB", status.GetFormattedValue());
            Assert.Equal("3072", new AlarmStatus(Guid.NewGuid(), "DiskSpace", AlarmSeverity.Minor, 3072).GetFormattedValue());
        }
    }
}
