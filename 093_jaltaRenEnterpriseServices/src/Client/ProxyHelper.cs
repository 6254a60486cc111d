using System;
using System.Management;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Configuration;
using System.Collections.Generic;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using Microsoft.Synchronization;
using jaltaRen.EnterpriseServices;
using jaltaRen.EnterpriseServices.WSCompression;
using jaltaRen.EnterpriseServices.Client.Communications;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.WCF;
namespace jaltaRen.EnterpriseServices.Client
{
	public class ProxyHelper
	{
		/// <summary>
		/// 15 * 60 * 1000 = 900000 ms, and proxy.Timeout is in milliseconds.
		/// </summary>
		private const int c_DEFAULTPROXYTIMEOUT = 15 * 60 * 1000;	// 15 Min timeout
		private const string c_DEFAULTPROXYTIMEOUTKEY = "ESClientProxyTimeout";
		private const string c_VERSION5_COMMON_SUBKEY = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";
		private const string c_ProxyTransport = "ProxyTransport";
		private static bool transportSet = false;
		private static bool mProxyModeSet = false;
		private static ProxyTransport m_transport;
		private static ProxyMode mProxyMode;
		private static object syncObject = new object();
		public static void ConfigureProxy(WebServicesClientProtocol proxy)
		{
			if (proxy == null)
			{
				throw new ArgumentNullException("proxy cannot be null");
			}

			// The generated proxy URL is repointed only when a server address is known; otherwise
			// it keeps its built-in URL.
			if (!String.IsNullOrEmpty(Authentication.Instance.ServerAddress))
			{
				proxy.Url = BuildProxyUrl(proxy.Url, Authentication.Instance.ServerAddress);
			}

			int iTimeout = ProxyHelper.c_DEFAULTPROXYTIMEOUT;
			// A timeout value that is not an integer is ignored and the 15 minute default stays. A
			// negative or zero value is passed on as is.
			if (ConfigurationManager.AppSettings.HasKeys())
			{
				try
				{
					string csTimeout = ConfigurationManager.AppSettings.Get(c_DEFAULTPROXYTIMEOUTKEY);
					if (csTimeout != null && csTimeout != String.Empty)
					{
						iTimeout = Convert.ToInt32(csTimeout);
					}
				}
				catch
				{
					// doesn't matter. Will use default timeout
				}
			}
			proxy.Timeout = iTimeout;

			// The compression policy must be set on every web service proxy so that its messages
			// are compressed to match the server side.
			CompressionPolicy policy = new CompressionPolicy();
			proxy.SetPolicy(policy);
		}

		public static string BuildProxyUrl(string proxyUrl, string serverAddress)
		{
			string buildProxyUrl = proxyUrl;
			string clientServerAddress = serverAddress;

			// Make sure clientServerAddress ends in a "/"
			if (!clientServerAddress.EndsWith("/"))
			{
				clientServerAddress += "/";
			}

			// remove the url from the url
			int startSearch = buildProxyUrl.IndexOf("//", 0);
			int removeIndex = buildProxyUrl.IndexOf("/", startSearch + 2);
			buildProxyUrl = buildProxyUrl.Remove(0, removeIndex + 1); // +1 to remove the trailing '/'

			// Update clientServerAddress so it has only the "http://ipaddress/" part.
			// i.e. it removes the path to the server.
			int endAddress = clientServerAddress.IndexOf("//", 0);
			int indexBuildAddress = clientServerAddress.IndexOf("/", endAddress + 2);
			clientServerAddress = clientServerAddress.Substring(0, indexBuildAddress + 1);	// +1 to add back the '/'

			return clientServerAddress + buildProxyUrl;
		}

