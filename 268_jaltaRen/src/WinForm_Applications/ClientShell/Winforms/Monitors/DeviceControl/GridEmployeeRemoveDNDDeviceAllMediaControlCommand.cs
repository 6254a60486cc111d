using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.RTStream;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// Represents the grid employee remove dnd device control command for all medias.
    /// </summary>
    public class GridEmployeeRemoveDNDDeviceAllMediaControlCommand : GridEmployeeDeviceControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridEmployeeRemoveDNDDeviceAllMediaControlCommand"/> class.
        /// </summary>
        /// <param name="employeeRows">
        /// The employee rows.
        /// </param>
        public GridEmployeeRemoveDNDDeviceAllMediaControlCommand(tblConfig_EmployeeRow[] employeeRows) :
            base(employeeRows, MediaFamilyTypes.Voice)
        {
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // The client is fetched once, and only after confirmation.
            if (DeviceUtil.ConfirmMonitorWideAction())
            {
                var deviceCtrl = RealTimeFactory.GetDeviceControlClient();

                foreach (var employeeDataRow in mEmployeeRows)
                {
                    // Same employee-level remove as the single-media command, sent once per row.
                    deviceCtrl.EmployeeRemDND(employeeDataRow.Pkey);
                }
            }
        }
    }
}
