/*
 * Message pair asking which days have stored forecast data for a schedule. The request names the
 * schedule by Guid, and the response returns those days as a DateTime array.
 */
using System;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
    /// <summary>
    /// Request forecasting report days to determine date dependant or relevant and independent.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetDaysWithStoredForecastDataForScheduleRequest")]
    public class GetDaysWithStoredForecastDataForScheduleRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        // Variables
        private System.Guid m_schedule;

        #region Constructor
        public GetDaysWithStoredForecastDataForScheduleRequest()
        {
        }
        #endregion
        /// <summary>
        /// The XML element takes the property name Schedule, and an unset value is Guid.Empty.
        /// </summary>
        public System.Guid Schedule
        {
            get { return m_schedule; }
            set { m_schedule = value; }
        }

    }

    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetDaysWithStoredForecastDataForScheduleResponse")]
    public class GetDaysWithStoredForecastDataForScheduleResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        private System.DateTime[] m_days;
        #region Constructor
        public GetDaysWithStoredForecastDataForScheduleResponse()
        {
        }
        #endregion
        /// <summary>
        /// Days is null until assigned. No order or uniqueness of the dates is enforced here, so a
        /// consumer should not rely on either.
        /// </summary>
        public System.DateTime[] Days
        {
            get { return m_days; }
            set { m_days = value; }
        }
    }
}
