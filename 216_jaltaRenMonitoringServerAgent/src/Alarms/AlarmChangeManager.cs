using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.Client.Alarms.Alerts;
using jaltaRen.Monitoring.Client.Alarms.Configuration;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    /// <summary>
    /// Keeps the last status sent for each alarm and classifier and passes on only the statuses
    /// that changed. A classifier disabled globally or for its alarm reports Normal.
    /// </summary>
    internal class AlarmChangeManager
    {
        private readonly AlarmClassifierMap<AlarmStatus> mCurrentStatuses = new AlarmClassifierMap<AlarmStatus>();
        private readonly IDictionary<Guid, AlarmConfiguration> mAlarms = new Dictionary<Guid, AlarmConfiguration>();
        private HashSet<string> mDisabledClassifiers = new HashSet<string>();

        public List<AlarmStatus> GetCurrentStatuses()
        {
            return mCurrentStatuses.GetValues().Select(aStatus => aStatus.Clone()).ToList();
        }

        public void ChangeAlarms(IEnumerable<AlarmConfiguration> aChangedAlarms, IEnumerable<Guid> aDeletedAlarms)
        {
            foreach (Guid id in aDeletedAlarms ?? Enumerable.Empty<Guid>())
            {
                mAlarms.Remove(id);
                mCurrentStatuses.Remove(id);
            }
            foreach (AlarmConfiguration alarm in aChangedAlarms)
            {
                mAlarms[alarm.Id] = alarm;
            }
        }

        /// <summary>
        /// Forgets what was sent for the alarms, so their next statuses are sent again.
        /// </summary>
        public void ClearAlarms(IEnumerable<Guid> aAlarmIds)
        {
            aAlarmIds.ToList().ForEach(mCurrentStatuses.Remove);
        }

        public void ChangeDisabledClassifiers(IEnumerable<string> aDisabledClassifiers)
        {
            mDisabledClassifiers = new HashSet<string>(aDisabledClassifiers ?? Enumerable.Empty<string>());
        }

        public List<AlarmStatus> ProcessStatuses(IEnumerable<AlarmStatus> aStatuses)
        {
            List<AlarmStatus> changes = new List<AlarmStatus>();
            foreach (AlarmStatus status in aStatuses)
            {
                AlarmConfiguration alarm;
                mAlarms.TryGetValue(status.Id, out alarm);
                if (IsDisabled(alarm, status.Classifier))
                {
                    status.Severity = AlarmSeverity.Normal;
                }
                AlarmStatus previous = mCurrentStatuses.GetClassifiersFor(status.Id).Contains(status.Classifier)
                                           ? mCurrentStatuses.GetValue(status.Id, status.Classifier)
                                           : null;
                if (previous == null || previous.Severity != status.Severity ||
                    (alarm != null && alarm.ExecuteActionsOnValueChange && !Equals(previous.Value, status.Value)))
                {
                    mCurrentStatuses.SetValue(status.Id, status.Classifier, status);
                    changes.Add(status);
                }
            }
            return changes;
        }

        private bool IsDisabled(AlarmConfiguration aAlarm, string aClassifier)
        {
            IEnumerable<string> disabled = aAlarm == null || aAlarm.DisabledClassifiers == null
                                               ? mDisabledClassifiers
                                               : mDisabledClassifiers.Concat(aAlarm.DisabledClassifiers);
            return disabled.Any(aDisabled => aDisabled == aClassifier || AlarmUtil.SplitClassifier(aClassifier).Contains(aDisabled));
        }
    }
}
