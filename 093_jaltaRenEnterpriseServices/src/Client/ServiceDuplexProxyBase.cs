namespace jaltaRen.EnterpriseServices.Client {
    using jaltaRen.Framework.Common.WCF;
    using jaltaRen.Framework.Common.WCF.ServiceModelEx;
    using jaltaRen.Framework.Common.WCF.ServiceModelEx.Duplex;
    using jaltaRen.Framework.Common;

    /// <summary>
    /// Serves as a base class for all proxies that will perform duplex communication.  It contains methods which handle wrapping 
    /// major client-side WCF Services required to make recovery of COM+/DCOM Services high performing by taking advantage
    /// of connections which remain open waiting for calls.  This is the proxy-side only and takes no part in server-side
    /// code.  This base class takes a generic/template will be passed in as an instance of its domain object specific to the
    /// inheriting class.  New domain objects corresponding to a new remote service will be added as they are ported.
    /// </summary>
    /// <typeparam name="T">Used as an instance object of each domain object per service.</typeparam>
    public abstract class ServiceDuplexProxyBase<T, C> : ServiceProxyBase<T> where T : class {

        /// <summary>
        /// Gets or sets the instance context.
        /// </summary>
        /// <value>The instance context.</value>
        public InstanceContext<C> InstanceContext {
            // Set by the subclass in InitializeInstanceContext before the duplex factory is built.
            get;
            protected set;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceDuplexProxyBase&lt;T, C&gt;"/> class.
        /// </summary>
        public ServiceDuplexProxyBase()
            : this(ProxyHelper.GetCurrentTransport()) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceDuplexProxyBase&lt;T, C&gt;"/> class.
        /// </summary>
        /// <param name="transport">The com transport.</param>
        public ServiceDuplexProxyBase(ProxyTransport transport) : base(transport, true) {
        }

        /// <summary>
        /// The Null transport builds no WCF channel here; subclasses supply an in-process one
        /// instead.
        /// </summary>
        protected override void CreateChannel() {
            if (m_transport != ProxyTransport.Null) {
                //Abstract method.  Subclass will initialize inner instance context object
                InitializeInstanceContext();

                // Tear down any earlier channel before replacing it so a re-created channel does
                // not leave the old one open.
                if (m_innerChannel != null) {
                    WcfUtils.Teardown(m_innerChannel as System.ServiceModel.ICommunicationObject);
                }
                if (m_innerChannelFactory != null) {
                    WcfUtils.Teardown(m_innerChannelFactory as System.ServiceModel.ICommunicationObject);
                }

                // Duplex factory: the InstanceContext must already exist, or the callback side has
                // no target for server calls.
                this.m_innerChannelFactory = new
                  DuplexChannelFactory<T, C>(InstanceContext, Binding, EndPoint);
                this.m_innerChannel = m_innerChannelFactory.CreateChannel();
            }
        }

        /// <summary>
        /// Method for optional initialization of InstanceContext in concrete proxy class.
        /// </summary>
        protected abstract void InitializeInstanceContext();

    }
}
