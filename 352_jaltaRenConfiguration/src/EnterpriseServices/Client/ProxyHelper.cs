/*
 * Builds and configures client-side service proxies: it retargets ASMX proxies at the logged-in
 * server, decides which transport and proxy mode to use, formats base addresses and endpoint URIs
 * per transport, and caches some proxy instances. Proxy mode and transport are read once from app
 * settings into static fields guarded by one lock, and the transport can fall back to the
 * registry. The Set* methods override these cached values, and the Reset* methods force a re-read.
 * The address helpers read Authentication.Instance.ServerIPAddress at call time, so their output
 * follows whatever server is current.
 */
using System;
using Microsoft.Web.Services3;
using System.Configuration;
using System.ServiceModel;
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Compression;

namespace jaltaRen.Configuration.EnterpriseServices.Client
{
    public class ProxyHelper
    {
        #region Constants

        /// <summary>
        /// Timeout in milliseconds (900000 ms is 15 minutes), used when the ESClientProxyTimeout
        /// app setting is absent or is not a valid integer.
        /// </summary>
        private const int c_DEFAULTPROXYTIMEOUT = 900000;
        private const string cDefaultProxyTimeOutKey = "ESClientProxyTimeout";


        #endregion


        #region Helper methods
        /// <summary>
        /// Points an ASMX proxy at the current server, sets its timeout from config and attaches a
        /// new compression policy. Only the scheme and host of the URL change; the path is kept, as
        /// BuildProxyUrl shows.
        /// </summary>
        public static void ConfigureProxy(WebServicesClientProtocol proxy)
        {
            if (proxy == null)
            {
                throw new ArgumentNullException("proxy", "proxy cannot be null");
            }

            // With no server address known, the proxy's generated URL is left as it is.
            if (! string.IsNullOrEmpty(Authentication.Instance.ServerAddress))
            {
                proxy.Url = BuildProxyUrl(proxy.Url, Authentication.Instance.ServerAddress);
            }

            //The reason for generating our own timeout is that the .NET framework has a bug that
            //causes all calls to request the proxy's timeout property to take 7 seconds due 
            //to contention between the DNS thread and the main thread on RSOP cache.    http://support.microsoft.com/kb/901309
            int proxyTimeout = c_DEFAULTPROXYTIMEOUT;
            // Any failure reading or converting the setting is swallowed. A value like "abc", or
            // one beyond int range, never reaches the assignment, so the 900000 ms default stays.
            if (ConfigurationManager.AppSettings.HasKeys())
            {
                try
                {
                    string timeout = ConfigurationManager.AppSettings.Get(cDefaultProxyTimeOutKey);
                    if (! string.IsNullOrEmpty(timeout))
                    {
                        proxyTimeout = Convert.ToInt32(timeout);
                    }
                }
                catch
                {
                    //Do nothing so we can use defaults.  
                }
            }

            proxy.Timeout = proxyTimeout;


            CompressionPolicy compressionPolicy = new CompressionPolicy();
            proxy.SetPolicy(compressionPolicy);
        }

        public static string BuildProxyUrl(string proxyUrl, string serverAddress)
        {
            string  newProxyUrl = proxyUrl;
            string  newServerAddress = serverAddress;

            //Allow for serverAddress not ending with a '/'
            if (!newServerAddress.EndsWith("/"))
            {
                newServerAddress = newServerAddress + "/";
            }
            
            //Find the '/' after the forward slashes
            int proxySlashIndex1 = newProxyUrl.IndexOf("//", 0);
            int proxySlashIndex2 = newProxyUrl.IndexOf("/", proxySlashIndex1 + 2);

            //Keep everything after the third '/' position
            newProxyUrl = newProxyUrl.Remove(0, proxySlashIndex2 + 1);

            //Find the '/' after the forward slashes
            int serverSlashIndex1 = newServerAddress.IndexOf("//", 0);
            int serverSlashIndex2 = newServerAddress.IndexOf("/", serverSlashIndex1 + 2);

            //Get everything up to and including the third '/' position
            newServerAddress = newServerAddress.Substring(0, serverSlashIndex2 + 1);

            return newServerAddress + newProxyUrl;
        }

