/*
 * Reply carrying a single free-form State string, matched to its request by correlation id.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class MassTransitStateResponse : ResponseMessage
    {

        public MassTransitStateResponse(Guid correlationId) : base(correlationId)
        {
        }
        public string State { get; set; }
    }
}
