
/*
 * Builds the msmq address of the storage queue on the enterprise host, resolving the configured
 * host name to an IPv4 address again on every read.
 */
using jaltaRen.BAL.Settings;

using jaltaRen.Framework.Common.Logging;

using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Elderix.Routing.Common
{
    public static class EndPointHelper
    {
        #region Public Properties
        public static Uri StorageUri
        {
            get
            {
                var storageHost = jaltaRen.BAL.Settings.Common.EnterpriseIPAddress;

                try
                {
                    var ipaddress = Dns.GetHostEntry(jaltaRen.BAL.Settings.Common.EnterpriseIPAddress).AddressList.FirstOrDefault(addr => addr.AddressFamily == AddressFamily.InterNetwork);

                    if (ipaddress != null)
                    {
                        storageHost = ipaddress.ToString();
                    }
                    else
                    {
                        Logger.Log(Level.Err, "There is no IPv4 address for the given Enterprise host name: {0}", jaltaRen.BAL.Settings.Common.EnterpriseIPAddress);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Crit, "Unable to resolve Enterprise IP Address, host name: {0}, Exception: {1}", jaltaRen.BAL.Settings.Common.EnterpriseIPAddress, ex);
                }

                return new Uri($"msmq://{storageHost}/storage");
            }
        } 
        #endregion
    }
}
