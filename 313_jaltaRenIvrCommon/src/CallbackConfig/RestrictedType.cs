/*
 * Declares RestrictedType, a three-state restriction setting that DataContractSerializer writes by
 * member name through its EnumMember attributes.
 */
using System;
using System.Runtime.Serialization;
using jaltaRen.Ivr.Common;
using jaltaRen.Framework.Common.DataBindingUtilities;
using jaltaRen.Ivr.Common.Properties;

namespace jaltaRen.Ivr.Common.CallbackConfig
{
    /// <summary>
    /// Restriction parameters
    /// </summary>
    [DataContract]
    public enum RestrictedType
    {
        /// <summary>
        /// Implicit value 0, so an unassigned RestrictedType reads NONE.
        /// </summary>
        [EnumMember]
        [LocalizedName(EnumName = "NONE", ValueType = typeof(Resource))]
        NONE,

        [EnumMember]
        [LocalizedName(EnumName = "ALLOWED", ValueType = typeof(Resource))]
        ALLOWED,

        [EnumMember]
        [LocalizedName(EnumName = "DISALLOWED", ValueType = typeof(Resource))]
        DISALLOWED,
    }
}
