/*
 * Acts as a media provider that needs no setup: it reports itself licensed, finishes Start at once
 * and stops with no work. Its one job is to consume WorkItemOfferedToAgent messages from the
 * service bus and, when SendOfferedToAgentAcks is set, publish an OfferToAgentAck in reply.
 */
#region Using Directives
using System;
using System.Threading.Tasks;

using MassTransit;

using Elderix.Routing.Common.Providers;

using jaltaRen.Server.Messaging;
#endregion

namespace Routing.EnterpriseServer
{
    public class EnterpriseMediaProvider : IMediaProvider,
        Consumes<WorkItemOfferedToAgent>.All
    {
        #region Protected Fields
        protected IServiceBus mServiceBus;
        #endregion
        #region Public Fields

        /// <summary>
        /// Defaults to false, so no acks are published until a caller sets it; read on each
        /// consumed message.
        /// </summary>
        public bool SendOfferedToAgentAcks;
        #endregion

        #region Public Constructors

        public EnterpriseMediaProvider(IServiceBus serviceBus)
        {
            mServiceBus = serviceBus;
        }
        #endregion


        #region Public Methods


        public bool IsLicensed()
        {
            return true;
        }

        public Task Start()
        {
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
            // Completing before returning lets callers that await Start continue at once.
            tcs.SetResult(true);
            return tcs.Task;
        }

        public void Stop()
        {
        }
        public bool CanShutdown => true;
        
        public void Consume(WorkItemOfferedToAgent message)
        {
            if (SendOfferedToAgentAcks)
            {
                // The ack echoes the offer's correlation ID, message ID and agent, stamped with
                // local time; the cast requires the message to be a ServiceBusMessage.
                mServiceBus.Publish(new OfferToAgentAck(
                    message.CorrelationId, ((ServiceBusMessage)message).MessageID, message.AgentID, DateTimeOffset.Now));
            }
        }
        #endregion
    }
}
