/*
 * Message pair for fetching RDL report definitions: the request names a report by Guid, and the
 * response returns a DSRDLReports dataset.
 */
using System;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
    /// <summary>
    /// Gets a list of reports that have been created by the system.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetRDLReportsRequest")]
    public class GetRDLReportsRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        // Variables
        private System.Guid m_RDLReport = System.Guid.Empty;

        #region Constructor
        public GetRDLReportsRequest()
        {
        }
        #endregion
        /// <summary>
        /// Guid.Empty is set explicitly and is what an unset request sends. Nothing here tells it
        /// apart from a deliberately empty ID.
        /// </summary>
        public System.Guid RDLReport
        {
            get { return m_RDLReport; }
            set { m_RDLReport = value; }
        }
    }

    /// <summary>
    /// Gets generated system reports
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetRDLReportsResponse")]
    public class GetRDLReportsResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// The typed dataset is created with the response, so Reports is non-null from the start
        /// and its tables can be filled without allocating one.
        /// </summary>
        private jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSRDLReports m_data = new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSRDLReports();
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSRDLReports Reports
        {
            get { return m_data; }
            set { m_data = value; }
        }

        #region Constructor
        public GetRDLReportsResponse()
        {
        }
        #endregion
    }
}
