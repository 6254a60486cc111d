/*
 * Client proxy for the multimedia configuration service. GetClientHistory is passed to an inner
 * channel that ConfigureProxy picks by transport, which is a SOAP web proxy in the Webservice
 * case. It also bridges a remote wallboard network command event to a local .NET event. Adding the
 * first handler creates and subscribes a RemoteEvent, whose received messages are unpacked and
 * raised through OnWallboardNetworkCommand, and removing the last handler unsubscribes it. Firing
 * sends the args out as a message on the same event URI rather than calling local handlers.
 */
using System;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Reflection;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Configuration
{
	public class MultiMediaService: ServiceProxyBase<IMultiMediaService>,IMultiMediaService
    {
        #region Constructors
        /// <summary>
        /// Uses the transport that ProxyHelper reports as current, then defers to the transport
        /// overload.
        /// </summary>
        public MultiMediaService()
            :this(Client.ProxyHelper.GetCurrentTransport())
        { }
        public MultiMediaService(Client.ProxyTransport transport)
            :base(transport)
        { }
        #endregion

        #region Private Members
        /// <summary>
        /// Computed once per type and returned by ServerType; the type it names is the server-side
        /// MultiMediaService, not this client class.
        /// </summary>
        static readonly string serviceName = TypeUtil.GetAssemblyQualifiedName<jaltaRen.Configuration.EnterpriseServices.Configuration.MultiMediaService>(false);
        #endregion

        #region ServiceProxyBase Members

        protected override string ServerType
        {
            get
            {
                return serviceName;
            }
        }

		#region Proxy Method Declarations

        public GetClientHistoryResponse GetClientHistory(GetClientHistoryRequest request)
        {
            // InnerChannel is whatever ConfigureProxy left in m_innerChannel, so with the
            // Webservice transport the call goes to the SOAP proxy.
            return InnerChannel.GetClientHistory(request);
        }

        #endregion
        #region Proxy Configuration
        protected override void ConfigureProxy()
        {
            base.ConfigureProxy();
            // Only the Webservice transport swaps in a channel here; for any other transport
            // m_innerChannel keeps what base.ConfigureProxy set.
            switch (Transport)
            {
                case ProxyTransport.Webservice:
                    {
                        var webServiceWebProxy = new jaltaRen.Configuration.EnterpriseServices.Client.Configuration.MultiMediaWebServiceWebProxyEx();
                        ProxyHelper.ConfigureProxy(webServiceWebProxy);
                        m_innerChannel = webServiceWebProxy;
                        break;
                    }
            }
        }

        #endregion
        #endregion
        #region IMultiMediaService

        /// <summary>
        /// Local subscribers; new entries come only through addWallboardNetworkCommandHandler,
        /// which skips repeats.
        /// </summary>
        EventHandler<WallboardNetworkCommandEventArgs> m_wbNetworkCommandDelegate;
        /// <summary>
        /// Created on the first add and torn down when the last local handler is removed.
        /// </summary>
        RemoteEvent m_wbNetworkCommand;
        public event EventHandler<WallboardNetworkCommandEventArgs> WallboardNetworkCommand
        {
            add
            {
                this.addWallboardNetworkCommandHandler(value);
            }
            remove
            {
                this.removeWallboardNetworkCommandHandler(value);
            }
        }
        public virtual void FireWallboardNetworkCommand(WallboardNetworkCommandEventArgs e)
        {
            // Builds a fresh RemoteEvent on the same URI for each call and fires it; it does not
            // invoke m_wbNetworkCommandDelegate or touch m_wbNetworkCommand.
            RemoteEvent remoteevent = new RemoteEvent("http://www.jaltaren.com/events/wallboardnetworkcommand.evt");
            jaltaRen.Configuration.EnterpriseServices.Communications.Types.Message msg = new jaltaRen.Configuration.EnterpriseServices.Communications.Types.Message();
            // The args object travels as the message payload and is read back with GetObject in
            // m_wbNetworkCommand_EventReceived.
            msg.SetObject(e);
            remoteevent.Fire(msg);
        }

        protected virtual void OnWallboardNetworkCommand(WallboardNetworkCommandEventArgs e)
        {
            // Copying to a local first means a concurrent remove that sets the field to null
            // between the check and the call cannot cause a null invocation.
            EventHandler<WallboardNetworkCommandEventArgs> wallboardNetworkCommandDelegate = m_wbNetworkCommandDelegate;
            if (wallboardNetworkCommandDelegate != null)
            {
                wallboardNetworkCommandDelegate(this, e);
            }
        }




        /// <summary>
        /// A handler is skipped if an existing handler has the same Target and the same method, so
        /// two different methods on one object both register.
        /// </summary>
        private void addWallboardNetworkCommandHandler(Delegate handler)
        {
            bool subscriptionExists = false;
            if (m_wbNetworkCommandDelegate != null)
            {
                // For static handlers Target is null, so a second static handler is dropped only
                // when it is the same method.
                if (m_wbNetworkCommandDelegate.GetInvocationList().Any(d => handler.Target == d.Target && handler.Method == d.Method))
                    subscriptionExists = true;
            }

            // Example: adding obj.A twice leaves one entry, so a single later remove empties the
            // list and drops the remote subscription.
            if (!subscriptionExists)
                m_wbNetworkCommandDelegate += (EventHandler<WallboardNetworkCommandEventArgs>)handler;

            // The remote subscription is made once, on the first add, whether or not the handler
            // itself was a duplicate.
            if (m_wbNetworkCommand == null)
            {
                m_wbNetworkCommand = new RemoteEvent("http://www.jaltaren.com/events/wallboardnetworkcommand.evt");
                m_wbNetworkCommand.EventReceived += new RemoteEventReceivedDelegate(m_wbNetworkCommand_EventReceived);
                m_wbNetworkCommand.Subscribe();
            }
        }

        private void removeWallboardNetworkCommandHandler(Delegate handler)
        {
            // Removing a handler that isn't in the list leaves the delegate unchanged; removing
            // the last one makes it null.
            if (m_wbNetworkCommandDelegate != null)
                m_wbNetworkCommandDelegate -= (EventHandler<WallboardNetworkCommandEventArgs>)handler;

            // Teardown runs once the list is empty, and setting m_wbNetworkCommand to null lets
            // the next add create and subscribe a new RemoteEvent.
            if (m_wbNetworkCommandDelegate == null || m_wbNetworkCommandDelegate.GetInvocationList().Length == 0)
            {
                if (m_wbNetworkCommand != null)
                {
                    m_wbNetworkCommand.EventReceived -= new RemoteEventReceivedDelegate(m_wbNetworkCommand_EventReceived);
                    m_wbNetworkCommand.UnSubscribe();
                    m_wbNetworkCommand = null;
                }
            }
        }

        void m_wbNetworkCommand_EventReceived(object sender, ReceivedEventArgs e)
        {
            // If the payload isn't WallboardNetworkCommandEventArgs, the as cast yields null and
            // handlers are called with null args.
            object args = e.Message.GetObject() as WallboardNetworkCommandEventArgs;
            this.OnWallboardNetworkCommand(args as WallboardNetworkCommandEventArgs);
        }
        #endregion

    }
}
