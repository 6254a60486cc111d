using System;
using jaltaRen.Framework.Common.MessageQueueing;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.SyncMessages
{
    /// <summary>
    /// The private message queue that carries sync jobs to the data synchronization service.
    /// </summary>
    public class MisyncQueue : IDisposable
    {
        public const string QueueName = @".\Private$\jaltaRenDataSynchronization";

        private readonly MessageQueueWrapper mQueue = new MessageQueueWrapper(QueueName, typeof(MisyncMessage));

        public MisyncQueue()
        {
            mQueue.ReceiveMessage += aMessage =>
            {
                var handler = ReceiveMessage;
                if (handler != null)
                    handler((MisyncMessage)aMessage);
            };
        }

        public event Action<MisyncMessage> ReceiveMessage;

        public void ListenForMessages()
        {
            mQueue.ListenForMessages();
        }

        public void Send(MisyncMessage aMessage)
        {
            mQueue.Write(aMessage);
        }

        public bool IsEmpty()
        {
            return mQueue.IsEmpty();
        }

        public void Purge()
        {
            mQueue.Purge();
        }

        public void Dispose()
        {
            mQueue.Dispose();
        }
    }
}
