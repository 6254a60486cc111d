/*
 * Acts as a client-side duplex proxy for the messaging service and can also act as a local relay
 * when it runs inside a WCF operation. Each operation either goes straight to InnerChannel or is
 * first handled by SubscriptionManager and Publisher. In the second case the call is forwarded
 * upstream only when needed, such as for the first subscriber, the last unsubscriber, or
 * recipients that have no local subscriber. Send, fire and ping calls temporarily swap the
 * operation timeout for a configured one. If one of those calls fails, ServiceProxyWatchDog is
 * restarted with its fault interval. Event subscriptions and callbacks all go through the shared
 * EventProvider singleton. CreateChannel and ConfigureProxy choose the inner channel: an
 * in-process instance when the transport is None, a web proxy for Webservice, and the base channel
 * otherwise.
 */
#region Using Directives

using jaltaRen.Framework.Common.Reflection;
using System.ServiceModel;
using jaltaRen.Framework.Common.WCF;
using jaltaRen.Configuration.EnterpriseServices.Communications;
using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Framework.Common.WCF.ServiceModelEx.Duplex;
using jaltaRen.Framework.Common.WCF.ServiceModelEx.Hosting;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Web.Services;

#endregion

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications
{
    /// <summary>
    /// UseSynchronizationContext = false makes WCF run callbacks on its own threads rather than on
    /// the creating thread's synchronization context. IncludeExceptionDetailInFaults sends
    /// exception details back in faults.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false, IncludeExceptionDetailInFaults = true)]
    public class MessagingService :
        ServiceDuplexProxyBase<IMessagingService, IMessagingServiceCallback>,
        IMessagingService, IMessagingServiceCallback 
    {
        /// <summary>
        /// Assembly-qualified name of the server-side MessagingService type. It is computed once
        /// per process and returned as ServerType.
        /// </summary>
        private static readonly string serviceName = TypeUtil.GetAssemblyQualifiedName<jaltaRen.Configuration.EnterpriseServices.Communications.MessagingService>(false);

        /// <summary>
        /// Uses whichever transport ProxyHelper reports as current at construction time.
        /// </summary>
        public MessagingService()
            : this(ProxyHelper.GetCurrentTransport())
        {

        }

        public MessagingService(ProxyTransport transport)
            : base(transport)
        {
        }

        protected override string ServerType
        {
            get { return serviceName; }
        }

        #region IMessagingService Members

        /// <summary>
        /// Subscribes to the ServiceHost
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SubscribeResponse Subscribe(
            jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SubscribeRequest request)
        {
            // The relay branch runs only while a WCF operation is in progress and the transport is
            // not the in-process None transport. Otherwise the request goes straight through.
            SubscribeResponse response =
                new SubscribeResponse();

            if (OperationContext.Current != null &&
                m_transport != ProxyTransport.None)
            {
                // The local subscription is recorded first, so the count checked next already
                // includes this request.
                response = SubscriptionManager.AddSubscription(request);

                // Only the first local subscriber for this request causes an upstream
                // subscription. Later subscribers are served from the local list.
                if (SubscriptionManager.GetNumberOfSubscribers(request) == 1)
                {
                    // The upstream subscription names this process's identity endpoint instead of
                    // the original subscriber, so the upstream service sends its notifications
                    // here.
                    request.EndTo = Authentication.Instance.CurrentIdentity.EndPoint;
                    SubscribeResponse inner = InnerChannel.Subscribe(request);
                    // The local response is kept, and only the upstream error state is copied onto
                    // it.
                    response.HasErrors = inner.HasErrors;
                    response.Error = inner.Error;
                }
            }
            else
                response = InnerChannel.Subscribe(request);
                        
            return response;
        }

        /// <summary>
        /// Essentially unsubscribes from the ServiceHost
        /// if no one else is still subscribing.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public UnSubscribeResponse UnSubscribe(
            jaltaRen.Configuration.EnterpriseServices.Communications.Messages.UnSubscribeRequest request)
        {
            UnSubscribeResponse response =
                new UnSubscribeResponse();

            if (OperationContext.Current != null &&
                m_transport != ProxyTransport.None)
            {
                response = SubscriptionManager.RemoveSubscription(request);

                // The upstream subscription is dropped only when the removal leaves no local
                // subscribers. For example, if two subscribers remain before this call, one is
                // left afterwards and nothing is forwarded.
                if (SubscriptionManager.GetNumberOfSubscribers(request) == 0)
                {
                    UnSubscribeResponse inner = InnerChannel.UnSubscribe(request);
                    response.HasErrors = inner.HasErrors;
                    response.Error = inner.Error;
                }
            }
            else
            {
                try
                {
                    response = InnerChannel.UnSubscribe(request);
                }
                catch (UriFormatException ufe)
                {
                    response = new UnSubscribeResponse();
                }
            }

            return response;
        }

        /// <summary>
        /// Sends an event to a list of subscribers.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public FireEventResponse FireEvent(
            jaltaRen.Configuration.EnterpriseServices.Communications.Messages.FireEventRequest request)
        {
            FireEventResponse response =
                new FireEventResponse();

            // Captured so the finally block can restore it whether the call succeeds or fails.
            TimeSpan origTimeout = base.GetOperationTimeout();
            try
            {
                SetOperationTimeout(
                    jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.MessagingServiceFireEventOperationTimeout);

                response = InnerChannel.FireEvent(request);
            }
            catch (Exception exc)
            {
                response.Error = ESException.FromException(exc);
                response.HasErrors = true;

                // After a failure the watchdog is restarted with its fault interval. The original
                // exception is not rethrown and reaches the caller only through response.Error.
                ServiceProxyWatchDog.Instance.Stop();
                ServiceProxyWatchDog.Instance.ConfigureWithFaultInterval();
                ServiceProxyWatchDog.Instance.Start();
            }
            finally
            {
                SetOperationTimeout(origTimeout);
            }

            return response;
        }

        /// <summary>
        /// Sends message to a list of subscribers.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SendMessageResponse SendMessage(
            jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SendMessageRequest request)
        {
            SendMessageResponse response =
                new SendMessageResponse();

            TimeSpan origTimeout = base.GetOperationTimeout();
            try
            {
                SetOperationTimeout(
                    jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.MessagingServiceSendMessageOperationTimeout);

                if (OperationContext.Current != null &&
                    Transport != ProxyTransport.None)
                {
                    // Removals go to a copy while the loop walks the original array, so the
                    // collection being enumerated is never changed.
                    var to = request.To.ToList();
                    foreach (EndPoint pt in request.To)
                    {
                        // Recipients that have a local subscriber are published to directly. For
                        // example, if To is [A, B, C] and only A and C are local, A and C are
                        // published to here and To becomes [B].
                        if (SubscriptionManager.GetSubscriberForEndPoint(pt) != null)
                        {
                            Publisher.Publish(
                                request.From,
                                pt,
                                jaltaRen.Configuration.EnterpriseServices.Communications.MessagingConsts.MessageAction, request.Message);

                            to.Remove(pt);
                        }
                    }

                    request.To = to.ToArray();
                }

                // The upstream call is made only for the remaining recipients. If all of them were
                // local, the caller gets the empty default response.
                if (request.To.Length > 0)
                    response = InnerChannel.SendMessage(request);
            }
            catch (Exception exc)
            {
                response.Error = ESException.FromException(exc);
                response.HasErrors = true;

                ServiceProxyWatchDog.Instance.Stop();
                ServiceProxyWatchDog.Instance.ConfigureWithFaultInterval();
                ServiceProxyWatchDog.Instance.Start();
            }
            finally
            {
                SetOperationTimeout(origTimeout);
            }

            return response;
        }

        /// <summary>
        /// Called periodically indicating that the
        /// subscription is till valid
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public PingResponse Ping(
            jaltaRen.Configuration.EnterpriseServices.Communications.Messages.PingRequest request)
        {
            PingResponse response =
                new PingResponse();

            TimeSpan origTimeout = base.GetOperationTimeout();
            try
            {
                SetOperationTimeout(
                    jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.MessagingServicePingOperationTimeout);

                response = InnerChannel.Ping(request);
            }
            catch (Exception exc)
            {
                response.Error = ESException.FromException(exc);
                response.HasErrors = true;

                ServiceProxyWatchDog.Instance.Stop();
                ServiceProxyWatchDog.Instance.ConfigureWithFaultInterval();
                ServiceProxyWatchDog.Instance.Start();
            }
            finally
            {
                SetOperationTimeout(origTimeout);
            }

            return response;
        }

        public RegisterServiceResponse RegisterService(
            RegisterServiceRequest request)
        {
            RegisterServiceResponse response =
                new RegisterServiceResponse();

            if (OperationContext.Current != null)
            {
                // The local registration happens whenever an operation context exists. Its
                // response is returned only for the None transport; otherwise it is replaced by
                // the upstream response.
                response = SubscriptionManager.RegisterService(request);

                if (m_transport != ProxyTransport.None)
                {
                    // The upstream service gets this process's listening URI in place of the
                    // registrant's own.
                    request.EndPoint.ListeningUri = Authentication.Instance.CurrentIdentity.EndPoint.ListeningUri;
                    response = InnerChannel.RegisterService(request);
                }
            }
            else
            {
                response = InnerChannel.RegisterService(request);
            }

            return response;
        }

        public UnRegisterServiceResponse UnRegisterService(
            UnRegisterServiceRequest request)
        {
            var ruslt = InnerChannel.UnRegisterService(request);

            return ruslt;
        }

        public BroadcastMessageResponse BroadcastMessage(
            BroadcastMessageRequest request)
        {
            return InnerChannel.BroadcastMessage(request);
        }

        #region DiscoveryService
        /// <summary>
        /// Returns a list of Applications that have registered
        /// with this service instance.
        /// </summary>
        /// <param name="request">Empty</param>
        /// <returns>Returns a list of Applications that have registered.</returns>
        public GetRegisteredServicesResponse GetRegisteredServices(
            jaltaRen.Configuration.EnterpriseServices.Communications.Messages.GetRegisteredServicesRequest request)
        {
            return InnerChannel.GetRegisteredServices(request);
        }

        public CancelSubscriptionsResponse CancelSubscriptions(CancelSubscriptionsRequest request)
        {
            return InnerChannel.CancelSubscriptions(request);
        }

        #endregion

        #endregion

        #region IMessagingService Events
        /// <summary>
        /// Occurs when a message is sent to the subscriber.
        /// </summary>
        public event MessageReceivedDelegate MessageReceived
        {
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
        /// Indicates that the service is still processing.
        /// </summary>
        public event System.EventHandler PingReceived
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
        #endregion

        #region IMessagingServiceCallback Members
        /// <summary>
        /// Called by the base proxy when a callback is required.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnMessageReceived(object sender, ReceivedEventArgs e)
        {
            EventProvider.Instance.FireMessageReceived(e);
        }

        public void OnPingReceived(object sender, ReceivedEventArgs e)
        {
            EventProvider.Instance.FirePingReceived(e);
        }

        public void OnEventReceived(object sender, ReceivedEventArgs e)
        {
            // The sender is expected to carry the source URI as a string. If it is missing or
            // empty, a fixed WS-Addressing anonymous-role URI is used, so a Uri can always be
            // built. A non-empty string that is not a valid URI makes the Uri constructor throw.
            string uriString = sender as string;

            if (string.IsNullOrEmpty(uriString))
                uriString = "http://schemas.xmlsoap.org/ws/2004/03/addressing/role/anonymous/";

            System.Uri uri = new Uri(uriString);

            EventProvider.Instance.FireEventReceived(uri, e);
        }

        #endregion

        #region Internal

        protected override void InitializeInstanceContext()
        {
            // The instance context wraps this object, so callbacks from the service land on its
            // IMessagingServiceCallback methods.
            InstanceContext = new InstanceContext<IMessagingServiceCallback>(this);
        }

        protected override void CreateChannel()
        {
            //Added to handle the different transports
            if (m_transport != ProxyTransport.None)
            {
                // Every transport other than None uses the base channel creation.
                base.CreateChannel();
                return;
            }

            // Must run before CreateInstance, which takes the InstanceContext this sets.
            InitializeInstanceContext();

            //The direct transport shoukld have no limits
            InProcFactory.SetThrottle<jaltaRen.Configuration.EnterpriseServices.Communications.MessagingService>(
                jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.MessagingServiceWCFNullTransportMaxConcurrentCalls,
                jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.MessagingServiceWCFNullTransportMaxConcurrentSessions,
                jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.MessagingServiceWCFNullTransportMaxConcurrentInstances);

            m_innerChannel = InProcFactory.CreateInstance<jaltaRen.Configuration.EnterpriseServices.Communications.MessagingService, jaltaRen.Configuration.EnterpriseServices.Communications.IMessagingService, IMessagingServiceCallback>(this.InstanceContext);
        }

        protected override void ConfigureProxy()
        {
            // The base configuration runs first, and the Webservice branch then replaces whatever
            // inner channel it set up.
            base.ConfigureProxy();

            if (Transport == ProxyTransport.Webservice)
            {
                // For the Webservice transport, calls go through this web proxy instead of a WCF
                // channel.
                MessagingServiceWebProxyEx proxy =
                    new MessagingServiceWebProxyEx();

                ProxyHelper.ConfigureProxy(proxy);

                m_innerChannel = proxy;
            }
        }

        #endregion
    }
}
