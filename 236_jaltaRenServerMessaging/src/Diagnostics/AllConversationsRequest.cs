/*
 * Parameterless diagnostic request that adds nothing beyond RequestMessage.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class AllConversationsRequest : RequestMessage
    {
        public AllConversationsRequest() { }
    }
}
