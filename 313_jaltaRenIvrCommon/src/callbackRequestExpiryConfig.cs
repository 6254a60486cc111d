/*
 * Declares CallbackRequestExpiryConfig, a reference-preserving data contract whose only member is
 * an empty constructor.
 */
using System.Runtime.Serialization;
using jaltaRen.Framework.Common.DataBindingUtilities;

namespace jaltaRen.Ivr.Common
{
    [DataContract(IsReference = true)]
    public class CallbackRequestExpiryConfig
    {
        #region Constructor
        public CallbackRequestExpiryConfig() 
        {
        }
        #endregion
    }
}