		public static ProxyTransport GetProxyTransportFromCurrentProxyMode()
		{
			// Server mode maps to None, which GetEndPointAddress rejects. Any mode not listed in
			// the switch falls back to WCFTcp.
			ProxyTransport result = ProxyTransport.WCFTcp;
			ProxyMode current = ProxyHelper.GetCurrentProxyMode();
			switch (current)
			{
				case ProxyMode.Server:
					result = ProxyTransport.None;
					break;
				case ProxyMode.Proxy:
					result = GetCurrentTransport();
					break;
				case ProxyMode.Client:
					result = ProxyTransport.WCFNamedPipe;
					break;
			}
			return result;
		}
		public static ProxyMode GetCurrentProxyMode()
		{
			// The flag is tested outside the lock and not re-tested inside it. Two threads racing
			// here may both read config, but they store the same value.
			if (!ProxyHelper.mProxyModeSet)
			{
				lock (syncObject)
				{
					ProxyHelper.mProxyMode = ProxyMode.Client;
					if (ConfigurationManager.AppSettings.HasKeys())
					{
						string mode = ConfigurationManager.AppSettings.Get("ProxyMode");
						if (!string.IsNullOrEmpty(mode))
						{
							// An unknown ProxyMode name throws ArgumentException, and
							// mProxyModeSet stays false, so the next call re-reads config.
							ProxyHelper.mProxyMode = (ProxyMode)Enum.Parse(typeof(ProxyMode), mode);
						}
					}
					ProxyHelper.mProxyModeSet = true;
				}
			}
			return ProxyHelper.mProxyMode;
		}
		public static void SetProxyMode(ProxyMode value)
		{
			lock (syncObject)
			{
				ProxyHelper.mProxyMode = value;
				ProxyHelper.mProxyModeSet = true;
			}
		}

		/// <summary>
		/// This function will get the CurrentTransport ie it will read the 
		/// config file or Version5 Common subkey registry key to determine
		/// what transport to use.
		/// </summary>
		/// <returns>CurrentTransport</returns>
		/// <example>
		/// <![CDATA[
		/// ProxyTransport result = ProxyHelper.GetCurrentTransport();
		/// ]]>
		/// </example>
		public static ProxyTransport GetCurrentTransport()
		{
			if (!ProxyHelper.transportSet)
			{
				lock (syncObject)
				{
					// Default value
					ProxyHelper.m_transport = ProxyTransport.WCFTcp;

					// Check configuration
					if (ConfigurationManager.AppSettings.HasKeys())
					{
						string transport = ConfigurationManager.AppSettings.Get(ProxyHelper.c_ProxyTransport);
						if (!string.IsNullOrEmpty(transport))
						{
							// Enum.Parse is case sensitive here, and an unknown name from config
							// throws out of this method. In that case transportSet stays false, so
							// the next call tries again.
							ProxyHelper.m_transport = (ProxyTransport)Enum.Parse(typeof(ProxyTransport), transport);
						}
					}
					else
					{
						// Check Registry
						try
						{
							using (Microsoft.Win32.RegistryKey key = RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, c_VERSION5_COMMON_SUBKEY))
							if (key != null)
							{
								// The default "WCFTcp" covers a missing value, and that value is
								// skipped because it matches the default already set. A value that
								// does not parse is logged and the transport stays WCFTcp.
								string transport = key.GetValue(c_ProxyTransport, "WCFTcp") as string;
								if (!string.IsNullOrEmpty(transport) && !transport.ToString().Equals("WCFTcp"))
								{
									try
									{
										ProxyHelper.m_transport = (ProxyTransport)Enum.Parse(typeof(ProxyTransport), transport);
									}
									catch (System.Exception ex)
									{
										Logger.Log(Level.Warning, typeof(ProxyHelper), "Error parsing reg key setting for ProxyTransport. We will use the default WCFTcp. Error: {0}", ex);
									}
								}
							}
						}
						catch (System.Exception ex)
						{
							Logger.Log(Level.Warning, typeof(ProxyHelper), "Error trying to open reg key setting for ProxyTransport. We will use the default WCFTcp. Error: {0}", ex);
						}
					}
					ProxyHelper.transportSet = true;
				}
			}

			return ProxyHelper.m_transport;
		}

		public static void SetProxyTransport(ProxyTransport transport)
		{
			lock (syncObject)
			{
				ProxyHelper.m_transport = transport;
				ProxyHelper.transportSet = true;
			}
		}

		/// <summary>
		/// Clears the cached transport and determines it again from the configuration.
		/// </summary>
		public static void ResetProxyTransport()
		{
			// Clearing the flag under the lock and then calling GetCurrentTransport re-reads
			// config or the registry straight away. Any value set earlier with SetProxyTransport
			// is discarded.
			lock (syncObject)
			{
				ProxyHelper.transportSet = false;
			}
			GetCurrentTransport();
		}

