/*
 * Empty reply to UnSubscribeRequest, adding nothing to the base Response except its own serialized
 * XML type name.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    [XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="UnSubscribeResponse")]
    public class UnSubscribeResponse : Response
    {
        #region Cstor
        public UnSubscribeResponse() : base() { }
        #endregion
    }
}
