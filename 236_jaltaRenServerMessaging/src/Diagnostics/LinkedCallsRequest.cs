/*
 * Parameterless diagnostic request that adds no fields to RequestMessage.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class LinkedCallsRequest : RequestMessage
    {
        public LinkedCallsRequest() {}
    }
}
