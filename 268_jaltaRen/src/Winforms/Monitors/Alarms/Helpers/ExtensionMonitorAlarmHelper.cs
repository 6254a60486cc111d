/*
 * Supplies the extension monitor's alarm details to ACardAlarmHelper. DeviceItems and
 * ValueMappings both read the parent's extension data. PerformanceVariables offers fourteen
 * extension state variables first, then adds the inherited variables whose names do not clash with
 * them. IsExtensionVariable is the shared test: it chooses the ExtensionStateMonitorAlarmItem type
 * in both item-creation overrides, and it filters the inherited variables. Any other name goes to
 * the base implementation.
 */
using System.Collections;
using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.Framework.Common.Data;
using jaltaRen.WinForms.CustomControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using jaltaRen.Realtime;
using ResourceManager = System.Resources.ResourceManager;

namespace jaltaRen.WinForms.Monitors.Alarms.Helpers
{
  public class ExtensionMonitorAlarmHelper : ACardAlarmHelper
  {
    /// <summary>
    /// Concrete monitor type kept for its state, controller and GetPropertyValue, which the
    /// overrides below use.
    /// </summary>
    private readonly Monitor_ExtensionStateByPosition mParent;

    public ExtensionMonitorAlarmHelper(ResourceManager aResourceManager, CustomXceedGrid aAlarmGrid, Monitor_ExtensionStateByPosition aParent)
      : base(aResourceManager, aParent, aAlarmGrid)
    {
      mParent = aParent;
    }

    protected override DeviceIDItem[] DeviceItems()
    {
      // Rows are picked with SelectIn on the "Pkey" column, using the device IDs displayed by the
      // controller's monitor state. Each matching row's FKNode gives the node whose Name is passed
      // as the last DeviceIDItem argument.
      ApplicationData deviceData = mParent.ExtensionStateMonitorState.DeviceData;

      return deviceData.ExtensionState.SelectIn("Pkey", mParent.ExtensionStateMonitorController.MonitorState.GetDisplayedDevices())
        .Cast<ApplicationData.ExtensionStateRow>()
        .Select(
          row =>
            new DeviceIDItem(row.Pkey, row.Reporting, row.Name,
                             deviceData.tblEnterpriseConfig_Node.FindByPkey(row.FKNode).Name))
        .ToArray();
    }

    protected override VariableValueMappings ValueMappings()
    {
      return new VariableValueMappings(mParent.ExtensionStateMonitorState.DeviceData);
    }

    protected override eVARIABLE_TYPE VariableType()
    {
      return eVARIABLE_TYPE.eEXTDATA;
    }

    /// <summary>
    /// The event-state condition lists a single value, the extension logged-out state. Values are
    /// read through the parent's GetPropertyValue.
    /// </summary>
    protected override ListConditionItem CreateEventStateCondition()
    {
      return new ListConditionItem(cEventState,
                                   new ArrayList {eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_OUT},
                                   mParent.GetPropertyValue);
    }

    /// <summary>
    /// For an extension variable name, the item is built around the result of aAlarm.Clone() rather
    /// than aAlarm itself.
    /// </summary>
    protected override AlarmItem CreateMonitorAlarmItemFrom(Guid aDeviceID, Alarm aAlarm)
    {
      if (IsExtensionVariable(aAlarm.AlarmName))
      {
        Alarm alarm = (Alarm) aAlarm.Clone();
        AlarmItem item = new ExtensionStateMonitorAlarmItem(aDeviceID, alarm);

        // An empty device ID marks an alarm for the whole monitor rather than for one extension.
        // This scope is set only in this branch; other names rely on the base method.
        if (aDeviceID == Guid.Empty)
        {
          item.Scope = AlarmItemScope.EntireMonitor;
        }

        return item;
      }

      return base.CreateMonitorAlarmItemFrom(aDeviceID, aAlarm);
    }

    protected override AlarmItem CreateAlarmItemFrom(Alarm aAlarm, Guid aDeviceId,
                                                     PerformanceVariable aPerformanceVariable)
    {
      // Either name can select the extension item. For example, a variable whose ActualName is
      // "ACD" qualifies even when the alarm has some other name. Unlike
      // CreateMonitorAlarmItemFrom, this branch does not clone the alarm.
      if (IsExtensionVariable(aPerformanceVariable.ActualName) || IsExtensionVariable(aAlarm.AlarmName))
      {
        AlarmItem alarmItem = new ExtensionStateMonitorAlarmItem(aDeviceId, aAlarm);

        // The item's alarm is renamed to the variable's ActualName, and it keeps the alarm's own
        // name only when ActualName is null.
        alarmItem.Alarm.AlarmName = aPerformanceVariable.ActualName ?? aAlarm.AlarmName;

        return alarmItem;
      }

      return base.CreateAlarmItemFrom(aAlarm, aDeviceId, aPerformanceVariable);
    }

