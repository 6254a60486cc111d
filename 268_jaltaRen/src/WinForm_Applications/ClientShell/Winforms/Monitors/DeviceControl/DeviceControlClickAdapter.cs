/*
 * Adapts a device control command to a WinForms EventHandler, so each raised click runs the
 * wrapped command's Execute, ignoring the sender and the event arguments.
 */
using System;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    public class DeviceControlClickAdapter
    {
        private readonly IDeviceControlCommand mCommand;

        public DeviceControlClickAdapter(IDeviceControlCommand command)
        {
            mCommand = command;
        }

        public EventHandler OnClickHandler
        {
            get { return OnDeviceControlClick; }
        }

        private void OnDeviceControlClick(object sender, EventArgs e)
        {
            mCommand.Execute();
        }
    }
}
