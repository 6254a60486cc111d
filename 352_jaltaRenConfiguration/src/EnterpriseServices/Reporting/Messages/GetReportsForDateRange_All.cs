/*
 * Message pair for listing a user's reports within a date range, with a culture string passed
 * alongside. The response returns a single ClientReportListDataTable rather than a whole
 * DSReporting dataset. The fields match the _Scheduled and _NotScheduled pairs in the neighbouring
 * files, but each is a separate class with its own XML type name.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetReportsForDateRange_AllRequest")]
    public class GetReportsForDateRange_AllRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        // Variables
        private System.Guid m_UserID;
        /// <summary>
        /// CultureString is a plain string, null until set, and nothing here parses or checks it as
        /// a culture name.
        /// </summary>
        private string m_CultureString;
        private System.DateTime m_StartDate;
        private System.DateTime m_EndDate;

        #region Constructor
        public GetReportsForDateRange_AllRequest()
        {
        }
        #endregion
        public string CultureString
        {
            get { return m_CultureString; }
            set { m_CultureString = value; }
        }
        public System.Guid UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }

        public System.DateTime StartDate
        {
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }

        public System.DateTime EndDate
        {
            get { return m_EndDate; }
            set { m_EndDate = value; }
        }

    }

    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetReportsForDateRange_AllResponse")]
    public class GetReportsForDateRange_AllResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Null until assigned. The type is a table nested inside DSReporting, reached through the
        /// using for Reporting.Types.
        /// </summary>
        public DSReporting.ClientReportListDataTable ClientDisplayReportDataTable { get; set; }

        #region Constructor
        public GetReportsForDateRange_AllResponse()
        {
        }
        #endregion
    }
}
