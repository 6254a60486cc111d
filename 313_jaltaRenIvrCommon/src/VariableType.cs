using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.DataBindingUtilities;
using jaltaRen.Ivr.Common.Properties;
using jaltaRen.Framework.Common.SettingsManager;
using jaltaRen.Ivr.Common.CallbackConfig;

namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Enumeration of Variable Types
    /// </summary>
    public enum VariableType : int
    {
        /// <summary>
        /// DateTime
        /// </summary>
        [LocalizedName(EnumName = "DateTime", ValueType = typeof(Resource))]
        DateTime ,

        /// <summary>
        /// Number
        /// </summary>
        [LocalizedName(EnumName = "Number", ValueType = typeof(Resource))]
        Number,

        /// <summary>
        /// Digits
        /// </summary>
        [LocalizedName(EnumName = "Digits", ValueType = typeof(Resource))]
        Digits,

        /// <summary>
        /// Currency - Dollars
        /// </summary>
        [LocalizedName(EnumName = "Currency_Dollars", ValueType = typeof(Resource))]
        Currency_Dollars,

        /// <summary>
        /// Currency - Euros
        /// </summary>
        [LocalizedName(EnumName = "Currency_Euros", ValueType = typeof(Resource))]
        Currency_Euros,

        /// <summary>
        /// Currency - Pounds
        /// </summary>
        [LocalizedName(EnumName = "Currency_Pounds", ValueType = typeof(Resource))]
        Currency_Pounds,

        /// <summary>
        /// Unspecified
        /// </summary>
        [LocalizedName(EnumName = "Unspecified", ValueType = typeof(Resource))]
        Unspecified,

        /// <summary>
        /// Queue
        /// </summary>
        [LocalizedName(EnumName = "Queue", ValueType = typeof(Resource))]
        Queue,

        /// <summary>
        /// HuntGroup
        /// </summary>
        [LocalizedName(EnumName = "HuntGroup", ValueType = typeof(Resource))]
        HuntGroup,

        /// <summary>
        /// PromptEntity
        /// </summary>
        [LocalizedName(EnumName = "PromptEntity", ValueType = typeof(Resource))]
        PromptEntity,

        /// <summary>
        /// PromptRecording
        /// </summary>
        [LocalizedName(EnumName = "PromptRecording", ValueType = typeof(Resource))]
        PromptRecording,

        /// <summary>
        /// DN
        /// </summary>
        [LocalizedName(EnumName = "DN", ValueType = typeof(Resource))]
        DN,

        /// <summary>
        /// Subroutine
        /// </summary>
        [LocalizedName(EnumName = "Subroutine", ValueType = typeof(Resource))]
        Subroutine

    }


}
