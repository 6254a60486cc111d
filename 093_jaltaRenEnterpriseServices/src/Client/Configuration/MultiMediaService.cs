using System;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Data;
using jaltaRen.EnterpriseServices.Configuration;
using jaltaRen.EnterpriseServices.Communications.Types;
using jaltaRen.EnterpriseServices.Configuration.Messages;

using jaltaRen.EnterpriseServices.Client.Configuration.Proxies;
using jaltaRen.EnterpriseServices.Client.Communications;
using jaltaRen.EnterpriseServices.Configuration.Types;

namespace jaltaRen.EnterpriseServices.Client.Configuration
{
    /// <summary>
    /// This class is an Enterprise Services <c>Client</c> service that provides MultiMedia configuration information
    /// and relays wallboard network commands.
    /// </summary>
    public class MultiMediaService : ServiceProxyBase<IMultiMediaService>, IMultiMediaService
    {
        #region Constructors

        /// <summary>
        /// Defines a new instance of the proxy using the default urls configured in the App.config or Web.config 
        /// </summary>
        public MultiMediaService() : this(ProxyHelper.GetCurrentTransport()) { }

        #endregion

        /// <summary>
        /// The assembly-qualified type name of the server-side service, returned as ServerType so
        /// network communication addresses that implementation.
        /// </summary>
        private readonly string serviceName = "jaltaRen.EnterpriseServices.Configuration.MultiMediaService, jaltaRen.EnterpriseServices";

        /// <summary>
        /// Constructor that takes in an optional transport parameter.  Valid transports are Tcp or Webservice.  
        /// 
        /// For Tcp, the tcpService urls configured in App.config are used.
        /// For Webservice, the webService urls configured in App.config are used.
        /// </summary>
        /// <param name="transport"></param>
        public MultiMediaService(ProxyTransport transport) : base(transport) { }

        /// <summary>
        /// This handles the overriding of the server name when using network communication.
        /// </summary>
        protected override string ServerType
        {
            get { return serviceName; }
        }

        /// <summary>
        /// Returns the client history for the given request.
        /// </summary>
        /// <param name="request">The client history request.</param>
        public GetClientHistoryResponse GetClientHistory(GetClientHistoryRequest request)
        {
            return InnerChannel.GetClientHistory(request);
        }

        /// <summary>
        /// Overrides the configure proxy to change the client implementation
        /// </summary>
        protected override void ConfigureProxy()
        {
            base.ConfigureProxy();
            // For Webservice the channel built by the base is replaced with the SOAP proxy; for
            // any other transport the base channel is kept.
            if (this.Transport == ProxyTransport.Webservice)
            {
                MultiMediaWebServiceWebProxyEx instance = new MultiMediaWebServiceWebProxyEx();
                // The proxy is configured before it becomes the inner channel, so no call goes out
                // through an unconfigured proxy.
                ProxyHelper.ConfigureProxy(instance);
                this.m_innerChannel = instance;
            }

        }

        #region Events

        /// <summary>
        /// This event is fired when a wallboard network command is received.
        /// </summary>
        public event EventHandler<jaltaRen.EnterpriseServices.Configuration.Types.WallboardNetworkCommandEventArgs> WallboardNetworkCommand
        {
            add { this.addWallboardNetworkCommandHandler(value); }
            remove { this.removeWallboardNetworkCommandHandler(value); }
        }

        /// <summary>
        /// This method fires the WallboardNetworkCommand event.
        /// </summary>
        /// <param name="e"></param>
        public virtual void FireWallboardNetworkCommand(jaltaRen.EnterpriseServices.Configuration.Types.WallboardNetworkCommandEventArgs e)
        {
            // The event URI must match the one subscribed to in addWallboardNetworkCommandHandler,
            // or subscribers never receive the fired command.
            RemoteEvent evt = new RemoteEvent("http://www.jaltaren.example/events/wallboardnetworkcommand.evt");
            Message msg = new Message();
            msg.SetObject(e);
            evt.Fire(msg);
        }

