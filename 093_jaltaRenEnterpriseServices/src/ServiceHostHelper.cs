using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using jaltaRen.EnterpriseServices.Communications;
using jaltaRen.EnterpriseServices.Configuration;
using jaltaRen.EnterpriseServices.Management;
using jaltaRen.EnterpriseServices.Reporting;
using jaltaRen.EnterpriseServices.Reporting.Data;
using jaltaRen.Framework.Common.WCF;
using jaltaRen.Framework.Common.WCF.Behaviors;
using jaltaRen.Framework.Common.WCF.ServiceModelEx;
using jaltaRen.EnterpriseServices.Properties;
using jaltaRen.Framework.Common.WCF.ServiceModelEx.Duplex;

namespace jaltaRen.EnterpriseServices
{
    /// <summary>
    /// This creates the service host from which we listen
    /// </summary>
    public class ServiceHostHelper
    {
		/// <summary>
		/// Creates the service hosts.
		/// </summary>
		/// <param name="baseAddresses">The base addresses.</param>
		/// <param name="supportedBindings">The supported bindings.</param>
		/// <returns>The list of the service hosts</returns>
		public static List<ServiceHost> CreateAllServices(Uri[] baseAddresses, WCFBinding supportedBindings)
		{
			return CreateAllServices(baseAddresses, supportedBindings, false);
		}

		/// <summary>
		/// Creates the service hosts.
		/// </summary>
		/// <param name="baseAddresses">The base addresses.</param>
		/// <param name="supportedBindings">The supported bindings.</param>
		/// <param name="reliableMessagingEnabled">if set to <c>true</c> [reliable messaging enabled].</param>
		/// <returns>The list of the service hosts</returns>
		public static List<ServiceHost> CreateAllServices(Uri[] baseAddresses, WCFBinding supportedBindings, bool aReliableMessagingEnabled)
		{
			// Every service gets the same addresses, bindings and reliability flag, so all twelve
			// hosts listen on the same base addresses and differ by contract and endpoint name.
			List<ServiceHost> serviceHostList = new List<ServiceHost>
			{
				CreateService<IMessagingService, MessagingService>(
					baseAddresses, supportedBindings, aReliableMessagingEnabled),
				CreateService<IWorkItemService, WorkItemService>(
					baseAddresses, supportedBindings, aReliableMessagingEnabled),
				CreateService<IEnterpriseConfigService, EnterpriseConfigService>(
					baseAddresses, supportedBindings, aReliableMessagingEnabled),
				CreateService<IMultiMediaService, MultiMediaService>(
					baseAddresses, supportedBindings, aReliableMessagingEnabled),
				CreateService<IProfileStateService, ProfileStateService>(
					baseAddresses, supportedBindings, aReliableMessagingEnabled),
				CreateService<ILicenseService, LicenseService>(
					baseAddresses, supportedBindings, aReliableMessagingEnabled),
				CreateService<IMaintenanceSupportService, MaintenanceSupportService>(
					baseAddresses, supportedBindings, aReliableMessagingEnabled),
				CreateService<IProcessControllerService, ProcessControllerService>(
					baseAddresses, supportedBindings, aReliableMessagingEnabled),
				CreateService<ISecurityService, SecurityService>
					(baseAddresses, supportedBindings, aReliableMessagingEnabled),
				CreateService<IDataService, DataService>(
					baseAddresses, supportedBindings, aReliableMessagingEnabled),
				CreateService<IEnterpriseReportingService, EnterpriseReportingService>(
					baseAddresses, supportedBindings, aReliableMessagingEnabled),
				CreateService<ISyncService, SyncService>(
					baseAddresses, supportedBindings, aReliableMessagingEnabled)
			};

			return serviceHostList;
		}

