using System.Xml.Serialization;

using jaltaRen.EnterpriseServices.Communications.Types;


namespace jaltaRen.EnterpriseServices.Communications.Messages
{
   /// <summary>
   /// Asks for the messages queued for one endpoint. The XML type name and namespace are part of
   /// the wire contract.
   /// </summary>
   [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="GetMessagesRequest")]
	public class GetMessagesRequest : jaltaRen.EnterpriseServices.Messages.Request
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
