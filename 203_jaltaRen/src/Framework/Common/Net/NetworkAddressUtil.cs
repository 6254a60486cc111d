using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using jaltaRen.Framework.Common.Logging;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace jaltaRen.Framework.Common.Net
{
    public static class NetworkAddressUtil
    {
        public static string ToNetwork(string aLocalUri, string aNetworkAddress)
        {
            var aResult = aLocalUri;
            
            foreach (var aLocalIpAlias in mLocalIpAliases)
            {
                // Dots are escaped so each alias matches literally instead of matching any
                // character.
                aResult = Regex.Replace(aResult, aLocalIpAlias.Replace(".", "\\."), aNetworkAddress, RegexOptions.IgnoreCase);
            }

            return aResult;
        }

        public static Uri ToNetwork(this Uri aLocalUri, IPAddress aNetworkAddress)
        {
            return new Uri(ToNetwork(aLocalUri.ToString(), aNetworkAddress.ToString()));
        }

        public static IEnumerable<IPAddress> GetLocalIps()
		{
		    var aLocalHost = Dns.GetHostName();
			// The DNS result is not filtered, so the list may include IPv6 addresses, unlike the
			// adapter-based method below.
			var aIpAddresses = Dns.GetHostEntry(aLocalHost).AddressList;

			return (aIpAddresses);
		}

		public static IEnumerable<IPAddress> GetLocalV4Ips()
		{
			return (GetLocalIps().Where(aAddress => aAddress.AddressFamily == AddressFamily.InterNetwork));
		}

        public static IEnumerable<IPAddress> GetAllLocalUnicastAddressesFromDNS()
        {
            try
            {
                // An empty name resolves the local host. IPv6 is the only family filtered out.
                var host = Dns.GetHostEntry("");
                return host.AddressList.Where(ips => ips.AddressFamily != AddressFamily.InterNetworkV6);
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "{0}-{1}", exception.Message, exception.StackTrace);
            }
            //Return an empty list of addresses because there was an exception
            //Most likely the dns server is not able to be reached.
            return new List<IPAddress>();
        }

        public static IEnumerable<IPAddress> GetAllLocalUnicastAddressesFromNetworkAdapters()
        {
            var list = new List<IPAddress>();

            try
            {
                // Loopback and IPv6 addresses are skipped. If enumeration fails part way, the
                // addresses gathered so far are still returned.
                var allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();

                foreach (var network in allNetworkInterfaces)
                {
                    var properties = network.GetIPProperties();
                    foreach (var ip in properties.UnicastAddresses)
                    {
                        if (IPAddress.IsLoopback(ip.Address) || ip.Address.AddressFamily == AddressFamily.InterNetworkV6) continue;
                        list.Add(ip.Address);
                    }
                }
            }
            catch(Exception exception)
            {
                Logger.Log(Level.Error, "{0}-{1}", exception.Message, exception.StackTrace);
            }

            return list.ToArray();
        }

        public static string GetPreferredIpAddressFromNetworkAdapters(string aPreferredAddress)
        {
            string aResult = aPreferredAddress;

            try
            {
                // The ports query is lazy, so each FirstOrDefault below enumerates the adapters
                // again.
                var ports = GetAllLocalUnicastAddressesFromNetworkAdapters().Select(ips => ips.ToString());

                aResult = ports.FirstOrDefault(aAddress => aAddress.ToString() == aPreferredAddress);

                if (aResult == null)
                {
                    // Falls back to the first adapter address not beginning with "169", which
                    // excludes the 169.254 self-assigned range. The result is null when no address
                    // qualifies.
                    aResult = ports.FirstOrDefault(aAddress => !aAddress.ToString().StartsWith("169"));
                }

                if (aPreferredAddress != aResult)
                {
                    Logger.Log(Level.Warning, "The preferred address [{0}] does not exist. Based on the listed ip addresses on the current system we are going to use [{1}] as the preferred address.", aPreferredAddress, aResult);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} - {1}", e.Message, e.StackTrace);
            }

            return aResult;
        }

        public static bool IsValidIpAddressFromNetworkAdapter(string aPreferredAddress)
        {
            // True only when the exact string is an adapter address. The comparison is ordinal, so
            // a differently written form of the same address fails. A mismatch also logs the
            // fallback warning as a side effect.
            var ipAddress = GetPreferredIpAddressFromNetworkAdapters(aPreferredAddress);
            return aPreferredAddress == ipAddress;
        }

        /// <summary>
        /// Creates an IPv4 subnet mask string from the number of host bits.
        /// </summary>
        /// <param name="hostBitLength">Number of host bits in the network</param>
        public static string CreateSubnetMaskFromHostBitLength(int hostBitLength)
        {
            int cidr = hostBitLength;
            int maskLength = 32 - cidr; // the number of bits we have to set
            //IPv4 - you cannot have a 1 host network. Only a 2 host point to point link, and a 4 host network is silly
            if (maskLength < 2) 
                throw new ArgumentException("Number of hosts is to large for IPv4");
            var mask = new byte[4];
            for (var i = 0; i < 4; i++) //for each octet
            {
                if ((i * 8) + 8 <= maskLength) //if we have more or same bits left to set than are in this octet, all bits of the octet are set
                {
                    mask[i] = 255;
                }
                else if ((i * 8) > maskLength)//if we have already set all the bits we needed to, 0 the rest
                {
                    mask[i] = 0;
                }
                else
                {
                    //the last octet we need to set isnt neccesarily full length, we need to do some work below
                    int octetMasklength = maskLength - (i * 8);
                    //get a string of 1's for the length of bits we need, then pad right for remaining bit length using 0's
                    string octetMaskBinary = string.Empty.PadLeft(octetMasklength, '1').PadRight(8, '0');
                    //Convert a binary string like 11000000 to a byte array element like 192
                    mask[i] = Convert.ToByte(octetMaskBinary, 2);
                }
            }

            return new IPAddress(mask).ToString();
        }

        /// <summary>
        /// Counts the set bits in each octet of the subnet mask.
        /// </summary>
        public static int GetHostBitLengthFromSubnetMask(string subnetMask)
        {
            // A null or empty mask counts as 0 rather than throwing.
            if (string.IsNullOrEmpty(subnetMask))
                return 0;
            var subnet = subnetMask.Split('.');
            // Only the shape is checked: four parts of one to three characters. int.Parse then
            // throws FormatException on non-digits.
            if(subnet.Length != 4  || subnet.Any(p => p.Length > 3 || p.Length==0))
                throw new ArgumentException("Subnet Mask Provided invalid");
            var bitCount = 0;
            foreach (string s in subnet)
            {
                bitCount += SparseBitcount(int.Parse(s));
            }

            return bitCount;
        }
        /// <summary>
        /// Each n &amp;= n - 1 clears the lowest set bit, so the loop runs once per set bit. For
        /// example, 252 (11111100) takes 6 passes.
        /// </summary>
        private static int SparseBitcount(int n)
        {
            int count;
            for (count = 0; n != 0; count++)
                n &= n - 1;
            return count;
        }

        private static readonly IEnumerable<string> mLocalIpAliases = new List<string> { "localhost" , "127.0.0.1" };
    }
}
