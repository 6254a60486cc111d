using System;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.Client.Alarms.Messages;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    /// <summary>
    /// The agent's MSMQ endpoint for alarm values that other programs post through AlarmClient;
    /// each value goes into ExternalDataStore, where the alarm's ExternalDataSource reads it.
    /// </summary>
    public class AlarmDataReceiver : IAlarmDataReceiver
    {
        public void PostAlarmData(PostAlarmDataRequest[] requests)
        {
            requests.ForEach(aRequest =>
                             ExternalDataStore.SetValue(aRequest.AlarmId, aRequest.Classifier, new Triple<double, string, DateTime>(aRequest.Value, aRequest.AdditionalDetails, DateTime.Now)));
        }
    }
}
