using System;

namespace jaltaRen.Realtime 
{
    /// <summary>
    ///		A stream of events from the PBX with the option to switch between normal (realtime) 
    ///		and auditor mode (replay) 
    /// </summary>
    public interface IAuditorStream : IACDStream
    {
        /// <summary>
        /// Raised when SetReplayMode switches the stream between realtime mode and auditor (replay)
        /// mode.
        /// </summary>
        event EventHandler ReplayModeChanged;

        /// <summary>
        /// Starts replaying from dtStartPoint. iSpeed sets the playback speed.
        /// </summary>
        void Play(DateTime dtStartPoint, int iSpeed);

        void Stop();

        /// <summary>
        /// Moves the replay position to dtPoint.
        /// </summary>
        void MoveTo(DateTime dtPoint);

        void SetReplayMode(bool isAuditor);
    }
}
