/*
 * Hides a service contract T behind a switchable transport. WCF TCP, named-pipe and dual-HTTP
 * transports get a binding, an endpoint and a ChannelFactory channel; Direct creates the server
 * type in-process; Webservice leaves the channel to a subclass. ConfigureProxy picks the binding
 * and endpoint and then calls InitializeChannel, which, under m_channelLock, replaces the channel,
 * moves the event hooks and applies the timeout. The InnerChannel getter rebuilds lazily: after
 * Dispose, after cleanupInnerChannel, or when a WCF channel has faulted. Channels that implement
 * IMessagingService also restart the shared watchdog singleton.
 */
#region Using Directives

using System;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using jaltaRen.EnterpriseServices.Communications;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Properties;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.WCF;
using Configuration=jaltaRen.Framework.Common.WCF.Configuration;

#endregion

namespace jaltaRen.EnterpriseServices.Client
{
    public abstract class ServiceProxyBase<T> : IDisposable where T : class
    {
        /// <summary>
        /// Matches a contract method group such as InnerChannel.StartRecording, so InvokeServer can
        /// call any operation the same way.
        /// </summary>
        protected delegate TResponse InvokeServerHandler<TRequest, TResponse>(TRequest aRequest);

        /// <summary>
        /// Assigned only in CreateChannel; it is kept so it can be torn down together with its
        /// channel.
        /// </summary>
        protected ChannelFactory<T> m_innerChannelFactory;
        protected T m_innerChannel;
        protected Binding mBinding;
        protected ProxyTransport m_transport = ProxyTransport.WCFTcp;
        protected ProxyMode mProxyMode = ProxyMode.Client;
        protected EndpointAddress mEndPoint;
        /// <summary>
        /// Guards channel replacement in InnerChannel and InitializeChannel; the lock is reentrant,
        /// so the getter can call InitializeChannel while holding it.
        /// </summary>
        protected readonly object m_channelLock = new object();
        /// <summary>
        /// mIsDisposed/mIsDisposing follow Dispose of the whole proxy, while the two inner-channel
        /// flags follow cleanupInnerChannel; the InnerChannel getter reads both pairs to decide
        /// whether to rebuild.
        /// </summary>
        protected bool mIsDisposed;
        protected bool mIsDisposing;
        protected bool mIsInnerChannelDisposed;
        protected bool mIsInnerChannelDisposing;
        protected abstract string ServerType { get; }
        /// <summary>
        /// Reapplied by every InitializeChannel, so a subclass that sets it before calling
        /// base.InitializeChannel changes the timeout of each new channel.
        /// </summary>
        protected TimeSpan mDefaultOperationTimeout = Settings.Default.DefaultClientWCFOperationalTimeout;

        protected ServiceProxyBase()
            : this(ProxyHelper.GetCurrentTransport())
        {
        }

        protected ServiceProxyBase(ProxyTransport transport)
            : this(transport, false)
        {
            mIsDisposing = false;
            mIsDisposed = false;
        }

        /// <summary>
        /// Both retry flags default to true and duplex is forced off for Webservice. The virtual
        /// ConfigureProxy runs from this constructor, so subclass overrides run before the subclass
        /// constructor body and must not depend on fields that body sets.
        /// </summary>
        protected ServiceProxyBase(ProxyTransport transport, bool isDuplex)
        {
            RecreateOnFault = true;
            RetryAfterException = true;
            IsDuplex = (isDuplex && (transport != ProxyTransport.Webservice));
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
            // Only an actual change of transport reconfigures; assigning the current value does
            // nothing.
            set
            {
                if (m_transport != value)
                {
                    m_transport = value;
                    ConfigureProxy();
                }
            }
        }

        public ServiceEndpoint Endpoint
        {
            get
            {
                ServiceEndpoint lResult = null;

                if (m_innerChannelFactory != null)
                {
                    lResult = m_innerChannelFactory.Endpoint;
                }
                return lResult;
            }
        }

        public bool IsDisposing
        {
            get { return mIsDisposing; }
        }

        public bool IsDisposed
        {
            get { return mIsDisposed; }
        }

        public Binding Binding
        {
            get { return mBinding; }
        }

        public bool RetryAfterException { get; set; }
        public bool RecreateOnFault { get; set; }
        public bool IsDuplex { get; set; }

        public CommunicationState State
        {
            get
            {
                // Reports Closed when there is no channel or the channel is not an
                // ICommunicationObject, so IsFaulted is false in those cases.
                return CommunicationObject == null ? CommunicationState.Closed : CommunicationObject.State;
            }
        }

