/*
 * Message pair for per-user statistics on generated reports: the request carries the user's Guid,
 * and the response returns a DSGeneratedReportStatistics dataset.
 */
using System;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
    /// <summary>
    /// Gets statistics relating to generated reports for a specific user.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetGeneratedReportStatisticsForUserRequest")]
    public class GetGeneratedReportStatisticsForUserRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        // Variables
        private System.Guid m_UserID;

        #region Constructor
        public GetGeneratedReportStatisticsForUserRequest()
        {
        }
        #endregion
        /// <summary>
        /// Guid.Empty when unset, and nothing in this class checks the value.
        /// </summary>
        public System.Guid UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }

    }

    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetGeneratedReportStatisticsForUserResponse")]
    public class GetGeneratedReportStatisticsForUserResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Null until assigned, since the constructor does not allocate it, so a reader should
        /// check it before using its tables.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSGeneratedReportStatistics GeneratedReportStatisticsDataSet { get; set; }

        #region Constructor
        public GetGeneratedReportStatisticsForUserResponse()
        {
        }
        #endregion
    }
}
