using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.Alarms;
using jaltaRen.MaintenanceAlarmDispatcher.Alarms.Actions;

namespace jaltaRen.MaintenanceAlarmDispatcher.Alarms
{
    /// <summary>
    /// What the dispatcher does when one configured alarm changes: the actions the alarm enables,
    /// the business hours its statuses are checked against, and the services to restart.
    /// </summary>
    internal class AlarmNotification
    {
        public Guid Id { get; set; }

        public List<ActionType> EnabledActionTypes { get; set; } = new List<ActionType>();

        public bool IgnoreBusinessHoursOnCriticalAlerts { get; set; }

        public IValidTimeCheck ValidTimeCheck { get; set; }

        public List<string> ServiceRestartNames { get; set; } = new List<string>();
    }

    /// <summary>
    /// Builds the notifications of the configured alarms: every alarm is logged; email and service
    /// restart follow the alarm's own switches.
    /// </summary>
    internal static class AlarmNotificationFactory
    {
        public static IEnumerable<AlarmNotification> CreateFrom(IEnumerable<AlarmConfig> aConfigs)
        {
            return aConfigs.Select(CreateFrom).ToList();
        }

        public static AlarmNotification CreateFrom(AlarmConfig aConfig)
        {
            var notification = new AlarmNotification
            {
                Id = aConfig.ID,
                IgnoreBusinessHoursOnCriticalAlerts = aConfig.IgnoreBusinessHoursForCriticalAlerts,
                ValidTimeCheck = new BusinessHoursTimeCheck(aConfig.BusinessHoursRefId),
                ServiceRestartNames = aConfig.ServiceRestartActionNames ?? new List<string>()
            };
            notification.EnabledActionTypes.Add(ActionType.Logging);
            if (aConfig.EmailActionEnabled)
                notification.EnabledActionTypes.Add(ActionType.Email);
            if (aConfig.ServiceRestartActionEnabled)
                notification.EnabledActionTypes.Add(ActionType.ServiceRestart);
            return notification;
        }
    }

    /// <summary>
    /// Tells whether a moment falls in the business hours an alarm's notifications keep to.
    /// </summary>
    internal interface IValidTimeCheck
    {
        bool InBusinessHours(DateTimeOffset timeStamp);
    }

    /// <summary>
    /// The feed of active alarms that the web endpoint serves.
    /// </summary>
    public interface IRssFeed
    {
        System.ServiceModel.Syndication.SyndicationFeed GetFeed();

        void UpdateFeed(IEnumerable<jaltaRen.Monitoring.Client.Alarms.AlarmStatus> aActiveAlarms);
    }
}
