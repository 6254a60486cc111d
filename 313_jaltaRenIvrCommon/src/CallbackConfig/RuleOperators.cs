using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using jaltaRen.Ivr.Common;
using jaltaRen.Framework.Common.DataBindingUtilities;
using jaltaRen.Ivr.Common.Properties;

namespace jaltaRen.Ivr.Common.CallbackConfig
{
    /// <summary>
    /// Enumeration of the types of rules available in the system.
    /// </summary>
    [DataContract]
    public enum RuleTypes
    {
        /// <summary>
        /// Values are implicit and start at Dnis = 0, so reordering members changes the numbers
        /// that were stored or sent.
        /// </summary>
        [LocalizedName(EnumName = "DNIS", ValueType = typeof(Resource))]
        [EnumMember]
        Dnis,

        [LocalizedName(EnumName = "ANI", ValueType = typeof(Resource))]
        [EnumMember]
        Ani,

        [LocalizedName(EnumName = "SCHEDULE", ValueType = typeof(Resource))]
        [EnumMember]
        Schedule,

        [LocalizedName(EnumName = "REDIRECT", ValueType = typeof(Resource))]
        [EnumMember]
        Redirect,

        [LocalizedName(EnumName = "HUNTGROUP", ValueType = typeof(Resource))]
        [EnumMember]
        HuntGroup,

        [LocalizedName(EnumName = "QUEUE", ValueType = typeof(Resource))]
        [EnumMember]
        Queue,

        /// <summary>
        /// Emergency is 6. New kinds belong after it so existing numbers stay the same.
        /// </summary>
        [LocalizedName(EnumName = "EMERGENCY", ValueType = typeof(Resource))]
        [EnumMember]
        Emergency
    }

    /// <summary>
    /// Enumeration of the operators available for Rule evaluation.
    /// </summary>
    [DataContract]
    public enum NextRuleConditionalOp
    {
        /// <summary>
        /// The "And" operator.
        /// </summary>
        [LocalizedName(EnumName = "And", ValueType = typeof(Resource))]
        [EnumMember]
        AND,

        /// <summary>
        /// The "Or" operator.
        /// </summary>
        [LocalizedName(EnumName = "Or", ValueType = typeof(Resource))]
        [EnumMember]
        OR
    }
}
