using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Lookup;
using jaltaRen.WinForms.Monitors;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// The device control helpers' monitor-wide queue lists: a monitor's queue do-not-disturb
    /// commands act on the voice queues it displays (a queue is voice when its media server's
    /// node is of the voice family); the other media's queues take no do-not-disturb.
    /// </summary>
    public static partial class DeviceControl
    {
        public static IList<Guid> GetAllVoiceQueuesForMonitor(MonitorBase aMonitor)
        {
            var lApplicationData = Configuration.App.Configuration.GetApplicationData();
            return lApplicationData.GetQueuesFor(aMonitor.MonitorController.MonitorState.GetDisplayedDevices())
                                   .Where(aQueue => aQueue.tblEnterpriseConfig_NodeRow != null
                                                    && IsVoiceMediaFamily((NodeTypes)aQueue.tblEnterpriseConfig_NodeRow.FKNodeType))
                                   .Select(aQueue => aQueue.Pkey)
                                   .Distinct()
                                   .ToList();
        }

        /// <summary>Whether the monitor displays a queue that is not of the multimedia families
        /// (a voice queue).</summary>
        public static bool DoesMonitorContainNonMultimediaQueue(MonitorBase aMonitor)
        {
            return GetAllVoiceQueuesForMonitor(aMonitor).Any();
        }
    }
}
