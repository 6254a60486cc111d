/*
 * Defines the XML-serializable response for GetMessages, which returns messages as an array of raw
 * SOAP strings rather than typed objects. The array stays null until the setter assigns it.
 */
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName = "GetMessagesResponse")]
    public class GetMessagesResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region Private Members
        private string[] m_rawSoapMessages;
        #endregion

        #region Constructors
        public GetMessagesResponse()
        {
        }
        #endregion

        #region Public Properties
        public string[] RawSoapMessages
        {
            get { return m_rawSoapMessages; }
            set { m_rawSoapMessages = value; }
        }
        #endregion
    }
}
