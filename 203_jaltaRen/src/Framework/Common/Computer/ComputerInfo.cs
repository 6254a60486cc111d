/*
 * Helpers for the machine's DNS domain. One reads it from IPGlobalProperties, and the other
 * appends it to a host name unless it is already there. Both log exceptions and return an empty
 * string instead of throwing.
 */
#region

using System;
using System.Net.NetworkInformation;
using jaltaRen.Framework.Common.Logging;
using System.Linq;

#endregion

namespace jaltaRen.Framework.Common.Computer
{
    public static class ComputerInfo
    {
        public static string GetLocalDomain()
        {
            var domain = String.Empty;
            try
            {
                IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
                if (properties != null)
                {
                    domain = properties.DomainName;
                }
            }
            catch(Exception e)
            {
                Logger.Log(e);
            }
            return domain;
            
        }

        public static string GetComputerNameWithDomain(string ComputerName)
        {
            var completeComputerName = String.Empty;
            try
            {
                var domain = GetLocalDomain();
                // This is a containment test, not a suffix test, so "pc1.corp.local" comes back
                // unchanged when the domain is "corp.local".
                if (ComputerName.Contains(domain))
                {
                    return ComputerName;
                }
                else
                {
                    // Only the first label is kept: with domain "corp.local", "pc1.other.net"
                    // becomes "pc1.corp.local". A null name throws here, is logged, and yields an
                    // empty string.
                    var ComputerNameArray = ComputerName.Split('.');

                    completeComputerName = string.Format("{0}.{1}", ComputerNameArray[0], domain);
                }
            }
            catch(Exception e)
            {
                Logger.Log(e);
            }

            return completeComputerName;
        }
    }
}
