/*
 * Serves as the base for typed service proxies that hold a channel of contract T over net.tcp,
 * named pipe or dual HTTP, or an in-process server object when the transport is None. Construction
 * and every Transport change run ConfigureProxy, which picks the binding and endpoint and builds
 * the channel through InitializeChannel. Derived proxies read InnerChannel inside
 * CallInnerChannelWithRetry; after each call the channel is torn down and flagged disposed. The
 * next InnerChannel access then rebuilds it, as it also does after a fault or after Dispose.
 * Messaging-service proxies also start and stop the ServiceProxyWatchDog singleton.
 */
using System;
using System.Web;
using System.Web.Services.Protocols;
using Microsoft.Web.Services3;


using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Configuration;
using jaltaRen.Framework.Common.WCF;
using System.ComponentModel;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.Framework.Common.Logging;
using System.ServiceModel.Description;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Configuration.EnterpriseServices.Communications;


namespace jaltaRen.Configuration.EnterpriseServices.Client
{
    public abstract class ServiceProxyBase<T> : IDisposable where T : class
    {
        #region Constructor/destructor(s)

        /// <summary>
        /// Uses the process-wide transport from ProxyHelper, which is read from config on first
        /// use.
        /// </summary>
        protected ServiceProxyBase()
            : this(ProxyHelper.GetCurrentTransport())
        {
        }

        /// <summary>
        /// ConfigureProxy has already run in the chained constructor; the disposal flags are
        /// cleared after it.
        /// </summary>
        protected ServiceProxyBase(ProxyTransport transport)
            : this(transport, false)
        {
            mIsDisposing = false;
            mIsDisposed = false;
        }

        #endregion

        #region Protected members

        protected ProxyTransport m_transport = ProxyTransport.WCFTcp;
        /// <summary>
        /// The mode is copied once at construction and does not follow later SetProxyMode calls.
        /// </summary>
        protected ProxyMode mProxyMode = ProxyMode.Client;
        /// <summary>
        /// CreateChannel replaces the factory and channel together. For transport None the channel
        /// is the server object and the factory is null.
        /// </summary>
        protected ChannelFactory<T> m_innerChannelFactory;
        protected T m_innerChannel;
        protected Binding mBinding;
        protected EndpointAddress mEndPoint;

        protected bool mIsDisposed;
        protected bool mIsDisposing;

        /// <summary>
        /// These flags track the per-call teardown done by cleanupInnerChannel, separately from
        /// disposal of the proxy itself; a set mIsInnerChannelDisposed makes InnerChannel rebuild
        /// the channel.
        /// </summary>
        protected bool mIsInnerChannelDisposed;
        protected bool mIsInnerChannelDisposing;

        /// <summary>
        /// Give the server type as an assembly-qualified type name string.
        /// </summary>
        protected abstract string ServerType { get; }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Guards channel replacement. Both InnerChannel and InitializeChannel take it; C# locks
        /// are reentrant, so InnerChannel can call InitializeChannel while holding it.
        /// </summary>
        protected readonly object m_channelLock = new object();

        protected TimeSpan mDefaultOperationTimeout = jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.DefaultClientWCFOperationalTimeout;

        /// <summary>
        /// ConfigureProxy is virtual and called here, so an override in a derived class runs before
        /// the derived constructor body and cannot rely on fields that body sets; the same holds
        /// for ServerType.
        /// </summary>
        protected ServiceProxyBase(ProxyTransport transport, bool isDuplex)
        {
            RecreateOnFault = true;
            RetryAfterException = true;
            // Duplex is never used over Webservice.
            IsDuplex = isDuplex && (transport != ProxyTransport.Webservice);
            m_transport = transport;
            mProxyMode = ProxyHelper.GetCurrentProxyMode();
            ConfigureProxy();
        }

        public ProxyMode Mode
        {
            get { return mProxyMode; }
        }

        public ProxyTransport Transport
        {
            get { return m_transport; }
            // Setting the same transport does nothing; a different one rebuilds the binding,
            // endpoint and channel at once.
            set
            {
                if(m_transport != value)
                {
                    m_transport = value;
                    ConfigureProxy();
                }

            }
        }

