/*
 * Response to an IQ data update, with no members of its own, typed for both XML and data contract
 * serialization. Empty builds a new instance on every read, so no two callers share one.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType("UpdateIQDataResponse", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Configuration.Messages")]
    public class UpdateIQDataResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        public static UpdateIQDataResponse Empty
        {
            get { return new UpdateIQDataResponse(); }
        }
    }

}
