/*
 * Adds a callback type C to the WCF duplex channel factory, so callers pass a typed callback or an
 * InstanceContext<C> instead of an untyped context. The constructors forward to the base class,
 * unwrapping the typed context through its Context property, and the static CreateChannel helpers
 * forward the same way.
 */
namespace jaltaRen.Framework.Common.WCF.ServiceModelEx.Duplex
{
	using System.ServiceModel;
	using System.ServiceModel.Channels;
	using System.ServiceModel.Description;
	
	public class DuplexChannelFactory<T, C> : DuplexChannelFactory<T>
		where T : class
	{
		/// <summary>
		/// Runs once per T and C pair, before the first instance is created or static helper
		/// called. If the check throws, the type becomes unusable and callers see a
		/// TypeInitializationException.
		/// </summary>
		static DuplexChannelFactory()
		{
			DuplexClientBase<T, C>.VerifyCallback();
		}
		
		public DuplexChannelFactory(C callback)
			: base(callback)
		{
		}

		public DuplexChannelFactory(InstanceContext<C> context, Binding binding)
			: base(context.Context, binding)
		{
		}
		
		public DuplexChannelFactory(InstanceContext<C> context, ServiceEndpoint endpoint)
			: base(context.Context, endpoint)
		{
		}

		public DuplexChannelFactory(InstanceContext<C> context, string endpointName)
			: base(context.Context, endpointName)
		{
		}

		public DuplexChannelFactory(C callback, Binding binding)
			: base(callback, binding)
		{
		}
		
		public DuplexChannelFactory(C callback, ServiceEndpoint endpoint)
			: base(callback, endpoint)
		{
		}
		
		public DuplexChannelFactory(C callback, string endpointName)
			: base(callback, endpointName)
		{
		}

		public DuplexChannelFactory(InstanceContext<C> context, Binding binding, EndpointAddress endpointAddress)
			: base(context.Context, binding, endpointAddress)
		{
		}
		
		public DuplexChannelFactory(InstanceContext<C> context, string endpointName, EndpointAddress endpointAddress)
			: base(context.Context, endpointName, endpointAddress)
		{
		}

		public DuplexChannelFactory(C callback, Binding binding, EndpointAddress endpointAddress)
			: base(callback, binding, endpointAddress)
		{
		}

		public DuplexChannelFactory(C callback, string endpointName, EndpointAddress endpointAddress)
			: base(callback, endpointName, endpointAddress)
		{
		}

		/// <summary>
		/// Calling a static helper also triggers the static constructor, so the callback check runs
		/// before the base factory creates the channel.
		/// </summary>
		public static T CreateChannel(C callback, string endpointName)
		{
			return System.ServiceModel.DuplexChannelFactory<T>.CreateChannel(callback, endpointName);
		}

		public static T CreateChannel(InstanceContext<C> context, string endpointName)
		{
			return CreateChannel(context.Context, endpointName);
		}

		public static T CreateChannel(C callback, Binding binding, EndpointAddress endpointAddress)
		{
			return System.ServiceModel.DuplexChannelFactory<T>.CreateChannel(callback, binding, endpointAddress);
		}

		public static T CreateChannel(InstanceContext<C> context, Binding binding, EndpointAddress endpointAddress)
		{
			return CreateChannel(context.Context, binding, endpointAddress);
		}
	}
}
