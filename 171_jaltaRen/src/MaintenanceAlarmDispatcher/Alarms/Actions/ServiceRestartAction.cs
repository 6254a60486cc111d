using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.Client.ServiceMonitoring;

namespace jaltaRen.MaintenanceAlarmDispatcher.Alarms.Actions
{
  /// <summary>
  /// Asks the server monitoring agent to restart the services an alarm names
  /// (ServiceRestartActionNames) when that alarm fires; a cleared status restarts nothing.
  /// </summary>
  internal class ServiceRestartAction : IAlarmAction
  {
    private readonly List<Guid> mTriggeringAlarmIds = new List<Guid>();
    private IDictionary<Guid, AlarmNotification> mNotificationMap = new Dictionary<Guid, AlarmNotification>();

    public ActionType Type
    {
      get { return ActionType.ServiceRestart; }
    }

    public bool TriggerOnAllAlarms
    {
      get { return false; }
    }

    public List<Guid> TriggeringAlarmIds
    {
      get { return mTriggeringAlarmIds; }
    }

    public IDictionary<Guid, AlarmNotification> NotificationMap
    {
      get { return mNotificationMap; }
    }

    public void Initialize()
    {
    }

    public void UpdateNotificationMap(IDictionary<Guid, AlarmNotification> notificationMap)
    {
      lock (TriggeringAlarmIds)
      {
        mNotificationMap = notificationMap;
      }
      UpdateNotificationTriggers();
    }

    public void UpdateNotificationTriggers()
    {
      lock (TriggeringAlarmIds)
      {
        TriggeringAlarmIds.Clear();
        TriggeringAlarmIds.AddRange(NotificationMap.Values.Where(aNotification => aNotification.EnabledActionTypes.Contains(Type)).Select(aNotification => aNotification.Id));
      }
    }

    public void Process(IEnumerable<AlarmStatus> aChangedStatuses, IEnumerable<AlarmStatus> aActiveAlarms)
    {
      var serviceNames = new List<string>();
      lock (TriggeringAlarmIds)
      {
        foreach (var status in aChangedStatuses.Where(aStatus => aStatus.Severity != AlarmSeverity.Normal && TriggeringAlarmIds.Contains(aStatus.Id)))
        {
          serviceNames.AddRange(NotificationMap[status.Id].ServiceRestartNames);
        }
      }

      if (serviceNames.Count == 0)
        return;

      try
      {
        Logger.Log(this, Level.Info, "Requesting restart of {0}", string.Join(", ", serviceNames.Distinct()));
        using (var client = new ServiceMonitorClient())
        {
          client.RestartServices(serviceNames.Distinct().ToArray());
        }
      }
      catch (Exception ex)
      {
        Logger.Log(this, Level.Error, "Error requesting service restart:  {0}", ex);
      }
    }
  }
}
