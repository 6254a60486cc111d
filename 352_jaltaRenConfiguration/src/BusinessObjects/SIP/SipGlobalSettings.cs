using System;
using System.ComponentModel;

namespace jaltaRen.Configuration.BusinessObjects.SIP
{
    /// <summary>
    /// Each codec is its own bit, so sets combine with |; for example, OPUS | PCMU is 0x0009.
    /// </summary>
    [Flags]
    [TypeConverter(typeof(LocalizedEnumConverter<AudioCodecs>))]
    public enum AudioCodecs
    {
        OPUS = 0x0001,
        G722 = 0x0002,
        G729 = 0x0004,
        PCMU = 0x0008,
        PCMA = 0x0010,
        GSM = 0x0020
    }

    public enum PbxType
    {
        /// <summary>
        /// None is -1, so Other takes 0 and A400 takes 1.
        /// </summary>
        None = -1,
        Other,
        A400,
        A5000,
        MiVoiceConnect,
        MXOne,
        OpenScapeVoice,
        OpenScape4000,
        Lync
    }
}
