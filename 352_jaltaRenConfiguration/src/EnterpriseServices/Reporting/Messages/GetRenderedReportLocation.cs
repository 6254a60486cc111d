namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
    /// <summary>
    /// This class wraps the logic for obtaining the location where an rendered report
    /// exists on the server.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetRenderedReportLocationRequest")]
    public class GetRenderedReportLocationRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        // private variables
        private int m_RenderType;

        /// <summary>
        /// Gets or sets a property for:  The type of render request
        /// </summary>
        public int RenderType
        {
            // An untyped int; the meaning of each render type value is not defined by this class.
            get { return m_RenderType; }
            set { m_RenderType = value; }
        }
    }
    /// <summary>
    /// This class contains the properties returned by a GetRenderedReportLocationRequest.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetRenderedReportLocationResponse")]
    public class GetRenderedReportLocationResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Null until the handler sets a location.
        /// </summary>
        private string m_destination;
        /// <summary>
        /// Gets or sets a property for: The location of the report.
        /// </summary>
        public string Destination
        {
            // A string location; its format is not checked here.
            get { return m_destination; }
            set { m_destination = value; }
        }

    }
}
