/*
 * Base request for the typed data calls, holding options that shape what comes back: security
 * roles to filter by, whether that filter applies, a real-time-only flag, tables to leave out and
 * a cached data tag. Each option is a DataMember for data contract serialization, and the class
 * also carries an XML type name.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    using System;
    using jaltaRen.Configuration.EnterpriseServices.Messages;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetDataRequest"), DataContract(Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Configuration.Messages")]
    public class GetDataRequest : Request
    {   
        private bool m_filterRealTimeOnly;
        private List<string> m_excludedTables;
        /// <summary>
        /// Starts as an empty array rather than null, so a request built with the default
        /// constructor has no roles and can still be enumerated without a null check.
        /// </summary>
        private Guid[] m_securityRoles = new Guid[0];
        /// <summary>
        /// Role filtering is on unless a caller turns it off; the real-time flag, by contrast,
        /// defaults to false.
        /// </summary>
        private bool m_filterSecurityRoles = true;

        private string m_cachedDataTagName = string.Empty;

        public GetDataRequest()
        {
        }
        public GetDataRequest(Guid[] securityRoles)
        {
            // Stores the array as passed, so a null argument replaces the empty default with null.
            this.m_securityRoles = securityRoles;
        }

        [DataMember]
        public Guid[] SecurityRoles
        {
            get
            {
                return this.m_securityRoles;
            }
            set
            {
                this.m_securityRoles = value;
            }
        }

        [DataMember]
        public bool FilterRealTimeOnly
        {
            get { return m_filterRealTimeOnly; }
            set { m_filterRealTimeOnly = value; }
        }

        [DataMember]
        public bool FilterSecurityRoles
        {
            get { return m_filterSecurityRoles; }
            set { m_filterSecurityRoles = value; }
        }

        [DataMember]
        public List<string> ExcludedTables
        {
            get { return m_excludedTables; }
            set { m_excludedTables = value; }
        }

        [DataMember]
        public string CachedDataTagName
        {
            get { return m_cachedDataTagName; }
            set { m_cachedDataTagName = value; }
        }

    }

}
