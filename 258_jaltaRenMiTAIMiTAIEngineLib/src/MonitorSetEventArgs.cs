/*
 * Event data saying whether a monitor was set (true) or cleared (false).
 */
using System;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public class MonitorSetEventArgs : EventArgs
    {
        public bool MonitorSet { get; set; }

        public MonitorSetEventArgs(bool monitorWasSet)
        {
            this.MonitorSet = monitorWasSet;
        }
    }
}
