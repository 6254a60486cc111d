using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.RTStream;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// Represents the grid employee remove dnd device control command.
    /// </summary>
    public class GridEmployeeRemoveDNDDeviceControlCommand : GridEmployeeDeviceControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridEmployeeRemoveDNDDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeRows">
        /// The employee rows.
        /// </param>
        /// <param name="mediaType">
        /// The media type.
        /// </param>
        public GridEmployeeRemoveDNDDeviceControlCommand(tblConfig_EmployeeRow[] employeeRows, MediaFamilyTypes mediaType) : base(employeeRows, mediaType)
        {
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // One confirmation covers every selected row.
            if (DeviceUtil.ConfirmMonitorWideAction())
            {
                foreach (var employeeDataRow in mEmployeeRows)
                {
                    // One request per row, with no check for pending requests.
                    RealTimeFactory.GetDeviceControlClient().EmployeeRemDND(employeeDataRow.Pkey);
                }
            }
        }
    }
}
