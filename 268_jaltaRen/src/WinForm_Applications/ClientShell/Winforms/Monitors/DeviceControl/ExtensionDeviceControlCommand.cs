/*
 * Abstract base for commands aimed at a single device. It keeps that device's ID for subclasses,
 * which implement Execute.
 */
using System;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    public abstract class ExtensionDeviceControlCommand : IDeviceControlCommand
    {
        protected Guid mDeviceID;//Generic Device ID Like Extension or DN
        public abstract void Execute();
        protected ExtensionDeviceControlCommand(Guid deviceID)
        {
            mDeviceID = deviceID;
        }
    }
}
