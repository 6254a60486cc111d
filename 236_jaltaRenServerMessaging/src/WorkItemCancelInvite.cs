/*
 * Message that cancels a work item invitation and carries no fields beyond the base.
 */
using System;

using Newtonsoft.Json;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class WorkItemCancelInvite : ServiceBusMessage
    {
        public WorkItemCancelInvite( string messageID, DateTimeOffset eventTime )
            : base( messageID, eventTime )
        {
        }
    }
}
