/*
 * Sorts ports into three inbound groups and one outbound callback group, numbered 0 to 3.
 */
using System.ComponentModel;
using jaltaRen.Common;
using jaltaRen.Framework.Common;

namespace jaltaRen.Ivr.Common
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum PortGroupType
    {
        INBOUND_MESSAGING = 0,
        INBOUND_RAD = 1,
        INBOUND_UPIQ = 2,        
        OUTBOUND_CALLBACK = 3
    }
}
