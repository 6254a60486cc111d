/*
 * A port is in Normal state (0, the default) or Emergency state.
 */
using System.ComponentModel;
using jaltaRen.Common;
using jaltaRen.Framework.Common;

namespace jaltaRen.Ivr.Common
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum PortState
    {
        Normal = 0, 
        Emergency = 1
    }
}
