using System;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    ///	<summary>
    /// Represents a source of current time for time synchronized activities (like tracking and analysis)
    ///	</summary>
    public abstract class TimeSource
    {
        #region 'current time' accessor

        /// <summary>
        /// Returns current time in 'time source' context. Could be
        /// - current local time when The service is in normal mode
        /// - Last event time from the tracker if The service is in analysis mode
        /// - Last event time from the tracker - (analysis offset/speed) where the service is in playback mode.
        /// </summary>
        public abstract DateTime CurrentTime { get; }

        #endregion // 'current time' accessor
    }
}
