/*
 * Parameterless diagnostic request with no fields beyond RequestMessage.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{

    [Serializable]
    public class MassTransitStateRequest : RequestMessage
    {
        public MassTransitStateRequest() {}
    }
}
