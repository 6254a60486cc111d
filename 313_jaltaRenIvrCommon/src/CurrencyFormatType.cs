/*
 * Picks how a currency amount is given: whole dollars only, dollars with cents, or US currency
 * form.
 */
using System.ComponentModel;
using jaltaRen.Common;
using jaltaRen.Framework.Common;
using System.Xml.Serialization;

namespace jaltaRen.Ivr.Common
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum CurrencyFormatType
    {
        DollarsOnly    = 0,
        DollarsAndCents = 1,
        USCurrency = 2,
    }
}
