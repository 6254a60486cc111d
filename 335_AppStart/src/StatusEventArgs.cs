using System;

namespace AppStart
{
    /// <summary>
    /// The status AppStartState.Start reports through ProgressStatus (it stood nowhere; written from
    /// AppStartState, which sets StatusType on it before each event).
    /// </summary>
    public class StatusEventArgs : EventArgs
    {
        public StatusType StatusType { get; set; }
    }
}
