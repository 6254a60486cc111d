using jaltaRen.Application.Data.RealTime;
using jaltaRen.RTStream;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// Represents the employee remove dnd device control command for all medias.
    /// </summary>
    public class EmployeeRemoveAllDndDeviceControlCommand : EmployeeDeviceControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeRemoveAllDndDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeID">
        /// The employee id.
        /// </param>
        public EmployeeRemoveAllDndDeviceControlCommand(System.Guid employeeID) :
            base(employeeID, MediaFamilyTypes.Voice)
        {
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            var deviceCtrl = RealTimeFactory.GetDeviceControlClient();
            // Same call as the single-media remove; "all media" comes from the server acting on
            // the employee id.
            deviceCtrl.EmployeeRemDND(this.mEmployeeID);
        }
    }
}
