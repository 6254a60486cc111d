using System;
using System.Messaging;
using Elderix.Routing.Common.Reporting.MessageQueueing;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.MessageQueueing;

namespace jaltaRen.Ivr.Workflow.Configuration
{
    /// <summary>
    /// Hands the entities an IVR state saves or deletes (prompts, recordings, DB objects) to the
    /// routing media queue, as RequestEntity messages that the reporting provider reads and stores.
    /// </summary>
    public sealed class MsmqSingleton
    {
        private static readonly Lazy<MsmqSingleton> mInstance = new Lazy<MsmqSingleton>(() => new MsmqSingleton());

        private readonly MessageQueueWrapper mQueue;

        private MsmqSingleton()
        {
            mQueue = new MessageQueueWrapper(MessageQueueNames.RoutingMedia.GetStringValue(), null, new BinaryMessageFormatter());
        }

        public static MsmqSingleton Instance
        {
            get { return mInstance.Value; }
        }

        public void InsertUpdateEntity(object entity)
        {
            mQueue.Write(new MessageWrapper().CreateMessage(new RequestEntity(entity)));
        }

        public void DeleteEntity(object entity)
        {
            mQueue.Write(new MessageWrapper().CreateMessage(new RequestEntity(entity, true)));
        }
    }
}
