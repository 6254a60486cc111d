/*
 * Implements IMonitorHelper by forwarding add and remove requests for a queue key to the app-wide
 * MonitorManager's queue-now methods. It keeps no state, so each call goes straight through.
 */
using System;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Application.Data.RealTime;

using jaltaRen.WinForm_Applications.ClientShell.Configuration;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorHelpers
{
    public class QueueNowMonitorHelper : IMonitorHelper 
    {
        #region IMonitorHelper Implementation

		public void AddMonitor(Guid pKey)
		{
            WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddQueueNowMonitor(pKey);
		}

		public void RemoveMonitor(Guid pKey)
        {
            WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveQueueNowMonitor(pKey);
		}
		#endregion
    }
}
