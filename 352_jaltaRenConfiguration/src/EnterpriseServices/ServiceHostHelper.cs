/*
 * Builds WCF service hosts for contract and implementation pairs, adding one endpoint to each host
 * for every transport flag set in a WCFBinding value. CreateAllServices creates twelve hosts
 * through CreateService, which constructs a ServiceHost over the base addresses, passes it to
 * ConfigureServiceHost and can also create a message queue. ConfigureServiceHost calls the private
 * Add*Binding helpers in a fixed order, each doing nothing unless its flag is set, and then
 * adjusts throttling and debug behaviour. Hosts are returned unopened, so opening and closing them
 * is up to the caller.
 */
using System;
using System.Messaging;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Communications;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Properties;
using jaltaRen.Configuration.EnterpriseServices.Reporting;
using jaltaRen.Framework.Common.MessageQueueing;
using jaltaRen.Framework.Common.WCF;
using jaltaRen.Framework.Common.WCF.ServiceModelEx;
using jaltaRen.Framework.Common.WCF.ServiceModelEx.Duplex;
using System.Collections.Generic;
using IDataService =
    jaltaRen.Configuration.EnterpriseServices.Reporting.Data.IDataService;
using DataService =
    jaltaRen.Configuration.EnterpriseServices.Reporting.Data.DataService;
using WcfConfiguration =
    jaltaRen.Framework.Common.WCF.Configuration;

namespace jaltaRen.Configuration.EnterpriseServices {
    /// <summary>
    /// All members are static. Every overload without a reliableMessagingEnabled argument forwards
    /// false.
    /// </summary>
    public class ServiceHostHelper {
        public static List<ServiceHost> CreateAllServices(Uri[] baseAddresses, WCFBinding supportedBindings) {
            return CreateAllServices(baseAddresses, supportedBindings, false);
        }

        /// <summary>
        /// None of these calls passes a queue name, so building all services never creates a
        /// message queue. All twelve hosts share the same base addresses and binding flags.
        /// </summary>
        public static List<ServiceHost> CreateAllServices(Uri[] baseAddresses, WCFBinding supportedBindings, bool reliableMessagingEnabled) {
            return new List<ServiceHost> {
                                             CreateService<IMessagingService, jaltaRen.Configuration.EnterpriseServices.Communications.MessagingService>(baseAddresses, supportedBindings, reliableMessagingEnabled),
                                             CreateService<IWorkItemService, jaltaRen.Configuration.EnterpriseServices.Communications.WorkItemService>(baseAddresses, supportedBindings, reliableMessagingEnabled),
                                             CreateService<IEnterpriseConfigService, EnterpriseConfigService>(baseAddresses, supportedBindings, reliableMessagingEnabled),
                                             CreateService<IMultiMediaService, MultiMediaService>(baseAddresses, supportedBindings, reliableMessagingEnabled),
                                             CreateService<IProfileStateService, ProfileStateService>(baseAddresses, supportedBindings, reliableMessagingEnabled),
                                             CreateService<ILicenseService, LicenseService>(baseAddresses, supportedBindings, reliableMessagingEnabled),
                                             CreateService<IMaintenanceSupportService, MaintenanceSupportService>(baseAddresses, supportedBindings, reliableMessagingEnabled),
                                             CreateService<IProcessControllerService, ProcessControllerService>(baseAddresses, supportedBindings, reliableMessagingEnabled),
                                             CreateService<ISecurityService, SecurityService>(baseAddresses, supportedBindings, reliableMessagingEnabled),
                                             CreateService<IDataService, DataService>(baseAddresses, supportedBindings, reliableMessagingEnabled),
                                             CreateService<IEnterpriseReportingService, EnterpriseReportingService>(baseAddresses, supportedBindings, reliableMessagingEnabled),
                                             CreateService<ISyncService, SyncService>(baseAddresses, supportedBindings, reliableMessagingEnabled)
                                         };
        }

        /// <summary>
        /// Same as the three-argument overload with reliable messaging turned off.
        /// </summary>
        public static ServiceHost CreateService<I, T>(Uri[] baseAddresses, WCFBinding supportedBindings) {
            return CreateService<I, T>(baseAddresses, supportedBindings, false, String.Empty);
        }

        /// <summary>
        /// reliableMessagingEnabled is forwarded. This overload always builds with no queue.
        /// </summary>
        public static ServiceHost CreateService<I, T>(Uri[] baseAddresses, WCFBinding supportedBindings, bool reliableMessagingEnabled) {
            return CreateService<I, T>(baseAddresses, supportedBindings, reliableMessagingEnabled, String.Empty);
        }

