using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.EnterpriseServices.ModuleNames;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Gets the employee data from an MCC.
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetEmployeeDataRequest")]
    public class GetEmployeeDataRequest : GetDataRequest
    {
        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="GetEmployeeDataRequest"/> class.
        /// </summary>
        public GetEmployeeDataRequest()
        {
        }
        /// <summary>
        /// Creates a new instance of the <see cref="GetEmployeeDataRequest"/> using the specified security roles.
        /// </summary>
        /// <param name="securityRoles"></param>
        public GetEmployeeDataRequest(Guid[] securityRoles)
            : base(securityRoles)
        {
        }
        #endregion
        #region Methods
        /// <summary>
        /// Private and not called from the shown code; it would replace any existing exclusion list
        /// with the state and adherence tables.
        /// </summary>
        void SetupExcludes()
        {
            ExcludedTables = new List<string>( new string[] { 
                "tblState",
                "tblEmployeeAdherence",
                "tblShiftAdherence",
                "tblShiftOutOfAdherenceEvent",
                "tblEmbeddedAdherence",
                "tblEmbeddedOutOfAdherenceEvent"
            } );
        }
        #endregion
    }
}
