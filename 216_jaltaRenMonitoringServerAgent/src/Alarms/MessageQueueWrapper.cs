/*
 * Lists the private message queues on one machine, localhost unless another name is given;
 * MsmqAlarmCheck uses it only to see whether the call succeeds.
 */
using System.Messaging;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    public class MessageQueueWrapper : IMessageQueueWrapper
    {
        private readonly string mMachineName;

        internal MessageQueueWrapper(string machineName = "localhost")
        {
            mMachineName = machineName;
        }

        public MessageQueue[] GetPrivateQueues()
        {
            return MessageQueue.GetPrivateQueuesByMachine(mMachineName);
        }
    }
}
