/*
 * Adapts the static AsyncAlarmClient to the IAlarmClient interface by forwarding every call
 * unchanged, so code written against IAlarmClient gets queued background posting; instances hold
 * no state, and all of them feed the one static queue.
 */
namespace jaltaRen.Monitoring.Client.Alarms {
    using System;

    using jaltaRen.Monitoring.Client.Alarms;

    public class AsyncAlarmShim : IAlarmClient {
        #region Implementation of IAlarmClient

        public void PostGeneralAlarm(Guid alarmId, string classifier, bool isAlerting, string additionalDetails = null) {
            AsyncAlarmClient.PostGeneralAlarm(alarmId, classifier, isAlerting, additionalDetails);
        }

        public void PostMediaServerAlarm(Guid alarmId, Guid mediaServerId, bool isAlerting, string secondaryClassifier = null, string addtionalDetails = null) {
            AsyncAlarmClient.PostMediaServerAlarm(alarmId, mediaServerId, isAlerting, secondaryClassifier, addtionalDetails);

        }

        #endregion
    }
}