        // Note: At this time, messagequeueing is only used by the EnterpriseConfigService.
        // If other services need to use it, we must either rewrite the following function to pass in additional arguments or rewrite the function to create the queue outside
        // of this function.
        public static ServiceHost CreateService<I, T>(Uri[] baseAddresses, WCFBinding supportedBindings, bool reliableMessagingEnabled, string messageQueueName) {
            var host = new ServiceHost(typeof (T), baseAddresses);

            ConfigureServiceHost<I, T>(host, supportedBindings, reliableMessagingEnabled);

            // The queue is created after the endpoints are configured. An empty or null name skips
            // it, which is what the shorter overloads rely on.
            if (!String.IsNullOrEmpty(messageQueueName)) {
                MessageQueueUtilities.CreateQueue(messageQueueName, null, null, reliableMessagingEnabled);
            }

            return host;
        }

        public static void ConfigureServiceHost<I, T>(ServiceHost serviceHost, WCFBinding supportedBindings) {
            ConfigureServiceHost<I, T>(serviceHost, supportedBindings, false); // default to reliability disabled due to huge performance problems
        }

        /// <summary>
        /// The relative endpoint address is the implementation type name, with the one exception
        /// that LicenseService is exposed as "LicensingService". For example,
        /// EnterpriseConfigService listens at "&lt;base&gt;/EnterpriseConfigService" on every base
        /// address whose scheme matches the binding.
        /// </summary>
        public static void ConfigureServiceHost<I, T>(ServiceHost serviceHost, WCFBinding supportedBindings, bool reliableMessagingEnabled) {
            // what's the name of our service
            string serviceName = typeof (T) == typeof (LicenseService) ? "LicensingService" : typeof (T).Name;

            // add endpoint for wcf traffic over net.tcp at TypeName
            AddNetTcpBinding<I>(serviceHost, supportedBindings, reliableMessagingEnabled, serviceName);

            // add endpoint for wcf traffic over net.pipe at TypeName
            AddNamedPipeBinding<I>(serviceHost, supportedBindings, serviceName);

            // add endpoint for wcf traffic over http at TypeName
            AddBasicHttpBinding<I>(serviceHost, supportedBindings, serviceName);

            // add endpoint for for rest style traffict over http at TypeName
            AddWebHttpBinding<I>(serviceHost, supportedBindings, serviceName);

            // add endpoint for wcf traffic along msmq queue
            AddMsmqBinding<I>(serviceHost, supportedBindings, reliableMessagingEnabled);

            // The two MSMQ endpoints use an empty relative address, so they sit directly at the
            // host's MSMQ base address rather than under the service name.
            AddDuplexMsmqBinding<I>(serviceHost, supportedBindings, reliableMessagingEnabled);
            
            // disable throttling so we don't get toomanysessions exception
            serviceHost.DisableServiceThrottling();

            // Increase the number of maximum concurrent calls from the default 16
            // otherwise you'll get the oh-so-awesome MaxConcurrentCallLimitExceeded error
            if (typeof (T) == typeof (EnterpriseConfigService)) {
                // Find returns null when no throttling behavior is present, so this line relies on
                // DisableServiceThrottling above leaving one on the host. Only
                // EnterpriseConfigService gets its concurrent-call limit from settings.
                serviceHost.Description.Behaviors.Find<ServiceThrottlingBehavior>().MaxConcurrentCalls = Properties.Settings.Default.ServiceThrottlingBehaviorMaxConcurrentCalls;
            }

            // enable service debug behavior
            serviceHost.EnableServiceDebugBehaviour();
        }


        // the metadata behavior may already have been added, so it is only added once
        private static void AddMetadataBehavior(ServiceHostBase serviceHost, bool httpGetEnabled) {
            // Whichever helper runs first decides HttpGetEnabled. ConfigureServiceHost adds basic
            // HTTP before MSMQ, so with both flags set HTTP GET metadata ends up enabled.
            if (serviceHost.Description.Behaviors.Find<ServiceMetadataBehavior>() == null) {
                var sdb = new ServiceMetadataBehavior { HttpGetEnabled = httpGetEnabled };
                serviceHost.Description.Behaviors.Add(sdb);
            }
        }

