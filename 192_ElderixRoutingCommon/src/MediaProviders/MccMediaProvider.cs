using System;
using System.Threading.Tasks;
using MassTransit;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;

namespace Elderix.Routing.Common.MediaProviders
{
    /// <summary>
    /// What the multimedia providers (chat, SMS, e-mail, open media) share beyond BaseMediaProvider:
    /// the bus, the completions of their own media type, and the transfer notices of their items.
    /// </summary>
    public abstract class MccMediaProvider : BaseMediaProvider, IMediaProvider,
        Consumes<WorkItemCompleted>.Selected,
        Consumes<WorkItemTransferred>.All
    {
        protected readonly IServiceBus mServiceBus;

        protected MccMediaProvider(IConfigProvider configProvider, IConversationMgr conversationMgr,
            IConversationRouter conversationRouter, IServiceBus serviceBus, ICaseHelper caseHelper)
            : base(configProvider, conversationMgr, conversationRouter, caseHelper)
        {
            mServiceBus = serviceBus;
        }

        /// <summary>A provider whose work starts with its construction (the global one) has nothing more to start or stop.</summary>
        public override Task Start()
        {
            return Task.FromResult(true);
        }

        public override void Stop()
        {
        }

        public virtual bool CanShutdown
        {
            get { return true; }
        }

        /// <summary>Only the completions of this provider's media type are handled here.</summary>
        public virtual bool Accept(WorkItemCompleted message)
        {
            return message.NodeType == mNodeType;
        }

        public virtual void Consume(WorkItemTransferred message)
        {
            this.ConversationLog(Level.Debug, message.MessageID, "Transferred from [{0}] to [{1}] ({2}, {3}).",
                message.FromDeviceID, message.ToDeviceID, message.TransferDestination, message.Reason);
        }

        /// <summary>Outbound multimedia runs through each provider's own outbound runners, not a voice callflow.</summary>
        protected override void StartOutboundWorkflow(MediaServerBase mediaServer, Callflow workflow)
        {
            throw new NotSupportedException(this + " has no outbound voice callflow");
        }
    }
}