        public System.ServiceModel.Description.ServiceEndpoint Endpoint
        {
            get
            {
                System.ServiceModel.Description.ServiceEndpoint retval = null;

                if (null != m_innerChannelFactory)
                {
                    retval = m_innerChannelFactory.Endpoint;
                }

                return retval;
            }
        }

        public bool IsDisposing { get { return mIsDisposing; } }

        public bool IsDisposed { get { return mIsDisposed; } }

        public Binding Binding { get { return mBinding; } }

        public bool RetryAfterException { get; set; }

        public bool RecreateOnFault { get; set; }

        public bool IsDuplex { get; set; }

        /// <summary>
        /// With no channel, or a channel that does not implement ICommunicationObject, the state
        /// reads Closed.
        /// </summary>
        public CommunicationState State
        {
            get
            {
                if (null == CommunicationObject)
                {
                    return System.ServiceModel.CommunicationState.Closed;
                }
                else
                {
                    return CommunicationObject.State;
                }
            }
        }

        /// <summary>
        /// Applies only to WCF channels; the in-process object and web services are left untouched.
        /// </summary>
        public virtual void SetOperationTimeout(TimeSpan value)
        {
            if (null != m_innerChannel && m_transport != ProxyTransport.None && (m_transport != ProxyTransport.Webservice))
            {
                ((System.ServiceModel.IContextChannel)m_innerChannel).OperationTimeout = value;
            }
        }

        /// <summary>
        /// Returns the configured default when there is no WCF channel to ask.
        /// </summary>
        public virtual TimeSpan GetOperationTimeout()
        {
            TimeSpan retval = mDefaultOperationTimeout;

            if (null != m_innerChannel && m_transport != ProxyTransport.None && (m_transport != ProxyTransport.Webservice))
            {
                retval = ((System.ServiceModel.IContextChannel)m_innerChannel).OperationTimeout;
            }

            return retval;
        }

        public bool IsFaulted
        {
            get { return State == CommunicationState.Faulted; }
        }

        public void Teardown()
        {
            if (null != CommunicationObject)
            {
                CommunicationObject.Teardown();
            }
        }

        /// <summary>
        /// The finally block marks the proxy disposed even if cleanup throws. A later InnerChannel
        /// access sees mIsDisposed and reconfigures the proxy, so a disposed proxy can be used
        /// again.
        /// </summary>
        public virtual void Dispose()
        {
            mIsDisposing = true;

            try
            {
                cleanupInnerChannel();
            }
            finally
            {
                mIsDisposed = true;
                mIsDisposing = false;
            }
        }

        #region InvokeServer
        protected delegate TResponse InvokeServerHandler<in TRequest, out TResponse>(TRequest aRequest);

        /// <summary>
        /// Runs aHandler and turns any exception into a TResponse with HasErrors set and the error
        /// wrapped, so callers get an error response instead of an exception.
        /// </summary>
        protected static TResponse InvokeServer<TRequest, TResponse>(TRequest aRequest, InvokeServerHandler<TRequest, TResponse> aHandler)
            where TRequest : Request
            where TResponse : Response, new()
        {
            try
            {
                return aHandler(aRequest);
            }
            // Handle server client exceptions.
            catch (System.Exception e)
            {
                Logger.Log(Level.Warn, "InvokeServer - Error handling client request: {0}", e);
                var retVal = new TResponse() { HasErrors = true, Error = ESException.FromException(e) };
                return retVal;
            }
        }
        #endregion

        #endregion

        #region Private members

        private System.ServiceModel.ICommunicationObject CommunicationObject
        {
            get
            {
                return this.m_innerChannel as System.ServiceModel.ICommunicationObject;
            }
        }

        #endregion

        #region Protected properties

