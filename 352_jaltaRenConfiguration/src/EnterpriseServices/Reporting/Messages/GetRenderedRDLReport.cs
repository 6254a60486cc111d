namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
    /// <summary>
    /// Request for one rendered report, located by file name and path.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetRenderedRDLReportRequest")]
    public class GetRenderedRDLReportRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        private string fileName;
        /// <summary>
        /// Parameterless constructor kept alongside the one-argument form so XmlSerializer can
        /// still create the message.
        /// </summary>
        public GetRenderedRDLReportRequest() { }
        public GetRenderedRDLReportRequest(string file)
        {
            // Goes through the property, so any logic later added to the setter also applies here.
            FileName = file;
        }
        /// <summary>
        /// Gets or sets the report file name & path to the report being rendered.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
    }

    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetRenderedRDLReportResponse")]
    public class GetRenderedRDLReportResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// The whole file travels inline as bytes; null when nothing was loaded.
        /// </summary>
        private byte[] fileStream;
        /// <summary>
        /// Gets or sets the report file stream as a byte array
        /// </summary>
        public byte[] RDLFileStream
        {
            get { return fileStream; }
            set { fileStream = value; }
        }
    }
}
