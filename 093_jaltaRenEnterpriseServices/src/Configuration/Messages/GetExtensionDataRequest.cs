using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.EnterpriseServices.ModuleNames;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Gets the Extension data from an MCC.
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetExtensionDataRequest")]
    public class GetExtensionDataRequest : GetDataRequest
    {
        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="GetExtensionDataRequest"/> class.
        /// </summary>
        public GetExtensionDataRequest()
        {
        }
        /// <summary>
        /// Creates a new instance of the <see cref="GetExtensionDataRequest"/> using the specified security roles.
        /// </summary>
        /// <param name="securityRoles"></param>
        public GetExtensionDataRequest(Guid[] securityRoles)
            : base(securityRoles)
        {
        }

        #endregion
        #region Methods
        /// <summary>
        /// Private and not called from the shown code; it would set the exclusion list to the
        /// single table tblState, replacing any prior list.
        /// </summary>
        void SetupExcludes()
        {
            ExcludedTables = new List<string>( new string[] { 
                "tblState"
            } );
        }
        #endregion
    }
}
