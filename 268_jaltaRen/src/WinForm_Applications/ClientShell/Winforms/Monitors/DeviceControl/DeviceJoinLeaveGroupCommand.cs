using jaltaRen.Application.Data.Configuration;
using jaltaRen.RTClient;
using jaltaRen.Realtime;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForms.Monitors;
using System;
using System.Windows.Forms;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// Command that puts up join leave dialog for device
    /// </summary>
    /// <seealso cref="jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceJoinLeaveCommand" />
    public class DeviceJoinLeaveGroupCommand : DeviceJoinLeaveCommand
    {
        public DeviceJoinLeaveGroupCommand(Guid aDeviceId, string aExtension, ApplicationData aDeviceData,bool isJoinLeaveReadOnly, MonitorBase monitor)
            : base(aDeviceId, aExtension, aDeviceData, false, isJoinLeaveReadOnly, monitor)
        {
            //We need to add monitor in case we do not have pending response
            WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddAgentMonitor(aDeviceId);
        }

        protected override void ExecuteNonJoinLeave()
        {

        }
    }
}
