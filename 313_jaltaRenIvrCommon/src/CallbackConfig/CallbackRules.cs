/*
 * Declares CallbackRules, a data contract exposing only a public parameterless constructor.
 */
using System.Runtime.Serialization;
using jaltaRen.Framework.Common.DataBindingUtilities;
using jaltaRen.Ivr.Common.Properties;

namespace jaltaRen.Ivr.Common.CallbackConfig
{
    [DataContract]
    public class CallbackRules
    {
        #region Constructor
        public CallbackRules() 
        {

        }
        #endregion
    }
}
