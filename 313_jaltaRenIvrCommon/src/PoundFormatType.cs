/*
 * Picks whether a pound amount is given in whole pounds or with cents.
 */
using System.ComponentModel;
using jaltaRen.Common;
using jaltaRen.Framework.Common;

namespace jaltaRen.Ivr.Common
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum PoundFormatType
    {
        PoundsOnly    = 0,
        PoundsAndCents = 1,
    }
}
