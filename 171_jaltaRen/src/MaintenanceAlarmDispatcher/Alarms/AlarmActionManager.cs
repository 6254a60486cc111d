/*
 * Keeps the configured alarm notifications and the latest status per alarm id and classifier, and
 * turns incoming status batches into calls on the alarm actions. Initialize must run before the
 * other public methods, since it sets the actions list that they all use; ChangeNotifications
 * later edits the notification map and passes it to every action again. ProcessStatuses records
 * each status of a known alarm. When any severity has changed, it formats copies, refreshes the
 * RSS feed with every non-Normal status and calls the actions that match. All public work runs
 * under a lock on the notification map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Alarms;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Culture;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.MaintenanceAlarmDispatcher.Alarms.Actions;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.Client.Alarms.Alerts;

namespace jaltaRen.MaintenanceAlarmDispatcher.Alarms
{
    class AlarmActionManager
    {
        /// <summary>
        /// Looks configs up in LookUpManager.AlarmConfigs; the internal overload lets another
        /// lookup be supplied.
        /// </summary>
        public AlarmActionManager(IRssFeed rssFeed)
            : this(rssFeed, aAlarmId => LookUpManager.AlarmConfigs[aAlarmId])
        {
        }

        internal AlarmActionManager(IRssFeed rssFeed, Func<Guid, AlarmConfig> configLookup)
        {
            mRssFeed = rssFeed;
            mConfigLookup = configLookup;
        }

        /// <summary>
        /// Clears both maps, so statuses recorded before are forgotten. The given list is kept by
        /// reference, so the caller and the manager share it.
        /// </summary>
        public void Initialize(List<IAlarmAction> actions, IEnumerable<AlarmNotification> alarmNotifications)
        {
            lock (mNotificationMap)
            {
                mNotificationMap.Clear();
                mStatusMap.Clear();
                foreach (var notification in alarmNotifications)
                {
                    // Dictionary.Add throws on a duplicate notification id, which leaves the maps
                    // only partly filled.
                    mNotificationMap.Add(notification.Id, notification);
                }
                mActions = actions;
                // Actions are initialized before they receive the notification map.
                mActions.ForEach(action => action.Initialize());
                UpdateNotificationMaps();
            }
        }

        public void ChangeNotifications(IEnumerable<AlarmNotification> changedAlarms, IEnumerable<Guid> deletedAlarms)
        {
            lock (mNotificationMap)
            {
                // Deletions run before changes, so an id that is both deleted and changed ends up
                // with the new notification and no recorded statuses.
                deletedAlarms.ForEach(id => RemoveAlarm(id));
                // The indexer adds new ids and replaces existing ones.
                changedAlarms.ForEach(notification => mNotificationMap[notification.Id] = notification);
                UpdateNotificationMaps();
            }
        }

        private void UpdateNotificationMaps()
        {
            // Each action is given the manager's own dictionary instance.
            mActions.ForEach(action => action.UpdateNotificationMap(mNotificationMap));
        }

        /// <summary>
        /// Makes a Normal copy with value 0 of each recorded status for the id and runs it through
        /// ProcessStatuses, so every status that was not Normal is reported as cleared. Re-entering
        /// the same lock there is allowed on the same thread.
        /// </summary>
        public void ClearAlarmsByAlarmID(Guid alarmId)
        {
            lock (mNotificationMap)
            {
                var status = mStatusMap.GetValues(alarmId);
                ProcessStatuses(status.Select(aStatus => new AlarmStatus(aStatus.Id, aStatus.Name, AlarmSeverity.Normal, 0, aStatus.Classifier)).ToList(), LookUpManager.Enterprise.Language);
            }
        }

        public void ProcessStatuses(IEnumerable<AlarmStatus> statuses, string aLanguage)
        {
            lock (mNotificationMap)
            {
                List<AlarmStatus> changedAlarms = new List<AlarmStatus>();
                foreach (AlarmStatus status in statuses)
                {
                    AlarmNotification notification;
                    // Statuses for ids with no notification are dropped and never recorded.
                    if (mNotificationMap.TryGetValue(status.Id, out notification))
                    {
                        status.IsInBusinessHours = ConsiderStatusInBusinessHours(notification, status);
                        // Only a change of severity triggers output; a new value with the same
                        // severity still replaces the recorded status without notifying anyone.
                        if (status.Severity != mStatusMap.GetValue(status.Id, status.Classifier).Severity)
                        {
                            changedAlarms.Add(status);
                        }
                        mStatusMap.SetValue(status.Id, status.Classifier, status);
                    }
                }

                if (changedAlarms.Any())
                {
                    // Formatting, the feed update and the actions all run inside the CultureSwap
                    // scope for aLanguage.
                    using (new CultureSwap(aLanguage))
                    {
                        changedAlarms = GetFormattedAlarms(changedAlarms);
                        // Active alarms span every recorded alarm, not only the ones in this
                        // batch.
                        var activeAlarms = GetFormattedAlarms(mStatusMap.GetValues().Where(aStatus => aStatus.Severity != AlarmSeverity.Normal));
                        mRssFeed.UpdateFeed(activeAlarms);
                        // An action runs if it triggers on all alarms or if any of its ids matches
                        // a changed status; for example, an action listening to A is skipped when
                        // only B changed.
                        mActions.Where(action => action.TriggerOnAllAlarms || action.TriggeringAlarmIds.Any(aId => changedAlarms.Any(aStatus => aStatus.Id == aId))).ForEach(action => action.Process(changedAlarms, activeAlarms));
                    }
                }
            }
        }

        /// <summary>
        /// A Critical status counts as inside business hours whenever the notification ignores
        /// business hours for critical alerts; otherwise the notification's time check on
        /// TimeGenerated decides.
        /// </summary>
        private static bool ConsiderStatusInBusinessHours(AlarmNotification notification, AlarmStatus status)
        {
            return (notification.IgnoreBusinessHoursOnCriticalAlerts && status.Severity == AlarmSeverity.Critical) || notification.ValidTimeCheck.InBusinessHours(status.TimeGenerated);
        }

        private void RemoveAlarm(Guid id)
        {
            mNotificationMap.Remove(id);
            mStatusMap.Remove(id);
        }

        private List<AlarmStatus> GetFormattedAlarms(IEnumerable<AlarmStatus> alarms)
        {
            // Cloning keeps the formatting from altering the statuses held in mStatusMap; the
            // result is sorted from highest severity enum value down.
            return alarms.Select(aStatus => FormatStatus(aStatus.Clone())).OrderByDescending(aStatus => aStatus.Severity).ToList();
        }

        /// <summary>
        /// With no config the status is returned unchanged. Otherwise, if the first classifier part
        /// parses as a Guid of a known media server, that part is replaced by the server name, the
        /// remaining parts are kept, and the category and value converter come from the config.
        /// </summary>
        private AlarmStatus FormatStatus(AlarmStatus status)
        {
            var config = mConfigLookup(status.Id);

            if (config != null)
            {
                Guid guid;
                var classifierParts = AlarmUtil.SplitClassifier(status.Classifier);
                if (Guid.TryParse(classifierParts.FirstOrDefault(), out guid))
                {
                    var mediaServer = LookUpManager.MediaServersAll[guid];
                    if (mediaServer != null)
                    {
                        status.Classifier = AlarmUtil.JoinClassifiers(new[] { mediaServer.Name }.Concat(classifierParts.Skip(1)));
                    }
                }
                status.CategoryName = config.CategoryType.TypeConverterToString();
                status.CategoryType = (int)config.CategoryType;
                status.ValueConverterExpression = config.ValueConverterExpression;
            }
            return status;
        }

        private List<IAlarmAction> mActions;
        private readonly IRssFeed mRssFeed;
        private readonly Func<Guid, AlarmConfig> mConfigLookup;
        /// <summary>
        /// Also serves as the lock object for all public methods.
        /// </summary>
        private readonly IDictionary<Guid, AlarmNotification> mNotificationMap = new Dictionary<Guid, AlarmNotification>();
        private readonly AlarmClassifierMap<AlarmStatus> mStatusMap = new AlarmClassifierMap<AlarmStatus>();
    }
}