        /// <summary>
        /// This method is used for other classes that wish to receive this event via the Event Notification Service.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected virtual void OnWallboardNetworkCommand(jaltaRen.EnterpriseServices.Configuration.Types.WallboardNetworkCommandEventArgs e)
        {
            // Copied into a local first so a handler removed on another thread between the null
            // check and the call cannot cause a null reference.
            EventHandler<jaltaRen.EnterpriseServices.Configuration.Types.WallboardNetworkCommandEventArgs> wallboardNetworkCommandEventHandler = m_wbNetworkCommandDelegate;
            if (wallboardNetworkCommandEventHandler != null) wallboardNetworkCommandEventHandler(this, e);
        }

        private EventHandler<jaltaRen.EnterpriseServices.Configuration.Types.WallboardNetworkCommandEventArgs> m_wbNetworkCommandDelegate;
        private RemoteEvent m_wbNetworkCommand;


        /// <summary>
        /// Adds the handler for the RemoteEvent.
        /// </summary>
        /// <param name="handler"></param>
        private void addWallboardNetworkCommandHandler(Delegate handler)
        {
            // A handler is skipped when an existing handler has the same Target and the same
            // method; a static handler (null Target) is skipped only when the same static
            // method is already present.
            bool delegateFound = false;
            if (m_wbNetworkCommandDelegate != null)
            {
                foreach (Delegate d in m_wbNetworkCommandDelegate.GetInvocationList())
                {
                    //We allow duplicate methods as long as it is a different object.
                    if (handler.Target == d.Target && handler.Method == d.Method)
                    {
                        delegateFound = true;
                        break;
                    }
                }
            }
            if (!delegateFound) m_wbNetworkCommandDelegate = (EventHandler<jaltaRen.EnterpriseServices.Configuration.Types.WallboardNetworkCommandEventArgs>)Delegate.Combine(m_wbNetworkCommandDelegate, handler);

            // Only one remote subscription is held however many local handlers are added; it is
            // created with the first handler.
            if (m_wbNetworkCommand == null)
            {
                m_wbNetworkCommand = new RemoteEvent("http://www.jaltaren.example/events/wallboardnetworkcommand.evt");
                m_wbNetworkCommand.EventReceived += new RemoteEventReceivedDelegate(m_wbNetworkCommand_EventReceived);
                m_wbNetworkCommand.Subscribe();
            }
        }

        /// <summary>
        /// Removes the handler for the RemoteEvent.
        /// </summary>
        /// <param name="handler"></param>
        private void removeWallboardNetworkCommandHandler(Delegate handler)
        {
            if (m_wbNetworkCommandDelegate != null) m_wbNetworkCommandDelegate = (EventHandler<jaltaRen.EnterpriseServices.Configuration.Types.WallboardNetworkCommandEventArgs>)Delegate.Remove(m_wbNetworkCommandDelegate, handler);
            // Delegate.Remove yields null once the last handler is gone, so the remote
            // subscription is dropped and recreated by the next add.
            if (m_wbNetworkCommandDelegate == null || m_wbNetworkCommandDelegate.GetInvocationList().Length == 0)
            {
                if (m_wbNetworkCommand != null)
                {
                    // Detach before UnSubscribe so no late message reaches this instance after it
                    // stops listening.
                    m_wbNetworkCommand.EventReceived -= new RemoteEventReceivedDelegate(m_wbNetworkCommand_EventReceived);
                    m_wbNetworkCommand.UnSubscribe();
                    m_wbNetworkCommand = null;
                }
            }

        }

        /// <summary>
        /// Event handler for the wallboard network command received from the other service. It passes the
        /// command on to the local subscribers.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_wbNetworkCommand_EventReceived(object sender, ReceivedEventArgs e)
        {
            // A message holding some other type becomes null here and is still passed on, so local
            // handlers can receive null arguments.
            jaltaRen.EnterpriseServices.Configuration.Types.WallboardNetworkCommandEventArgs evt = e.Message.GetObject() as jaltaRen.EnterpriseServices.Configuration.Types.WallboardNetworkCommandEventArgs;
            OnWallboardNetworkCommand(evt);
        }

        #endregion
    }
}
