/*
 * Picks whether a euro amount is given in whole euros or with cents.
 */
using System.ComponentModel;
using jaltaRen.Common;
using jaltaRen.Framework.Common;

namespace jaltaRen.Ivr.Common
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum EuroFormatType
    {
        EurosOnly    = 0,
        EurosAndCents = 1,
    }
}
