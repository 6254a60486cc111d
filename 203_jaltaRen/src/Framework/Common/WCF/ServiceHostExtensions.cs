/*
 * Extension methods that adjust a ServiceHost's description before it opens: metadata publishing,
 * throttling, serializer graph limits and fault detail. The four configuring methods start by
 * rejecting an already opened host. The metadata, throttling and debug methods then update an
 * existing behavior or add one, so repeat calls leave a single behavior. EnableMetadataExchange
 * relies on HasMexEndpoint and AddAllMexEndPoints, and the latter takes its bindings from
 * Configuration according to each base address scheme.
 */
namespace jaltaRen.Framework.Common.WCF
{
	using System;
	using System.Linq;
	using System.ServiceModel;
	using System.ServiceModel.Channels;
	using System.ServiceModel.Description;
	
	public static class ServiceHostExtensions
	{
		public static bool IsMetadataExchangeEnabled(this ServiceHost host)
		{
			var metadataBehavior = host.Description.Behaviors.Find<ServiceMetadataBehavior>();

			if (metadataBehavior == null)
			{
				return false;
			}
			
			// Reports only HTTP GET publishing, so a host whose behavior has HttpGetEnabled false
			// counts as disabled.
			return metadataBehavior.HttpGetEnabled;
		}
		
		public static void EnableMetadataExchange(this ServiceHost host)
		{
			// Only the Opened state is rejected; a closed or faulted host passes this check.
			if (host.State == CommunicationState.Opened)
			{
				throw new InvalidOperationException("Host is already opened");
			}

			var metadataBehavior = host.Description.Behaviors.Find<ServiceMetadataBehavior>();

			// An existing behavior is left as found, so its HttpGetEnabled value is not forced on.
			if (metadataBehavior == null)
			{
				metadataBehavior = new ServiceMetadataBehavior();
				metadataBehavior.HttpGetEnabled = true;
				host.Description.Behaviors.Add(metadataBehavior);
			}

			// Endpoints are added only when no IMetadataExchange endpoint exists yet, which stops
			// repeat calls from adding duplicate mex endpoints.
			if (!host.HasMexEndpoint())
			{
				host.AddAllMexEndPoints();
			}
		}
		
		public static bool HasMexEndpoint(this ServiceHost host)
		{
			return host.Description.Endpoints.Any
			(
				endpoint => endpoint.Contract.ContractType == typeof (IMetadataExchange)
			);
		}
		
		public static void AddAllMexEndPoints(this ServiceHost host)
		{
			foreach (var scheme in host.BaseAddresses)
			{
				Binding binding = null;

				// https uses the WS HTTP binding while http uses basic HTTP; a base address with
				// any other scheme gets no mex endpoint.
				switch(scheme.Scheme)
				{
					case "net.tcp":
						binding = Configuration.GetBinding<NetTcpBinding>();
						break;
					case "net.pipe":
						binding = Configuration.GetBinding<NetNamedPipeBinding>();
						break;
					case "http":
						binding = Configuration.GetBinding<BasicHttpBinding>();
						break;
					case "https":
						binding = Configuration.GetBinding<WSHttpBinding>();
						break;
				}
				if (binding != null)
				{
					host.AddServiceEndpoint(typeof (IMetadataExchange), binding, "mex");
				}
			}
		}
		
		public static void DisableServiceThrottling(this ServiceHost host)
		{
			if (host.State == CommunicationState.Opened)
			{
				throw new InvalidOperationException("Host is already opened");
			}

			var throttlingBehavior = host.Description.Behaviors.Find<ServiceThrottlingBehavior>();

			if (throttlingBehavior == null)
			{
				throttlingBehavior = new ServiceThrottlingBehavior();
				host.Description.Behaviors.Add(throttlingBehavior);
			}

			// All three limits are raised to Int32.MaxValue, whether the behavior was found or
			// newly added.
			throttlingBehavior.MaxConcurrentCalls = Int32.MaxValue;
			throttlingBehavior.MaxConcurrentInstances = Int32.MaxValue;
			throttlingBehavior.MaxConcurrentSessions = Int32.MaxValue;
		}
		
		
		public static void ConfigureServiceSerializationBehavior(this ServiceHost host, int maxItemsInObjectGraph = Int32.MaxValue)
		{
			if (host.State == CommunicationState.Opened)
			{
				throw new InvalidOperationException("Host is already opened");
			}

			// Zero and negative values are rejected before anything is changed.
			if (maxItemsInObjectGraph < 1)
			{
				throw new ArgumentException("Max value must be above zero", "maxItemsInObjectGraph");
			}

			var serializerBehaviour = host.Description.Behaviors.Find<DataContractSerializerOperationBehavior>();

			// Operations are updated only when the service-level collection holds no such
			// behavior. Only operations that already carry a serializer behavior get the new
			// limit; none is added.
			if (serializerBehaviour == null)
			{
				foreach (var endpoint in host.Description.Endpoints)
				{
					foreach (var operation in endpoint.Contract.Operations)
					{
						var contractBehavior = operation.Behaviors.Find<DataContractSerializerOperationBehavior>();

						if (contractBehavior != null)
						{
							contractBehavior.MaxItemsInObjectGraph = maxItemsInObjectGraph;
						}

					}
				}
			}
		}
		
		public static void EnableServiceDebugBehaviour(this ServiceHost host)
		{
			if (host.State == CommunicationState.Opened)
			{
				throw new InvalidOperationException("Host is already opened");
			}

			var debugBehaviour = host.Description.Behaviors.Find<ServiceDebugBehavior>();

			if (debugBehaviour == null)
			{
				debugBehaviour = new ServiceDebugBehavior();
				host.Description.Behaviors.Add(debugBehaviour);
			}			
			debugBehaviour.IncludeExceptionDetailInFaults = true;
		}
	}

}
