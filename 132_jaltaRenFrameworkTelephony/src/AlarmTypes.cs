/*
 * Enumerates alarm conditions as a flags enumeration, where None is zero and each other member has
 * its own distinct nonzero value.
 */
using System;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Framework.Telephony
{
    [Flags]
    public enum AlarmTypes
    {
        None                                 = 0,
        SqlServerDown                        = 0x2,
        MissingAudioFile                     = 0x4,
        BadAudioFile                         = 0x6,
        NoAudio                              = 0x8,
        MiTAIDown                            = 0x10,
        LowDiskSpace                         = 0x12,
        InvalidAgentDestinationForCallback   = 0x14,
        WatchdogServiceDown                  = 0x16,
    }
}