		/// <summary>
		/// Clears the cached proxy mode and determines it again from the configuration.
		/// </summary>
		public static void ResetProxyMode()
		{
			lock (syncObject)
			{
				ProxyHelper.mProxyModeSet = false;
			}
			GetCurrentProxyMode();
		}

		public static int GetWCFTcpTransportPort()
		{
			int port = jaltaRen.EnterpriseServices.Properties.Settings.Default.WCFTcpPort;
			if (ConfigurationManager.AppSettings.HasKeys())
			{
				string strPort = ConfigurationManager.AppSettings.Get("WCFTcpPort");
				// A bad setting logs an error and this method returns the settings default.
				int parsed = port;
				if ( (!string.IsNullOrEmpty(strPort)) && 
					  !int.TryParse(strPort, out parsed))
				{
					Logger.Log(Level.Error, typeof(ProxyHelper), "Bad WCFTcpPort configuration. Cannot convert to integer");
				}
				else
				{
					port = parsed;
				}
			}
			return port;
		}
		public static string GetBaseHttpAddress()
		{
			return string.Format("http://{0}", Authentication.Instance.ServerIPAddress);
		}
		public static string GetBaseWCFTcpAddress()
		{
			return GetBaseWCFTcpAddress(GetWCFTcpTransportPort());
		}
		public static string GetBaseWCFTcpAddress(int aPort)
		{
			return string.Format("net.tcp://{0}:{1}", Authentication.Instance.ServerIPAddress, aPort);
		}

		public static string GetBaseWCFNamedPipeAddress()
		{
			return string.Format("net.pipe://{0}", Authentication.Instance.ServerIPAddress);
		}

		/// <summary>
		/// Creates a duplex NetTcp channel to a service without having to
		/// configure the service's endpoint in the servicemodel section of your configuration files.
		/// The service is addressed by its type name under the base WCF TCP address.
		///	</summary>
		///	<param name="service">The callback instance; its type name is used to build the service address.</param>
		///	<returns>A duplex channel to the service.</returns>
		public static T ConfigureDuplexTCPProxy<T>(Object service)
		{
			// The address path is the runtime type name of the callback object, so the server
			// endpoint must be named after that class.
			string myAddress = ProxyHelper.GetBaseWCFTcpAddress() + "/" + service.GetType().Name;

			NetTcpBinding ntbinding = jaltaRen.Framework.Common.WCF.Configuration.GetBinding<NetTcpBinding>();
			EndpointAddress ea = new EndpointAddress(myAddress);

			return DuplexChannelFactory<T>.CreateChannel(service, ntbinding, ea);
		}