        /// <summary>
        /// Maps the proxy mode to a transport: Server runs in-process (None), Proxy uses the
        /// configured transport, and Client uses named pipes. Any other mode value keeps the WCFTcp
        /// default.
        /// </summary>
        public static ProxyTransport GetProxyTransportFromCurrentProxyMode()
        {
            ProxyTransport transport = ProxyTransport.WCFTcp;

            switch (GetCurrentProxyMode())
            {
                case ProxyMode.Server:
                    transport = ProxyTransport.None;
                    break;

                case ProxyMode.Proxy:
                    transport = GetCurrentTransport();
                    break;

                case ProxyMode.Client:
                    transport = ProxyTransport.WCFNamedPipe;
                    break;
            }

            return transport;
        }

        /// <summary>
        /// One lock is shared by the mode cache and the transport cache below; each *Set flag
        /// records whether its cached value is valid.
        /// </summary>
        static readonly object syncObject = new object();
        private static ProxyTransport m_transport;
        private static ProxyMode mProxyMode;
        private static bool transportSet = false;
        private static bool mProxyModeSet = false;
        private const string c_VERSION5_COMMON_SUBKEY = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";
        private const string c_ProxyTransport = "ProxyTransport";

        /// <summary>
        /// Gets the current proxy mode.
        /// </summary>
        /// <value>The current proxy mode.</value>
        public static ProxyMode GetCurrentProxyMode()
        {
            // Checked again under the lock, so only the first caller parses the setting.
            if (!mProxyModeSet)
            {
                lock (syncObject)
                {
                    if (mProxyModeSet) return mProxyMode;
                    mProxyMode = ProxyMode.Client;

                    if (ConfigurationManager.AppSettings.HasKeys())
                    {
                        string proxyModeStr = ConfigurationManager.AppSettings.Get("ProxyMode");
                        if (! string.IsNullOrEmpty(proxyModeStr))
                        {
                            // Enum.Parse throws for an unknown name. The exception escapes before
                            // mProxyModeSet is set, so the next call parses again.
                            mProxyMode = (ProxyMode)Enum.Parse(typeof(ProxyMode), proxyModeStr);
                        }
                    }

                    mProxyModeSet = true;
                }
            }

            return mProxyMode;
        }

        /// <summary>
        /// Overrides the configured mode for the rest of the process, until ResetProxyMode re-reads
        /// the config.
        /// </summary>
        public static void SetProxyMode(ProxyMode value)
        {
            lock (syncObject)
            {
                mProxyMode = value;
                mProxyModeSet = true;
            }
        }

        /// <summary>
        /// Reads the transport once. When appSettings has any keys, it uses the ProxyTransport app
        /// setting; otherwise it reads the 32-bit registry view under HKLM. WCFTcp is the result
        /// when neither supplies a value.
        /// </summary>
        public static ProxyTransport GetCurrentTransport()
        {
            if (!transportSet)
            {
                lock (syncObject)
                {
                    if (transportSet) return m_transport;
                    m_transport = ProxyTransport.WCFTcp;

                    if (ConfigurationManager.AppSettings.HasKeys())
                    {
                        string transportStr = ConfigurationManager.AppSettings.Get(c_ProxyTransport);
                        if (! string.IsNullOrEmpty(transportStr))
                        {
                            // Unlike the registry path, a bad name here is not caught: it
                            // propagates to the caller and leaves transportSet false.
                            m_transport = (ProxyTransport)Enum.Parse(typeof(ProxyTransport), transportStr);
                        }
                    }
                        //If the key was not found in app.config, then fall back on the registry.
                    else
                    {
                        // This branch runs only when appSettings has no keys at all. Having other
                        // keys but no ProxyTransport skips the registry and yields WCFTcp.
                        try
                        {
                            using (var commonKey = jaltaRen.Framework.Common.Registry.RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, c_VERSION5_COMMON_SUBKEY, false))
                            if (commonKey != null)
                            {
                                string transportStr
                                    = commonKey.GetValue(c_ProxyTransport, "WCFTcp") as string;

                                // GetValue returns "WCFTcp" when the value is missing, and that
                                // name is skipped because m_transport already holds WCFTcp.
                                if (!string.IsNullOrEmpty(transportStr) && transportStr != "WCFTcp")
                                {
                                    try
                                    {
                                        m_transport = (ProxyTransport)Enum.Parse(typeof(ProxyTransport), transportStr);
                                    }
                                    catch (Exception ex)
                                    {
                                        jaltaRen.Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Warn, new Framework.Common.Logging.Token(typeof(ProxyHelper)), "Error parsing reg key setting for ProxyTransport. We will use the default WCFTcp. Error: {0}", ex);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            jaltaRen.Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Warn, new Framework.Common.Logging.Token(typeof(ProxyHelper)), "Error trying to open reg key setting for ProxyTransport. We will use the default WCFTcp. Error: {0}", ex);
                        }
                    }

                    transportSet = true;
                }
            }

            return m_transport;
        }

