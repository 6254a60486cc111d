/*
 * Turns an IP string into an IPAddress, resolving it as a host name through DNS when parsing
 * fails.
 */
using System;
using System.Net;
using System.Linq;

namespace jaltaRen.Application.Data.RealTime
{
	public static class RealTimeUtils
	{
		public static IPAddress ExtractIpAddress(string ip)
		{
			if (!IPAddress.TryParse(ip, out IPAddress ipAddress))
			{
				// A dot in the text selects the first IPv4 address; with none found, null is
				// returned.
				var ipAddr = Dns.GetHostEntry(ip).AddressList
					.FirstOrDefault(address => address.ToString().Contains("."));

				if (ipAddr != null)
					ipAddress = ipAddr;
			}

			return ipAddress;
		}
	}
}
