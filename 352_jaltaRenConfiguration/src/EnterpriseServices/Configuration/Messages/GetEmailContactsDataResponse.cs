/*
 * Typed response for email contacts: it keeps a DSContacts in the DataSet field of GetDataResponse
 * and reads it back through a cast, so copying and cache flags come from the base. CreateDataSet
 * makes an empty DSContacts rather than a plain DataSet.
 */
using System.Xml.Serialization;

using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;


namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetEmailContactsDataResponse")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSContacts))]    
    public class GetEmailContactsDataResponse : GetDataResponse
    {       
        /// <summary>
        /// Data
        /// </summary>
        public global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSContacts Data
        {
            get {
                // Null if the stored set is absent or is not a DSContacts.
                return base.Data as global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSContacts;
            }
            set {
                base.Data = value;
            }
        }

        public override void CreateDataSet()
        {
            Data = new DSContacts();
        }
    }
}
