using System.Collections.Generic;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.ModuleNames;
using System;
namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Gets the Queue data from an MCC.
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetQueueDataRequest")]
    public class GetQueueDataRequest : GetDataRequest
    {
        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="GetQueueDataRequest"/> class.
        /// </summary>
        public GetQueueDataRequest()
        {
        }
        /// <summary>
        /// Creates a new instance of the <see cref="GetQueueDataRequest"/> using the specified security roles.
        /// </summary>
        /// <param name="securityRoles"></param>
        public GetQueueDataRequest(Guid[] securityRoles)
            : base(securityRoles)
        {
        }
        #endregion
        #region Methods
        /// <summary>
        /// Private and not called from the shown code; it would replace any existing exclusion list
        /// with the real-time queue and shift tables.
        /// </summary>
        void SetupExcludes()
        {
            ExcludedTables = new List<string>( new string[] { 
                "tblQueueGroupNow",
                "tblQueueNow",
                "tblQueueByPeriod",
                "tblQueueTotal",
                "tblAgentShift",
                "tblAgentGroupShift"
            } );
        }
        #endregion
    }
}
