/*
 * Sends the four CSLA data portal operations to a remote WCF endpoint. Each operation goes through
 * PerformOperation. It opens a channel from a factory that is built lazily for the current
 * transport. It runs the call with at most one retry on a fresh channel, rethrows any exception
 * the server sent back, and always tears down the channel it used last. The static mChannelLock is
 * shared by every proxy instance, so channel creation and calls are serialized across all of them.
 */
using System;
using System.ServiceModel;

using Csla.DataPortalClient;
using Csla.Server;
using Csla.Server.Hosts;
using Csla.Server.Hosts.WcfChannel;

using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.BusinessObjects.Properties;
using jaltaRen.Framework.Common.WCF;

namespace jaltaRen.Configuration.BusinessObjects
{
    public class WcfProxy : IDataPortalProxy, IDataPortalServer
    {
        // client-side
        private ChannelFactory<IWcfPortal> mFactory;
        private readonly EndpointAddress mEndpointAddress;
        /// <summary>
        /// Static, so it is shared by every instance, and one thread at a time creates channels or
        /// runs calls.
        /// </summary>
        private static readonly object mChannelLock = new object();
        
        public WcfProxy(string aUri)
        {
            mEndpointAddress = new EndpointAddress(aUri);
        }

        /// <summary>
        /// Always true, because calls always go over WCF.
        /// </summary>
        public bool IsServerRemote
        {
            get
            {
                return true;
            }
        }

        public DataPortalResult Create(Type aType, object aCriteria, DataPortalContext aContext)
        {
            return PerformOperation(aPortal => aPortal.Create(new CreateRequest(aType, aCriteria, aContext)));
        }

        public DataPortalResult Fetch(Type aType, object aCriteria, DataPortalContext aContext)
        {
            return PerformOperation(aPortal => aPortal.Fetch(new FetchRequest(aType, aCriteria, aContext)));
        }

        public DataPortalResult Update(object aCriteria, DataPortalContext aContext)
        {
            return PerformOperation(aPortal => aPortal.Update(new UpdateRequest(aCriteria, aContext)));
        }

        public DataPortalResult Delete(Type aType, object aCriteria, DataPortalContext aContext)
        {
            return PerformOperation(aPortal => aPortal.Delete(new DeleteRequest(aType, aCriteria, aContext)));
        }

        /// <summary>
        /// When the server's result is an Exception, it is thrown here; otherwise the result is
        /// cast, and any other type throws InvalidCastException.
        /// </summary>
        private static DataPortalResult ResultFromResponse(WcfResponse aResponse)
        {
            var lResult = aResponse.Result;
            if (lResult is Exception)
            {
                throw ((Exception)lResult);
            }
            return (DataPortalResult)lResult;
        }

        /// <summary>
        /// None and Remoting throw InvalidOperationException. Named pipe and TCP use their own
        /// bindings. Webservice, WCFDualHttp and any other value fall back to BasicHttpBinding.
        /// </summary>
        private ChannelFactory<IWcfPortal> CreateChannelFactory()
        {
            var lTransport = ProxyHelper.GetCurrentTransport();
            switch (lTransport)
            {
                case ProxyTransport.None:
                    throw new InvalidOperationException();
                case ProxyTransport.Remoting:
                    throw new InvalidOperationException();
                case ProxyTransport.WCFNamedPipe:
                    var lNPBinding = jaltaRen.Framework.Common.WCF.Configuration.GetBinding<NetNamedPipeBinding>();
                    lNPBinding.Name = "WCFNamedPipeDataPortal";
                    return new ChannelFactory<IWcfPortal>(lNPBinding, mEndpointAddress);
                case ProxyTransport.WCFTcp:
                    var lBind = jaltaRen.Framework.Common.WCF.Configuration.GetBinding<NetTcpBinding>();
                    // Reliable sessions are switched off for TCP, so each call stands alone
                    // without session state.
                    // (Mono's binding has no reliable session to switch off.)
                    if (lBind.ReliableSession != null) lBind.ReliableSession.Enabled = false;
                    // Each binding gets a fixed name, for example "WCFTcpDataPortal".
                    lBind.Name = "WCFTcpDataPortal";
                    return new ChannelFactory<IWcfPortal>(lBind, mEndpointAddress);
                case ProxyTransport.Webservice:
                case ProxyTransport.WCFDualHttp:
                    var lHttpBinding = jaltaRen.Framework.Common.WCF.Configuration.GetBinding<BasicHttpBinding>();
                    lHttpBinding.Name = "WCFBasicHttpDataPortal";
                    return new ChannelFactory<IWcfPortal>(lHttpBinding, mEndpointAddress);
                default:
                    var lDefaultHttpBinding = jaltaRen.Framework.Common.WCF.Configuration.GetBinding<BasicHttpBinding>();
                    lDefaultHttpBinding.Name = "WCFBasicHttpDataPortal";
                    return new ChannelFactory<IWcfPortal>(lDefaultHttpBinding, mEndpointAddress);
            }
        }

        /// <summary>
        /// The factory is created on the first call and then reused; each channel gets the
        /// operation timeout from the settings.
        /// </summary>
        private IWcfPortal CreateChannel()
        {
            lock (mChannelLock)
            {
                if (mFactory == null)
                {
                    mFactory = CreateChannelFactory();
                }
                var lChannel = mFactory.CreateChannel();
                ((IContextChannel)lChannel).OperationTimeout = Settings.Default.WCFProxyGlobalOperationalTimeout;
                return lChannel;
            }
        }

        /// <summary>
        /// Runs the call under the lock. A CommunicationException that is not a FaultException
        /// leads to exactly one more call. A fault, which comes back from the server, is rethrown.
        /// A second failure, or any other exception, propagates to the caller.
        /// </summary>
        private static TRet CallInnerChannelWithRetry<TRet>(Func<TRet> aInnerChannelCall)
        {
            try
            {
                lock (mChannelLock)
                {
                    return aInnerChannelCall();
                }
            }
            catch (CommunicationException lEx)
            {
                if (lEx is FaultException)
                {
                    throw;
                }
                lock (mChannelLock)
                {
                    return aInnerChannelCall();
                }
            }
        }
        
        /// <summary>
        /// The first attempt uses the channel created up front. A retry tears that channel down and
        /// creates a new one; CreateChannel takes mChannelLock again, but Monitor locks are
        /// reentrant on the same thread. lChannel is set to null before teardown, so if
        /// CreateChannel fails, the finally block does not tear down the old channel a second time.
        /// </summary>
        private DataPortalResult PerformOperation(Func<IWcfPortal, WcfResponse> aOperation)
        {
            IWcfPortal lChannel = null;
            try
            {
                lChannel = CreateChannel();
                var lFirstAttempt = true;
                return ResultFromResponse(CallInnerChannelWithRetry(() =>
                {
                    if (!lFirstAttempt)
                    {
                        var lOldChannel = lChannel;
                        lChannel = null;
                        WcfUtils.Teardown((ICommunicationObject)lOldChannel);
                        lChannel = CreateChannel();
                    }
                    lFirstAttempt = false;
                    return aOperation(lChannel);
                }));
            }
            finally
            {
                // Tears down whichever channel is current, after both success and failure.
                if (lChannel != null)
                {
                    WcfUtils.Teardown((ICommunicationObject)lChannel);
                }
            }
        }
    }
}
