using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.ModuleNames;
using jaltaRen.EnterpriseServices.Configuration.Types;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Gets the Wallboard data from the server.
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetWallboardDataRequest")]
    public class GetWallboardDataRequest : GetDataRequest
    {
        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="GetWallboardDataRequest"/> class.
        /// </summary>
        public GetWallboardDataRequest()
        {
        }
        #endregion
    }
}
