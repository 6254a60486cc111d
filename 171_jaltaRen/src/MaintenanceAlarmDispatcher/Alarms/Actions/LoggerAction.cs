/*
 * Writes each batch of changed alarm statuses to the log as one informational entry, with a header
 * line and one comma-separated line per status. The notification map and the triggering Id list
 * are static, so all instances share them. Replacing the map always rebuilds the trigger list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client.Alarms;

namespace jaltaRen.MaintenanceAlarmDispatcher.Alarms.Actions
{
  class LoggerAction : IAlarmAction
  {
    /// <summary>
    /// Static and shared by every LoggerAction. It is rebuilt under its own lock by
    /// UpdateNotificationTriggers.
    /// </summary>
    private static readonly List<Guid> cTriggeringAlarmIds = new List<Guid>();

    public ActionType Type
    {
      get { return ActionType.Logging; }
    }

    /// <summary>
    /// Indicates that this action should be triggered on all alarms.
    /// </summary>
    public bool TriggerOnAllAlarms
    {
      get { return true; }
    }

    /// <summary>
    /// Gets the full set of guids that this action will process.
    /// </summary>
    public List<Guid> TriggeringAlarmIds
    {
      get { return cTriggeringAlarmIds; }
    }

    private static IDictionary<Guid, AlarmNotification> cNotificationMap = new Dictionary<Guid, AlarmNotification>();

    /// <summary>
    /// The set of all current notifications.
    /// </summary>
    public IDictionary<Guid, AlarmNotification> NotificationMap
    {
      get { return cNotificationMap; }
    }

    public void Initialize()
    {
      // Do nothing.
    }

    public void UpdateNotificationMap(IDictionary<Guid, AlarmNotification> notificationMap)
    {
      lock (NotificationMap)
      {
        cNotificationMap = notificationMap;
      }
      UpdateNotificationTriggers();
    }

    /// <summary>
    /// Clears the list, then adds the Id of each notification whose enabled action types include
    /// Logging. A null or empty map leaves the existing list untouched.
    /// </summary>
    public void UpdateNotificationTriggers()
    {
      if (!NotificationMap.IsNullOrEmpty())
      {
        lock (TriggeringAlarmIds)
        {
          TriggeringAlarmIds.Clear();
          foreach (var kvp in NotificationMap)
          {
            if (kvp.Value.EnabledActionTypes.Contains(Type))
            {
              TriggeringAlarmIds.AddUnique(kvp.Value.Id);
            }
            else
            {
              TriggeringAlarmIds.Remove(kvp.Value.Id);
            }
          }
        }
      }
    }

    /// <summary>
    /// Only the changed statuses are logged; the active alarms argument is not used. Timestamps use
    /// the universal sortable "u" format.
    /// </summary>
    public void Process(IEnumerable<AlarmStatus> aChangedStatuses, IEnumerable<AlarmStatus> aActiveAlarms)
    {
      var builder = new StringBuilder();
      builder.AppendLine();
      builder.AppendLine("\tID, Name, Classifier, Severity, Value, TimeGenerated, AdditionalDetails");
      foreach (var status in aChangedStatuses)
      {
        builder.AppendLine(string.Format("\t{0}, {1}, {2}, {3}, {4}, {5}, {6}",
                                         status.Id, status.Name, status.Classifier, status.Severity, status.Value,
                                         status.TimeGenerated.ToString("u"), status.AdditionalDetails));
      }

      Logger.Log(this, Level.Informational, builder.ToString());
    }
  }
}