        public virtual void SetOperationTimeout(TimeSpan value)
        {
            // Only WCF channels are cast to IContextChannel; for Direct and Webservice the value
            // is ignored.
            if (m_innerChannel != null && m_transport != ProxyTransport.Direct && m_transport != ProxyTransport.Webservice)
            {
                ((IContextChannel)m_innerChannel).OperationTimeout = value;
            }
        }

        public virtual TimeSpan GetOperationTimeout()
        {
            // For Direct and Webservice, or before any channel exists, this returns the stored
            // default; on WCF it returns the live channel's value.
            var result = mDefaultOperationTimeout;
            if (m_innerChannel != null && m_transport != ProxyTransport.Direct && m_transport != ProxyTransport.Webservice)
            {
                result = ((IContextChannel)m_innerChannel).OperationTimeout;
            }
            return result;
        }

        public bool IsFaulted
        {
            get { return State == CommunicationState.Faulted; }
        }

        public void Teardown()
        {
            // Tears down only the channel; the factory and the disposal flags are left unchanged.
            if (CommunicationObject != null)
            {
                WcfUtils.Teardown(CommunicationObject);
            }
        }

        private ICommunicationObject CommunicationObject
        {
            get { return m_innerChannel as ICommunicationObject; }
        }

        #region IDisposable members

        /// <summary>
        /// While mIsDisposing is true, the InnerChannel reads inside cleanupInnerChannel do not
        /// rebuild. Afterwards mIsDisposed makes the next InnerChannel access call ConfigureProxy
        /// again, so the proxy can be used after Dispose.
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

        #endregion

        /// <summary>
        /// Every exception from the handler is logged and turned into a new TResponse with
        /// HasErrors set and Error filled, so the caller gets a response object instead of an
        /// exception; this is why TResponse needs a parameterless constructor.
        /// </summary>
        protected static TResponse InvokeServer<TRequest, TResponse>(TRequest aRequest, InvokeServerHandler<TRequest, TResponse> aHandler)
            where TRequest : Request
            where TResponse : Response, new()
        {
            TResponse lResult;

            try
            {
                lResult = aHandler(aRequest);
            }
            catch (Exception lException)
            {
                Logger.Log(Level.Error, "InvokeServer - Error handling client request: {0}", lException);
                var lResponse = new TResponse();
                lResponse.HasErrors = true;
                lResponse.Error = Types.ESException.FromException(lException);
                lResult = lResponse;
            }

            return lResult;
        }


        protected T InnerChannel
        {
            get
            {
                // The channel is returned after the lock is released, so another thread may
                // replace it right after this getter returns.
                lock (m_channelLock)
                {
                    if (!mIsDisposing)
                    {
                        if (mIsDisposed)
                        {
                            // reconfigure proxy after being disposed
                            ConfigureProxy();
                            mIsDisposing = false;
                            mIsDisposed = false;
                        }
                        else if (!mIsInnerChannelDisposing)
                        {
                            // Rebuilds after cleanupInnerChannel, or for a faulted TCP, named-pipe
                            // or dual-HTTP channel when RecreateOnFault is true. For example, a
                            // faulted named-pipe channel with RecreateOnFault false is returned as
                            // it is. Direct and Webservice channels are never rebuilt because of a
                            // fault.
                            if (mIsInnerChannelDisposed || ((Transport == ProxyTransport.WCFTcp || Transport == ProxyTransport.WCFNamedPipe || Transport == ProxyTransport.WCFDualHttp) && (State == CommunicationState.Faulted && RecreateOnFault)))
                            {
                                InitializeChannel();
                            }
                        }
                    }
                }

                return m_innerChannel;
            }
        }

        #region Working with the services