        /// <summary>
        /// Returns the channel after repairing it when needed. A disposed proxy is fully
        /// reconfigured. Otherwise the channel is rebuilt when cleanupInnerChannel has torn it
        /// down, or when a WCF channel is Faulted and RecreateOnFault is set. While disposing, or
        /// while cleanup runs, the current channel is returned untouched, so cleanup does not
        /// rebuild what it is tearing down.
        /// </summary>
        protected T InnerChannel
        {
            get
            {
                lock(m_channelLock)
                {
                    if (!mIsDisposing)
                    {
                        //Created a Disposed proxy
                        if (mIsDisposed)
                        {
                            this.ConfigureProxy();
                            mIsDisposing = false;
                            mIsDisposed = false;
                        }
                            //Created an undisposed proxy
                        else
                        {
                            //If we are disposing the channel ourselves and the proxy has not been disposed
                            //Then we can move on, otherwise attempt to reestablish the channel.
                            if (!mIsInnerChannelDisposing &&
                                (mIsInnerChannelDisposed ||
                                 ((Transport == ProxyTransport.WCFTcp ||
                                 Transport == ProxyTransport.WCFNamedPipe ||
                                 Transport == ProxyTransport.WCFDualHttp) &&
                                 (State == CommunicationState.Faulted && RecreateOnFault))
                                    ))
                            {
                                this.InitializeChannel();
                            }
                        }
                    }
                }

                return m_innerChannel;
            }
        }

        /// <summary>
        /// Rejects transport None outside the server process. For WCF transports it sets the
        /// binding and endpoint; for None it releases any previous channel and factory and creates
        /// the ServerType object in-process. Webservice gets no channel here.
        /// </summary>
        protected virtual void ConfigureProxy()
        {
            // If this is being called when from the client...
            if (!jaltaRen.BAL.Settings.Common.IsServer && m_transport == ProxyTransport.None)
            {
                throw new Exception("You cannot make direct calls when calling from a client. Choose a different transport");
            }

            //Configure the WCF
            if (m_transport == ProxyTransport.WCFTcp)
            {
                this.mBinding = Framework.Common.WCF.Configuration.GetBinding<NetTcpBinding>();
                this.mEndPoint = GetEndPointAddress();
                Logger.Log(Level.Info, "ConfigureProxy - address: {0}", mEndPoint.Uri);
            }
            else if (m_transport == ProxyTransport.WCFNamedPipe)
            {
                this.mBinding = Framework.Common.WCF.Configuration.GetBinding<NetNamedPipeBinding>();
                this.mEndPoint = GetEndPointAddress();
                Logger.Log(Level.Info, "ConfigureProxy - address: {0}", mEndPoint.Uri);
            }
            else if (m_transport == ProxyTransport.WCFDualHttp)
            {
                this.mBinding = Framework.Common.WCF.Configuration.GetBinding<WSDualHttpBinding>();
                this.mEndPoint = GetEndPointAddress();
                Logger.Log(Level.Info, "ConfigureProxy - address: {0}", mEndPoint.Uri);
            }
            else if (m_transport == ProxyTransport.None)
            {
                if (string.IsNullOrEmpty(ServerType))
                {
                    throw new ArgumentException("You must override ServerType and specify the server implementation of the interface");
                }

                // Type.GetType with throwOnError true fails with a type-load error for an unknown
                // name, before CreateInstance.
                Type t = Type.GetType(ServerType, true);
                this.UnhookEvents();
                this.Teardown();
                if (m_innerChannelFactory != null)
                {
                    m_innerChannelFactory.Teardown();
                    m_innerChannelFactory = null;
                }
                m_innerChannel = (T) Activator.CreateInstance(t);
            }

            if (m_transport != ProxyTransport.Webservice)
            {
                // For None, CreateChannel does nothing, so this only hooks events and sets the
                // timeout on a messaging-service object.
                if (m_transport != ProxyTransport.None || (m_innerChannel) is IMessagingService)
                {
                    this.InitializeChannel();
                }

                if (m_innerChannel != null && (m_innerChannel) is IMessagingService)
                {
                    // The in-process case has no binding of its own, so the watchdog is given a
                    // named-pipe binding. Stop then Start restarts it with the new settings.
                    ServiceProxyWatchDog.Instance.ConfigureWithDefaultInterval(m_transport == ProxyTransport.None ? Framework.Common.WCF.Configuration.GetBinding<NetNamedPipeBinding>() : mBinding);
                    ServiceProxyWatchDog.Instance.Stop();
                    ServiceProxyWatchDog.Instance.Start();
                }
            }
        }

