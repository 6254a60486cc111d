/*
 * Parameterless diagnostic request that carries nothing beyond RequestMessage.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class QueueListRequest : RequestMessage
    {
        public QueueListRequest()
        {
        }
    }
}
