/*
 * Event data with no fields that signals all monitors were flushed.
 */
using System;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public class MonitorsFlushedEventArgs : EventArgs
    {
        public MonitorsFlushedEventArgs()
        {
            
        }
    }
}
