/*
 * Parallel base for reporting messages, marked DataContract. It resolves the process name and host
 * name once per process, the same way ServiceBusMessage does, and copies them into each instance.
 * Unlike ServiceBusMessage it has no event time or node type, and its four stamped properties are
 * marked IgnoreDataMember.
 */
using System;
using System.Configuration;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.Serialization;

using Newtonsoft.Json;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Server.Messaging
{
    [DataContract]
    public abstract class ServiceBusMessageReporting
    {
        private static readonly string mProcessName;
        private static readonly string mFQDN;

        static ServiceBusMessageReporting()
        {
            mProcessName = "Unknown";
            // Both names start as "Unknown", so a failure in the try block leaves any name not yet
            // assigned at that value.
            mFQDN = "Unknown";
            try
            {
                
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
                Logger.Log( Level.WARN, "Unable to get current process name: {0}", e );
            }
        }

        protected ServiceBusMessageReporting( string messageID )
        {
            MessageID = messageID;
            Publisher = mProcessName;
            MediaSpecificInfo = string.Empty;
            PublisherFQDN = mFQDN;
        }

        /// <summary>
        /// Json.NET honours IgnoreDataMember, so ToJson leaves this property and the three other
        /// marked properties out.
        /// </summary>
        [IgnoreDataMember]
        public string MessageID { get; set; }
        
        [IgnoreDataMember]
        public string Publisher { get; set; }

        [IgnoreDataMember]
        public string MediaSpecificInfo { get; set; }

        [IgnoreDataMember]
        public string PublisherFQDN { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject( this );
        }

        public static T FromJson<T>( string json )
        {
            return JsonConvert.DeserializeObject<T>( json );
        }

        public bool IsVoiceConversation()
        {
            const string prefix = "MitaiVoiceCommand";

            // Same prefix test as ServiceBusMessage: true only when MediaSpecificInfo starts with
            // "MitaiVoiceCommand", and false for null.
            return (MediaSpecificInfo != null) && (MediaSpecificInfo.IndexOf( prefix ) == 0);
        }

        private static string GetLocalhostFqdn()
        {
            // Reads the "Unknown" value assigned just before this call; that value is returned if
            // the lookup throws.
            string domainName = mFQDN;
            try
            {
                
                var ipgp = IPGlobalProperties.GetIPGlobalProperties();
                // Gives the host name alone when the domain is blank, otherwise the host and
                // domain joined by a dot.
                domainName = string.IsNullOrWhiteSpace( ipgp.DomainName ) ? ipgp.HostName : string.Format( "{0}.{1}", ipgp.HostName, ipgp.DomainName );
            }
            catch (Exception)
            {
            }

            return domainName;
        }
    }
}
