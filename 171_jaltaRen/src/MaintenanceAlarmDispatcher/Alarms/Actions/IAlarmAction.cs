using System;
using System.Collections.Generic;
using jaltaRen.Monitoring.Client.Alarms;

namespace jaltaRen.MaintenanceAlarmDispatcher.Alarms.Actions
{
    /// <summary>
    /// The kinds of action an alarm's notification can enable.
    /// </summary>
    internal enum ActionType
    {
        Logging,
        Email,
        ServiceRestart,
        Snmp
    }

    /// <summary>
    /// Something the dispatcher does with changed alarm statuses: it runs for every alarm, or for
    /// the alarms whose notifications enable its type.
    /// </summary>
    internal interface IAlarmAction
    {
        ActionType Type { get; }

        bool TriggerOnAllAlarms { get; }

        List<Guid> TriggeringAlarmIds { get; }

        IDictionary<Guid, AlarmNotification> NotificationMap { get; }

        void UpdateNotificationMap(IDictionary<Guid, AlarmNotification> notificationMap);

        void UpdateNotificationTriggers();

        void Initialize();

        void Process(IEnumerable<AlarmStatus> aChangedStatuses, IEnumerable<AlarmStatus> aActiveAlarms);
    }
}
