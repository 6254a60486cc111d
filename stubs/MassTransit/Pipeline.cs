// Stand-in for MassTransit 2.x: the inbound and outbound pipelines of the in-process bus, as
// elements an inspector can walk. The inbound pipeline holds, per subscribed message type, a
// convert sink, a router and one sink per subscription; the outbound one a convert sink per type
// that a subscriber somewhere on the in-process network wants.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using MassTransit.Pipeline.Inspectors;
using MassTransit.Saga;
using MassTransit.Util;

namespace MassTransit.Pipeline
{
    public interface IPipelineInspector
    {
        bool Inspect(object element);
    }

    public interface IPipelineSink<T> where T : class
    {
        bool Inspect(IPipelineInspector inspector);
    }

    public interface IInboundMessagePipeline : IPipelineSink<IConsumeContext>
    {
    }

    public interface IOutboundMessagePipeline : IPipelineSink<ISendContext>
    {
    }

    /// <summary>What a subscription is given to add itself to the inbound pipeline.</summary>
    public interface IInboundPipelineConfigurator
    {
        IServiceBus Bus { get; }
        UnsubscribeAction Subscribe<T>(Action<IConsumeContext<T>> handler, Predicate<IConsumeContext<T>> accept) where T : class;
    }

    /// <summary>Base of the elements in a walk; each hands the inspector its children.</summary>
    public abstract class PipelineElement
    {
        protected readonly List<object> Children = new List<object>();

        public bool Inspect(IPipelineInspector inspector)
        {
            if (!inspector.Inspect(this))
                return false;
            var walker = inspector as IDepthAware;
            walker?.Enter();
            try
            {
                foreach (var child in Children)
                {
                    var ok = child is PipelineElement e ? e.Inspect(inspector) : inspector.Inspect(child);
                    if (!ok) return false;
                }
            }
            finally
            {
                walker?.Leave();
            }
            return true;
        }

        internal void Add(object child) { Children.Add(child); }
    }

    internal interface IDepthAware
    {
        void Enter();
        void Leave();
    }

    public class InboundMessagePipeline : PipelineElement, IInboundMessagePipeline
    {
        internal readonly ServiceBus Bus;
        internal InboundMessagePipeline(ServiceBus bus, IEnumerable<object> children) { Bus = bus; Children.AddRange(children); }
    }

    public class OutboundMessagePipeline : PipelineElement, IOutboundMessagePipeline
    {
        internal readonly ServiceBus Bus;
        internal OutboundMessagePipeline(ServiceBus bus, IEnumerable<object> children) { Bus = bus; Children.AddRange(children); }
    }

    public class InboundMessageInterceptor : PipelineElement { }
    public class OutboundMessageInterceptor : PipelineElement { }

    public class MessageRouter<TMessage> : PipelineElement, IPipelineSink<TMessage> where TMessage : class { }
    public class OutboundMessageFilter<TMessage> : PipelineElement, IPipelineSink<TMessage> where TMessage : class { }

    /// <summary>Builds the elements of one message type for a walk.</summary>
    internal static class PipelineElements
    {
        public static object Inbound(Type messageType, int subscriptions)
        {
            var router = (PipelineElement)Activator.CreateInstance(typeof(MessageRouter<>).MakeGenericType(messageType));
            for (var i = 0; i < subscriptions; i++)
                router.Add(Activator.CreateInstance(typeof(Sinks.InstanceMessageSink<>).MakeGenericType(messageType)));
            var convert = (PipelineElement)Activator.CreateInstance(typeof(Sinks.InboundConvertMessageSink<>).MakeGenericType(messageType));
            convert.Add(router);
            return convert;
        }

        public static object Outbound(Type messageType)
        {
            return Activator.CreateInstance(typeof(Sinks.OutboundConvertMessageSink<>).MakeGenericType(messageType));
        }
    }
}

namespace MassTransit.Pipeline.Sinks
{
    using MassTransit.Pipeline;

    public class InboundConvertMessageSink<TMessage> : PipelineElement, IPipelineSink<IConsumeContext> where TMessage : class { }
    public class OutboundConvertMessageSink<TMessage> : PipelineElement, IPipelineSink<ISendContext> where TMessage : class { }
    public class InstanceMessageSink<TMessage> : PipelineElement, IPipelineSink<TMessage> where TMessage : class { }
    public class EndpointMessageSink<TMessage> : PipelineElement, IPipelineSink<TMessage> where TMessage : class { }

    public class CorrelatedMessageRouter<T, TMessage, TKey> : PipelineElement
        where T : class, IMessageContext<TMessage> where TMessage : class, CorrelatedBy<TKey> { }

    public class CorrelatedMessageSinkRouter<T, TMessage, TKey> : PipelineElement
        where T : class where TMessage : class, CorrelatedBy<TKey> { }

    public class RequestMessageRouter<T, TMessage> : PipelineElement
        where T : class, IConsumeContext<TMessage> where TMessage : class { }

    public class ConsumerMessageSink<TComponent, TMessage> : PipelineElement
        where TComponent : class, Consumes<TMessage>.All where TMessage : class { }

    public class ContextConsumerMessageSink<TComponent, TMessage> : PipelineElement
        where TComponent : class, Consumes<IConsumeContext<TMessage>>.All where TMessage : class { }

    public class SelectedConsumerMessageSink<TComponent, TMessage> : PipelineElement
        where TComponent : class, Consumes<TMessage>.Selected where TMessage : class { }

    public class SelectedContextConsumerMessageSink<TComponent, TMessage> : PipelineElement
        where TComponent : class, Consumes<IConsumeContext<TMessage>>.Selected where TMessage : class { }
}

namespace MassTransit.Distributor.Pipeline
{
    using MassTransit.Pipeline;

