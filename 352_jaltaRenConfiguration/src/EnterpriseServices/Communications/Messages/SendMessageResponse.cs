/*
 * Reply to SendMessageRequest; it carries nothing beyond the base Response and has its own
 * serialized XML type name.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    [System.Xml.Serialization.XmlType( Namespace= "http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="SendMessageResponse")]
    public class SendMessageResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region Cstor
        public SendMessageResponse() : base() { }
        #endregion
    }
}
