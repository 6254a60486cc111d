using System;
using System.Threading;
using System.Threading.Tasks;
using Elderix.Routing.Common;
using Elderix.Routing.Multimedia.Alarms;
using Elderix.Routing.Multimedia.Properties;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Multimedia.Chat
{
    /// <summary>
    /// Polls the CloudLink proxy's alarms (its api/v1/alarms answer, alarm id to alarm) while the
    /// routing controller has it started, raising and clearing them as the SMS monitor does.
    /// </summary>
    public class CloudlinkProxyAlarmMonitor : AlarmMonitor, ICloudlinkProxyAlarmMonitor
    {
        public CloudlinkProxy CloudlinkProxy { get; set; }

        public CloudlinkProxyAlarmMonitor(IAlarmProvider alarmProvider)
            : base(alarmProvider)
        {
        }

        public override void Start()
        {
            if (mIsRunning)
                return;
            base.Start();
            if (CloudlinkProxy == null)
                CloudlinkProxy = new CloudlinkProxy();

            Task.Factory.StartNew(InternalStart, TaskCreationOptions.LongRunning);
        }

        public override void ProcessAlarms()
        {
            try
            {
                var response = CloudlinkProxy.GetAsync("alarms").Result;
                ProcessAlarms(response.IsSuccessStatusCode ? response.Content.ReadAsStringAsync().Result : null);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        private void InternalStart()
        {
            while (mIsRunning)
            {
                ProcessAlarms();
                Thread.Sleep(Settings.Default.CloudlinkProxyAlarmMonitor_PulseInterval);
            }
        }
    }
}
