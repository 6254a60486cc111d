using System.ComponentModel;
using jaltaRen.Framework.Common;
using jaltaRen.Common;

namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Callback priorities for each request
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum CallbackRequestPriority
    {

         /// <summary>
         /// Lower values mean higher priority, with gaps of five left between the levels.
         /// </summary>
         HIGH = 0, 
         NORMAL = 5, 
         LOW = 10 
    }
}
