using System;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Request to store a callback; a new GUID string is generated as the message ID.
    /// </summary>
    [Serializable]
    public class SaveCallbackRequest : ServiceBusMessageRequest
    {
        /// <summary>
        /// Callback Request
        /// </summary>
        public tblAction_VWM_CallbackRequest Request
        {
            // Callback record to store.
            get;
            set;
        }

        /// <summary>
        /// Message Id does not matter. CorrelationId is AgentId
        /// </summary>
        /// <param name="request"></param>
        public SaveCallbackRequest(tblAction_VWM_CallbackRequest request)
            : base(Guid.NewGuid().ToString(), DateTimeOffset.Now)
        {
            // The record is stored as given, without a null check.
            Request = request;
        }
    }

}
