// Plain stand-in: the SNMP action hands alarms to the native SNMP extension agent
// (jaltaRen.SnmpAlarmAgent.dll inside the Windows SNMP service), which is not in the program's
// source and not on this machine. No alarm setting of this version enables SNMP, so the action
// has no triggering alarms and hands nothing on.
using System;
using System.Collections.Generic;
using jaltaRen.Monitoring.Client.Alarms;

namespace jaltaRen.MaintenanceAlarmDispatcher.Alarms.Actions
{
  internal class SnmpAction : IAlarmAction
  {
    private readonly List<Guid> mTriggeringAlarmIds = new List<Guid>();
    private IDictionary<Guid, AlarmNotification> mNotificationMap = new Dictionary<Guid, AlarmNotification>();

    public ActionType Type { get { return ActionType.Snmp; } }

    public bool TriggerOnAllAlarms { get { return false; } }

    public List<Guid> TriggeringAlarmIds { get { return mTriggeringAlarmIds; } }

    public IDictionary<Guid, AlarmNotification> NotificationMap { get { return mNotificationMap; } }

    public void Initialize()
    {
    }

    public void UpdateNotificationMap(IDictionary<Guid, AlarmNotification> notificationMap)
    {
      mNotificationMap = notificationMap;
    }

    public void UpdateNotificationTriggers()
    {
    }

    public void Process(IEnumerable<AlarmStatus> aChangedStatuses, IEnumerable<AlarmStatus> aActiveAlarms)
    {
    }
  }
}
