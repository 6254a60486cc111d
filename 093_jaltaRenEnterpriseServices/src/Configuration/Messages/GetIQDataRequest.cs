using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.ModuleNames;
using jaltaRen.EnterpriseServices.Configuration.Types;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Gets the IQ data from the server.
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetIQDataRequest")]
    public class GetIQDataRequest : GetDataRequest
    {
        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="GetIQDataRequest"/> class.
        /// </summary>
        public GetIQDataRequest()
        {
        }
        #endregion
    }
}