        protected virtual void ConfigureProxy()
        {
            // BAL.Settings.Common.IsServer is checked first, so a client process that asks for
            // Direct fails here before anything is built.
            if (!BAL.Settings.Common.IsServer && m_transport == ProxyTransport.Direct)
            {
                throw new Exception("You cannot make direct calls when calling from a client. Choose a different transport");
            }

            if (m_transport == ProxyTransport.WCFTcp)
            {
                mBinding = Configuration.GetBinding<NetTcpBinding>();
                mEndPoint = GetEndPointAddress();
                Logger.Log(Level.Debug, "ConfigureProxy - address: {0}", mEndPoint.Uri);
            }
            else if (m_transport == ProxyTransport.WCFNamedPipe)
            {
                mBinding = Configuration.GetBinding<NetNamedPipeBinding>();
                mEndPoint = GetEndPointAddress();
                Logger.Log(Level.Debug, "ConfigureProxy - address: {0}", mEndPoint.Uri);
            }
            else if (m_transport == ProxyTransport.WCFDualHttp)
            {
                mBinding = Configuration.GetBinding<WSDualHttpBinding>();
                mEndPoint = GetEndPointAddress();
                Logger.Log(Level.Debug, "ConfigureProxy - address: {0}", mEndPoint.Uri);
            }
            else if (m_transport == ProxyTransport.Direct)
            {
                if (string.IsNullOrEmpty(ServerType))
                {
                    throw new ArgumentException("You must override ServerType and specify the server implementation of the interface");
                }
                Type iServerType = Type.GetType(ServerType, true);
                // The type name is looked up with throwing on, so an unknown ServerType fails with
                // a type-load error before CreateInstance.
                m_innerChannel = (T)Activator.CreateInstance(iServerType);
            }

            // Webservice gets no channel here. A Direct server object is used as created, unless
            // it implements IMessagingService, in which case InitializeChannel still runs and
            // reapplies the hooks and the timeout.
            if (m_transport != ProxyTransport.Webservice)
            {
                if (m_transport != ProxyTransport.Direct || m_innerChannel is IMessagingService)
                {
                    InitializeChannel();
                }

                // Messaging services restart the watchdog on each reconfigure. Direct has no
                // binding of its own, so the named-pipe binding is used to set the interval.
                if (m_innerChannel != null && m_innerChannel is IMessagingService)
                {
                    if (m_transport == ProxyTransport.Direct)
                    {
                        ServiceProxyWatchDog.Instance.ConfigureWithDefaultInterval(Configuration.GetBinding<NetNamedPipeBinding>());
                    }
                    else
                    {
                        ServiceProxyWatchDog.Instance.ConfigureWithDefaultInterval(mBinding);
                    }
                    ServiceProxyWatchDog.Instance.Stop();
                    ServiceProxyWatchDog.Instance.Start();
                }
            }
        }

        protected virtual EndpointAddress GetEndPointAddress()
        {
            var lWebDirectory = string.Empty;
            if (m_transport == ProxyTransport.WCFDualHttp)
            {
                // Maps the client namespace onto the web directory, for example namespace
                // jaltaRen.EnterpriseServices.Client.CallRecording gives
                // enterpriseservicesweb/CallRecording.
                lWebDirectory = GetType().Namespace.Replace("jaltaRen.EnterpriseServices.Client.", "enterpriseservicesweb/");
            }
            // The runtime class name supplies the service name, so each subclass resolves to its
            // own endpoint.
            return ProxyHelper.GetEndPointAddress(Transport, lWebDirectory, GetType().Name);
        }

        protected virtual void HookEvents()
        {
            var lProxyChannelSource = m_innerChannel as ICommunicationObject;
            if (lProxyChannelSource != null)
            {
                // Unhooked again in UnhookEvents before the channel is replaced, so a discarded
                // channel cannot call these handlers.
                lProxyChannelSource.Faulted += OnInnerChannelFaulted;
                lProxyChannelSource.Closing += OnInnerChannelClosing;
                lProxyChannelSource.Closed += OnInnerChannelClosed;
            }
        }

        protected virtual void UnhookEvents()
        {
            var lProxyChannelSource = m_innerChannel as ICommunicationObject;
            if (lProxyChannelSource != null)
            {
                lProxyChannelSource.Faulted -= OnInnerChannelFaulted;
                lProxyChannelSource.Closing -= OnInnerChannelClosing;
                lProxyChannelSource.Closed -= OnInnerChannelClosed;
            }
        }

        protected virtual void OnInnerChannelFaulted(object sender, EventArgs e)
        {
            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(Level.Debug, "{0} channel has faulted", GetType());
                Logger.Log(Level.Debug, "ServiceProxyBase - OnInnerChannelFaulted: The inner channel has faulted for service {0}. ", GetType());
                Logger.Log(Level.Debug, "Recreating {0} channel...", GetType());
                Logger.Log(Level.Debug, "{0} channel has been recreated.", GetType());
            }

            /* Re-initialize the proxy */
            InitializeChannel();

            /* Only restart the watchdog when not running inside a service operation */
            if (OperationContext.Current == null)
            {
                ServiceProxyWatchDog.Instance.Stop();
                ServiceProxyWatchDog.Instance.ConfigureWithFaultInterval();
                Logger.LogIfLevel(Level.Debug, () => string.Format("ServiceProxyBase - OnInnerChannelFaulted: Starting re-register timer with interval of {0}.", TimeSpan.FromMilliseconds(ServiceProxyWatchDog.Instance.Interval)));
                ServiceProxyWatchDog.Instance.Start();
            }
        }

