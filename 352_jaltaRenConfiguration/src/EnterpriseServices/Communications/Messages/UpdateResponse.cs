/*
 * Empty reply to UpdateRequest; it holds nothing beyond the base Response and is serialized under
 * its own XML type name.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName = "UpdateResponse")]
    public class UpdateResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region Cstor
        public UpdateResponse()
          : base()
        {
        }
        #endregion
    }
}
