/*
 * Supplies the employee monitor's details to the shared ACardAlarmHelper logic. It provides the
 * employee-data variable type, value mappings over the parent's device data, and the displayed
 * employees as DeviceIDItem entries read from the employee state table.
 */
using jaltaRen.Alarms.Client;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.WinForms.CustomControls;
using System.Linq;
using System.Resources;

namespace jaltaRen.WinForms.Monitors.Alarms.Helpers
{
  public class EmployeeMonitorAlarmHelper : ACardAlarmHelper
  {
    /// <summary>
    /// Concrete monitor type kept so the overrides can reach EmployeeStateMonitorState.
    /// </summary>
    private readonly ACardEmployeeMonitorBase mParent;

    public EmployeeMonitorAlarmHelper(ResourceManager aResourceManager, CustomXceedGrid aAlarmGrid, ACardEmployeeMonitorBase aParent)
      : base(aResourceManager, aParent, aAlarmGrid)
    {
      mParent = aParent;
    }

    protected override VariableValueMappings ValueMappings()
    {
      return new VariableValueMappings(mParent.EmployeeStateMonitorState.DeviceData);
    }

    protected override eVARIABLE_TYPE VariableType()
    {
      return eVARIABLE_TYPE.eEMPDATA;
    }

    /// <summary>
    /// Displayed IDs with no employee state row are skipped. No node name is passed.
    /// </summary>
    protected override DeviceIDItem[] DeviceItems()
    {
      // Reporting is read from the state row itself, and FirstName fills the name slot that the
      // agent helper fills with FullName.
      ApplicationData deviceData = mParent.EmployeeStateMonitorState.DeviceData;

      return mParent.EmployeeStateMonitorState
        .GetDisplayedDevices()
        .Select(deviceId => deviceData.EmployeeState.FindByPkey(deviceId))
        .Where(emp => emp != null)
        .Select(emp => new DeviceIDItem(emp.Pkey, emp.Reporting, emp.FirstName))
        .ToArray();
    }
  }
}
