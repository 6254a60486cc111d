/*
 * Describes a communication endpoint as a service identifier plus a listening URI and a listening
 * flag, marked for XML, data-contract and binary serialization. Its derived members classify the
 * transport only from the listening URI's prefix: IsWSE for soap.tcp, IsWCF for the http, https,
 * net.tcp, net.pipe and net.msmq schemes, and GetDeliveryMode returns the matching scheme name.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Types
{
    [XmlType(Namespace = "http://www.vendor.example/es/2005/07/communications/types/", TypeName = "EndPoint")]
    [XmlInclude(typeof(ChatUser))]
    [KnownType(typeof(ChatUser))]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Communications.Types")]
    [Serializable()]
    public class EndPoint
    {
        protected ServiceIdentifier m_identifier;
        protected bool m_isListening;
        /// <summary>
        /// This default survives only the parameterless constructor; the constructors taking an
        /// identifier overwrite it, with string.Empty when no URI is given.
        /// </summary>
        protected string m_listeningUri = "http://schemas.xmlsoap.org/ws/2004/03/addressing/role/anonymous/";

        public EndPoint()
        {
        }

        public EndPoint(ServiceIdentifier identifier)
            : this(identifier, string.Empty)
        {
        }

        public EndPoint(ServiceIdentifier identifier, string listeningUri)
        {
            m_identifier = identifier;
            m_listeningUri = listeningUri;
        }

        [DataMember]
        public ServiceIdentifier Identifier
        {
            get { return m_identifier; }
            set { m_identifier = value; }
        }

        [DataMember]
        public string ListeningUri
        {
            get { return m_listeningUri; }
            set { m_listeningUri = value; }
        }

        [DataMember]
        public bool IsListening
        {
            get { return m_isListening;}
            set { m_isListening = value; }
        }

        /// <summary>
        /// Builds a new instance on every read, with an anonymous identifier and an empty listening
        /// URI, so callers may change the result freely.
        /// </summary>
        public static EndPoint Empty
        {
            get { return new EndPoint(new ServiceIdentifier("http://schemas.xmlsoap.org/ws/2004/03/addressing/role/anonymous/")); }
        }

        [XmlIgnore]
        public bool IsWSE
        {
            get { return m_listeningUri != null && m_listeningUri.StartsWith("soap.tcp", StringComparison.OrdinalIgnoreCase); }
        }

        [XmlIgnore]
        public bool IsWCF
        {
            get
            {
                return
                    ((this.m_listeningUri != null) &&
                    ((this.m_listeningUri.StartsWith("http:")) ||
                     (this.m_listeningUri.StartsWith("https:")) ||
                    (this.m_listeningUri.StartsWith("net.tcp:")) ||
                    (this.m_listeningUri.StartsWith("net.pipe:")) ||
                    (this.m_listeningUri.StartsWith("net.msmq:"))));
            }
        }

        public string GetDeliveryMode()
        {
            string mode = "";

            if (this.m_listeningUri != null)
            {
                if (this.m_listeningUri.StartsWith("http:"))
                {
                    mode = "http";
                }
                else if (this.m_listeningUri.StartsWith("https:"))
                {
                    mode = "https";
                }
                else if (this.m_listeningUri.StartsWith("net.tcp:"))
                {
                    mode = "net.tcp";
                }
                else if (this.m_listeningUri.StartsWith("net.pipe:"))
                {
                    mode = "net.pipe";
                }
                else if (this.m_listeningUri.StartsWith("net.msmq:"))
                {
                    mode = "net.msmq";
                }
                else if (this.m_listeningUri.StartsWith("soap.tcp"))
                {
                    mode = "soap.tcp";
                }
            }

            return mode;
        }
    }
}
