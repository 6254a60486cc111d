/*
 * Message pair for a user's reports within a date range, with a culture string passed along and
 * the result returned as a ClientReportListDataTable. Its fields mirror the _All and _NotScheduled
 * pairs, but the distinct class and XML type names keep the three kinds of request apart on the
 * wire.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetReportsForDateRange_ScheduledRequest")]
    public class GetReportsForDateRange_ScheduledRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        // Variables
        private System.Guid m_UserID;
        /// <summary>
        /// CultureString is null unless set, and it is carried as given without validation.
        /// </summary>
        private string m_CultureString;
        private System.DateTime m_StartDate;
        private System.DateTime m_EndDate;

        #region Constructor
        public GetReportsForDateRange_ScheduledRequest()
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

    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetReportsForDateRange_ScheduledResponse")]
    public class GetReportsForDateRange_ScheduledResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Null until set, so a reader should check it before iterating its rows.
        /// </summary>
        public DSReporting.ClientReportListDataTable ClientDisplayReportDataTable { get; set; }

        #region Constructor
        public GetReportsForDateRange_ScheduledResponse()
        {
        }
        #endregion
    }
}
