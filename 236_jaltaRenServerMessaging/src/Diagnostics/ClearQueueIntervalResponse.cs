/*
 * Reply to a queue interval clear. Result returns its fixed success text, or the exception text
 * when Success is false.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class ClearQueueIntervalResponse : ResponseMessage
    {
        public ClearQueueIntervalResponse(Guid correlationId) : base(correlationId)
        {
        }

        public string Result()
        {
            return Success ? $"Successfully cleared agent interval" : Exception.ToString();
        }        
    }
}