        public static void SetProxyTransport(ProxyTransport transport)
        {
            lock (syncObject)
            {
                m_transport = transport;
                transportSet = true;
            }
        }

        /// <summary>
        /// Drops any cached or explicitly set transport and re-reads configuration at once, so a
        /// value from SetProxyTransport is lost.
        /// </summary>
        public static void ResetProxyTransport()
        {
            lock (syncObject)
            {
                transportSet = false;
            }

            GetCurrentTransport();
        }

        /// <summary>
        /// Same as ResetProxyTransport for the mode: a SetProxyMode override is replaced by the
        /// configured value.
        /// </summary>
        public static void ResetProxyMode()
        {
            lock (syncObject)
            {
                mProxyModeSet = false;
            }

            GetCurrentProxyMode();
        }

        /// <summary>
        /// Port for net.tcp addresses: the compiled WCFTcpPort setting, overridden by a WCFTcpPort
        /// app setting that parses as an integer. A non-numeric value is logged and the default
        /// kept.
        /// </summary>
        public static int GetWCFTcpTransportPort()
        {
            int port = jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.WCFTcpPort;

            if (ConfigurationManager.AppSettings.HasKeys())
            {
                string wcfTcpTransportPort = ConfigurationManager.AppSettings.Get("WCFTcpPort");
                if (! string.IsNullOrEmpty(wcfTcpTransportPort))
                {
                    int configuredPort;
                    if (! Int32.TryParse(wcfTcpTransportPort, out configuredPort)) 
                        jaltaRen.Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Error, new Framework.Common.Logging.Token(typeof(ProxyHelper)),
                                      "Bad WCFTcpPort configuration. Cannot convert to integer");
                    else
                        port = configuredPort;
                }
            }

            return port;
        }

        public static string GetBaseHttpAddress()
        {
            return String.Format("http://{0}", Authentication.Instance.ServerIPAddress);
        }

        public static string GetBaseWCFTcpAddress()
        {
            return GetBaseWCFTcpAddress(GetWCFTcpTransportPort());
        }

        public static string GetBaseWCFTcpAddress(int aPort)
        {
            return String.Format("net.tcp://{0}:{1}", Authentication.Instance.ServerIPAddress, aPort);
        }

        public static string GetBaseWCFNamedPipeAddress()
        {
            return String.Format("net.pipe://{0}", Authentication.Instance.ServerIPAddress);           
        }

        /// <summary>
        /// Builds a duplex net.tcp channel whose endpoint path is the runtime type name of service;
        /// the same object receives the server's callbacks.
        /// </summary>
        public static T ConfigureDuplexTCPProxy<T>(object service)
        {
            var target = GetBaseWCFTcpAddress() + "/" + service.GetType().Name;
            var binding = Framework.Common.WCF.Configuration.GetBinding<NetTcpBinding>();
            var endpoint = new EndpointAddress(target);
            return DuplexChannelFactory<T>.CreateChannel(service, binding, endpoint);
        }

        /// <summary>
        /// Uses the same address rule as the duplex variant, but here service only supplies the
        /// endpoint name and is not attached to the channel.
        /// </summary>
        public static T ConfigureTCPProxy<T>(object service)
        {
            var target = GetBaseWCFTcpAddress() + "/" + service.GetType().Name;
            var binding = Framework.Common.WCF.Configuration.GetBinding<NetTcpBinding>();
            var endpoint = new EndpointAddress(target);
            return ChannelFactory<T>.CreateChannel(binding, endpoint);
        }
        #endregion


