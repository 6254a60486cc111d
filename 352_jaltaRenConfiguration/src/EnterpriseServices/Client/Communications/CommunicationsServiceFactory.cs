/*
 * Hands out cached WorkItemService and MessagingService proxies through one lazily created shared
 * instance. The parameterless overloads read the transport from ProxyHelper.GetCurrentTransport
 * and pass it to the overloads that take a transport. Those overloads give
 * ProxyHelper.LockGetUpdateProxyCache the service interface, the proxy type and the matching
 * static cache, passed by reference. Both caches are static, so every caller in the process shares
 * them, whichever instance it holds.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications
{
    using jaltaRen.Configuration.EnterpriseServices.Client;
    using jaltaRen.Configuration.EnterpriseServices.Communications;
    using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
    using System.Collections.Generic;

    public class CommunicationsServiceFactory
    {
        /// <summary>
        /// Volatile, so a thread that sees a non-null value in the unlocked check also sees a fully
        /// constructed object.
        /// </summary>
        private static volatile CommunicationsServiceFactory instance;
        private static object syncObject = new object();
        /// <summary>
        /// Passed by reference to the helper, so the helper can replace the dictionary as well as
        /// change its contents.
        /// </summary>
        private static Dictionary<string, MessagingService> mMessagingServiceCache = new Dictionary<string,MessagingService>();
        private static Dictionary<string, WorkItemService> mWorkItemServiceCache = new Dictionary<string, WorkItemService>();

        internal static CommunicationsServiceFactory Instance
        {
            // Use a thread-safe singleton pattern with lazy instantiation.

            get
            {
                // For a good overview of the following double-checked logic and why the second check must be inside the lock, see:
                //      https://www.securecoding.cert.org/confluence/display/java/LCK10-J.+Use+a+correct+form+of+the+double-checked+locking+idiom#LCK10-J.Useacorrectformofthedouble-checkedlockingidiom-NoncompliantCodeExample(Runtime.maxMemory())
                if (instance == null)
                {
                    lock (syncObject)
                    {
                        // Checked again inside the lock because another thread may have created
                        // the instance between the first check and taking the lock; without this
                        // check two instances could be built.
                        if (instance == null)
                        {
                            instance = new CommunicationsServiceFactory();
                        }
                    }
                }

                return instance;
            }
        }

        public WorkItemService CreateWorkItemService()
        {
            // The transport is read on every call, so a change to the current transport is used on
            // the next call.
            return this.CreateWorkItemService(ProxyHelper.GetCurrentTransport());
        }

        public WorkItemService CreateWorkItemService(ProxyTransport transport)
        {
            return ProxyHelper.LockGetUpdateProxyCache<IWorkItemService, WorkItemService>(transport, ref mWorkItemServiceCache);
        }

        public MessagingService CreateMessagingService()
        {
            return this.CreateMessagingService(ProxyHelper.GetCurrentTransport());
        }

        public MessagingService CreateMessagingService(ProxyTransport transport)
        {
            return ProxyHelper.LockGetUpdateProxyCache<IMessagingService, MessagingService>(transport, ref mMessagingServiceCache);
        }
    }
}
