/*
 * Wraps the lookup of private message queues behind an interface.
 */
using System.Messaging;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    public interface IMessageQueueWrapper
    {
        MessageQueue[] GetPrivateQueues();
    }
}
