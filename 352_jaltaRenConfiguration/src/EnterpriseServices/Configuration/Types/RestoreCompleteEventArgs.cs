/*
 * Passes the RestoreResponse of a finished restore to event handlers, and can be serialized both
 * as a binary type and as a data contract.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
    [Serializable]
    [DataContract]
    public class RestoreCompleteEventArgs : EventArgs
    {
        [DataMember]
        public RestoreResponse Response { get; set; }

        /// <summary>
        /// Starts with a new empty RestoreResponse so Response is not null.
        /// </summary>
        public RestoreCompleteEventArgs()
        {
            Response = new RestoreResponse();
        }

        /// <summary>
        /// Stores the given response unchanged, null included.
        /// </summary>
        public RestoreCompleteEventArgs(RestoreResponse aResponse)
        {
            Response = aResponse;
        }
    }
}
