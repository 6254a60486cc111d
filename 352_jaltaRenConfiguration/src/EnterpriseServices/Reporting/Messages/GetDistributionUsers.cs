using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
    /// <summary>
    /// Retrieves a list of reports from the user profile table that have been designated as distributed reports.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetDistributionUsersRequest")]
    public class GetDistributionUsersRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Overloaded contructor
        /// </summary>
        public GetDistributionUsersRequest()
            : base()
        {
        }
    }

    /// <summary>
    /// EndPoint class returns a list of user profiles locked as such to generate distributed reports.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetDistributionUsersResponse")]
    public class GetDistributionUsersResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Not initialised, so Users is null until the handler assigns a list.
        /// </summary>
        private List<ReportIdentity> m_Users;

        /// <summary>
        /// Overloaded constructor
        /// </summary>
        public GetDistributionUsersResponse()
            : base()
        {

        }
        /// <summary>
        /// Gets/Sets the list of identities that have the distribution permission enabled.
        /// </summary>
        public List<ReportIdentity> Users
        {
            // ReportIdentity comes from the Management.Types namespace imported above, so that
            // type's XML shape is also part of this reply.
            get { return m_Users; }
            set { m_Users = value; }
        }
    }
}
