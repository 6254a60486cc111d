/*
 * Response carrying a sync stamp as a Guid, built the same way as GetSyncStampResponse.
 */
using System;
using jaltaRen.EnterpriseServices.Messages;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{

    /// <summary>
    /// Get the Sync Stamp
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class SetSyncStampResponse : Response
    {
        /// <summary>
        /// The parameterless form leaves SyncStamp at Guid.Empty and lets XmlSerializer create the
        /// object.
        /// </summary>
        public SetSyncStampResponse(): base()
        {
        }


        public SetSyncStampResponse(Guid aSyncStamp)
        {
            SyncStamp = aSyncStamp;
        }

        public Guid SyncStamp { get; set; }
    }

}
