/*
 * Response holding one Guid sync stamp; the parameterless constructor, which XML serialization
 * needs, leaves it as Guid.Empty, while the other constructor sets it directly.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// GetSyncStampResponse
    /// </summary>
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class GetSyncStampResponse : Response
    {
        public GetSyncStampResponse()
        {
        }

        public GetSyncStampResponse(Guid aSyncStamp)
        {
            SyncStamp = aSyncStamp;
        }

        public Guid SyncStamp
        {
            get;
            set;
        }
    }
}
