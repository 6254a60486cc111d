/*
 * Base of the bus messages. It stamps each instance with an identifier, event time, publisher name
 * and publisher host name, and converts to and from JSON. The publisher values are worked out once
 * per process in the static constructor and copied into each instance by the protected
 * constructor.
 */
using System;
using System.Configuration;
using System.Net.NetworkInformation;
using System.Reflection;

using Newtonsoft.Json;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public abstract class ServiceBusMessage
    {
        private static readonly string mProcessName;
        /// <summary>
        /// The field initializer runs before the static constructor body, so GetLocalhostFqdn falls
        /// back to "Unknown" when its lookup fails.
        /// </summary>
        private static readonly string mFQDN = "Unknown";

        static ServiceBusMessage()
        {
            mProcessName = "Unknown";

            try
            {
                
                // The name is taken from the AppName setting first, then from the entry assembly's
                // name, then from the process name. Assembly.GetEntryAssembly can return null,
                // which is why the process name is the last fallback.
                var appName = ConfigurationManager.AppSettings["AppName"];

                if (string.IsNullOrEmpty( appName ))
                {
                    var entryAssembly = Assembly.GetEntryAssembly();

                    if (entryAssembly != null)
                    {
                        appName = entryAssembly.GetName().Name;
                    }
                    else
                    {
                        appName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
                    }
                }

                mProcessName = appName;
                mFQDN = GetLocalhostFqdn();
            }
            catch (Exception e)
            {
                // A failure leaves any name not yet assigned at "Unknown", and the exception does
                // not escape the static constructor.
                Logger.Log( Level.WARN, "Unable to get current process name: {0}", e );
            }
        }

        protected ServiceBusMessage( string messageID, DateTimeOffset eventTime )
        {
            MessageID = messageID;
            EventTime = eventTime;
            Publisher = mProcessName;
            MediaSpecificInfo = string.Empty;
            PublisherFQDN = mFQDN;
            NodeType = NodeTypes.None;
        }

        public string MessageID { get; set; }
        
        public DateTimeOffset EventTime { get; set; }

        /// <summary>
        /// Gets the name of the service that published this message
        /// </summary>
        public string Publisher { get; set; }

        public string MediaSpecificInfo { get; set; }

        public string PublisherFQDN { get; set; }

        public NodeTypes NodeType { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject( this );
        }

        /// <summary>
        /// T selects the concrete type to build, since the abstract base cannot be instantiated.
        /// </summary>
        public static T FromJson<T>( string json )
        {
            return JsonConvert.DeserializeObject<T>( json );
        }

        public bool IsVoiceConversation()
        {
            const string prefix = "MitaiVoiceCommand";
            
            // True only when the text begins with the prefix. Text starting with
            // "MitaiVoiceCommand" gives index 0 and true; the prefix appearing later gives a
            // positive index and false; null gives false.
            return (MediaSpecificInfo != null) && (MediaSpecificInfo.IndexOf( prefix ) == 0);
        }

        private static string GetLocalhostFqdn()
        {
            string domainName = mFQDN;
            try
            {
                
                var ipgp = IPGlobalProperties.GetIPGlobalProperties();
                // A host "host1" with domain "example.local" gives "host1.example.local"; a blank
                // domain gives just "host1". Any exception is swallowed and the earlier value is
                // returned.
                domainName = string.IsNullOrWhiteSpace( ipgp.DomainName ) ? ipgp.HostName : string.Format( "{0}.{1}", ipgp.HostName, ipgp.DomainName );
            }
            catch (Exception)
            {
            }

            return domainName;
        }
    }
}
