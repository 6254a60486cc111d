namespace jaltaRen.Monitoring.Client.Alarms {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Monitoring.Client.Alarms.Messages;
    using jaltaRen.Monitoring.Client.Properties;

    /// <summary>
    /// Used by ZENVAFEN Routing to post alarm information without worrying about connectivity.
    /// </summary>
    public static class AsyncAlarmClient {
        private static AlarmClient mClient;
        private static readonly System.Threading.EventWaitHandle mWaitHandle = new System.Threading.AutoResetEvent(false);
        private static readonly System.Collections.Generic.Queue<AlarmInformation> mAlarmInformationQueue = new System.Collections.Generic.Queue<AlarmInformation>();

        private static readonly PeriodicActionExecutor mExector = new PeriodicActionExecutor("Async alarm data posting thread",
                                                                                             Settings.Default.AsyncAlarmMessageSendRate,
                                                                                             "Error occurred processing alarm queue", ProcessAlarmClientQueue);

        static AsyncAlarmClient() {
            mExector.Start();
        }

        /// <summary>
        /// Posts an alarm assumed to be coming from ZENVAFEN Routing.
        /// </summary>
        /// <param name="alarmId">The id of the alarm in the database alarm definition table.</param>
        /// <param name="isAlerting"><c>True</c> if the alarm should go <b>ON</b>, <c>False</c> if it should go <b>OFF</b></param>
        /// <param name="additionalDetails">Additional details to store in the alarm.</param>
        /// <param name="classifier">A classifier for the alarm.  Normally the media server.</param>
        public static void PostGeneralAlarm(Guid alarmId, string classifier, bool isAlerting, string additionalDetails = null) {
            QueueAlarmDataPost(new AlarmInformation(alarmId, isAlerting, classifier, additionalDetails));
        }

        /// <summary>
        /// Posts an alarm assumed to be coming from a media server (VWM, MCC, etc).
        /// </summary>
        /// <param name="alarmId">The id of the alarm in the database alarm definition table.</param>
        /// <param name="mediaServerId">The id of the media server that sent the alarm.</param>
        /// <param name="isAlerting"><c>True</c> if the alarm should go <b>ON</b>, <c>False</c> if it should go <b>OFF</b></param>
        /// <param name="additionalDetails">Additional details to store in the alarm.</param>
        /// <param name="secondaryClassifier">Additional data to make this alarm unique like an agent extension, an voice queue number, etc.</param>
        public static void PostMediaServerAlarm(Guid alarmId, Guid mediaServerId, bool isAlerting, string secondaryClassifier = null, string additionalDetails = null) {
            PostGeneralAlarm(alarmId, AlarmUtil.JoinClassifiers(new string[] {mediaServerId.ToString(),secondaryClassifier}), isAlerting, additionalDetails);
        }

        private static void QueueAlarmDataPost(AlarmInformation alarmInformation) {
            lock (mAlarmInformationQueue) {
                mAlarmInformationQueue.Enqueue(alarmInformation);
            }

            mWaitHandle.Set();
        }

        private static void ProcessAlarmClientQueue() {
            PostAlarmDataRequest[] alarmInfos;
            AlarmInformation[] pending;

            lock (mAlarmInformationQueue) {
                pending = mAlarmInformationQueue.ToArray();
                alarmInfos = pending.Select(alarmInfo => new PostAlarmDataRequest(alarmInfo.AlarmId, alarmInfo.Classifier, alarmInfo.IsAlerting, alarmInfo.AdditionalDetails)).ToArray();
                mAlarmInformationQueue.Clear();
            }

            if (alarmInfos.Any()) {
                bool posted = false;
                Post(() => posted = Client.TryPostAlarmData(alarmInfos));
                if (!posted) {
                    lock (mAlarmInformationQueue) {
                        AlarmInformation[] newer = mAlarmInformationQueue.ToArray();
                        mAlarmInformationQueue.Clear();
                        foreach (AlarmInformation info in pending.Concat(newer)) {
                            mAlarmInformationQueue.Enqueue(info);
                        }
                    }
                    mWaitHandle.Set();
                }
            }

            mWaitHandle.WaitOne();
        }

        private static AlarmClient Client {
            get { return mClient ?? (mClient = new AlarmClient()); }
        }

        private static void Post(Action postAction) {
            try {
                postAction();
            } catch (Exception ex) {
                Logger.Log(Level.Error, new Token(typeof(AsyncAlarmClient)),
                           "Error occurred posting an alarm:  {0}", ex);
            }
        }
    }
}
