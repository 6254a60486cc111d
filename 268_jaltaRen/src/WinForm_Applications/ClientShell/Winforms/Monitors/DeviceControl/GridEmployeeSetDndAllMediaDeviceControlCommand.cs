using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.RTStream;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// Represents the grid employee set dnd device control command for all media.
    /// </summary>
    public class GridEmployeeSetDndAllMediaDeviceControlCommand : GridEmployeeDeviceControlCommand
    {
        /// <summary>
        /// The dnd code id.
        /// </summary>
        private readonly System.Guid mDndCodeId;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridEmployeeSetDndAllMediaDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeRows">
        /// The employee rows.
        /// </param>
        /// <param name="dndCodeId">
        /// The dnd code id.
        /// </param>
        public GridEmployeeSetDndAllMediaDeviceControlCommand(tblConfig_EmployeeRow[] employeeRows, System.Guid dndCodeId) :
            base(employeeRows, MediaFamilyTypes.Voice)
        {
            this.mDndCodeId = dndCodeId;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // Null or empty selections skip the confirmation prompt entirely; otherwise nothing is
            // sent unless the user confirms.
            if (!CollectionUtil.IsNullOrEmpty(mEmployeeRows) && DeviceUtil.ConfirmMonitorWideAction())
            {
                var deviceCtrl = RealTimeFactory.GetDeviceControlClient();

                foreach (var employeeDataRow in mEmployeeRows)
                {
                    // When the multimedia device is already going through the login process,
                    // the employee should not be sent the set dnd command below.
                    var isBusy = deviceCtrl.IsRequestPendingForDevice(employeeDataRow.Pkey);

                    // Employees with a request already pending are skipped quietly, so some
                    // selected rows may not get DND.
                    if (!isBusy)
                    {
                        // Notes are always empty for grid-wide DND.
                        deviceCtrl.EmployeeSetDND(employeeDataRow.Pkey, this.mDndCodeId.ToString(), string.Empty);
                    }
                }
            }
        }
    }
}
