/*
 * Defines the XML-serializable request type GetMessagesRequest, whose only own data is an EndPoint
 * set by the caller. The XmlType attribute fixes the XML type name and namespace used on the wire.
 */
using System.Xml.Serialization;

using jaltaRen.Configuration.EnterpriseServices.Communications.Types;


namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
   [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="GetMessagesRequest")]
	public class GetMessagesRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        #region Private Members
        private EndPoint m_endPoint;
        #endregion

        #region Constructors
        public GetMessagesRequest()
        {
        }

        #endregion

        #region Public Properties
        public EndPoint EndPoint
        {
            get { return m_endPoint; }
            set { m_endPoint = value; }
        }
        #endregion
    }
}
