using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.Client.Alarms.Configuration;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    /// <summary>
    /// Holds one data source per configured alarm and turns its values into statuses through the
    /// alarm's thresholds. An alarm without a data source path reads the values that the checks
    /// put into ExternalDataStore; any other path is a performance counter path.
    /// </summary>
    internal class AlarmEvaluator
    {
        private readonly IDictionary<Guid, AlarmConfiguration> mAlarms = new Dictionary<Guid, AlarmConfiguration>();
        private readonly IDictionary<Guid, IDataSource<double>> mSources = new Dictionary<Guid, IDataSource<double>>();
        // When each threshold of an alarm and classifier was first passed, keyed by id, classifier and threshold.
        private readonly IDictionary<Tuple<Guid, string, int>, DateTime> mBreachStarts = new Dictionary<Tuple<Guid, string, int>, DateTime>();

        public void ChangeAlarms(IEnumerable<AlarmConfiguration> aChangedAlarms, IEnumerable<Guid> aDeletedAlarms)
        {
            foreach (Guid id in (aDeletedAlarms ?? Enumerable.Empty<Guid>()).Concat(aChangedAlarms.Select(aAlarm => aAlarm.Id)).ToList())
            {
                RemoveAlarm(id);
            }
            foreach (AlarmConfiguration alarm in aChangedAlarms)
            {
                mAlarms[alarm.Id] = alarm;
                mSources[alarm.Id] = CreateSource(alarm);
            }
        }

        public void ClearAlarms(IEnumerable<Guid> aAlarmIds)
        {
            HashSet<Guid> ids = new HashSet<Guid>(aAlarmIds);
            mBreachStarts.Keys.Where(aKey => ids.Contains(aKey.Item1)).ToList().ForEach(aKey => mBreachStarts.Remove(aKey));
        }

        public List<AlarmStatus> GetStatuses()
        {
            List<AlarmStatus> statuses = new List<AlarmStatus>();
            DateTime now = DateTime.UtcNow;
            foreach (AlarmConfiguration alarm in mAlarms.Values.Where(aAlarm => aAlarm.Enabled && aAlarm.EnableOn <= DateTimeOffset.UtcNow))
            {
                IDataSource<double> source = mSources[alarm.Id];
                try
                {
                    foreach (string classifier in source.GetKnownClassifiers().ToList())
                    {
                        double value = source.GetData(classifier);
                        statuses.Add(new AlarmStatus(alarm.Id, alarm.Name, GetSeverity(alarm, classifier, value, now), value, classifier)
                                     {
                                         AdditionalDetails = source.GetMetaData(classifier)
                                     });
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Warning, "Unable to evaluate alarm {0}:  {1}", alarm.Name, ex);
                }
            }
            return statuses;
        }

        /// <summary>
        /// The most severe enabled threshold that the value has passed for at least its duration;
        /// Normal when none has.
        /// </summary>
        private AlarmSeverity GetSeverity(AlarmConfiguration aAlarm, string aClassifier, double aValue, DateTime aNow)
        {
            AlarmSeverity severity = AlarmSeverity.Normal;
            List<Threshold<double>> thresholds = aAlarm.Thresholds ?? new List<Threshold<double>>();
            for (int i = 0; i < thresholds.Count; i++)
            {
                Threshold<double> threshold = thresholds[i];
                var key = Tuple.Create(aAlarm.Id, aClassifier, i);
                if (!threshold.Enabled || !IsPassed(threshold, aValue))
                {
                    mBreachStarts.Remove(key);
                    continue;
                }
                DateTime start;
                if (!mBreachStarts.TryGetValue(key, out start))
                {
                    mBreachStarts.Add(key, start = aNow);
                }
                if (aNow - start >= threshold.DurationToTrigger && threshold.Severity > severity)
                {
                    severity = threshold.Severity;
                }
            }
            return severity;
        }

        private static bool IsPassed(Threshold<double> aThreshold, double aValue)
        {
            int comparison = aValue.CompareTo(aThreshold.Value);
            return (aThreshold.IsUpperBound ? comparison > 0 : comparison < 0) || (aThreshold.IncludeBoundary && comparison == 0);
        }

        private static IDataSource<double> CreateSource(AlarmConfiguration aAlarm)
        {
            if (string.IsNullOrWhiteSpace(aAlarm.DataSourcePath))
            {
                return new ExternalDataSource(aAlarm.Id, aAlarm.DataSourcePath);
            }
            IClassifierSource classifiers = aAlarm.ClassifierType == ClassifierType.MachineRegisteredServices
                                                ? (IClassifierSource)new RegisteredServicesClassifierSource()
                                                : new ConstantClassiferSource(new[] {Environment.MachineName});
            return new PerformanceCounterSource(aAlarm.DataSourcePath, classifiers);
        }

        private void RemoveAlarm(Guid aAlarmId)
        {
            IDataSource<double> source;
            if (mSources.TryGetValue(aAlarmId, out source))
            {
                source.Dispose();
                mSources.Remove(aAlarmId);
            }
            mAlarms.Remove(aAlarmId);
            ClearAlarms(new[] {aAlarmId});
        }
    }
}