        /// <summary>
        /// The binding comes from BindingFactory with a null first argument and the reliability
        /// flag. ReplyToBehavior is attached to this endpoint only.
        /// </summary>
        private static void AddDuplexMsmqBinding<I>(ServiceHost serviceHost, WCFBinding supportedBindings, bool reliableMessagingEnabled) {
            if ((supportedBindings & WCFBinding.WSDuplexMsmq) == WCFBinding.WSDuplexMsmq) {
                Binding duplexMsmqBinding = BindingFactory.Create(null, reliableMessagingEnabled);
                ServiceEndpoint duplexMsmqEndpoint = serviceHost.AddServiceEndpoint(typeof (I), duplexMsmqBinding, "");
                duplexMsmqEndpoint.Behaviors.Add(new ReplyToBehavior());
            }
        }

        private static void AddMsmqBinding<I>(ServiceHost serviceHost, WCFBinding supportedBindings, bool reliableMessagingEnabled) {
            // Flag test: with supportedBindings = NetTcpBinding | MsmqBinding, this branch runs
            // and the basic HTTP branch does not. Turning on reliability sets both ExactlyOnce and
            // Durable, and WCF then requires a transactional queue.
            if ((supportedBindings & WCFBinding.MsmqBinding) == WCFBinding.MsmqBinding) {
                var netMsmqBinding = new NetMsmqBinding {
                                                              Security = {
                                                                             Mode = NetMsmqSecurityMode.None
                                                                         },
                                                              ExactlyOnce = reliableMessagingEnabled,
                                                              Durable = reliableMessagingEnabled
                                                          };
                // The endpoint uses the MSMQ base address itself, and metadata is registered with
                // HTTP GET off because MSMQ cannot serve it.
                serviceHost.AddServiceEndpoint(typeof (I), netMsmqBinding, "");

                AddMetadataBehavior(serviceHost, false);
            }
        }

        private static void AddWebHttpBinding<I>(ServiceHost serviceHost, WCFBinding supportedBindings, string serviceName) {
            if ((supportedBindings & WCFBinding.WebHttpBinding) == WCFBinding.WebHttpBinding) {
                // This is the only endpoint that receives FaultingWebHttpBehavior.
                ServiceEndpoint netWebHttpEndpoint = serviceHost.AddServiceEndpoint(typeof (I), new WebHttpBinding(), serviceName);
                netWebHttpEndpoint.Behaviors.Add(new FaultingWebHttpBehavior());
            }
        }

        private static void AddBasicHttpBinding<I>(ServiceHost serviceHost, WCFBinding supportedBindings, string serviceName) {
            // Basic HTTP is the only transport that also publishes metadata over HTTP GET and a
            // mex endpoint.
            if ((supportedBindings & WCFBinding.BasicHttpBinding) == WCFBinding.BasicHttpBinding) {
                serviceHost.AddServiceEndpoint(typeof (I), WcfConfiguration.GetBinding<BasicHttpBinding>(), serviceName);
                AddMetadataBehavior(serviceHost, true);
                // The contract is given by its configuration name. The relative "mex" address sits
                // beside the service name under the HTTP base address, so a second host sharing
                // that base address would also try to add "<base>/mex".
                serviceHost.AddServiceEndpoint("IMetadataExchange", MetadataExchangeBindings.CreateMexHttpBinding(), "mex");
            }
        }

        private static void AddNamedPipeBinding<I>(ServiceHost serviceHost, WCFBinding supportedBindings, string serviceName) {
            // Named pipes take no reliability flag and always use the shared configured binding.
            if ((supportedBindings & WCFBinding.NetNamedPipeBinding) == WCFBinding.NetNamedPipeBinding) {
                serviceHost.AddServiceEndpoint(typeof (I), WcfConfiguration.GetBinding<NetNamedPipeBinding>(), serviceName);
            }
        }

        private static void AddNetTcpBinding<I>(ServiceHost serviceHost, WCFBinding supportedBindings, bool reliableMessagingEnabled, string serviceName) {
            if ((supportedBindings & WCFBinding.NetTcpBinding) == WCFBinding.NetTcpBinding) {
                // When reliable messaging is on, the configured TCP binding is requested with
                // true; otherwise the default lookup is used.
                serviceHost.AddServiceEndpoint(typeof (I), reliableMessagingEnabled ? WcfConfiguration.GetBinding<NetTcpBinding>(true) : WcfConfiguration.GetBinding<NetTcpBinding>(), serviceName);
            }
        }
    }
}