		/// <summary>
		/// Creates a NetTcp channel to a service without having to
		/// configure the service's endpoint in the servicemodel section of your configuration files.
		/// The service is addressed by the type name of the given object under the base WCF TCP address.
		///	</summary>
		///	<param name="service">The object whose type name is used to build the service address.</param>
		///	<returns>A channel to the service.</returns>
		public static T ConfigureTCPProxy<T>(Object service)
		{
			string myAddress = ProxyHelper.GetBaseWCFTcpAddress() + "/" + service.GetType().Name;

			NetTcpBinding ntbinding = jaltaRen.Framework.Common.WCF.Configuration.GetBinding<NetTcpBinding>();
			EndpointAddress ea = new EndpointAddress(myAddress);

			return ChannelFactory<T>.CreateChannel(ntbinding, ea);
		}
		/// <summary>
		/// Only MessagingService proxies are cached, one per endpoint URI, or per .asmx URL for web
		/// service. Every other proxy type gets a new instance on each call. For any other
		/// transport the key is just the type name.
		/// </summary>
		public static TProxy LockGetUpdateProxyCache<TInterface, TProxy>(ProxyTransport transport, ref Dictionary<string, TProxy> cache)
			where TInterface : class
			where TProxy : ServiceProxyBase<TInterface>, new()
		{
			TProxy serviceProxy;
			if (typeof(TProxy) == typeof(MessagingService))
			{
				string proxyKey = typeof(TProxy).Name;
				if (transport == ProxyTransport.WCFTcp || transport == ProxyTransport.WCFNamedPipe || transport == ProxyTransport.WCFDualHttp)
				{
					try
					{
						EndpointAddress address = ProxyHelper.GetEndPointAddress<TProxy>(transport);
						proxyKey = address.Uri.AbsoluteUri;
					}
					catch (UriFormatException ex)
					{
						// An unusable address usually means no server IP is set yet. When nobody
						// is logged in, this is reported as a plain exception with a message about
						// logging in.
						if (!Authentication.Instance.IsLoggedIn)
						{
							string errorMessage = String.Format("Not logged in. You must be logged in to execute a function on the {0} proxy.", typeof(TProxy).Name);
							jaltaRen.Framework.Common.Logging.Logger.Log(Level.Warning, typeof(ProxyHelper), "UriFormatException and NOT LoggedIn Error: {0} Original exception caught: {1}", errorMessage, ex.ToString());

							throw new Exception(errorMessage);
						}
						else
						{
							// just re-throw the exception. It was the logged in user and we cannot do anything
							throw;
						}
					}
				}
				else if (transport == ProxyTransport.Webservice)
				{
					proxyKey = string.Format("{0}/{1}.asmx", Authentication.Instance.ServerIPAddress, typeof(TProxy).Name);
				}
				lock (cache)
				{
					// A disposed proxy is removed and replaced, so callers never get a disposed
					// instance from the cache. The cache is locked so that two threads cannot both
					// add the same key.
					if (cache.TryGetValue(proxyKey, out serviceProxy) == false || serviceProxy == null || serviceProxy.IsDisposed)
					{
						if (serviceProxy != null && serviceProxy.IsDisposed)
						{
							cache.Remove(proxyKey);
						}
						serviceProxy = new TProxy();
						serviceProxy.Transport = transport;
						cache.Add(proxyKey, serviceProxy);
					}
				}
			}
			else
			{
				serviceProxy = new TProxy();
				serviceProxy.Transport = transport;
			}
			return serviceProxy;
		}

		/// <summary>
		/// Get the Endpoint Address for the given service with the given transport
		/// </summary>
		/// <param name="transport">Proxy transport to build the address with.</param>
		/// <param name="typeName">Name of the service class</param>
		/// <returns></returns>
		public static EndpointAddress GetEndPointAddress(ProxyTransport transport, string typeName)
		{
			return GetEndPointAddress(transport, string.Empty, typeName);
		}

		/// <summary>
		/// Get the Endpoint Address for the given service with the given transport
		/// </summary>
		/// <param name="transport">Proxy transport to build the address with.</param>
		/// <param name="namespaceName">CS Project namespace</param>
		/// <param name="typeName">Name of the service class</param>
		/// <returns></returns>
		public static EndpointAddress GetEndPointAddress(ProxyTransport transport, string namespaceName, string typeName)
		{
			var baseAddress = String.Empty;
			switch (transport)
			{
				case ProxyTransport.None:
					throw new ArgumentException();
				case ProxyTransport.WCFDualHttp:
					baseAddress = string.Format("{0}{1}/{2}.svc",
						ProxyHelper.GetBaseHttpAddress(),
						(String.IsNullOrEmpty(namespaceName) ? "" : "/" + namespaceName.Replace(".", "/")), typeName);
					break;
				case ProxyTransport.Remoting:
					throw new NotSupportedException();
				case ProxyTransport.WCFTcp:
					baseAddress = string.Format("{0}/{1}", ProxyHelper.GetBaseWCFTcpAddress(), typeName);
					break;
				case ProxyTransport.WCFNamedPipe:
					baseAddress = string.Format("{0}/{1}", ProxyHelper.GetBaseWCFNamedPipeAddress(), typeName);
					break;
				default:
					throw new ArgumentException();
			}
			return new EndpointAddress(baseAddress);
		}
		public static EndpointAddress GetEndPointAddress<TProxy>(ProxyTransport transport)
		{
			// Services are addressed by their proxy class name, so proxy and service class names
			// must match.
			return GetEndPointAddress(transport, typeof(TProxy).Name);
		}
	}
}
