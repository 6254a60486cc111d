/*
 * Yes is 0 and No is 1, so an unassigned field reads Yes.
 */
using System.ComponentModel;
using jaltaRen.Common;
using jaltaRen.Framework.Common;

namespace jaltaRen.Ivr.Common
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum EmergencyModeEnabled
    {
        Yes = 0,
        No = 1
    }
}
