using System;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.EnterpriseServices.ModuleNames;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Gets the data used for the Call Accounting module
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetCallAccountingDataRequest")]
    public class GetCallAccountingDataRequest : GetDataRequest
    {
        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="GetCallAccountingDataRequest"/> class.
        /// </summary>
        public GetCallAccountingDataRequest()
        {
        }
        /// <summary>
        /// Creates a new instance of the <see cref="GetCallAccountingDataRequest"/> using the specified security roles.
        /// </summary>
        /// <param name="securityRoles"></param>
        public GetCallAccountingDataRequest( Guid[] securityRoles )
            : base( securityRoles )
        { 
        }
        #endregion
    }
}
