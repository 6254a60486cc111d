/*
 * Supplies the employee settings the device selection form reads when its parameters name the
 * Employees list: grid columns, header texts, the card design monitor type, and the device and
 * group types that key checked IDs.
 */
using System.Collections.Generic;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.Lookup;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorStates.DeviceSelection
{
    internal class EmployeeSelectionHelper : SelectionHelperBase
    {
        public override IEnumerable<SelectionColumnInfo> DeviceColumns
        {
            get { return mReportingLastFirstNameColumns; }
        }

        public override IEnumerable<SelectionColumnInfo> GroupColumns
        {
            get { return mReportingNameColumns; }
        }

        public override string DeviceGridHeaderText
        {
            get { return ClientShell.Properties.Resources.Employees; }
        }

        public override string GroupGridHeaderText
        {
            get { return ClientShell.Properties.Resources.EmployeeGroups; }
        }

        public override EMonitorType MonitorType
        {
            get { return EMonitorType.Employee; }
        }

        /// <summary>
        /// Previously selected IDs are filtered by this type to check device-grid rows, and the
        /// device grid's checked IDs are stored under it on OK.
        /// </summary>
        public override DeviceTypes DeviceType
        {
            get { return DeviceTypes.Employee; }
        }

        /// <summary>
        /// Plays the same role for the group grid.
        /// </summary>
        public override DeviceTypes GroupType
        {
            get { return DeviceTypes.EmployeeGroup; }
        }
    }
}
