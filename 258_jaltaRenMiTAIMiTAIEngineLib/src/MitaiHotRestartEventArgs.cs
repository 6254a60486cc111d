/*
 * Event data carrying the time of a MiTAI hot restart.
 */
using System;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public class MitaiHotRestartEventArgs : System.EventArgs 
    {
        public DateTime RestartTime { get; set;}

        public MitaiHotRestartEventArgs(DateTime restartTime)
        {
            this.RestartTime = restartTime;
        }
    }
}
