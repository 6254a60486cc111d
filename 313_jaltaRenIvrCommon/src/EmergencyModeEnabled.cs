/*
 * Declares EmergencyModeEnabled with Yes at 1 and No at 2; no member is 0, so an unassigned value
 * is neither.
 */
using System;
using System.Runtime.Serialization;
using jaltaRen.Framework.Common.DataBindingUtilities;
using jaltaRen.Ivr.Common.Properties;


namespace jaltaRen.Ivr.Common
{
    [DataContract(IsReference = true)]
    public enum EmergencyModeEnabled
    {
        [LocalizedName(EnumName = "", ValueType = typeof(Resource))]
        Yes = 1,
        [LocalizedName(EnumName = "", ValueType = typeof(Resource))]
        No = 2
    }
}
