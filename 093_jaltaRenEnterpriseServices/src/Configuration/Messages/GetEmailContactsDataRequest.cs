using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.ModuleNames;
using jaltaRen.EnterpriseServices.Configuration.Types;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Gets the email contacts data from the server.
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetEmailContactsDataRequest")]
    public class GetEmailContactsDataRequest : GetDataRequest
    {
        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="GetEmailContactsDataRequest"/> class.
        /// </summary>
        public GetEmailContactsDataRequest()
        {
        }
        #endregion
    }
}
