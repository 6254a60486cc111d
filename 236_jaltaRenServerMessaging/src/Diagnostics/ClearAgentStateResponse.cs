/*
 * Reply to an agent state clear. Result is a fixed success line, or the exception text on failure.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class ClearAgentStateResponse : ResponseMessage
    {
        public ClearAgentStateResponse(Guid correlationId) : base(correlationId)
        {
        }

        public string Result()
        {
            return Success ? $"Successfully cleared agent state" : Exception.ToString();
        }
    }
}