    /// <summary>
    /// A single time template, a single state-only template and a single alarm item collection are
    /// shared by all fourteen entries. "Unknown" and "Logged Off" take the state-only template with
    /// the flag false, and every other entry takes the time template with true.
    /// </summary>
    protected override PerformanceVariable[] PerformanceVariables()
    {
      Alarm timeAlarm = TimeAlarmTemplate();
      Alarm stateOnlyAlarm = StateOnlyAlarmTemplate();
      ExtensionMonitorAlarmItemCollection alarmItems = new ExtensionMonitorAlarmItemCollection();

      // The inherited variables are appended after the fourteen local ones. Any inherited entry
      // whose ActualName is an extension name is dropped, so an inherited "Idle", for instance,
      // cannot appear next to the local one.
      return new List<PerformanceVariable>
        {
          new PerformanceVariable(mResourceManager.GetString("Variable.Unknown"), "Unknown", typeof (TimeSpan),
                                  stateOnlyAlarm,
                                  false, alarmItems),
          new PerformanceVariable(mResourceManager.GetString("Variable.Logged Off"), "Logged Off", typeof (TimeSpan),
                                  stateOnlyAlarm,
                                  false, alarmItems),
          new PerformanceVariable(mResourceManager.GetString("Variable.Idle"), "Idle", typeof (TimeSpan), timeAlarm, true,
                                  alarmItems),
          new PerformanceVariable(mResourceManager.GetString("Variable.ACD"), "ACD", typeof (TimeSpan), timeAlarm, true,
                                  alarmItems),
          new PerformanceVariable(mResourceManager.GetString("Variable.ACD Hold"), "ACD Hold", typeof (TimeSpan),
                                  timeAlarm, true, alarmItems),
          new PerformanceVariable(mResourceManager.GetString("Variable.Non ACD"), "Non ACD", typeof (TimeSpan),
                                  timeAlarm,
                                  true, alarmItems),
          new PerformanceVariable(mResourceManager.GetString("Variable.Non ACD Hold"), "Non ACD Hold", typeof (TimeSpan),
                                  timeAlarm, true, alarmItems),
          new PerformanceVariable(mResourceManager.GetString("Variable.Outbound"), "Outbound", typeof (TimeSpan),
                                  timeAlarm, true, alarmItems),
          new PerformanceVariable(mResourceManager.GetString("Variable.Outbound Hold"), "Outbound Hold",
                                  typeof (TimeSpan), timeAlarm, true, alarmItems),
          new PerformanceVariable(mResourceManager.GetString("Variable.DND"), "DND", typeof (TimeSpan), timeAlarm, true,
                                  alarmItems),
          new PerformanceVariable(mResourceManager.GetString("Variable.Ringing"), "Ringing", typeof (TimeSpan),
                                  timeAlarm,
                                  true, alarmItems),
          new PerformanceVariable(mResourceManager.GetString("Variable.CampOn"), "Camp On", typeof (TimeSpan), timeAlarm,
                                  true, alarmItems),
          new PerformanceVariable(mResourceManager.GetString("Variable.ForwardedTo"), "Forwarded to",
                                  typeof (TimeSpan), timeAlarm,
                                  true, alarmItems),
          new PerformanceVariable(mResourceManager.GetString("Variable.OffHook"), "Off hook", typeof (TimeSpan),
                                  timeAlarm,
                                  true, alarmItems)
        }.Concat(AgentPerformanceVariables()
          .Where(agentPerformanceVariable => !IsExtensionVariable(agentPerformanceVariable.ActualName))).ToArray();
    }

    /// <summary>
    /// Ordinal, case-sensitive comparison against the fourteen names passed as the second
    /// constructor argument in PerformanceVariables. "off hook" therefore does not match "Off
    /// hook", and null returns false.
    /// </summary>
    private static bool IsExtensionVariable(string variableName)
    {
      return variableName != null && (variableName == "Logged Off" ||
                                      variableName == "Idle" ||
                                      variableName == "ACD" ||
                                      variableName == "ACD Hold" ||
                                      variableName == "Non ACD" ||
                                      variableName == "Non ACD Hold" ||
                                      variableName == "Outbound" ||
                                      variableName == "Outbound Hold" ||
                                      variableName == "DND" ||
                                      variableName == "Ringing" ||
                                      variableName == "Camp On" ||
                                      variableName == "Forwarded to" ||
                                      variableName == "Off hook" ||
                                      variableName == "Ringing" ||
                                      variableName == "Unknown");
    }

    /// <summary>
    /// Calls the base implementation directly. A plain PerformanceVariables() call here would
    /// dispatch back to the override above and recurse without end.
    /// </summary>
    private IEnumerable<PerformanceVariable> AgentPerformanceVariables()
    {
      return base.PerformanceVariables();
    }
  }
}
