namespace jaltaRen.EnterpriseServices.Client.Communications
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The CommunicationsServiceFactory is a singleton that serves to house all methods
    /// used for obtaining a reference to a proxy instance specifically for the CommunicationsServiceFactory.
    /// </summary>
    public class CommunicationsServiceFactory
    {
        /// <summary>
        /// One cache per proxy type, keyed by string and shared by every caller in the process; the
        /// ref-passed dictionaries are read and updated only through
        /// ProxyHelper.LockGetUpdateProxyCache.
        /// </summary>
        private static volatile CommunicationsServiceFactory instance;
        private static Object syncObject = new Object();
        private static Dictionary<String, MessagingService> mMessagingServiceCache = new Dictionary<string, MessagingService>();
        private static Dictionary<String, WorkItemService> mWorkItemServiceCache = new Dictionary<string, WorkItemService>();

        /// <summary>
        /// Gets the Singleton reference of this CommunicationsServiceFactory factory.
        /// </summary>
        /// <value>
        /// The Singleton reference of this CommunicationsServiceFactory factory.
        /// </value>
        internal static CommunicationsServiceFactory Instance {
		    // Double-checked locking: the volatile field keeps a second thread from seeing a
		    // half-built instance, and the inner null check stops two threads that both passed the
		    // outer check from each creating one.
		    get {
		        if (instance == null) {
		            lock(syncObject) {
		                if (instance == null) {
		                    instance = new CommunicationsServiceFactory();
		                }
		            }
		        }
		        return instance;
		    }
		}

        /// <summary>
        /// Gets or creates and caches a WorkItemService proxy instance
        /// </summary>
        /// <returns>the <see cref="WorkItemService" />/></returns>
        public WorkItemService CreateWorkItemService()
        {
            // The parameterless overloads resolve the transport at call time, so a transport
            // change returns a proxy from a different cache entry rather than the earlier one.
            return this.CreateWorkItemService(ProxyHelper.GetCurrentTransport());
        }

        /// <summary>
        /// Gets or creates and caches a WorkItemService proxy instance
        /// </summary>
        /// <param name="transport">The com transport.</param>
        /// <returns>the <see cref="WorkItemService" />/></returns>
        public WorkItemService CreateWorkItemService(ProxyTransport transport)
        {
            return ProxyHelper.LockGetUpdateProxyCache<jaltaRen.EnterpriseServices.Communications.IWorkItemService, WorkItemService>(transport, ref mWorkItemServiceCache);
        }

        /// <summary>
        /// Gets or creates and caches a MessagingService proxy instance
        /// </summary>
        /// <returns>the <see cref="MessagingService" />/></returns>
        public MessagingService CreateMessagingService()
        {
            return this.CreateMessagingService(ProxyHelper.GetCurrentTransport());
        }

        /// <summary>
        /// Gets or creates and caches a MessagingService proxy instance
        /// </summary>
        /// <param name="transport">The com transport.</param>
        /// <returns>the <see cref="MessagingService" />/></returns>
        public MessagingService CreateMessagingService(ProxyTransport transport)
        {
            return ProxyHelper.LockGetUpdateProxyCache<jaltaRen.EnterpriseServices.Communications.IMessagingService, MessagingService>(transport, ref mMessagingServiceCache);
        }

    }
}
