using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// The parameterless constructor is needed by XmlSerializer to rebuild the request.
    /// </summary>
    [XmlType("UpdateYourSiteDataRequest", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class UpdateYourSiteDataRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Creates an empty request.
        /// </summary>
        public UpdateYourSiteDataRequest()
        {
        }
        /// <summary>
        /// Creates a request with a data set to update.
        /// </summary>
        public UpdateYourSiteDataRequest(DSYourSite aDataChangeSet)
        {
            // A null argument is stored as is, which leaves the same state as the parameterless
            // constructor.
            DataChangeSet = aDataChangeSet;
        }

        /// <summary>
        /// Gets or sets the DataSet to update in the table.
        /// </summary>
        public DSYourSite DataChangeSet { get; set; }
    }
}
