/*
 * Holds one lazily created ProviderManager for the whole process and exposes its connection state,
 * configuration provider and monitor manager. Initialize connects only when not already connected.
 * TearDown disposes the manager and returns client context and data access to a direct SQL setup.
 * Any member read after TearDown builds a fresh manager through the lazy getter.
 */
using System.Threading.Tasks;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.RTClient;
using jaltaRen.RTStream;

namespace YourSiteExplorer.Controls.NetworkMonitor
{
    /// <summary>
    /// Helper class to instantiate a connection data providers.
    /// </summary>
    internal static class ConfigProviderHost
    {
        /// <summary>
        /// Singleton provider instance.
        /// </summary>
        
        private static ProviderManager mProviderManager = null;

        /// <summary>
        /// Reading this creates the manager on first use. Assigning null makes the next read create
        /// a new one.
        /// </summary>
        private static ProviderManager ProviderManager
        {
            get => mProviderManager ?? (mProviderManager = new ProviderManager());
            set => mProviderManager = value;
        }

        /// <summary>
        /// An indicator of whether or not we are connected.
        /// </summary>
        public static bool IsConnected => ProviderManager.IsConnected;

        /// <summary>
        /// Initializes the provider instance.
        /// </summary>
        /// <returns></returns>
        public static Task<SrvrLoginAckEventArgs> Initialize()
        {
            // When already connected, an already completed successful login result is returned,
            // and no new connection is attempted.
            if (ProviderManager.IsConnected)
            {
                return Task.FromResult(new SrvrLoginAckEventArgs(RTServerReturnCode.Success));
            }
            else
            {
                return ProviderManager.Initialize(ClientType.LocalManager,
                    Authentication.Instance.ServerAddress.StartsWith("https", System.StringComparison.InvariantCultureIgnoreCase));
            }
        }

        /// <summary>
        /// Gets the configuration provider instance.
        /// </summary>
        public static IConfigurationProvider Configuration => ProviderManager.GetConfigProvider();

        /// <summary>
        /// Each read asks the manager again, creating the manager first if needed.
        /// </summary>
        public static IMonitorManager MonitorManager => ProviderManager.GetMonitorManager();

        /// <summary>
        /// Tears down the providers and connection.
        /// </summary>
        public static void TearDown()
        {
            // Disposing before clearing the reference releases the connection. The next access
            // then starts over.
            ProviderManager.Dispose();
            ProviderManager = null;
            ClientContext.ForceLocalOnFetchOnly(false);
            // Data access is switched back to a SQL provider before the client context is
            // reconfigured against the server IP.
            DataProviderManager.SetCurrentProvider(new SqlDataProvider());

            if (LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                // With site-based security on, the reconfiguration runs inside an
                // AssociatedSiteSwap scope that ends when the using block exits.
                using (new AssociatedSiteSwap())
                {
                    ClientContext.Configure(Authentication.Instance.ServerIPAddress);
                }
            }
            else
            {
                ClientContext.Configure(Authentication.Instance.ServerIPAddress);
            }

        }

    }
}
