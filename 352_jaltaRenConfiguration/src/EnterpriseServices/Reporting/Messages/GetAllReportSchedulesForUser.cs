/*
 * Message pair for listing a user's report schedules: the request carries only the user's Guid,
 * and the response returns a DSReporting dataset.
 */
using System;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
    /// <summary>
    /// Gets a list of report schedules matching the specified user.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetAllReportSchedulesForUserRequest")]
    public class GetAllReportSchedulesForUserRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        // Variables
        private System.Guid m_UserID;

        #region Constructor
        public GetAllReportSchedulesForUserRequest()
        {
        }
        #endregion
        /// <summary>
        /// An unset UserID is Guid.Empty, and nothing in this class rejects that value.
        /// </summary>
        public System.Guid UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }

    }

    /// <summary>
    /// Returns a list of report schedules
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetAllReportSchedulesForUserResponse")]
    public class GetAllReportSchedulesForUserResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Stays null until the producer assigns it, unlike the flexible-report responses, which
        /// create their dataset when constructed.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting ReportingDataSet { get; set; }

        #region Constructor
        public GetAllReportSchedulesForUserResponse()
        {
        }
        #endregion

    }
}
