using System;
using System.Collections.Generic;
using System.Net;
using System.ServiceModel;
using System.Threading;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.WCF;
using jaltaRen.MaintenanceAlarmDispatcher.Alarms;
using jaltaRen.MaintenanceAlarmDispatcher.Util;
using jaltaRen.Monitoring.Client;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.Client.Alarms.Alerts;
using jaltaRen.Monitoring.ServerAgent.Alarms;
using Xunit;

namespace jaltaRen.Tests.Services
{
    /// <summary>
    /// The maintenance and alarm dispatcher's alarm endpoints as its OpenEndpoint opens them: the
    /// dispatcher on net.tcp 8001 answers the server agent's alert client, and the web endpoint on
    /// http 8000 clears alarms by id; its feed of active alarms (empty until the dispatcher has its
    /// alarm configuration) carries the dispatcher's title.
    /// </summary>
    public class MaintenanceAlarmDispatcherTests
    {
        private static object CreateInternal(string typeName, params object[] args)
        {
            var type = typeof(AlertDispatcher).Assembly.GetType(typeName, true);
            return Activator.CreateInstance(type, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, args, null);
        }

        [Fact]
        public void DispatcherAnswersTheServerAgentsAlert()
        {
            var rssFeed = (IRssFeed)CreateInternal("jaltaRen.MaintenanceAlarmDispatcher.Alarms.RssFeed");
            var host = new ServiceHost(new AlertDispatcher(rssFeed), ConnectionUtil.CreateAlarmDispatcherBaseUri("127.0.0.1"));
            host.AddServiceEndpoint(typeof(IAlertDispatcher), global::jaltaRen.Framework.Common.WCF.Configuration.GetBinding<NetTcpBinding>(), ConnectionUtil.GetServiceName<IAlertDispatcher>());
            host.OpenHost();
            try
            {
                var callback = new AlertDispatcherClient.Callback(aRequest => new GetCurrentAlarmStatusesResponse());
                using (var client = new AlertDispatcherClient("127.0.0.1", callback))
                {
                    var status = new AlarmStatus(AlarmIdentifiers.SmaConnection, "SMA connection", AlarmSeverity.Critical, 1, "host");
                    var response = client.PostAlarmStatuses(new PostAlarmStatusesRequest { StatusData = new List<AlarmStatus> { status } });
                    Assert.False(response.HasErrors(), response.Error == null ? null : response.Error.Message);
                }
            }
            finally
            {
                host.Teardown();
            }
        }

        [Fact]
        public void WebEndpointServesTheFeedAndClearsAlarmsById()
        {
            var rssFeed = (IRssFeed)CreateInternal("jaltaRen.MaintenanceAlarmDispatcher.Alarms.RssFeed");
            var webAlarmService = (IWebAlarmService)CreateInternal("jaltaRen.MaintenanceAlarmDispatcher.Alarms.WebAlarmService", rssFeed);
            var cleared = new List<Guid>();
            var done = new ManualResetEvent(false);
            webAlarmService.GetType().GetEvent("ClearAlarms").AddEventHandler(webAlarmService, new Action<List<Guid>>(aIds => { cleared.AddRange(aIds); done.Set(); }));

            var host = new ServiceHost(webAlarmService, ConnectionUtil.CreateWebAlarmDispatcherBaseUri("127.0.0.1"));
            host.AddServiceEndpoint(typeof(IWebAlarmService), new WebHttpBinding(), ConnectionUtil.GetServiceName<IWebAlarmService>())
                .Behaviors.Add(new jaltaRen.Framework.Common.WCF.ServiceModelEx.FaultingWebHttpBehavior());
            host.OpenHost();
            try
            {
                Assert.Equal("Active ZENVAFEN Alarms", webAlarmService.GetActiveAlarms().Feed.Title.Text);
                using (var web = new WebClient())
                {

                    Guid first = Guid.NewGuid(), second = Guid.NewGuid();
                    web.DownloadString(string.Format("http://127.0.0.1:8000/IWebAlarmService/ClearAlarms?AlarmIds={0},not-an-id,{1}", first, second));
                    Assert.True(done.WaitOne(TimeSpan.FromSeconds(10)));
                    Assert.Equal(new[] { first, second }, cleared);
                }
            }
            finally
            {
                host.Teardown();
            }
        }

        /// <summary>
        /// A maintenance task given a DayOfWeek parameter (the purge and cleanup tasks ask
        /// TaskHelper before they run) runs on that weekday only and is skipped on the others.
        /// </summary>
        [Fact]
        public void WeeklyTaskIsSkippedOnOtherWeekdays()
        {
            var otherDay = DateTime.Now.AddDays(3).DayOfWeek;
            var parameters = new List<TaskParameter> { new TaskParameter("DayOfWeek", otherDay.ToString()) };

            Assert.False(TaskHelper.ShouldExecuteTask(this, parameters, null));
        }
    }
}
