using System;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.EnterpriseServices.ModuleNames;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Gets the YourSite data from an MCC.
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetYourSiteDataRequest")]
    public class GetYourSiteDataRequest : GetDataRequest
    {
        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="GetYourSiteDataRequest"/> class.
        /// </summary>
        public GetYourSiteDataRequest()
        {
        }
        /// <summary>
        /// Creates a new instance of the <see cref="GetYourSiteDataRequest"/> using the specified security roles.
        /// </summary>
        /// <param name="securityRoles"></param>
        public GetYourSiteDataRequest(Guid[] securityRoles)
            : base(securityRoles)
        {
        }
        #endregion
    }
}
