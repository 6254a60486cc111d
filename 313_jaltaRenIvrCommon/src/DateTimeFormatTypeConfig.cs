/*
 * Declares DateFormatType and TimeFormatType, both with None at 0, so an unassigned value of
 * either reads None.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using jaltaRen.Ivr.Common.CallbackConfig;
using jaltaRen.Framework.Common.DataBindingUtilities;
using jaltaRen.Ivr.Common.Properties;


namespace jaltaRen.Ivr.Common
{
    [DataContract(IsReference = true)]
    public enum DateFormatType
    {
        [LocalizedName(EnumName = "None", ValueType = typeof(Resource))]
        None = 0,
        [LocalizedName(EnumName = "MMDD", ValueType = typeof(Resource))]
        MMDD = 1,
        [LocalizedName(EnumName = "DDMM", ValueType = typeof(Resource))]
        DDMM = 2,
        /// <summary>
        /// The year-bearing variants are 3 and 4, keeping the month-first then day-first order of 1
        /// and 2.
        /// </summary>
        [LocalizedName(EnumName = "MMDDYY", ValueType = typeof(Resource))]
        MMDDYY = 3,
        [LocalizedName(EnumName = "DDMMYY", ValueType = typeof(Resource))]
        DDMMYY = 4,
        /// <summary>
        /// The no-year pair reverses that order: DDMMNoYear is 5 and MMDDNoYear is 6.
        /// </summary>
        [LocalizedName(EnumName = "DDMMNoYear", ValueType = typeof(Resource))]
        DDMMNoYear = 5,
        [LocalizedName(EnumName = "MMDDNoYear", ValueType = typeof(Resource))]
        MMDDNoYear = 6
    }

    [DataContract(IsReference = true)]
    public enum TimeFormatType
    {
        [LocalizedName(EnumName = "None", ValueType = typeof(Resource))]
        None = 0,
        /// <summary>
        /// AMPM is 1 and Military 2; the trailing comma after Military adds no member.
        /// </summary>
        [LocalizedName(EnumName = "AMPM", ValueType = typeof(Resource))]
        AMPM = 1,
        [LocalizedName(EnumName = "Military", ValueType = typeof(Resource))]
        Military = 2,
    }
}
