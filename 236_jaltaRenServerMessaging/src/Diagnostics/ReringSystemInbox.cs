/*
 * A request with no fields and its matching response, used for re-ringing system inbox
 * conversations. Result gives fixed success text, or the exception's text on failure.
 */
#region Using Directives
using System;
#endregion

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable()]
    public class ReringSystemInboxConversationsRequest : RequestMessage
    {
        public ReringSystemInboxConversationsRequest()
        {
        }
    }
    [Serializable()]
    public class ReringSystemInboxConversationsResponse : ResponseMessage
    {
        public ReringSystemInboxConversationsResponse(Guid correlationId)
            : base(correlationId)
        {

        }
        public string Result()
        {
            if (Success == true)
                return string.Format("Successfully sent rering command to storage.");
            else
                return this.Exception.ToString();
        }
    }

}