        /// <summary>
        /// The endpoint path uses the runtime proxy class name. For dual HTTP, the namespace below
        /// the Client namespace is mapped under enterpriseservicesweb/; for example,
        /// ...Client.Communications becomes enterpriseservicesweb/Communications.
        /// </summary>
        protected virtual EndpointAddress GetEndPointAddress()
        {
            string namespaceName = String.Empty;

            if (m_transport == ProxyTransport.WCFDualHttp)
            {
                namespaceName = this.GetType().Namespace.Replace("jaltaRen.Configuration.EnterpriseServices.Client.", "enterpriseservicesweb/");
            }

            return ProxyHelper.GetEndPointAddress(this.Transport, namespaceName, this.GetType().Name);
        }

        /// <summary>
        /// UnhookEvents must run before the channel is replaced, so the old channel cannot call
        /// back into this proxy.
        /// </summary>
        protected virtual void HookEvents()
        {
            ICommunicationObject proxy = m_innerChannel as ICommunicationObject;

            if (proxy != null)
            {
                proxy.Faulted += this.OnInnerChannelFaulted;
                proxy.Closing += this.OnInnerChannelClosing;
                proxy.Closed += this.OnInnerChannelClosed;
            }
        }

        protected virtual void UnhookEvents()
        {
            ICommunicationObject proxy = m_innerChannel as ICommunicationObject;

            if (proxy != null)
            {
                proxy.Faulted -= this.OnInnerChannelFaulted;
                proxy.Closing -= this.OnInnerChannelClosing;
                proxy.Closed -= this.OnInnerChannelClosed;
            }
        }

        /// <summary>
        /// Rebuilds the channel as soon as it faults. Outside a service operation, the watchdog is
        /// also restarted with its fault interval so that re-registration runs on the new channel.
        /// </summary>
        protected virtual void OnInnerChannelFaulted(object sender, EventArgs e)
        {
            if (Logger.ShouldLog(Level.Info))
            {
                Logger.Log(Level.Info, "{0} channel has faulted", GetType());
                Logger.Log(Level.Info, "ServiceProxyBase - OnInnerChannelFaulted: The inner channel has faulted for service {0}. ", GetType());
                Logger.Log(Level.Info, "Recreating {0} channel...", GetType());
                Logger.Log(Level.Info, "{0} channel has been recreated.", GetType());
            }
            this.InitializeChannel();


            // If we are not part of an operation
            if (OperationContext.Current == null)
            {
                //And we are listening for new messages, then restart the system for the new channel.
                ServiceProxyWatchDog.Instance.Stop();
                ServiceProxyWatchDog.Instance.ConfigureWithFaultInterval();
                Logger.LogIfLevel(Level.Info, () => String.Format("ServiceProxyBase - OnInnerChannelFaulted: Starting re-register timer with interval of {0}.", TimeSpan.FromMilliseconds(ServiceProxyWatchDog.Instance.Interval)));
                ServiceProxyWatchDog.Instance.Start();
            }
        }

        /// <summary>
        /// Order matters: events are unhooked from the old channel, the new channel is created,
        /// events are hooked on it, and then the default operation timeout is applied.
        /// </summary>
        protected virtual void InitializeChannel()
        {
            lock (this.m_channelLock)
            {
                this.UnhookEvents();
                this.CreateChannel();
                this.HookEvents();
                this.SetOperationTimeout(mDefaultOperationTimeout);
            }
        }

        protected virtual void OnInnerChannelClosed(object sender, EventArgs e)
        {
            Logger.Log(Level.Info, "ServiceProxyBase - OnInnerChannelClosed: The inner channel has closed for service {0}. ", GetType());
        }

        protected virtual void OnInnerChannelClosing(object sender, EventArgs e)
        {
            Logger.Log(Level.Info, "ServiceProxyBase - OnInnerChannelClosing: The inner channel is closing for service {0}. ", GetType());
        }

