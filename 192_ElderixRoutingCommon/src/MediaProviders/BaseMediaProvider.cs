using System;
using System.Threading.Tasks;
using MassTransit;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Common.MediaProviders
{
    /// <summary>
    /// What every media provider shares: the configuration, the ACD's conversations and router,
    /// the media type it serves, and the agent accept/decline/complete requests the bus hands it,
    /// each passed to a handler the providers override (calling the base first).
    /// </summary>
    public abstract class BaseMediaProvider :
        Consumes<AgentAcceptRequest>.All,
        Consumes<AgentDeclineRequest>.All,
        Consumes<WorkItemCompleteRequest>.All,
        Consumes<WorkItemCompleted>.All
    {
        protected readonly IConfigProvider mConfigProvider;
        protected readonly IConversationMgr mConversationMgr;
        protected readonly IConversationRouter mConversationRouter;
        protected readonly ICaseHelper mCaseHelper;

        /// <summary>The media type this provider serves; each provider sets it when built.</summary>
        protected NodeTypes mNodeType;

        protected BaseMediaProvider(IConfigProvider configProvider, IConversationMgr conversationMgr,
            IConversationRouter conversationRouter, ICaseHelper caseHelper)
        {
            mConfigProvider = configProvider;
            mConversationMgr = conversationMgr;
            mConversationRouter = conversationRouter;
            mCaseHelper = caseHelper;
        }

        public abstract Task Start();

        public abstract void Stop();

        public abstract bool IsLicensed();

        protected abstract void StartOutboundWorkflow(MediaServerBase mediaServer, Callflow workflow);

        public virtual void ListenForSilence(IMediaRecord mediaRecord, int silenceTimeout)
        {
            throw new NotSupportedException(this + " can't listen for silence");
        }

        /// <summary>A provider that can rebuild a conversation it lost from its platform's calls overrides these.</summary>
        protected virtual IAcdConversation RecreateConversation(string conversationId)
        {
            return null;
        }

        protected virtual IAcdConversation RecreateTransferConversation(string conversationId)
        {
            return null;
        }

        protected virtual void AcceptConversation(AgentAcceptRequest message)
        {
        }

        protected virtual Task DeclineConversation(AgentDeclineRequest message)
        {
            return Task.FromResult(0);
        }

        protected virtual Task CompleteConversation(WorkItemCompleteRequest message)
        {
            return Task.FromResult(0);
        }

        protected virtual Task ConversationCompleted(WorkItemCompleted message)
        {
            return Task.FromResult(0);
        }

        public void Consume(AgentAcceptRequest message)
        {
            AcceptConversation(message);
        }

        public void Consume(AgentDeclineRequest message)
        {
            DeclineConversation(message).GetAwaiter().GetResult();
        }

        public void Consume(WorkItemCompleteRequest message)
        {
            CompleteConversation(message).GetAwaiter().GetResult();
        }

        public void Consume(WorkItemCompleted message)
        {
            ConversationCompleted(message).GetAwaiter().GetResult();
        }
    }
}
