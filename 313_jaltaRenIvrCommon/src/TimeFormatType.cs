/*
 * Time layouts; None is -1, so AMPM is 0 and is the default.
 */
using System.ComponentModel;
using jaltaRen.Framework.Common;
using jaltaRen.Common;

namespace jaltaRen.Ivr.Common
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TimeFormatType
   {
       None = -1,
       AMPM= 0,
       Military  = 1,   
       AorNAorM = 2,
   }
}
