using System;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.RTStream;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// Represents the grid employee set make busy device control command.
    /// </summary>
    public class GridEmployeeSetMakeBusyDeviceControlCommand : GridEmployeeDeviceControlCommand
    {
        /// <summary>
        /// The make busy code id.
        /// </summary>
        protected System.Guid mMakeBusyCodeId;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridEmployeeSetMakeBusyDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeRows">
        /// The employee rows.
        /// </param>
        /// <param name="mediaType">
        /// The media type.
        /// </param>
        /// <param name="makeBusyCodeId">
        /// The make busy code id.
        /// </param>
        public GridEmployeeSetMakeBusyDeviceControlCommand(tblConfig_EmployeeRow[] employeeRows, MediaFamilyTypes mediaType, System.Guid makeBusyCodeId) : base(employeeRows, mediaType)
        {
            this.mMakeBusyCodeId = makeBusyCodeId;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // One confirmation covers every row; declining sends nothing.
            if (DeviceUtil.ConfirmMonitorWideAction())
            {
                foreach (var employeeDataRow in mEmployeeRows)
                {
                    // Each selected row gets the same code; the media type is not sent.
                    RealTimeFactory.GetDeviceControlClient().EmployeeSetMKB(employeeDataRow.Pkey, this.mMakeBusyCodeId.ToString());
                }
            }
        }
    }
}
