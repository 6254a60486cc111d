using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.ModuleNames;
using jaltaRen.EnterpriseServices.Configuration.Types;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Gets the Schedule data from the server.
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetScheduleDataRequest")]
    public class GetScheduleDataRequest : GetDataRequest
    {
        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="GetScheduleDataRequest"/> class.
        /// </summary>
        public GetScheduleDataRequest()
        {
        }
        #endregion
    }
}
