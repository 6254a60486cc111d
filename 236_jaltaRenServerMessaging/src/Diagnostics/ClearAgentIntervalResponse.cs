/*
 * Reply to an agent interval clear. Result returns a fixed success message, or the exception text
 * when Success is false.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class ClearAgentIntervalResponse : ResponseMessage
    {
        public ClearAgentIntervalResponse(Guid correlationId) : base(correlationId)
        {
        }

        public string Result()
        {
            return Success ? $"Successfully cleared agent interval" : Exception.ToString();
        }        
    }
}
