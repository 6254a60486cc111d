using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Configuration;
using jaltaRen.Framework.Common.WCF;

using jaltaRen.Framework.Common.WCF.ServiceModelEx.Duplex;
using System.ServiceModel.Description;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;


namespace jaltaRen.Configuration.EnterpriseServices.Client
{
    /// <summary>
    /// Duplex proxy with callback type C; subclasses must supply the InstanceContext that receives
    /// server callbacks.
    /// </summary>
    public abstract class ServiceDuplexProxyBase<T,C> : ServiceProxyBase<T> where T : class
    {
        #region Constructor(s)
        public ServiceDuplexProxyBase() : this(ProxyHelper.GetCurrentTransport())
        { }

        public ServiceDuplexProxyBase(ProxyTransport transport) : base(transport, true)
        { }

        #endregion

        #region Public property(s)

        /// <summary>
        /// Holds all of the data available for the service at the time 
        /// when the server invokes a callback on the client.
        /// </summary>
        public InstanceContext<C> InstanceContext { get; protected set; }

        #endregion

        #region protected override methods

        /// <summary>
        /// Needs to create the InstanceContext instance including
        /// events handlers to handle the callbacks from the server.
        /// </summary>
        protected abstract void InitializeInstanceContext();
        
        #endregion

        #region Protected Methods

        /// <summary>
        /// Configures the proxy including all non-wcf and wcf transports
        /// </summary>
        protected override void CreateChannel()
        {
            if (m_transport != ProxyTransport.None)
            {
                // Rebuilt on every channel creation so a recreated channel never reuses callback
                // state from a torn-down one.
                InitializeInstanceContext();

                if (m_innerChannel != null)
                {
                    // Disconnect if already connected before creating a new instance
                    ICommunicationObject clientComObj = m_innerChannel as ICommunicationObject;
                    if (clientComObj != null)
                    {
                        clientComObj.Teardown();
                    }
                }

                // Release the previous factory before creating a new one
                ICommunicationObject factoryComObj = m_innerChannelFactory as ICommunicationObject;
                if (factoryComObj != null)
                {
                    factoryComObj.Teardown();
                }

                // Create a new channel for the client.
                m_innerChannelFactory = new DuplexChannelFactory<T,C>(InstanceContext, mBinding, mEndPoint);
                // Unlike the base class, the inner-channel disposal flags are not cleared here.
                m_innerChannel = m_innerChannelFactory.CreateChannel();
            }
        }
        #endregion
    }
}
