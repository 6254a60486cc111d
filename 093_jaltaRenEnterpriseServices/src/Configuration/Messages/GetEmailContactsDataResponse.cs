/*
 * Typed reply for email contact data: a DSContacts is kept in the untyped base Data slot and
 * exposed again through a hiding property.
 */
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;
using System.Runtime.Serialization;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetEmailContactsDataResponse")]
    [KnownType(typeof(jaltaRen.EnterpriseServices.Configuration.Types.DSContacts))]
    public class GetEmailContactsDataResponse : GetDataResponse
    {
        public GetEmailContactsDataResponse()
        {
        }

        public new DSContacts Data
        {
            get { return base.Data as DSContacts; }
            set { base.Data = value; }
        }
        /// <summary>
        /// Replaces the base plain DataSet with a DSContacts; without this override the typed
        /// getter would return null after creation.
        /// </summary>
        public override void CreateDataSet()
        {
            DSContacts data = new DSContacts();
            Data = data;
        }
    }
}