        protected virtual void InitializeChannel()
        {
            lock (m_channelLock)
            {
                // Unhook must come before CreateChannel replaces m_innerChannel, otherwise the old
                // channel's events would stay attached to this proxy.
                UnhookEvents();
                CreateChannel();
                HookEvents();
                SetOperationTimeout(mDefaultOperationTimeout);
            }
        }

        protected virtual void OnInnerChannelClosed(object sender, EventArgs e)
        {
            Logger.Log(Level.Debug, "ServiceProxyBase - OnInnerChannelClosed: The inner channel has closed for service {0}. ", GetType());
        }

        protected virtual void OnInnerChannelClosing(object sender, EventArgs e)
        {
            Logger.Log(Level.Debug, "ServiceProxyBase - OnInnerChannelClosing: The inner channel is closing for service {0}. ", GetType());
        }

        protected virtual void CreateChannel()
        {
            
            // Direct does nothing. Other transports tear down the old channel and factory, then
            // build new ones from mBinding and mEndPoint, which ConfigureProxy must already have
            // set.
            if (m_transport != ProxyTransport.Direct)
            {
                if (m_innerChannel != null)
                {
                    var lInnerChannel = m_innerChannel as ICommunicationObject;
                    if (lInnerChannel != null)
                    {
                        WcfUtils.Teardown(lInnerChannel);
                    }
                }
                if (m_innerChannelFactory != null)
                {
                    WcfUtils.Teardown(m_innerChannelFactory);
                }
                m_innerChannelFactory = new ChannelFactory<T>(mBinding, mEndPoint);
                m_innerChannel = m_innerChannelFactory.CreateChannel();
                // Clearing the flags stops the InnerChannel getter from rebuilding this new
                // channel again.
                mIsInnerChannelDisposing = false;
                mIsInnerChannelDisposed = false;
            }
        }
        
        /// <summary>
        /// After a successful call, non-Webservice channels are cleaned up, so the next
        /// InnerChannel access builds a fresh channel. A CommunicationException that is not a
        /// FaultException is retried once when RetryAfterException is set; a second failure, a
        /// FaultException or any other exception type reaches the caller.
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
            catch (CommunicationException lException)
            {
                var lFaultException = lException as FaultException;
                if (lFaultException != null || !RetryAfterException)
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
        /// Same retry rule as the Action overload, returning the call's value; a result of
        /// default(K) is only the starting value and is never returned on failure.
        /// </summary>
        protected K CallInnerChannelWithRetry<K>(Func<K> aInnerChannelCall)
        {
            K lVal = default(K);

            try
            {
                lVal = aInnerChannelCall();

                if (m_transport != ProxyTransport.Webservice)
                {
                    cleanupInnerChannel();
                }

                return lVal;
            }
            catch (CommunicationException lException)
            {
                var lFaultException = lException as FaultException;
                if (lFaultException != null || !RetryAfterException)
                {
                    throw;
                }

                lVal = aInnerChannelCall();

                if (m_transport != ProxyTransport.Webservice)
                {
                    cleanupInnerChannel();
                }

                return lVal;
            }
        }

        /* Private methods */

        private void cleanupInnerChannel()
        {
            // Set first, because this method reads InnerChannel itself, and the flag keeps the
            // getter from rebuilding the channel that is being torn down.
            mIsInnerChannelDisposing = true;
            try
            {
                if (m_innerChannel != null && m_innerChannel is IMessagingService)
                {
                    /* Stop because we need this running only in the background when a connection is open */
                    ServiceProxyWatchDog.Instance.Stop();
                }

                UnhookEvents();
                var lCommunicationObject = InnerChannel as ICommunicationObject;
                // Skipped when the channel is already marked disposed, so a second cleanup does
                // not tear the same channel and factory down again.
                if (lCommunicationObject != null && !mIsInnerChannelDisposed)
                {
                    /* Close will hang Pipe connections when connection has already been lost on other side */
                    WcfUtils.Teardown(lCommunicationObject);
                    if (m_innerChannelFactory != null)
                    {
                        WcfUtils.Teardown(m_innerChannelFactory);
                    }
                }
                // This also disposes non-WCF channels, such as a Direct server object that
                // implements IDisposable.
                if (InnerChannel != null && InnerChannel is IDisposable)
                {
                    ((IDisposable)InnerChannel).Dispose();
                }
            }
            finally
            {
                mIsInnerChannelDisposing = false;
                // Set in finally, so the channel is marked disposed even if teardown throws, and
                // the next InnerChannel access rebuilds it.
                mIsInnerChannelDisposed = true;
            }
        }
        #endregion
    }
}
