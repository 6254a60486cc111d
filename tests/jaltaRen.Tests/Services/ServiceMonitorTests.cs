using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using jaltaRen.Monitoring.Client;
using jaltaRen.Monitoring.Client.ServiceMonitoring;
using jaltaRen.Monitoring.Client.ServiceMonitoring.Messages;
using jaltaRen.Monitoring.ServerAgent.ServiceMonitoring;
using Xunit;

namespace jaltaRen.Tests.Services
{
    /// <summary>
    /// 216's ServiceMonitor, the service that the monitoring agent's start opens on its net.tcp
    /// base address: services register by their keep-alive, and each check tick restarts a
    /// registered service that is down and sets its ServiceUnavailable alarm.
    /// </summary>
    public class ServiceMonitorTests
    {
        private sealed class Controller : IServiceController
        {
            public readonly List<string> Calls = new List<string>();
            public string ServiceName { get { return "jaltaRen Test Service"; } }
            public string DisplayName { get { return "Test Service"; } }
            public ServiceUtil.StartupType GetStartupType() { return ServiceUtil.StartupType.Automatic; }
            public void Start() { Calls.Add("Start"); }
            public void Stop() { Calls.Add("Stop"); }
            public bool HasRunningProcesses() { return false; }
        }

        private sealed class Controllers : IServiceControllerFactory
        {
            public readonly Controller Service = new Controller();
            public IServiceController Create(string aServiceName) { return Service; }
            public bool TryCreate(string aServiceName, out IServiceController aServiceController) { aServiceController = Service; return true; }
        }

        /// <summary>Keeps the check action, so that the test runs a tick itself.</summary>
        private sealed class Ticks : IPeriodicActionExecutorFactory, IPeriodicActionExecutor
        {
            public Action Tick;
            public IPeriodicActionExecutor Create(string aThreadName, TimeSpan aPeriod, string aErrorMessageHeader, Action aAction) { Tick = aAction; return this; }
            public void Start() { }
            public void Stop() { }
            public void Dispose() { }
        }

        [Fact]
        public void ARegisteredServiceWhoseProcessIsGoneIsRestartedAndItsUnavailableAlarmSet()
        {
            var controllers = new Controllers();
            var ticks = new Ticks();
            var alarms = new List<Tuple<string, bool>>();
            Type type = typeof(IServiceControllerFactory).Assembly.GetType("jaltaRen.Monitoring.ServerAgent.ServiceMonitoring.ServiceMonitor");
            var monitor = (IServiceMonitor)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null,
                new object[] { ticks, controllers, new Action<string, bool>((name, down) => alarms.Add(Tuple.Create(name, down))) }, null);
            string known = (string)type.GetField("cKnownKeepAliveServicesPath", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            try
            {
                Assert.Null(monitor.KeepAlive(new KeepAliveRequest { ServiceName = "jaltaRen Test Service" }).Error);

                ticks.Tick();

                Assert.Equal(new[] { "Stop", "Start" }, controllers.Service.Calls);
                Assert.Equal(new[] { Tuple.Create("Test Service", true) }, alarms);
            }
            finally
            {
                ((IDisposable)monitor).Dispose();
                File.Delete(known);
            }
        }
    }
}
