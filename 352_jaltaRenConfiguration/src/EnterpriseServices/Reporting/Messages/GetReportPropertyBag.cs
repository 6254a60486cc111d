using System;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
    /// <summary>
    /// Gets the property bag of the provided report id.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetReportPropertyBagRequest")]
    public class GetReportPropertyBagRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        // Variables
        private System.Guid m_ReportID;
        /// <summary>
        /// The Language type used here comes from Reporting.Types, which differs from the
        /// jaltaRen.Lookup.Languages used by the pre-canned request.
        /// </summary>
        private jaltaRen.Configuration.EnterpriseServices.Reporting.Types.Languages m_Language;
        /// <summary>
        /// Enum fields default to their zero value when the sender omits them.
        /// </summary>
        private jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes m_PropertyBagPropertyType;

        #region Constructor
        /// <summary>
        /// Parameterless constructor for XmlSerializer.
        /// </summary>
        public GetReportPropertyBagRequest()
        {
        }
        #endregion
        /// <summary>
        /// Unset this is Guid.Empty.
        /// </summary>
        public System.Guid ReportID
        {
            get { return m_ReportID; }
            set { m_ReportID = value; }
        }

        public jaltaRen.Configuration.EnterpriseServices.Reporting.Types.Languages Language
        {
            get { return m_Language; }
            set { m_Language = value; }
        }

        public jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes PropertyBagPropertyType
        {
            get { return m_PropertyBagPropertyType; }
            set { m_PropertyBagPropertyType = value; }
        }

    }

    /// <summary>
    /// Returns the properties of the requested report.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetReportPropertyBagResponse")]
    public class GetReportPropertyBagResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Not initialised, so the property bag data set is null until assigned.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReportPropertyBag ReportPropertyBagDataSet { get; set; }

        #region Constructor
        public GetReportPropertyBagResponse()
        {
        }
        #endregion
    }
}
