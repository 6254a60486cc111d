/*
 * Response message that returns a sync stamp Guid. The parameterless constructor leaves SyncStamp
 * as Guid.Empty and gives XmlSerializer the public constructor it needs to create the object.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class SetSyncStampResponse : Response
    {
        public SetSyncStampResponse()
        {
        }

        public SetSyncStampResponse(Guid aSyncStamp)
        {
            SyncStamp = aSyncStamp;
        }

        public Guid SyncStamp { get; set; }
    }
}
