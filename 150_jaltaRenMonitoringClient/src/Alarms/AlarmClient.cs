/*
 * Sends alarm records through a WCF proxy whose binding comes from configuration as a
 * NetMsmqBinding, so messages travel through an MSMQ queue. Every public post method ends in
 * InvokeServer under the operation name "PostAlarmData". InvokeServer turns any exception into a
 * logged false result, so the void methods never surface a failed send; only TryPostAlarmData
 * reports it.
 */
namespace jaltaRen.Monitoring.Client.Alarms {
    using System;
    using jaltaRen.Framework.Common.WCF;
    using jaltaRen.Monitoring.Client.Alarms.Messages;
    using System.ServiceModel;

    public class AlarmClient :ServiceProxyBase<IAlarmDataReceiver>,  IAlarmDataReceiver {
        public AlarmClient()
            : base(global::jaltaRen.Framework.Common.WCF.Configuration.GetBinding<NetMsmqBinding>(), ConnectionUtil.CreateAlarmDataReceiverConnectionUri<IAlarmDataReceiver>()) {
        }

        public void PostAlarmData(params PostAlarmDataRequest[] requests) {
            InvokeServer("PostAlarmData", requests);
        }

        /// <summary>
        /// Like PostAlarmData, but tells whether the post went through, so a queued batch can be
        /// kept for another try.
        /// </summary>
        internal bool TryPostAlarmData(PostAlarmDataRequest[] requests) {
            return InvokeServer("PostAlarmData", requests);
        }

        public void PostGeneralAlarm(Guid alarmId, string classifier, bool isAlerting, string addtionalDetails = null) {
            PostAlarmData(new PostAlarmDataRequest(alarmId, classifier, isAlerting, addtionalDetails));
        }

        public void PostMediaServerAlarm(Guid alarmId, Guid mediaServerId, bool isAlerting, string additionalDetails = null) {
            PostGeneralAlarm(alarmId, mediaServerId.ToString(), isAlerting, additionalDetails);
        }

        private bool InvokeServer(string methodName, object request) {
            try {
                // The whole request array becomes the single element of the argument array,
                // matching the operation's one params parameter.
                this.Invoke(methodName, new[] { request });
                return true;
            } catch (Exception ex) {
                ClientConnectionLogger.LogClientException(typeof(AlarmClient), methodName, ex);
                return false;
            }
        }
    }
}
