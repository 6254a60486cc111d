/*
 * Hands out client proxies for four configuration services (enterprise config, profile state,
 * multimedia and sync) through a lazily created singleton. Each Create method has a parameterless
 * form that takes its transport from ProxyHelper.GetCurrentTransport. The other form passes the
 * given transport and one static string-keyed cache dictionary to
 * ProxyHelper.LockGetUpdateProxyCache, which returns the proxy. The caches are static, so every
 * instance shares them and they outlive any one caller.
 */
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Configuration {
    /// <summary>
    /// This class contains all the factory methods responsible for creating objects related
    /// to the configuration services that the server offers.
    /// </summary>
    public class ConfigurationServiceFactory {
        /// <summary>
        /// volatile stops the double-checked lock in Instance from publishing a reference to a
        /// partly constructed object to another thread.
        /// </summary>
        private static volatile ConfigurationServiceFactory instance;
        internal static ConfigurationServiceFactory Instance {
            get {
                // The first check skips the lock once the instance exists. The second check,
                // inside the lock, stops two threads that both saw null from each creating an
                // instance.
                if (instance == null) {
                    lock (syncObject) {
                        if (instance == null) {
                            instance = new ConfigurationServiceFactory();
                        }
                    }
                }
                return instance;
            }

        }

        /// <summary>
        /// CreateEnterpriseConfigService
        /// </summary>
        public EnterpriseConfigService CreateEnterpriseConfigService() {
            // Delegates to the overload below, so both forms share the same cache.
            return CreateEnterpriseConfigService(ProxyHelper.GetCurrentTransport());
        }

        /// <summary>
        /// CreateEnterpriseConfigService
        /// </summary>
        public EnterpriseConfigService CreateEnterpriseConfigService(
            ProxyTransport transport) {

            // The cache is passed by ref so the helper works on this service's shared static
            // dictionary. The first type argument is the service interface and the second is the
            // concrete proxy type returned.
            return ProxyHelper
                .LockGetUpdateProxyCache<IEnterpriseConfigService, EnterpriseConfigService>(
                transport, ref
                mEnterpriseConfgServiceCache);
        }

        /// <summary>
        /// CreateProfileStateService
        /// </summary>
        public ProfileStateService CreateProfileStateService() {
            return CreateProfileStateService(ProxyHelper.GetCurrentTransport());
        }

        /// <summary>
        /// CreateProfileStateService
        /// </summary>
        public ProfileStateService CreateProfileStateService(
            ProxyTransport transport) {

            // Same lookup as above, against the profile-state cache.
            return ProxyHelper
                .LockGetUpdateProxyCache<IProfileStateService, ProfileStateService>(
                transport, ref mProfileStateServiceCache);
        }

        /// <summary>
        /// CreateMultiMediaService
        /// </summary>
        public MultiMediaService CreateMultiMediaService() {
            return CreateMultiMediaService(ProxyHelper.GetCurrentTransport());
        }

        /// <summary>
        /// CreateMultiMediaService
        /// </summary>
        public MultiMediaService CreateMultiMediaService(ProxyTransport transport) {
            // Same lookup, against the multimedia cache.
            return ProxyHelper
                .LockGetUpdateProxyCache<IMultiMediaService, MultiMediaService>(
                transport, ref
                mMultiMediaServiceCache);
        }

        /// <summary>
        /// Creates the Configuration's Sync Service.
        /// </summary>
        /// <returns>SyncService.</returns>
        public SyncService CreateSyncService() {
            return CreateSyncService(ProxyHelper.GetCurrentTransport());
        }

        /// <summary>
        /// Creates the Configuration's Sync Service.
        /// </summary>
        /// <param name="transport">The transport.</param>
        /// <returns>SyncService.</returns>
        public SyncService CreateSyncService(
            ProxyTransport transport) {

            // Same lookup, against the sync cache.
            return ProxyHelper
                .LockGetUpdateProxyCache<ISyncService, SyncService>(
                transport, ref mSyncServiceCache);
        }

        /// <summary>
        /// syncObject guards only singleton creation; the four dictionaries are reached only
        /// through LockGetUpdateProxyCache.
        /// </summary>
        private static object syncObject = new object();
        /// <summary>
        /// The field name is used as spelled by CreateEnterpriseConfigService.
        /// </summary>
        private static Dictionary<string, EnterpriseConfigService> mEnterpriseConfgServiceCache =
            new Dictionary<string, EnterpriseConfigService>();
        private static Dictionary<string, ProfileStateService> mProfileStateServiceCache =
            new Dictionary<string, ProfileStateService>();
        private static Dictionary<string, MultiMediaService> mMultiMediaServiceCache =
            new Dictionary<string, MultiMediaService>();
        private static Dictionary<string, SyncService> mSyncServiceCache =
            new Dictionary<string, SyncService>();
    }
}
