/*
 * Request and response for processing queued reports in batches. The request caps how many reports
 * to take, and the response returns the results as a DSReportProcessing dataset.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
    /// <summary>
    /// Gets the reports awaiting to be generated.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GenerateReportsByPriorityRequest")]
    public class GenerateReportsByPriorityRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        // Variables
        private int m_numberToProcess = 5; //allow 5 as default.

        #region Constructor
        public GenerateReportsByPriorityRequest()
        {
        }
        #endregion
        /// <summary>
        /// The field initializer gives 5. XmlSerializer only assigns elements that are present, so
        /// a message without NumberToProcess also keeps 5. Zero or negative values are accepted as
        /// given.
        /// </summary>
        public int NumberToProcess
        {
            get { return m_numberToProcess; }
            set { m_numberToProcess = value; }
        }
    }
    /// <summary>
    /// Handles the generation for the listed reports.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GenerateReportsByPriorityResponse")]
    public class GenerateReportsByPriorityResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Null until assigned, because the constructor does not create a dataset.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReportProcessing ReportProcessingDataSet { get; set; }
        #region Constructor
        public GenerateReportsByPriorityResponse()
        {
        }
        #endregion
    }
}
