/*
 * Message pair for fetching flexible reports: the request carries a creator Guid, and the response
 * returns a DSFlexibleReports dataset.
 */
using System;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
    /// <summary>
    /// Gets a list of reports that have been created by the system.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetFlexibleReportsRequest")]
    public class GetFlexibleReportsRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        // Variables
        private System.Guid m_Creator = System.Guid.Empty;

        #region Constructor
        public GetFlexibleReportsRequest()
        {
        }
        #endregion
        /// <summary>
        /// Explicitly starts as Guid.Empty, the same value an unset Guid field would hold, so a
        /// request that never sets Creator sends the empty Guid.
        /// </summary>
        public System.Guid Creator
        {
            get { return m_Creator; }
            set { m_Creator = value; }
        }

    }

    /// <summary>
    /// Gets generated system reports
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetFlexibleReportsResponse")]
    public class GetFlexibleReportsResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// The dataset is created with the response, so Reports is non-null unless a caller sets it
        /// to null, and handlers can fill its tables directly.
        /// </summary>
        private jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSFlexibleReports m_data = new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSFlexibleReports();
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSFlexibleReports Reports
        {
            get { return m_data; }
            set { m_data = value; }
        }

        #region Constructor
        public GetFlexibleReportsResponse()
        {
        }
        #endregion
    }
}
