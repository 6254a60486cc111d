/*
 * A device control action run through one parameterless Execute call.
 */
using jaltaRen.WinForms.Controls;
using jaltaRen.WinForms.CustomControls;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    public interface IDeviceControlCommand
    {
        void Execute();
    }
}
