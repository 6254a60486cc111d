namespace jaltaRen.Framework.Common.WCF.ServiceModelEx.Hosting
{
	using System;
	using System.Collections.Generic;
	using System.ServiceModel;
	using System.ServiceModel.Description;
	using jaltaRen.Framework.Common.WCF.ServiceModelEx.Duplex;

	/// <summary>
	/// Hosts a service class inside this process on a named pipe of its own and hands out proxies to
	/// it. Each service class gets one host, opened on first use with the throttle that SetThrottle
	/// gave it before then.
	/// </summary>
	public static class InProcFactory
	{
		private static readonly NetNamedPipeBinding sBinding = new NetNamedPipeBinding();
		private static readonly Dictionary<Type, ServiceHost> sHosts = new Dictionary<Type, ServiceHost>();
		private static readonly Dictionary<Type, ServiceThrottlingBehavior> sThrottles = new Dictionary<Type, ServiceThrottlingBehavior>();

		public static void SetThrottle<S>(int maxConcurrentCalls, int maxConcurrentSessions, int maxConcurrentInstances)
		{
			lock (sHosts)
			{
				sThrottles[typeof(S)] = new ServiceThrottlingBehavior
				{
					MaxConcurrentCalls = maxConcurrentCalls,
					MaxConcurrentSessions = maxConcurrentSessions,
					MaxConcurrentInstances = maxConcurrentInstances
				};
			}
		}

		public static I CreateInstance<S, I, C>(InstanceContext<C> context) where I : class
		{
			return DuplexChannelFactory<I>.CreateChannel(context.Context, sBinding, GetAddress<S, I>());
		}

		private static EndpointAddress GetAddress<S, I>()
		{
			lock (sHosts)
			{
				ServiceHost host;
				if (!sHosts.TryGetValue(typeof(S), out host))
				{
					host = new ServiceHost(typeof(S), new Uri("net.pipe://localhost/" + Guid.NewGuid()));
					host.AddServiceEndpoint(typeof(I), sBinding, "");
					ServiceThrottlingBehavior throttle;
					if (sThrottles.TryGetValue(typeof(S), out throttle))
					{
						host.Description.Behaviors.Remove<ServiceThrottlingBehavior>();
						host.Description.Behaviors.Add(throttle);
					}
					host.Open();
					sHosts.Add(typeof(S), host);
				}
				return host.Description.Endpoints.Find(typeof(I)).Address;
			}
		}
	}
}
