using System.Collections;

namespace nsoftware.Sys.Internal.Public
{
    /// <summary>
    /// This API is not for public use and may change without notice. Do not use this API in your application.
    /// </summary>
    internal sealed class SystemIPHlpAPI
    {
        /// <summary>
        /// release is true to release the adapter's DHCP lease and false to renew it.
        /// </summary>
        public static void DHCPReleaseRenew(string adapterName, bool release) { rms220i.IqC.T(adapterName, release); }

        /// <summary>
        /// Results are added to the caller's adapters list; useOldApi picks which query the helper
        /// makes.
        /// </summary>
        public static void GetAdapterInfo(IList adapters, bool useOldApi) { rms220i.IqC.R(adapters, useOldApi); }

        public static string GetDnsServer() { return rms220i.IqC.d(); }

        public static string GetMacAddress(string ipAddress, string sourceAddress) { return rms220i.IqC.M(ipAddress, sourceAddress); }

        public static NetworkParameters GetNetworkParams() { return rms220i.IqC.U(); }
    }
}
