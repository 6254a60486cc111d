using MediaType = Elderix.DralelioConfig.Models.MediaType;
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Framework.Common.Collections;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;

namespace Elderix.RenvoVik.Services
{
    // The piece of StatisticsService that SendSignalRAndUpsertVoiceItems hands one agent's changed
    // conversations to (mSignalrHelper), and the agent grouping that LogConversationUpdate reads.
    public partial class StatisticsService
    {
        private SignalrHelper mSignalrHelperInstance;

        private SignalrHelper mSignalrHelper => mSignalrHelperInstance ?? (mSignalrHelperInstance = new SignalrHelper(this));

        /// <summary>
        /// Sends an agent's changed conversations to the clients of that agent, and indexes its
        /// voice conversations in Elasticsearch.
        /// </summary>
        private sealed class SignalrHelper
        {
            private readonly StatisticsService mService;

            public SignalrHelper(StatisticsService service)
            {
                mService = service;
            }

            /// <summary>
            /// One agent's conversations go to that agent's EmployeeHub group as models; a voice
            /// conversation carries the id it is indexed under.
            /// </summary>
            public void SendAcdData(AcdConversation[] conversations)
            {
                var indexedConversationIds = new Dictionary<string, string>();
                mService.SetIndexedConversationIds(conversations.DistinctBy(c => c.ConversationId), indexedConversationIds);

                var models = conversations.Select(conversation => conversation.MediaServerType.ToMediaType() == MediaType.Voice
                    ? conversation.ToModel(false, mService.mEntityCache, mService.mVoiceIndexController, indexedConversationIds[conversation.ConversationId])
                    : conversation.ToModel(false, mService.mEntityCache, mService.mMessageIndexController)).ToArray();

                mService.PublishConversationUpdates(models);
            }

            /// <summary>
            /// One agent's voice conversations are written to Elasticsearch, on the event processor
            /// when AcdConvAsyncElasticUpdateEnabled is set, else at once.
            /// </summary>
            public void SendInboundCallData(AcdConversation[] conversations)
            {
                var distinctConversations = conversations.DistinctBy(c => c.ConversationId).ToList();
                var indexedConversationIds = new Dictionary<string, string>();
                mService.SetIndexedConversationIds(distinctConversations, indexedConversationIds);

                if (Settings.Default.AcdConvAsyncElasticUpdateEnabled)
                {
                    mService.mEventProcessor.AddAcdUpdateElasticOp(mService.UpdateElasticsearchForDistinctUpsertedVoiceConversations, distinctConversations, indexedConversationIds);
                }
                else
                {
                    mService.UpdateElasticsearchForDistinctUpsertedVoiceConversations(distinctConversations, indexedConversationIds);
                }
            }
        }

        private sealed partial class AcdConversationGroupContext
        {
            /// <summary>The conversations of one agent, keyed by the agent id.</summary>
            private readonly IGrouping<Guid, AcdConversation> grouping;

            public AcdConversationGroupContext(IGrouping<Guid, AcdConversation> grouping)
            {
                this.grouping = grouping;
            }
        }
    }
}
