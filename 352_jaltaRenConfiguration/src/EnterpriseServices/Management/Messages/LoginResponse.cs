/*
 * Reply to a login, carrying the logged-in identity, the resulting status and a list of endpoint
 * strings, all as data members beside the inherited Response fields.
 */
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "LoginResponse" )]
    [DataContract( Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Management.Messages" )]
    public class LoginResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
		#region Constructors
        public LoginResponse()
        {
            // Created here so handlers can append without a null check. DataContractSerializer
            // does not run constructors, though, so on a received message the list holds whatever
            // the payload held.
            ReachedEndpoints = new List<string>();
        }
		#endregion //Constructors

		#region Message Data
        private Identity m_identity = null;

        [DataMember]
        public List<string> ReachedEndpoints { get; set; }

		[DataMember]
        public Identity Identity
		{
			get
			{
				return m_identity;
			}
			set
			{
				m_identity = value;
			}
		}

        private LoginStatus m_status;
		[DataMember]
		public LoginStatus Status
		{
			get
			{
				return m_status;
			}
			set
			{
				m_status = value;
			}
		}
		#endregion // Message Data
	}
}