    public class DistributorMessageSink<TMessage> : PipelineElement, IPipelineSink<TMessage> where TMessage : class { }
    public class WorkerMessageSink<TMessage> : PipelineElement, IPipelineSink<TMessage> where TMessage : class { }
}

namespace MassTransit.Saga
{
    public abstract class SagaStateMachine<T> where T : SagaStateMachine<T>
    {
    }

    public interface ISagaPolicy<TSaga, TMessage> where TSaga : class, ISaga where TMessage : class
    {
    }

    public class InitiatingSagaPolicy<TSaga, TMessage> : ISagaPolicy<TSaga, TMessage> where TSaga : class, ISaga where TMessage : class { }
    public class ExistingOrIgnoreSagaPolicy<TSaga, TMessage> : ISagaPolicy<TSaga, TMessage> where TSaga : class, ISaga where TMessage : class { }
    public class CreateOrUseExistingSagaPolicy<TSaga, TMessage> : ISagaPolicy<TSaga, TMessage> where TSaga : class, ISaga where TMessage : class { }
}

namespace MassTransit.Saga.Pipeline
{
    using MassTransit.Pipeline;

    public class CorrelatedSagaMessageSink<TComponent, TMessage> : PipelineElement
        where TComponent : class, Consumes<TMessage>.All, ISaga where TMessage : class, CorrelatedBy<Guid> { }

    public class PropertySagaMessageSink<TComponent, TMessage> : PipelineElement
        where TComponent : class, Consumes<TMessage>.All, ISaga where TMessage : class { }

    public class PropertySagaStateMachineMessageSink<TComponent, TMessage> : PipelineElement
        where TComponent : SagaStateMachine<TComponent>, ISaga where TMessage : class { }

    public class CorrelatedSagaStateMachineMessageSink<TComponent, TMessage> : PipelineElement
        where TComponent : SagaStateMachine<TComponent>, ISaga where TMessage : class, CorrelatedBy<Guid> { }
}

namespace MassTransit.Pipeline.Inspectors
{
    using MassTransit.Pipeline;

    /// <summary>
    /// Hands each element to the most specific public Inspect overload of the derived inspector
    /// (generic ones included, their type arguments taken from the element's type); an element
    /// that no overload takes is passed.
    /// </summary>
    public abstract class PipelineInspectorBase<TInspector> : IPipelineInspector, IDepthAware
        where TInspector : PipelineInspectorBase<TInspector>
    {
        public bool Inspect(object element)
        {
            MethodInfo best = null;
            Type bestParam = null;
            foreach (var m in GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (m.Name != "Inspect" || m.ReturnType != typeof(bool)) continue;
                var ps = m.GetParameters();
                if (ps.Length != 1 || ps[0].ParameterType == typeof(object)) continue;
                var candidate = m.IsGenericMethodDefinition ? Close(m, element.GetType()) : m;
                if (candidate == null) continue;
                var p = candidate.GetParameters()[0].ParameterType;
                if (!p.IsInstanceOfType(element)) continue;
                if (best == null || bestParam.IsAssignableFrom(p))
                {
                    best = candidate;
                    bestParam = p;
                }
            }
            return best == null || (bool)best.Invoke(this, new[] { element });
        }

        static MethodInfo Close(MethodInfo m, Type elementType)
        {
            var p = m.GetParameters()[0].ParameterType;
            if (!p.IsGenericType) return null;
            var def = p.GetGenericTypeDefinition();
            var match = Ancestry(elementType).FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == def);
            if (match == null) return null;
            var map = new Dictionary<Type, Type>();
            var pArgs = p.GetGenericArguments();
            var eArgs = match.GetGenericArguments();
            for (var i = 0; i < pArgs.Length; i++)
                if (pArgs[i].IsGenericParameter) map[pArgs[i]] = eArgs[i];
            var args = m.GetGenericArguments().Select(a => map.TryGetValue(a, out var t) ? t : null).ToArray();
            if (args.Any(a => a == null)) return null;
            try { return m.MakeGenericMethod(args); }
            catch (ArgumentException) { return null; }
        }

        static IEnumerable<Type> Ancestry(Type t)
        {
            for (var b = t; b != null; b = b.BaseType) yield return b;
            foreach (var i in t.GetInterfaces()) yield return i;
        }

        protected virtual void IncreaseDepth() { }
        protected virtual void DecreaseDepth() { }
        void IDepthAware.Enter() { IncreaseDepth(); }
        void IDepthAware.Leave() { DecreaseDepth(); }
    }

    /// <summary>Writes one line a pipeline element, indented by depth.</summary>
    public class PipelineViewer : PipelineInspectorBase<PipelineViewer>
    {
        readonly StringBuilder mText = new StringBuilder();
        int mDepth;

        public string Text => mText.ToString();

        public bool Inspect(PipelineElement element)
        {
            mText.Append(new string(' ', mDepth * 2)).AppendLine(element.GetType().ToFriendlyName());
            return true;
        }

        protected override void IncreaseDepth() { mDepth++; }
        protected override void DecreaseDepth() { mDepth--; }
    }
}

namespace MassTransit.Util
{
    public static class ExtensionsToType
    {
        /// <summary>The type's name as written in C#, e.g. MessageRouter&lt;Ping&gt;.</summary>
        public static string ToFriendlyName(this Type type)
        {
            if (!type.IsGenericType) return type.Name;
            var name = type.Name.Substring(0, type.Name.IndexOf('`'));
            var args = type.IsGenericTypeDefinition
                ? new string[type.GetGenericArguments().Length]
                : type.GetGenericArguments().Select(ToFriendlyName).ToArray();
            return name + "<" + string.Join(",", args) + ">";
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class CanBeNullAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class NotNullAttribute : Attribute { }
}
