/*
 * Request for the current sync stamp that carries no fields, so the message type alone tells the
 * service what to do.
 */
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Get the Sync Stamp
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class GetSyncStampRequest : Request
    {

        public GetSyncStampRequest()
        {
        }

    }

}
