/*
 * Static wrappers over Array.Copy, Monitor, DNS, non-generic dictionaries and socket endpoints.
 * Name resolution wraps lookup failures in Asn1Exception and picks an address by family. The
 * socket helpers return 0 or an empty string, rather than throwing, when the socket or its
 * endpoint is null.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Threading;
namespace SqlFunctions
{
	internal sealed class SystemHelper2
	{
		public static void CopyBytes(byte[] source, int sourceIndex, byte[] destination, int destinationIndex, int length)
		{
			Array.Copy(source, sourceIndex, destination, destinationIndex, length);
		}
		public static Thread GetCurrentThread()
		{
			Thread thread = Thread.CurrentThread;
			return thread;
		}
		public static void PulseAll(object target)
		{
			Monitor.PulseAll(target);
		}
		public static void WaitMonitor(object target, int timeout)
		{
			// Monitor.Wait requires the caller to hold the lock on target. It releases the lock
			// while waiting and reacquires it before returning, whether pulsed or timed out.
			Monitor.Wait(target, timeout);
		}
		public static string GetHostName()
		{
			string hostName = Dns.GetHostName();
			return hostName;
		}
		public static bool IsIPv6(IPAddress address)
		{
			bool flag = address.AddressFamily == AddressFamily.InterNetworkV6;
			return flag;
		}
		public static IPAddress ResolveAddress(string hostName, bool ipv6)
		{
			IPAddress[] hostAddresses = null;
			try
			{
				hostAddresses = Dns.GetHostAddresses(hostName);
			}
			catch (Exception innerException)
			{
				throw new Asn1Exception(innerException);
			}
			for (int i = 0; i < hostAddresses.Length; i++)
			{
				if (ipv6 && IsIPv6(hostAddresses[i]))
				{
					return hostAddresses[i];
				}
				if (!ipv6 && !IsIPv6(hostAddresses[i]))
				{
					return hostAddresses[i];
				}
			}
			// Reached when the lookup succeeded but no address of the wanted family came back.
			throw new Asn1Exception(0, "Could not detect an IPv" + (ipv6 ? "6" : "4") + " address for hostname \"" + hostName + "\".");
		}
		public static string ResolveAddressString(string hostName, bool ipv6)
		{
			string address = ResolveAddress(hostName, ipv6).ToString();
			return address;
		}
		public static object GetItem(IDictionary dictionary, object key)
		{
			object obj = dictionary[key];
			return obj;
		}
		public static void SetItem(IDictionary dictionary, object key, object value)
		{
			dictionary[key] = value;
		}
		public static IEnumerator GetDictionaryEnumerator(IDictionary dictionary)
		{
			// A Hashtable is cloned so its keys can be enumerated while the original changes;
			// other dictionaries are enumerated live.
			if (dictionary is Hashtable)
			{
				dictionary = (IDictionary)((Hashtable)dictionary).Clone();
			}
			IEnumerator enumerator2 = GetEnumerator(dictionary.Keys);
			return enumerator2;
		}
		public static IEnumerator GetEnumerator(ICollection collection)
		{
			IEnumerator enumerator = collection.GetEnumerator();
			return enumerator;
		}
		public static int GetCount(IDictionary dictionary)
		{
			int count = dictionary.Count;
			return count;
		}
		public static int GetLocalPort(Socket socket)
		{
			int port;
			if (socket == null)
			{
				port = 0;
			}
			else if (socket.LocalEndPoint == null)
			{
				port = 0;
			}
			else
			{
				// The cast assumes an IP socket. LocalEndPoint stays null until the socket is
				// bound.
				port = ((IPEndPoint)socket.LocalEndPoint).Port;
			}
			return port;
		}
		public static string GetLocalAddress(Socket socket)
		{
			string address;
			if (socket == null)
			{
				address = "";
			}
			else if (socket.LocalEndPoint == null)
			{
				address = "";
			}
			else
			{
				address = ((IPEndPoint)socket.LocalEndPoint).Address.ToString();
			}
			return address;
		}
		public static string GetRemoteAddress(Socket socket)
		{
			string address;
			if (socket == null || socket.RemoteEndPoint == null)
			{
				address = "";
			}
			else
			{
				address = ((IPEndPoint)socket.RemoteEndPoint).Address.ToString();
			}
			return address;
		}
		public static int GetRemotePort(Socket socket)
		{
			int port;
			if (socket == null || socket.RemoteEndPoint == null)
			{
				port = 0;
			}
			else
			{
				port = ((IPEndPoint)socket.RemoteEndPoint).Port;
			}
			return port;
		}
	}
}
