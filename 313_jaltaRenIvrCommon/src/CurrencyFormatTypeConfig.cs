/*
 * Declares CurrencyFormatType, EuroFormatType and PoundFormatType, three parallel enums in which
 * the whole-unit member is 1 and the unit-and-cents member is 2.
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
    public enum CurrencyFormatType
    {
        /// <summary>
        /// No member is 0, so default(CurrencyFormatType) is an unnamed value rather than
        /// DollarsOnly.
        /// </summary>
        [LocalizedName(EnumName = "DollarsOnly", ValueType = typeof(Resource))]
        DollarsOnly = 1,
        [LocalizedName(EnumName = "DollarsAndCents", ValueType = typeof(Resource))]
        DollarsAndCents = 2

    }
    [DataContract(IsReference = true)]
    public enum EuroFormatType
    {
        /// <summary>
        /// Numbered like CurrencyFormatType, so casting 2 gives EurosAndCents here and
        /// DollarsAndCents there.
        /// </summary>
        [LocalizedName(EnumName = "EurosOnly", ValueType = typeof(Resource))]
        EurosOnly = 1,
        [LocalizedName(EnumName = "EurosAndCents", ValueType = typeof(Resource))]
        EurosAndCents = 2

    }
    [DataContract(IsReference = true)]
    public enum PoundFormatType
    {
        [LocalizedName(EnumName = "PoundsOnly", ValueType = typeof(Resource))]
        PoundsOnly = 1,
        [LocalizedName(EnumName = "PoundsAndCents", ValueType = typeof(Resource))]
        PoundsAndCents = 2

    }
}
