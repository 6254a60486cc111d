using System.Linq;
using System.Runtime.Serialization;

namespace jaltaRen.Ivr.Common.CallbackConfig
{
    /// <summary>
    /// This class helps to remove the callback request from the system.
    /// </summary>
    [DataContract]
    public class RemoveAction
    {
        /// <summary>
        /// This is the request ID which is being removed from the system.
        /// </summary>
        [DataMember]
        public int GlobalCallbackRequestID { set; get; }

        /// <summary>
        /// This is the reason this action is being taken. 
        /// </summary>
        [DataMember]
        public CallbackAttemptTypeReason removalReason { set; get; }

    }
}
