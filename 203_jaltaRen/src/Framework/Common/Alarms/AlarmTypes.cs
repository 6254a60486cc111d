/*
 * Serializable bit flags for alarm kinds; each member is a distinct power of two, so several
 * combine into one value, e.g. MissingAudioFile | BadAudioFile is 6.
 */
using System;

namespace jaltaRen.Framework.Common.Alarms
{
    [Serializable]
    [Flags]
    public enum AlarmTypes
    {
        /// <summary>
        /// None is zero, so HasFlag(None) is true for every value; test a flag with (value &amp;
        /// flag) != 0.
        /// </summary>
        None = 0,
        SqlServerDown = 1,
        MissingAudioFile = 2,
        BadAudioFile = 4,
        NoAudio = 8,
        MitaiDown = 16,
        LowDiskSpace = 32,
        InvalidAgentDestinationForCallback = 64,
        UpiqPortDeprived = 128,
        MiAudioDown = 256,
        PortOutOfService = 512,
        PortInDnd = 1024,
        PortNotAnswering = 2048,
        IisDown = 4096,
        TelephonyServiceDown = 8192,
        InsufficientCallbackPorts = 16384,
        InsufficientOutboundPorts = 32768,
        System = 65536
    }
}
