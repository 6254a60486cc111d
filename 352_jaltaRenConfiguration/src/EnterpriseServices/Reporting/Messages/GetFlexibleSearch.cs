/*
 * Message pair for fetching search and filter criteria. The request has no fields of its own, and
 * the response returns the criteria as tables in a general DataSet.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
    /// <summary>
    /// This request retrieves search/filter criteria for the requested object.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetFlexibleSearchRequest")]
    public class GetFlexibleSearchRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        #region Constructor
        public GetFlexibleSearchRequest()
        {
        }
        #endregion
    }

    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetFlexibleSearchResponse")]
    public class GetFlexibleSearchResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region Variables

        /// <summary>
        /// Starts as an empty DataSet rather than null, so SearchTables can be read or filled
        /// without a null check. As an untyped DataSet, its table layout is not fixed by a schema
        /// here.
        /// </summary>
        private System.Data.DataSet m_data = new System.Data.DataSet();

        #endregion

        public System.Data.DataSet SearchTables
        {
            get { return m_data; }
            set { m_data = value; }
        }

        #region Constructor
        public GetFlexibleSearchResponse()
        {
        }
        #endregion
    }
}
