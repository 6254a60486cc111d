/*
 * Addresses a service with a service identifier, a listening URI and a listening flag, and
 * supports both XML and data-contract serialization. The known-type and include attributes let a
 * ChatUser be sent wherever an EndPoint is declared. The transport is read only from the listening
 * URI's scheme prefix: IsWSE checks for soap.tcp, IsWCF checks for the http, https and net.*
 * schemes, and GetDeliveryMode returns the matching scheme name.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Communications.Types
{
    [Serializable()]
    [System.Runtime.Serialization.DataContractAttribute]
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/communications/types/", TypeName = "EndPoint")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ChatUser))]
    [XmlIncludeAttribute(typeof(ChatUser))]
    public class EndPoint
    {
        protected ServiceIdentifier m_identifier;
        protected bool m_isListening = false;
        /// <summary>
        /// This default applies only to the parameterless constructor. The identifier constructors
        /// replace it with the given value, or with "" when none is given.
        /// </summary>
        protected string m_listeningUri = "http://schemas.xmlsoap.org/ws/2004/03/addressing/role/anonymous/";

        public EndPoint() { }

        /// <summary>
        /// Passes string.Empty as the listening URI, so IsWCF is false and GetDeliveryMode returns
        /// "" for such endpoints.
        /// </summary>
        public EndPoint(ServiceIdentifier identifier)
            : this(identifier, string.Empty)
        { }

        public EndPoint(ServiceIdentifier identifier, string listeningUri)
        {
            m_identifier = identifier;
            m_listeningUri = listeningUri;
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public ServiceIdentifier Identifier
        {
            set { m_identifier = value; }
            get { return m_identifier; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string ListeningUri
        {
            set { m_listeningUri = value; }
            get { return m_listeningUri; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool IsListening
        {
            set { m_isListening = value; }
            get { return m_isListening; }
        }

        /// <summary>
        /// Builds a new instance on every access. Its identifier is the anonymous-role address and
        /// its listening URI is "", so callers cannot change a shared value.
        /// </summary>
        public static EndPoint Empty
        {
            get
            {
                ServiceIdentifier addressee = new ServiceIdentifier("http://schemas.xmlsoap.org/ws/2004/03/addressing/role/anonymous/");
                EndPoint anEndpoint = new EndPoint(addressee);
                return anEndpoint;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsWSE
        {
            get
            {
                return m_listeningUri != null && m_listeningUri.StartsWith("soap.tcp", StringComparison.OrdinalIgnoreCase);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsWCF
        {
            get
            {
                if (m_listeningUri != null && (m_listeningUri.StartsWith("http:") ||
                    m_listeningUri.StartsWith("https:") ||
                    m_listeningUri.StartsWith("net.tcp:") ||
                    m_listeningUri.StartsWith("net.pipe:") ||
                    m_listeningUri.StartsWith("net.msmq:")))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public string GetDeliveryMode()
        {
            string deliveryMode = "";
            if (m_listeningUri != null)
            {
                if (m_listeningUri.StartsWith("http:"))
                {
                    deliveryMode = "http";
                }
                else if (m_listeningUri.StartsWith("https:"))
                {
                    deliveryMode = "https";
                }
                else if (m_listeningUri.StartsWith("net.tcp:"))
                {
                    deliveryMode = "net.tcp";
                }
                else if (m_listeningUri.StartsWith("net.pipe:"))
                {
                    deliveryMode = "net.pipe";
                }
                else if (m_listeningUri.StartsWith("net.msmq:"))
                {
                    deliveryMode = "net.msmq";
                }
                else if (m_listeningUri.StartsWith("soap.tcp"))
                {
                    deliveryMode = "soap.tcp";
                }
            }

            return deliveryMode;
        }
    }
}
