/*
 * Walks a MassTransit message pipeline as an inspector and records which message types it
 * converts. Each Inspect overload matches one kind of pipeline node. The two convert-sink
 * overloads append the message type to InboundMessageList or OutboundMessageList; every other
 * overload records nothing and returns true so the walk continues. Create an instance, pass it to
 * a pipeline's Inspect, then read the lists. The static Trace helpers instead render a pipeline as
 * text through MassTransit's PipelineViewer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using MassTransit;
using MassTransit.Distributor.Pipeline;
using MassTransit.Pipeline;
using MassTransit.Pipeline.Inspectors;
using MassTransit.Pipeline.Sinks;
using MassTransit.Saga;
using MassTransit.Saga.Pipeline;
using MassTransit.Util;

namespace jaltaRen.Server.Messaging.Helpers
{
    public class PipelineInformation :
        PipelineInspectorBase<PipelineInformation>
    {
        /// <summary>
        /// Nesting level of the walk, one higher while the walk is inside a node's children.
        /// </summary>
        int _depth;

        /// <summary>
        /// Filled in walk order. A type met in several convert sinks appears once per sink, because
        /// nothing removes duplicates.
        /// </summary>
        public List<Type> InboundMessageList { get; private set; }
        public List<Type> OutboundMessageList { get; private set; }

        /// <summary>
        /// Both lists start empty, so a pipeline with no convert sinks leaves them empty rather
        /// than null.
        /// </summary>
        public PipelineInformation()
        {
            InboundMessageList = new List<Type>();
            OutboundMessageList = new List<Type>();
        }
        public bool Inspect<TMessage>(InboundConvertMessageSink<TMessage> converter)
                where TMessage : class
        {
            // Only the type argument is kept; the converter sink itself is not stored.
            InboundMessageList.Add(typeof(TMessage));
            return true;
        }
        public bool Inspect<TMessage>(OutboundConvertMessageSink<TMessage> converter)
                where TMessage : class
        {
            // Same as the inbound case, but for the outbound pipeline's convert sinks.
            OutboundMessageList.Add(typeof(TMessage));
            return true;
        }

        /// <summary>
        /// This and each later Inspect overload records nothing and returns true, so inspection
        /// goes on into the node's children instead of stopping here.
        /// </summary>
        public bool Inspect(InboundMessagePipeline pipeline)
        {
            return true;
        }

        public bool Inspect(OutboundMessagePipeline pipeline)
        {
            return true;
        }

        public bool Inspect<TMessage>(MessageRouter<TMessage> router) where TMessage : class
        {
            return true;
        }

        public bool Inspect<TMessage>(OutboundMessageFilter<TMessage> element) where TMessage : class
        {
            return true;
        }

        public bool Inspect(InboundMessageInterceptor element)
        {
            return true;
        }

        public bool Inspect(OutboundMessageInterceptor element)
        {
            return true;
        }

        public bool Inspect<TMessage>(InstanceMessageSink<TMessage> sink) where TMessage : class
        {
            return true;
        }

        public bool Inspect<TMessage>(DistributorMessageSink<TMessage> sink) where TMessage : class
        {
            return true;
        }

        public bool Inspect<TMessage>(WorkerMessageSink<TMessage> sink) where TMessage : class
        {
            return true;
        }

        public bool Inspect<TMessage>(EndpointMessageSink<TMessage> sink) where TMessage : class
        {
            return true;
        }

        /// <summary>
        /// Catch-all for sinks that have no more specific overload; it also returns true.
        /// </summary>
        public bool Inspect<TMessage>(IPipelineSink<TMessage> sink) where TMessage : class
        {
            return true;
        }

        public bool Inspect<T, TMessage, TKey>(CorrelatedMessageRouter<T, TMessage, TKey> sink)
            where T : class, IMessageContext<TMessage>
            where TMessage : class, CorrelatedBy<TKey>
        {
            return true;
        }

        public bool Inspect<T, TMessage, TKey>(CorrelatedMessageSinkRouter<T, TMessage, TKey> sink)
            where T : class
            where TMessage : class, CorrelatedBy<TKey>
        {
            return true;
        }

        public bool Inspect<T, TMessage>(RequestMessageRouter<T, TMessage> router)
            where T : class, IConsumeContext<TMessage>
            where TMessage : class
        {
            return true;
        }

        public bool Inspect<TComponent, TMessage>(ConsumerMessageSink<TComponent, TMessage> sink)
            where TComponent : class, Consumes<TMessage>.All
            where TMessage : class
        {
            return true;
        }

        public bool Inspect<TComponent, TMessage>(ContextConsumerMessageSink<TComponent, TMessage> sink)
            where TComponent : class, Consumes<IConsumeContext<TMessage>>.All
            where TMessage : class
        {
            return true;
        }


        public bool Inspect<TComponent, TMessage>(CorrelatedSagaMessageSink<TComponent, TMessage> sink)
            where TComponent : class, Consumes<TMessage>.All, ISaga
            where TMessage : class, CorrelatedBy<Guid>
        {
            return true;
        }

        public bool Inspect<TComponent, TMessage>(PropertySagaMessageSink<TComponent, TMessage> sink)
            where TComponent : class, Consumes<TMessage>.All, ISaga
            where TMessage : class
        {
            return true;
        }

        public bool Inspect<TComponent, TMessage>(PropertySagaStateMachineMessageSink<TComponent, TMessage> sink)
            where TComponent : SagaStateMachine<TComponent>, ISaga
            where TMessage : class
        {
            return true;
        }

        public bool Inspect<TComponent, TMessage>(CorrelatedSagaStateMachineMessageSink<TComponent, TMessage> sink)
            where TComponent : SagaStateMachine<TComponent>, ISaga
            where TMessage : class, CorrelatedBy<Guid>
        {
            return true;
        }

        public bool Inspect<TComponent, TMessage>(SelectedConsumerMessageSink<TComponent, TMessage> sink)
            where TComponent : class, Consumes<TMessage>.Selected
            where TMessage : class
        {
            return true;
        }

        public bool Inspect<TComponent, TMessage>(SelectedContextConsumerMessageSink<TComponent, TMessage> sink)
            where TComponent : class, Consumes<IConsumeContext<TMessage>>.Selected
            where TMessage : class
        {
            return true;
        }

        /// <summary>
        /// Generic types are named by their open definition, so a component of type Foo&lt;int&gt;
        /// takes the name of Foo&lt;&gt;; a non-generic type is named directly. ToFriendlyName
        /// decides the final text.
        /// </summary>
        static string GetComponentName<TComponent>()
        {
            Type type = typeof(TComponent);

            return type.IsGenericType
                ? type.GetGenericTypeDefinition().ToFriendlyName()
                : type.ToFriendlyName();
        }

        /// <summary>
        /// Raised on the way into a node's children and lowered by DecreaseDepth on the way out, so
        /// the two calls stay balanced over a walk.
        /// </summary>
        protected override void IncreaseDepth()
        {
            _depth++;
        }

        protected override void DecreaseDepth()
        {
            _depth--;
        }

        public static void Trace<T>(IPipelineSink<T> pipeline)
             where T : class
        {
            // Uses PipelineViewer rather than this class, so the text shows the whole pipeline
            // layout, not only the message types.
            var inspector = new PipelineViewer();
            pipeline.Inspect(inspector);
            // Fully qualified because the bare name Trace inside this class would bind to these
            // static Trace methods.
            System.Diagnostics.Trace.WriteLine(inspector.Text);
        }

        public static void Trace<T>(IPipelineSink<T> pipeline, Action<string> callback)
             where T : class
        {
            // Same rendering as the overload above, but the text goes to the caller's callback
            // instead of the trace listeners; a null callback throws after the inspection has run.
            var inspector = new PipelineViewer();
            pipeline.Inspect(inspector);
            callback(inspector.Text);
        }

        /// <summary>
        /// Turns a saga policy into a readable label. GetGenericTypeDefinition throws
        /// InvalidOperationException when the policy's type is not generic, and a null policy
        /// throws before that.
        /// </summary>
        static string GetPolicy<TComponent, TMessage>(ISagaPolicy<TComponent, TMessage> policy)
            where TComponent : class, ISaga
            where TMessage : class
        {
            string name;

            Type policyType = policy.GetType().GetGenericTypeDefinition();
            // Compares open generic definitions, so any saga and message type arguments match. For
            // example, InitiatingSagaPolicy<MySaga, Started> maps to "Initiates New"; any other
            // policy falls back to its friendly type name.
            if (policyType == typeof(InitiatingSagaPolicy<,>))
                name = "Initiates New";
            else if (policyType == typeof(ExistingOrIgnoreSagaPolicy<,>))
                name = "Orchestrates Existing";
            else if (policyType == typeof(CreateOrUseExistingSagaPolicy<,>))
                name = "Initiates New Or Orchestrates Existing";
            else
                name = policyType.ToFriendlyName();

            return name;
        }
    }
}
