/*
 * Supplies the agent monitor's details to the shared ACardAlarmHelper logic: the agent-data
 * variable type, value mappings over the parent's device data, and the displayed agents as
 * DeviceIDItem entries. Each override reads from the parent's AgentStateMonitorState.
 */
using jaltaRen.Alarms.Client;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.WinForms.CustomControls;
using System.Linq;
using System.Resources;

namespace jaltaRen.WinForms.Monitors.Alarms.Helpers
{
  public class AgentMonitorAlarmHelper : ACardAlarmHelper
  {
    /// <summary>
    /// Stored with its concrete monitor type so the overrides can reach AgentStateMonitorState; the
    /// base constructor receives the same object.
    /// </summary>
    private readonly ACardAgentMonitorBase mParent;

    public AgentMonitorAlarmHelper(ResourceManager aResourceManager, CustomXceedGrid aAlarmGrid, ACardAgentMonitorBase aParent)
      : base(aResourceManager, aParent, aAlarmGrid)
    {
      mParent = aParent;
    }

    protected override eVARIABLE_TYPE VariableType()
    {
      return eVARIABLE_TYPE.eAGENTDATA;
    }

    protected override VariableValueMappings ValueMappings()
    {
      return new VariableValueMappings(mParent.AgentStateMonitorState.DeviceData);
    }

    /// <summary>
    /// Each displayed ID is looked up as an agent state row and then as that row's config row, and
    /// IDs missing either row are dropped. The config row's FKNode then selects a node row, whose
    /// Name fills the last DeviceIDItem argument. Reporting comes from the config row, while Pkey
    /// and FullName come from the state row.
    /// </summary>
    protected override DeviceIDItem[] DeviceItems()
    {
      ApplicationData deviceData = mParent.AgentStateMonitorState.DeviceData;

      return
        mParent.AgentStateMonitorState.GetDisplayedDevices()
          .Select(deviceId => deviceData.AgentState.FindByPkey(deviceId))
          .Where(stateRow => stateRow != null)
          .Select(stateRow => new {stateRow, configRow = stateRow.GetConfigRow()})
          .Where(t => t.configRow != null)
          .Select(
            t =>
              new
              {
                t.stateRow,
                t.configRow,
                mediaServerRow = deviceData.tblEnterpriseConfig_Node.FindByPkey(t.configRow.FKNode)
              })
          .Select(t => new DeviceIDItem(t.stateRow.Pkey, t.configRow.Reporting, t.stateRow.FullName, t.mediaServerRow.Name))
          .ToArray();
    }
  }
}
