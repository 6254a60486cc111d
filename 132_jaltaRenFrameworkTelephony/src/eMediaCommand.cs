/*
 * Lists play and record commands, each with a stop and a wait variant, plus UNKNOWN; the enum is
 * serializable.
 */
using System;
using System.ServiceModel;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// Represents possible playback commands
    /// </summary>
    [Serializable]
    public enum eMediaCommand
    {
        PLAY,
        STOP_PLAY,
        WAIT_TO_PLAY,
        RECORD,
        STOP_RECORD,
        WAIT_TO_RECORD,
        UNKNOWN
    }
}
