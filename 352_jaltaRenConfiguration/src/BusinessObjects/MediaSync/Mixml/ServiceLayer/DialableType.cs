/*
 * Serializable dialable kinds with explicit values. Nil is 0 and the default, and 1 to 19 are
 * contiguous; then the values jump to 98 and 99, so 20 to 97 are undefined.
 */
using System;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer
{
    [Serializable]
    public enum DialableType
    {
        Nil = 0,
        AcdAgent = 1,
        AcdGroup = 2,
        AcdEnabled = 3,
        Console = 4,
        HostdeskUser = 5,
        HuntGroup = 6,
        MultiLineSet = 7,
        Remote = 8,
        RingGroup = 9,
        SingleLineSet = 10,
        SystemSpeedcall = 11,
        AcdPath = 12,
        SystemPageGroup = 13,
        Suite = 14,
        LinkedSuite = 15,
        PersonalRingGroup = 16,
        AcdExpress = 17,
        MobileAcdAgent = 18,
        InternalSpeedCall = 19,
        ClusterElementDigits = 98,
        UnknownLocalOnlyDialable = 99
    }
}
