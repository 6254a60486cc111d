/*
 * Client-side duplex proxy for the messaging service that is also its own callback, so calls from
 * the server arrive at the On* methods and go on to the EventProvider singleton. Inside a WCF
 * operation on a non-Null transport this process acts as a local hub: only the first subscribe and
 * the last unsubscribe go upstream, and SendMessage delivers to locally subscribed endpoints
 * before forwarding the rest. The Null transport hosts the service in-process, and the Webservice
 * transport swaps in a web proxy.
 */
namespace jaltaRen.EnterpriseServices.Client.Communications
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;

    using jaltaRen.EnterpriseServices.Communications;
    using jaltaRen.EnterpriseServices.Communications.Types;
    using jaltaRen.EnterpriseServices.Communications.Messages;
    using jaltaRen.EnterpriseServices.Client.Communications.Proxies;
    using jaltaRen.EnterpriseServices.Types;
    using System.Linq;
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.EnterpriseServices.Properties;
    using jaltaRen.Framework.Common.WCF.ServiceModelEx.Hosting;

    /// <summary>
    /// The messaging proxy service provides logic for clients to invoke any of the methods that are implemented by the Communications service.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false)]
    public class MessagingService : ServiceDuplexProxyBase<IMessagingService, IMessagingServiceCallback>, IMessagingService, IMessagingServiceCallback
    {

        /// <summary>
        /// Assembly-qualified type name returned through ServerType.
        /// </summary>
        private readonly String serviceName = "jaltaRen.EnterpriseServices.Communications.MessagingService, jaltaRen.EnterpriseServices";

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MessagingService" /> class.
        /// </summary>
        public MessagingService()
            : this(ProxyHelper.GetCurrentTransport())
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessagingService" /> class.
        /// </summary>
        /// <param name="transport">The transport to be used.</param>
        public MessagingService(ProxyTransport transport) : base(transport)
        {

        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets a string denoting the server type that this proxy will create an instance of.
        /// </summary>
        protected override String ServerType
        {
            get
            {
                return serviceName;
            }
        }

        /// <summary>
        /// Subscribes the specified request for pub/sub.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>SubscribeResponse.</returns>
        public SubscribeResponse Subscribe(SubscribeRequest request)
        {
            SubscribeResponse response;
            // The hub logic applies only when this call runs inside a WCF operation and the
            // transport is not Null. Otherwise the request goes straight to the inner channel.
            if (OperationContext.Current != null && m_transport != ProxyTransport.Null)
            {
                response = SubscriptionManager.AddSubscription(request);
                // Only the first local subscriber is forwarded. With one subscriber the count is 1
                // and the server is asked; a second makes the count 2 and stays local. EndTo is
                // set to this client's endpoint before the request is forwarded.
                if (SubscriptionManager.GetNumberOfSubscribers(request) == 1)
                {
                    request.EndTo = Authentication.Instance.CurrentIdentity.EndPoint;
                    SubscribeResponse tempResponse = base.InnerChannel.Subscribe(request);
                    // The local response is kept, and only its error fields are copied from the
                    // upstream reply.
                    response.HasErrors = tempResponse.HasErrors;
                    response.Error = tempResponse.Error;
                }
            }
            else
            {
                response = base.InnerChannel.Subscribe(request);
            }
            return response;
        }

        /// <summary>
        /// UnSubscribes the specified unsubscribe request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>UnSubscribeResponse.</returns>
        public UnSubscribeResponse UnSubscribe(UnSubscribeRequest request)
        {
            UnSubscribeResponse response;
            if (OperationContext.Current != null && m_transport != ProxyTransport.Null)
            {
                response = SubscriptionManager.RemoveSubscription(request);
                // Upstream is told only once the last local subscriber is gone. The request is
                // first stamped with this client's identity.
                if (SubscriptionManager.GetNumberOfSubscribers(request) == 0)
                {
                    request.RequestIdentity = Authentication.Instance.CurrentIdentity;
                    UnSubscribeResponse tempResponse = base.InnerChannel.UnSubscribe(request);
                    response.HasErrors = tempResponse.HasErrors;
                    response.Error = tempResponse.Error;
                }
            }
            else
            {
                response = base.InnerChannel.UnSubscribe(request);
            }
            return response;
        }

        /// <summary>
        /// Fires the specified event.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>FireEventResponse.</returns>
        public FireEventResponse FireEvent(FireEventRequest request)
        {
            // Created up front so that the catch block has an object to fill with the error.
            FireEventResponse response = new FireEventResponse();

            // The current timeout is saved so that the finally block can restore it whether the
            // call succeeds or fails.
            TimeSpan defaultOperationTimeout = this.GetOperationTimeout();
            try
            {
                this.SetOperationTimeout(Settings.Default.MessagingServiceFireEventOperationTimeout);
                response = base.InnerChannel.FireEvent(request);
            }
            catch (Exception err)
            {
                response.Error = ESException.FromException(err);
                response.HasErrors = true;
                // On any failure the watchdog is stopped, switched to its fault interval and
                // started again. The error is returned in the response instead of being thrown.
                ServiceProxyWatchDog.Instance.Stop();
                ServiceProxyWatchDog.Instance.ConfigureWithFaultInterval();
                ServiceProxyWatchDog.Instance.Start();
            }
            finally // Always restore the Operation Timeout
            {
                this.SetOperationTimeout(defaultOperationTimeout);
            }
            
            return response;
        }

        /// <summary>
        /// Sends the message.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>SendMessageResponse.</returns>
        public SendMessageResponse SendMessage(SendMessageRequest request)
        {
            SendMessageResponse response = new SendMessageResponse();

            TimeSpan defaultOperationTimeout = this.GetOperationTimeout();
            try
            {
                this.SetOperationTimeout(Settings.Default.MessagingServiceSendMessageOperationTimeout);
                if (OperationContext.Current != null && this.Transport != ProxyTransport.Null)
                {
                    // A copy is edited because the foreach walks request.To itself. Example: To =
                    // {A, B, C} and only A has a local subscriber. A is published locally, the
                    // copy becomes {B, C}, and only B and C are sent upstream.
                    List<EndPoint> endpointlist = request.To.ToList();
                    foreach (EndPoint endpoint in request.To)
                    {
                        IMessagingServiceCallback callback = SubscriptionManager.GetSubscriberForEndPoint(endpoint);
                        if (callback != null)
                        {
                            Publisher.Publish(request.From, endpoint, "http://www.jaltaren.com/es/2005/07/communications/MessageAction", request.Message);
                            endpointlist.Remove(endpoint);
                        }
                    }
                    request.To = endpointlist.ToArray();
                }
                // When every recipient was served locally the array is empty. No upstream call is
                // made and the default response is returned.
                if (request.To.Length > 0)
                {
                    response = base.InnerChannel.SendMessage(request);
                }
            }
            catch (Exception err)
            {
                response.Error = ESException.FromException(err);
                response.HasErrors = true;
                ServiceProxyWatchDog.Instance.Stop();
                ServiceProxyWatchDog.Instance.ConfigureWithFaultInterval();
                ServiceProxyWatchDog.Instance.Start();
            }
            finally // Always restore the Operation Timeout
            {
                this.SetOperationTimeout(defaultOperationTimeout);
            }
            
            return response;
        }

        /// <summary>
        /// Pings the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>PingResponse.</returns>
        public PingResponse Ping(PingRequest request)
        {
            PingResponse response = new PingResponse();

            TimeSpan defaultOperationTimeout = this.GetOperationTimeout();
            try
            {
                // Ping follows the same pattern as FireEvent: its own timeout setting, a restart
                // of the watchdog on failure, and the old timeout restored afterwards.
                this.SetOperationTimeout(Settings.Default.MessagingServicePingOperationTimeout);
                response = base.InnerChannel.Ping(request);
            }
            catch (Exception err)
            {
                response.Error = ESException.FromException(err);
                response.HasErrors = true;
                ServiceProxyWatchDog.Instance.Stop();
                ServiceProxyWatchDog.Instance.ConfigureWithFaultInterval();
                ServiceProxyWatchDog.Instance.Start();
            }
            finally // Always restore the Operation Timeout
            {
                this.SetOperationTimeout(defaultOperationTimeout);
            }
            
            return response;
        }

        /// <summary>
        /// Registers the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>RegisterServiceResponse.</returns>
        public RegisterServiceResponse RegisterService(RegisterServiceRequest request)
        {
            RegisterServiceResponse response = null;
            // Inside an operation the service is first registered locally. On a non-Null transport
            // the endpoint's ListeningUri is then replaced with this client's own, the request is
            // forwarded, and the upstream reply replaces the local one.
            if (OperationContext.Current != null)
            {
                response = SubscriptionManager.RegisterService(request);
                if (this.m_transport != ProxyTransport.Null)
                {
                    request.EndPoint.ListeningUri = Authentication.Instance.CurrentIdentity.EndPoint.ListeningUri;
                    response = base.InnerChannel.RegisterService(request);
                }
            }
            else
            {
                response = base.InnerChannel.RegisterService(request);
            }
            return response;
        }

        public UnRegisterServiceResponse UnRegisterService(UnRegisterServiceRequest request)
        {
            return base.InnerChannel.UnRegisterService(request);
        }

        public BroadcastMessageResponse BroadcastMessage(BroadcastMessageRequest request)
        {
            return base.InnerChannel.BroadcastMessage(request);
        }

        public GetRegisteredServicesResponse GetRegisteredServices(GetRegisteredServicesRequest request)
        {
            return base.InnerChannel.GetRegisteredServices(request);
        }

        public CancelSubscriptionsResponse CancelSubscriptions(CancelSubscriptionsRequest request)
        {
            return base.InnerChannel.CancelSubscriptions(request);
        }

        /// <summary>
        /// Occurs when [message received].
        /// </summary>
        public event MessageReceivedDelegate MessageReceived
        {
            // Handlers are held by the EventProvider singleton, not by this proxy. They are shared
            // by every MessagingService instance and kept to one per target object.
            add
            {
                EventProvider.Instance.AddMessageReceivedHandler(value);
            }
            remove
            {
                EventProvider.Instance.RemoveMessageReceivedHandler(value);
            }
        }

        /// <summary>
        /// Occurs when [ping received].
        /// </summary>
        public event EventHandler PingReceived
        {
            add
            {
                EventProvider.Instance.AddPingReceivedHandler(value);
            }
            remove
            {
                EventProvider.Instance.RemovePingReceivedHandler(value);
            }
        }

        /// <summary>
        /// Called when [message received].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        public void OnMessageReceived(Object sender, ReceivedEventArgs e)
        {
            EventProvider.Instance.FireMessageReceived(e);
        }

        /// <summary>
        /// Called when [ping received].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        public void OnPingReceived(Object sender, ReceivedEventArgs e)
        {
            EventProvider.Instance.FirePingReceived(e);
        }

        /// <summary>
        /// Called when [event received].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        public void OnEventReceived(Object sender, ReceivedEventArgs e)
        {
            // The sender string is used as the event service URI. When it is null, empty or not a
            // string, the WS-Addressing anonymous role URI is used instead. A non-empty string
            // that is not a valid absolute URI makes the Uri constructor throw.
            String senderstr = sender as String;
            if (String.IsNullOrEmpty(senderstr))
            {
                senderstr = "http://schemas.xmlsoap.org/ws/2004/03/addressing/role/anonymous/";
            }
            Uri eventService = new Uri(senderstr);

            EventProvider.Instance.FireEventReceived(eventService, e);
        }

        /// <summary>
        /// Method for optional initialization of InstanceContext in concrete proxy class.
        /// </summary>
        protected override void InitializeInstanceContext() {
            // Wraps this object as the callback target, so that server callbacks reach the On*
            // methods above.
            this.InstanceContext = new InstanceContext<IMessagingServiceCallback>(this);
        }

        protected override void CreateChannel() {
            // A non-Null transport uses the base class, which tears down any old channel and
            // factory and builds a duplex factory. The Null transport skips that path, so the
            // instance context is set up here before the service is hosted in-process.
            if (m_transport != ProxyTransport.Null) {
                base.CreateChannel();
            }
            else {
                InitializeInstanceContext();

                // Throttling limits come from settings and are applied before the in-process
                // instance is created.
                InProcFactory.SetThrottle<jaltaRen.EnterpriseServices.Communications.MessagingService>(
                    Settings.Default.MessagingServiceWCFNullTransportMaxConcurrentCalls,
                    Settings.Default.MessagingServiceWCFNullTransportMaxConcurrentSessions,
                    Settings.Default.MessagingServiceWCFNullTransportMaxConcurrentInstances);

                m_innerChannel = InProcFactory.CreateInstance<
                    jaltaRen.EnterpriseServices.Communications.MessagingService, IMessagingService, IMessagingServiceCallback>(this.InstanceContext);

            }
        }

        protected override void ConfigureProxy() {
            base.ConfigureProxy();
            // After the base configuration, the Webservice transport replaces the inner channel
            // with a web proxy configured by ProxyHelper.
            if (Transport == ProxyTransport.Webservice) {
                MessagingServiceWebProxyEx proxy = new MessagingServiceWebProxyEx();
                ProxyHelper.ConfigureProxy(proxy);
                m_innerChannel = proxy;
            }

        }
        #endregion
    }
}
