using System.ComponentModel;
using jaltaRen.Common;
using jaltaRen.Framework.Common;

namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Identifies what caused the callback to occur
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum CallbackType
    {
        /// <summary>
        /// Explicit values; keep them stable if the numbers are stored.
        /// </summary>
        Voice = 0, 
        WebCallback = 1, 
        CallerAbandon = 2
    }
}