        /// <summary>
        /// Configures the proxy including all non-wcf and wcf transports
        /// </summary>
        protected virtual void CreateChannel()
        {
            // Tears down the old channel and factory, then opens a new factory from mBinding and
            // mEndPoint. Clearing the inner-channel flags stops InnerChannel from rebuilding the
            // channel again.
            if (m_transport != ProxyTransport.None)
            {
                if (m_innerChannel != null)
                {
                    // Disconnect if already connected before 
                    // creating a new instance
                    ICommunicationObject clientComObj = m_innerChannel as ICommunicationObject;
                    if (null != clientComObj)
                    {
                        clientComObj.Teardown();
                    }
                }

                if (m_innerChannelFactory != null)
                {
                    m_innerChannelFactory.Teardown();
                }

                m_innerChannelFactory = new ChannelFactory<T>(mBinding, mEndPoint);
                m_innerChannel = m_innerChannelFactory.CreateChannel();
                mIsInnerChannelDisposing = false;
                mIsInnerChannelDisposed = false;
            }
        }

        /// <summary>
        /// Runs the call, then tears the channel down unless the transport is Webservice. On a
        /// CommunicationException that is not a FaultException, with RetryAfterException set, the
        /// call is made exactly once more. An exception from that second attempt propagates.
        /// </summary>
        protected void CallInnerChannelWithRetry(Action aInnerChannelCall)
        {
            try
            {
                aInnerChannelCall();
                if (m_transport != ProxyTransport.Webservice)
                {
                    cleanupInnerChannel();
                }
            }
            catch (CommunicationException ex)
            {
                // If this was a request fault..., e.g. the inner expection is FaultException ...,
                // we don't want to automatically resend it.
                if (
                    ex is FaultException
                    || !RetryAfterException)
                {
                    throw;
                }

                aInnerChannelCall();
                if (m_transport != ProxyTransport.Webservice)
                {
                    cleanupInnerChannel();
                }
            }
        }

        /// <summary>
        /// Follows the same retry rule as the Action overload and returns the value of whichever
        /// attempt succeeded.
        /// </summary>
        protected K CallInnerChannelWithRetry<K>(Func<K> aInnerChannelCall)
        {
            try
            {
                var retval = aInnerChannelCall();
                if (m_transport != ProxyTransport.Webservice)
                {
                    cleanupInnerChannel();
                }
                return retval;
            }
            catch (CommunicationException ex)
            {
                // If this was a request fault..., e.g. the inner exception is FaultException ...,
                // we don't want to automatically resend it.
                if (
                    ex is FaultException
                    || !RetryAfterException)
                {
                    throw;
                }

                var retval = aInnerChannelCall();
                if (m_transport != ProxyTransport.Webservice)
                {
                    cleanupInnerChannel();
                }
                return retval;
            }
        }

        #endregion

        #region Disposal
        /// <summary>
        /// mIsInnerChannelDisposing is set first so the InnerChannel reads below return the current
        /// channel instead of rebuilding it. The finally block marks the channel disposed in every
        /// case, which is what makes the next InnerChannel access create a fresh one.
        /// </summary>
        private void cleanupInnerChannel()
        {
            mIsInnerChannelDisposing = true;

            try
            {
                // Remove scheduled call to re-register messaging service
                if (null != m_innerChannel && (m_innerChannel) is IMessagingService)
                {
                    // Cancels the watchdog's scheduled re-registration for this messaging channel.
                    ServiceProxyWatchDog.Instance.Stop();
                }

                this.UnhookEvents();

                ICommunicationObject x = InnerChannel as ICommunicationObject;
                if (x != null && !mIsInnerChannelDisposed)
                {
                    x.Teardown();

                    if (m_innerChannelFactory != null)
                    {
                        m_innerChannelFactory.Teardown();
                    }
                }

                // The in-process server object (transport None) is disposed only when the proxy
                // itself is being disposed, not after every call.
                if ((m_transport != ProxyTransport.None || mIsDisposing) && InnerChannel != null && InnerChannel is IDisposable)
                {
                    ((IDisposable)InnerChannel).Dispose();
                }
            }
            finally
            {
                mIsInnerChannelDisposing = false;
                mIsInnerChannelDisposed = true;
            }
        }
        #endregion
    }
}
