using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.RTStream;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// Represents the grid employee log off device control command.
    /// </summary>
    public class GridEmployeeLogOffDeviceControlCommand : GridEmployeeDeviceControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridEmployeeLogOffDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeRows">
        /// The employee rows.
        /// </param>
        /// <param name="mediaType">
        /// The media type.
        /// </param>
        public GridEmployeeLogOffDeviceControlCommand(tblConfig_EmployeeRow[] employeeRows, MediaFamilyTypes mediaType) : base(employeeRows, mediaType)
        {
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // Unlike the set-DND-all-media command, there is no null or empty check; a null array
            // would throw once confirmed.
            if (DeviceUtil.ConfirmMonitorWideAction())
            {
                foreach (var employeeDataRow in mEmployeeRows)
                {
                    // One logout request per selected row, sent in row order, with no check for
                    // pending requests.
                    RealTimeFactory.GetDeviceControlClient().EmployeeLogout(employeeDataRow.Pkey);
                }
            }
        }
    }
}
