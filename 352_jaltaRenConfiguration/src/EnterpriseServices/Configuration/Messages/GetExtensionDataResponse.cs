/*
 * Typed extension response: the DSExtension is kept in the base DataSet field, and this property
 * hides the base Data to return it typed. CreateDataSet puts a new, empty DSExtension in that
 * field, so later reads through the base see the same object.
 */
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using System.Xml.Serialization;
using System.Xml;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// GetExtensionDataResponse
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetExtensionDataResponse")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSExtension))]
    public class GetExtensionDataResponse : GetDataResponse
    {
        /// <summary>
        /// Data
        /// </summary>
        public global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSExtension Data
        {
            get {
                // Null when nothing is stored or the stored set is not a DSExtension.
                return base.Data as global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSExtension;
            }
            set {
                base.Data = value;
            }
        }

        
        public override void CreateDataSet()
        {
            Data = new DSExtension();
        }
    }
}
