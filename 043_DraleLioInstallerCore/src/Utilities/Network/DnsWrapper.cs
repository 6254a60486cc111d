/*
 * Gives access to the local host name and host entry lookups through IDnsWrapper by passing each
 * call straight to System.Net.Dns.
 */
#region

using System.Net;
using jaltaRen.Framework.Common.Installation;

#endregion

namespace DraleLio.Installer.Core.Utilities.Network
{
    public class DnsWrapper : IDnsWrapper
    {
        public string GetHostName()
        {
            return Dns.GetHostName();
        }

        public IPHostEntry GetHostEntry(string hostName)
        {
            return Dns.GetHostEntry(hostName);
        }
    }
}
