using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Gets the Agent data from an MCC.
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetAgentDataRequest")]
    public class GetAgentDataRequest : GetDataRequest
    {
        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="GetAgentDataRequest"/> class.
        /// </summary>
        public GetAgentDataRequest()
        {
        }
        /// <summary>
        /// Creates a new instance of the <see cref="GetAgentDataRequest"/> using the specified security roles.
        /// </summary>
        /// <param name="securityRoles"></param>
        public GetAgentDataRequest(Guid[] securityRoles)
            : base(securityRoles)
        {
        }
        #endregion
        #region Methods
        /// <summary>
        /// Private and not called from the shown code; when it is called, it replaces any existing
        /// exclusion list with these seven tables.
        /// </summary>
        void SetupExcludes()
        {
            ExcludedTables = new List<string>( new string[] { 
                "tblState",
                "tblAgentShift",
                "tblVoiceData",
                "tblEmailData",
                "tblChatData",
                "tblFaxData",
                "tblMultimediaState"
            } );
        }
        #endregion
    }
}
