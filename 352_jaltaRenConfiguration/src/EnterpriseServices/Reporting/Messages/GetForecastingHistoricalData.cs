/*
 * Message pair for historical forecasting data. The request describes a device, a set of dates, a
 * flag for crossing midnight and three interval values. The response returns a ForecastingData
 * holder with one DSForecasting dataset per channel. The response constructor creates the holder,
 * and the holder's constructor creates all five datasets, so a new response has every channel
 * present and empty rather than null. ForecastingData has no XmlType attribute, so XmlSerializer
 * names it after the class.
 */
using System;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetForecastingHistoricalDataRequest")]
    public class GetForecastingHistoricalDataRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        // Variables
        private System.Guid m_deviceID;
        private bool m_isQueue;
        /// <summary>
        /// ForecastingDates is null until set, and an array lets a request list separate days
        /// rather than one continuous range.
        /// </summary>
        private System.DateTime[] m_forecastingDates;
        private bool m_overMidnight;
        /// <summary>
        /// The interval fields are plain ints that default to 0, with no range check here. Nothing
        /// requires LowTimeInterval to be below HighTimeInterval.
        /// </summary>
        private int m_lowTimeInterval;
        private int m_highTimeInterval;
        private int m_reportPeriodInterval;

        #region Constructor
        public GetForecastingHistoricalDataRequest()
        {
        }
        #endregion
        public System.Guid DeviceID
        {
            get { return m_deviceID; }
            set { m_deviceID = value; }
        }

        public bool IsQueue
        {
            get { return m_isQueue; }
            set { m_isQueue = value; }
        }

        public System.DateTime[] ForecastingDates
        {
            get { return m_forecastingDates; }
            set { m_forecastingDates = value; }
        }
        public bool OverMidnight
        {
            get { return m_overMidnight; }
            set { m_overMidnight = value; }
        }

        public int LowTimeInterval
        {
            get { return m_lowTimeInterval; }
            set { m_lowTimeInterval = value; }
        }

        public int HighTimeInterval
        {
            get { return m_highTimeInterval; }
            set { m_highTimeInterval = value; }
        }

        public int ReportPeriodInterval
        {
            get { return m_reportPeriodInterval; }
            set { m_reportPeriodInterval = value; }
        }

    }

    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetForecastingHistoricalDataResponse")]
    public class GetForecastingHistoricalDataResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// The constructor sets this property, so handlers can write into
        /// ForecastingData.DSForecastingVoice and the others without creating anything first.
        /// </summary>
        public ForecastingData ForecastingData { get; set; }
        #region Constructor
        public GetForecastingHistoricalDataResponse()
        {
            ForecastingData = new ForecastingData();
        }
        #endregion
    }

    /// <summary>
    /// Groups five separate DSForecasting instances so one response can carry voice, email, chat,
    /// SMS and open media data side by side. Filling one does not affect the others.
    /// </summary>
    public class ForecastingData
    {
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSForecasting DSForecastingVoice { get; set; }

        public jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSForecasting DSForecastingEmail { get; set; }

        public jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSForecasting DSForecastingChat { get; set; }

        public jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSForecasting DSForecastingSMS { get; set; }

        public jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSForecasting DSForecastingOpenMedia { get; set; }

        /// <summary>
        /// Allocating all five here means a channel with no data arrives as an empty dataset rather
        /// than null. A setter can still replace any of them, including with null.
        /// </summary>
        public ForecastingData()
        {
            DSForecastingVoice = new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSForecasting();
            DSForecastingEmail = new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSForecasting();
            DSForecastingChat = new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSForecasting();
            DSForecastingSMS = new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSForecasting();
            DSForecastingOpenMedia = new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSForecasting();
        }
    }
}