        #region LockGetUpdateProxyCache
        /// <summary>
        /// Returns a shared proxy per endpoint for MessagingService and EnterpriseConfigService,
        /// and a fresh proxy for every other type. The key is the endpoint URI for WCF transports,
        /// "&lt;server&gt;/&lt;TypeName&gt;.asmx" for Webservice, and the type name for other
        /// transports. Proxies to different servers therefore get separate entries.
        /// </summary>
        public static TProxy LockGetUpdateProxyCache<TInterface, TProxy>(ProxyTransport transport, ref Dictionary<string, TProxy> cache)
        where TInterface : class
        where TProxy : ServiceProxyBase<TInterface>, new()
        {
            TProxy retval;

            if (typeof(TProxy) == typeof(jaltaRen.Configuration.EnterpriseServices.Client.Communications.MessagingService)
                || typeof(TProxy) == typeof(jaltaRen.Configuration.EnterpriseServices.Client.Configuration.EnterpriseConfigService))
            {
                string cacheKey = typeof(TProxy).Name;

                // Initialize the cacheKey differently depending on the transport
                //  (which could require the Authentication.ServerIPAddress)
                if (transport == ProxyTransport.WCFTcp
                    || transport == ProxyTransport.WCFNamedPipe
                    || transport == ProxyTransport.WCFDualHttp)
                {
                    try
                    {
                        cacheKey = GetEndPointAddress<TProxy>(transport).Uri.AbsoluteUri;
                    }
                    catch (System.UriFormatException e)
                    {
                        // A malformed URI while logged out is reported as a plain Exception with a
                        // login message. While logged in, the original UriFormatException is
                        // rethrown.
                        if (!Authentication.Instance.IsLoggedIn)
                        {
                            string newMessage = string.Format("Not logged in. You must be logged in to execute a function on the {0} proxy.", typeof(TProxy).Name);

                            Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Warn, new Framework.Common.Logging.Token(typeof(ProxyHelper)), "UriFormatException and NOT LoggedIn Error: {0} Original exception caught: {1}", newMessage, e.ToString());
                            throw new Exception(newMessage);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
                else if (transport == ProxyTransport.Webservice)
                {
                    cacheKey = string.Format("{0}/{1}.asmx", Authentication.Instance.ServerIPAddress, typeof(TProxy).Name);
                }

                // Locking on the dictionary makes the lookup, removal and add one step for all
                // callers that pass the same cache.
                lock (cache)
                {
                    if (cache.TryGetValue(cacheKey, out retval) == false
                        || null == retval
                        || retval.IsDisposed)
                    {
                        // A disposed proxy is removed first because Dictionary.Add throws on a
                        // duplicate key.
                        if (null != retval && retval.IsDisposed) cache.Remove(cacheKey);
                        
                        // The parameterless constructor configures with the current transport; the
                        // Transport setter then reconfigures only if the requested transport
                        // differs.
                        retval = new TProxy() { Transport = transport };
                        
                        cache.Add(cacheKey, retval);
                    }
                }
            }
            else
            {
                retval = new TProxy() { Transport = transport };
            }

            return retval;
        } 
        #endregion

        #region GetEndPointAddress
        public static EndpointAddress GetEndPointAddress(ProxyTransport transport, string typeName)
        {
            return ProxyHelper.GetEndPointAddress(transport, String.Empty, typeName);
        }
        public static EndpointAddress GetEndPointAddress(ProxyTransport transport, string namespaceName, string typeName)
        {
            string target;

            switch(transport)
            {

                case ProxyTransport.None: 
                    throw new ArgumentException();

                case ProxyTransport.WCFDualHttp:
                    target = GetBaseHttpAddress() + (String.IsNullOrEmpty(namespaceName) ? "" : "/" + namespaceName.Replace(".", "/")) + "/" + typeName + ".svc";
                    break;

                case ProxyTransport.Remoting:
                    throw new NotSupportedException();

                case ProxyTransport.WCFTcp:
                    target = GetBaseWCFTcpAddress() + "/" + typeName;
                    break;

                case ProxyTransport.WCFNamedPipe:
                    target = GetBaseWCFNamedPipeAddress() + "/" + typeName;
                    break;

                default:
                    throw new ArgumentException();
            }

            return new EndpointAddress(target);
        }

        /// <summary>
        /// The service path segment is the proxy class name; for example, MessagingService over
        /// net.tcp gives "&lt;base tcp address&gt;/MessagingService".
        /// </summary>
        public static EndpointAddress GetEndPointAddress<TProxy>(ProxyTransport transport)
        {
            return GetEndPointAddress(transport, typeof(TProxy).Name);
        }
        #endregion

    }
}
