using System;
using System.ServiceModel;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// Represents possible events for what was done on a Play
    /// </summary>
    [Serializable]
    public enum eMediaEvent
    {
        /// <summary>
        /// Later members count up from -1, so PlaybackComplete is 0.
        /// </summary>
        NOT_SET = -1,
        PlaybackComplete,
        Playing,
        PlaybackError,
        RecordingComplete,
        Recording,
        RecordingError
    }
}
