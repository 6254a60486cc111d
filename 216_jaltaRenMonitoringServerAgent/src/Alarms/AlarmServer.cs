/*
 * Feeds alarm configuration and disabled classifiers from the config monitor into an evaluator and
 * a change manager. On a fixed interval it evaluates statuses, lets the change manager turn them
 * into the list to send, and posts any non-empty result through the alert dispatcher. One lock
 * guards the evaluator, the change manager and the external store, and this lock is shared by
 * config callbacks, the periodic thread and public callers. The constructor subscribes to config
 * events and applies the current config before the periodic executor starts. Dispose unsubscribes
 * and stops the executor.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Monitoring.Client;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.Client.Alarms.Configuration;
using jaltaRen.Monitoring.Client.Alarms.Alerts;
using jaltaRen.Monitoring.ServerAgent.Properties;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    internal class AlarmServer : IDisposable
    {
        private readonly IAlertDispatcher mAlertDispatcher;
        private readonly AlarmConfigMonitor mConfigMonitor;
        private readonly object mLocker = new object();
        private readonly AlarmChangeManager mAlarmChangeManager = new AlarmChangeManager();
        private readonly AlarmEvaluator mAlarmEvaluator = new AlarmEvaluator();
        private readonly IPeriodicActionExecutor mSendAlarmChangesExecutor;
        
        public AlarmServer(IAlertDispatcher aAlertDispatcher, AlarmConfigMonitor aConfigMonitor)
        {   
            mAlertDispatcher = aAlertDispatcher;
            mConfigMonitor = aConfigMonitor;
            mConfigMonitor.AlarmConfigChanged += OnAlarmConfigChanged;
            // Initial load: the current alarms count as changed, and null is passed because
            // nothing has been deleted yet.
            OnAlarmConfigChanged(mConfigMonitor.Alarms, null);

            mConfigMonitor.DisabledClassifiersChanged += OnDisabledClassifiersChanged;
            OnDisabledClassifiersChanged(mConfigMonitor.DisabledClassifiers);

            // Starts only after both components hold the initial config, so the first pass never
            // runs against empty state.
            mSendAlarmChangesExecutor = new PeriodicActionExecutor("Send alarm changes thread", Settings.Default.AlarmInterval, "Error during check service callback", CollectAndSendData); 
            mSendAlarmChangesExecutor.Start();
        }

        public void Dispose()
        {
            mConfigMonitor.AlarmConfigChanged -= OnAlarmConfigChanged;
            mConfigMonitor.DisabledClassifiersChanged -= OnDisabledClassifiersChanged;
            mSendAlarmChangesExecutor.Dispose();
        }

        public List<AlarmStatus> GetCurrentStatuses()
        {
            lock (mLocker)
            {
                return mAlarmChangeManager.GetCurrentStatuses();
            }
        }

        public void ClearAlarms(IEnumerable<Guid> aAlarmIds)
        {   
            lock (mLocker)
            {
                // The store, the change manager and the evaluator are all cleared under one lock,
                // so a periodic pass cannot see an alarm that is only partly cleared.
                ExternalDataStore.ClearValues(aAlarmIds);
                mAlarmChangeManager.ClearAlarms(aAlarmIds);
                mAlarmEvaluator.ClearAlarms(aAlarmIds);
            }
        }

        private void CollectAndSendData()
        {   
            List<AlarmStatus> statuses;
            lock (mLocker)
            {
                // Expired entries are removed inside the same lock, before evaluation, so a stale
                // value never feeds into the statuses.
                ExternalDataStore.ClearExpiredAlarms();   
                statuses = mAlarmChangeManager.ProcessStatuses(mAlarmEvaluator.GetStatuses());
            }

            // Posting happens outside the lock, so a slow dispatcher does not block config changes
            // or callers.
            if (!CollectionUtil.IsNullOrEmpty(statuses))
            {
                SendStatusChanges(statuses);
            }
        }

        private void SendStatusChanges(List<AlarmStatus> aStatuses)
        {
            mAlertDispatcher.PostAlarmStatuses(new PostAlarmStatusesRequest { StatusData = aStatuses });
        }

        private void OnAlarmConfigChanged(IEnumerable<AlarmConfiguration> aChangedAlarms, IEnumerable<Guid> aDeletedAlarms)
        {
            lock (mLocker)
            {
                // Both components are updated under one lock so they never disagree about which
                // alarms exist.
                mAlarmEvaluator.ChangeAlarms(aChangedAlarms, aDeletedAlarms);
                mAlarmChangeManager.ChangeAlarms(aChangedAlarms, aDeletedAlarms);
            }
        }

        private void OnDisabledClassifiersChanged(IEnumerable<string> aDisabledClassifiers)
        {
            lock (mLocker)
            {
                mAlarmChangeManager.ChangeDisabledClassifiers(aDisabledClassifiers);
            }
        }
    }

}
