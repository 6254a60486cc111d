using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// A request object to get the designs for the monitor cards
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "LoadCardDesignsRequest")]
    public class LoadCardDesignsRequest : Request
    {
        #region ctor
        /// <summary>
        /// Has no parameters; every card design is requested.
        /// </summary>
        public LoadCardDesignsRequest()
        {

        }
        #endregion
    }
}
