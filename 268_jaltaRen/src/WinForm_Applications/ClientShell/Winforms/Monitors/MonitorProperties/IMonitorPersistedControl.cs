/*
 * A persisted control that also carries a monitor state that can be read and set, extending
 * IPersistedControl.
 */
using System.Windows.Forms;




using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.Common;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;



namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties
{
    public interface IMonitorPersistedControl : IPersistedControl
    {
        MonitorState MonitorState { get; set; }
    }
}
