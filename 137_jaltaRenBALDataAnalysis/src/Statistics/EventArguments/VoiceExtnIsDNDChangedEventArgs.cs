using System;

namespace jaltaRen.BAL.DataAnalysis.Statistics.EventArguments
{
    /// <summary>
    /// Carries the new DND flag of a voice extension.
    /// </summary>
    public class VoiceExtnIsDNDChangedEventArgs : EventArgs
    {
        public bool IsDND;
        public VoiceExtnIsDNDChangedEventArgs(bool isDND)
        {
            IsDND = isDND;
        }
    }
}
