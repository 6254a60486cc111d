/*
 * Inspects a service bus's inbound and outbound pipelines, then answers whether a given message
 * type appears in either one. Inspect must run before either query. Each call to Inspect replaces
 * the earlier results, so the answers reflect the pipelines as of the last inspection.
 */
using System;
using MassTransit;

namespace jaltaRen.Server.Messaging.Helpers
{
    public class ServiceBusVerifier
    {
        private readonly IServiceBus mServiceBus;
        private PipelineInformation mPipelineInformation;

        public ServiceBusVerifier(IServiceBus serviceBus)
        {
            mServiceBus = serviceBus;
        }

        public void Inspect()
        {
            // A new PipelineInformation is created on every call, so message types seen by an
            // earlier inspection do not carry over.
            mPipelineInformation = new PipelineInformation();

            mServiceBus.InboundPipeline.Inspect(mPipelineInformation);
            mServiceBus.OutboundPipeline.Inspect(mPipelineInformation);
        }

        public bool InboundPipelineContains(Type messageType)
        {
            // Without a prior Inspect, the query throws a NullReferenceException that explains the
            // required call order, instead of answering false.
            if (mPipelineInformation == null)
            {
                throw new NullReferenceException("The PipelineInformation object was null. Please make sure to call Inspect before calling this method.");
            }

            return mPipelineInformation.InboundMessageList.Contains(messageType);
        }

        public bool OutboundPiplelineContains(Type messageType)
        {
            // The same call order applies here as for the inbound query.
            if (mPipelineInformation == null)
            {
                throw new NullReferenceException("The PipelineInformation object was null. Please make sure to call Inspect before calling this method.");
            }

            return mPipelineInformation.OutboundMessageList.Contains(messageType);
        }
    }
}
