using System;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.EnterpriseServices.ModuleNames;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Gets the enterprise data from an MCC.
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetEnterpriseDataRequest")]
    public class GetEnterpriseDataRequest : GetDataRequest
    {
        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="GetEnterpriseDataRequest"/> class.
        /// </summary>
        public GetEnterpriseDataRequest()
        {
        }
        /// <summary>
        /// Creates a new instance of the <see cref="GetEnterpriseDataRequest"/> using the specified security roles.
        /// </summary>
        /// <param name="securityRoles"></param>
        public GetEnterpriseDataRequest(Guid[] securityRoles)
            : base(securityRoles)
        {
        }
        #endregion
    }
}
