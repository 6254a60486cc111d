/*
 * Builds a service health snapshot. The router's ProcessingConversations flag, the Authentication
 * login state and an Elasticsearch cluster health query are combined into a ServiceStatusModel.
 * IsReady is true only when all three hold. Server uptime comes from the system tick count, and
 * application uptime is measured from when this instance was constructed.
 */
using Elasticsearch.Net;
using Elderix.Routing.Common.WorkflowExtensions;
using Nest;
using Ninject;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Data;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using System;
using System.Runtime.InteropServices;
using System.Web.Http;
using Authentication = jaltaRen.Configuration.EnterpriseServices.Client.Authentication;

namespace jaltaRen.Routing.Multimedia.MediaProviders.Controllers
{
    public class ServerConnection : IServerConnection
    {
        private readonly IConversationRouter mConversationRouter;
        /// <summary>
        /// ApplicationUpTime is measured from construction of this instance, so it depends on how
        /// long the container keeps the instance alive.
        /// </summary>
        private DateTimeOffset mStartTime;
        private IDralelioElasticClient mDralelioElasticClient;
        public ServerConnection(IDralelioElasticClient client) {
            // Resolved from the global kernel at construction rather than passed in.
            mConversationRouter = GlobalKernelAccess.Kernel.Get<IConversationRouter>();
            mStartTime = DateTimeOffset.Now;
            mDralelioElasticClient = client;
        }

        /// <summary>
        /// Returns milliseconds since the system started, which becomes ServerUpTime.
        /// </summary>
        [DllImport("kernel32")]
        private static extern ulong GetTickCount64();

        public Models.ServiceStatusModel CurrentStatus
        {
            get
            {
                // Every read rebuilds the snapshot, including a network call for cluster health.
                var realTime = mConversationRouter.ProcessingConversations;
                var authenticated = Authentication.Instance.IsLoggedIn;
                var elasticSearch = IsElasticsearchConnected;
                return new Models.ServiceStatusModel()
                {
                    ServerTime = DateTimeOffset.Now,
                    ServerUpTime = TimeSpan.FromMilliseconds(GetTickCount64()),
                    ApplicationUpTime = DateTimeOffset.Now - mStartTime,
                    IsRealtimeConnected = realTime,
                    IsDataAccessConnected = authenticated,
                    IsElasticsearchConnected = elasticSearch,
                    IsReady = realTime && authenticated && elasticSearch
                };
            }
        }

        private bool IsElasticsearchConnected
        {
            get
            {
                if (mDralelioElasticClient == null)
                {
                    return false;
                }

                // A null or invalid response, or Red status, counts as disconnected; Yellow and
                // Green count as connected.
                var response = mDralelioElasticClient.Cluster.Health();
                return response != null
                    ? response.IsValid && response.Status != Health.Red
                    : false;

            }
        }
    }
}
