using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.RTStream;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// Represents the grid employee set dnd device control command.
    /// </summary>
    public class GridEmployeeSetDNDDeviceControlCommand : GridEmployeeDeviceControlCommand
    {
        /// <summary>
        /// The dnd code id.
        /// </summary>
        private readonly System.Guid mDndCodeId;

        /// <summary>
        /// The dnd notes.
        /// </summary>
        private readonly string mDndNotes;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridEmployeeSetDNDDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeRows">
        /// The employee rows.
        /// </param>
        /// <param name="mediaType">
        /// The media type.
        /// </param>
        /// <param name="dndCodeId">
        /// The dnd code id.
        /// </param>
        public GridEmployeeSetDNDDeviceControlCommand(tblConfig_EmployeeRow[] employeeRows, MediaFamilyTypes mediaType, System.Guid dndCodeId) : base(employeeRows, mediaType)
        {
            this.mDndCodeId = dndCodeId;
            // Grid DND never asks for notes, so an empty string is always sent.
            this.mDndNotes = string.Empty;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // Declining the confirmation sends nothing for any row.
            if (DeviceUtil.ConfirmMonitorWideAction())
            {
                foreach (var employeeDataRow in mEmployeeRows)
                {
                    // Each row gets the same code and empty notes.
                    RealTimeFactory.GetDeviceControlClient().EmployeeSetDND(employeeDataRow.Pkey, this.mDndCodeId.ToString(), this.mDndNotes);
                }
            }
        }
    }
}