		/// <summary>
		/// Creates the service.
		/// </summary>
		/// <typeparam name="I"></typeparam>
		/// <typeparam name="T"></typeparam>
		/// <param name="baseAddresses">The base addresses.</param>
		/// <param name="supportedBindings">The supported bindings.</param>
		/// <returns></returns>
		public static ServiceHost CreateService<I, T>(Uri[] aBaseAddresses, WCFBinding aSupportedBindings)
        {
			return CreateService<I, T>(aBaseAddresses, aSupportedBindings, false);
        }
		/// <summary>
		/// Creates the service.
		/// </summary>
		/// <typeparam name="I"></typeparam>
		/// <typeparam name="T"></typeparam>
		/// <param name="baseAddresses">The base addresses.</param>
		/// <param name="supportedBindings">The supported bindings.</param>
		/// <param name="reliableMessagingEnabled">if set to <c>true</c> [reliable messaging enabled].</param>
		/// <returns></returns>
		public static ServiceHost CreateService<I, T>(Uri[] aBaseAddresses, WCFBinding aSupportedBindings, bool aReliableMessagingEnabled)
        {
			ServiceHost lServiceHost = new ServiceHost(typeof(T), aBaseAddresses);
			ConfigureServiceHost<I, T>(lServiceHost, aSupportedBindings, aReliableMessagingEnabled);

            return lServiceHost;
        }
        /// <summary>
        /// Configures the service host.
        /// </summary>
        /// <typeparam name="I"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="baseAddress">The base address.</param>
        /// <param name="serviceHost">The service host.</param>
        /// <param name="supportedBindings">The supported bindings.</param>
		public static void ConfigureServiceHost<I, T>(ServiceHost aServiceHost, WCFBinding aSupportedBindings)
		{
			ConfigureServiceHost<I, T>(aServiceHost, aSupportedBindings, false);
		}
		/// <summary>
		/// Configures the service host.
		/// </summary>
		/// <typeparam name="I">The type of the I.</typeparam>
		/// <typeparam name="T">The type of the T.</typeparam>
		/// <param name="aServiceHost">A service host.</param>
		/// <param name="aSupportedBindings">A supported bindings.</param>
		/// <param name="aReliableMessagingEnabled">if set to <c>true</c> [a reliable messaging enabled].</param>
		public static void ConfigureServiceHost<I, T>(ServiceHost aServiceHost, WCFBinding aSupportedBindings, bool aReliableMessagingEnabled)
        {
            // the service name

            String lServiceName = (typeof(T) == typeof(LicenseService)) ? "LicensingService" : typeof(T).Name;

            //-------------------- Endpoint with Net TCP Binding ----------------------------
			         
			if ((aSupportedBindings & WCFBinding.NetTcp) == WCFBinding.NetTcp )
			{
				aServiceHost.AddServiceEndpoint(typeof(I), (aReliableMessagingEnabled) ? jaltaRen.Framework.Common.WCF.Configuration.GetBinding<NetTcpBinding>(true) : jaltaRen.Framework.Common.WCF.Configuration.GetBinding<NetTcpBinding>(), lServiceName);
			}

			//--------------------- Endpoint with Net Named Pipe Binding ---------------------

			if ((aSupportedBindings & WCFBinding.NamedPipe) == WCFBinding.NamedPipe)
			{
				aServiceHost.AddServiceEndpoint(typeof(I), jaltaRen.Framework.Common.WCF.Configuration.GetBinding<NetNamedPipeBinding>(), lServiceName);
			}

			//---------------------- Endpoint with BasicHttp Binding -------------------------
			if ((aSupportedBindings & WCFBinding.BasicHttpBinding) == WCFBinding.BasicHttpBinding)
			{
				aServiceHost.AddServiceEndpoint(typeof(I), jaltaRen.Framework.Common.WCF.Configuration.GetBinding<BasicHttpBinding>(), lServiceName);

				// The metadata behaviour is added only once per host; if one already exists its
				// HttpGetEnabled value is kept as it is.
				ServiceMetadataBehavior lSMB = aServiceHost.Description.Behaviors.Find<ServiceMetadataBehavior>();
				if (lSMB == null)
				{
					lSMB = new ServiceMetadataBehavior();
					lSMB.HttpGetEnabled = true;
					aServiceHost.Description.Behaviors.Add(lSMB);
				}

				// The mex endpoint needs an http base address on the host, otherwise adding it
				// fails when the host opens.
				aServiceHost.AddServiceEndpoint(ServiceMetadataBehavior.MexContractName, MetadataExchangeBindings.CreateMexHttpBinding(), "mex");
			}

			//----------------------- WEB HTTP Endpoint Binding --------------------------
			if ((aSupportedBindings & WCFBinding.HTTPAPI) == WCFBinding.HTTPAPI)
			{	  
				WebHttpBinding lBinding = new WebHttpBinding();
				ServiceEndpoint lEndPoint = aServiceHost.AddServiceEndpoint(typeof(I), lBinding, lServiceName);
				// The fault behaviour is set on this endpoint only, so only the web HTTP clients
				// get its fault handling.
				lEndPoint.Behaviors.Add(new FaultingWebHttpBehavior());
			}

			//---------------------- MSMQ Endpoint Binding ---------------------------------
			if ((aSupportedBindings & WCFBinding.Msmq) == WCFBinding.Msmq)
			{
				NetMsmqBinding lBinding = new NetMsmqBinding();
				// Queue security is turned off, so messages on this endpoint carry no transport or
				// message security.
				lBinding.Security.Mode = NetMsmqSecurityMode.None;
				// ExactlyOnce follows the reliability flag; with true, the queue used must be
				// transactional or the host fails to open.
				lBinding.ExactlyOnce = aReliableMessagingEnabled;

				// An empty relative address puts this endpoint at the base address itself, so the
				// base addresses must include a net.msmq one.
				aServiceHost.AddServiceEndpoint(typeof(I), lBinding, string.Empty);

				ServiceMetadataBehavior lSMB = aServiceHost.Description.Behaviors.Find<ServiceMetadataBehavior>();
				if (lSMB == null)
				{
					lSMB = new ServiceMetadataBehavior();
					// With MSMQ only, metadata over HTTP GET stays off; if BasicHttp was also
					// chosen, its behaviour already exists and this one is skipped.
					lSMB.HttpGetEnabled = false;
					aServiceHost.Description.Behaviors.Add(lSMB);
				}
			}

			//----------------------TCP Duplex Binding ------------------------------------
			if ((aSupportedBindings & WCFBinding.NetTcpDuplex) == WCFBinding.NetTcpDuplex)
			{
				Uri lBaseAddress = (aServiceHost.BaseAddresses != null && aServiceHost.BaseAddresses.Count > 0) ?
					aServiceHost.BaseAddresses[0] :
					null;

				Binding lBinding = BindingFactory.Create(null, aReliableMessagingEnabled);
				// An empty address puts this endpoint at the base address, so only one duplex
				// contract can listen per base address.
				ServiceEndpoint lEndPoint = aServiceHost.AddServiceEndpoint(typeof(I), lBinding, string.Empty);
				// The reply-to behaviour is added to this endpoint only and not to the others on
				// the host.
				lEndPoint.Behaviors.Add(new ReplyToBehavior());
			}

            #region Set Throttle

			ServiceThrottlingBehavior lThrottle = aServiceHost.Description.Behaviors.Find<ServiceThrottlingBehavior>();
			// Limits come from this code only when the host has no throttling behaviour yet; one
			// from config is kept and only logged.
			if (lThrottle == null)
			{
				lThrottle = new ServiceThrottlingBehavior();

				// Only the configuration service is limited by a setting; all others allow
				// int.MaxValue calls and sessions. The setting caps both calls and sessions
				// together.
				int lNumCalls = (typeof(T) == typeof(EnterpriseConfigService)) ? Properties.Settings.Default.ServiceThrottlingBehaviorMaxConcurrentCalls : int.MaxValue;

				lThrottle.MaxConcurrentCalls = lNumCalls;
				lThrottle.MaxConcurrentInstances = Int32.MaxValue;
				lThrottle.MaxConcurrentSessions = lNumCalls;

				aServiceHost.Description.Behaviors.Add(lThrottle);
			}

			jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info,
				"Service type: {0} Throttling Behaviour MaxConcurrentCalls: {1} MaxConcurrentInstances: {2} MaxConcurrentSessions: {3}",
				typeof(T).FullName, lThrottle.MaxConcurrentCalls, lThrottle.MaxConcurrentInstances, lThrottle.MaxConcurrentSessions);


			// Exception detail in faults is turned on even when a debug behaviour already exists,
			// so callers see server exception text.
			ServiceDebugBehavior lDebug = aServiceHost.Description.Behaviors.Find<ServiceDebugBehavior>();

			if (lDebug == null)
			{
				lDebug = new ServiceDebugBehavior();
				aServiceHost.Description.Behaviors.Add(lDebug);
			}

			lDebug.IncludeExceptionDetailInFaults = true;

			#endregion

        }
    }
}
