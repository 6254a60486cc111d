/*
 * Response that returns a sync stamp as a Guid.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{

    /// <summary>
    /// Get the Sync Stamp
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class GetSyncStampResponse : Response
    {

        /// <summary>
        /// XmlSerializer needs this parameterless form, and it leaves SyncStamp at Guid.Empty until
        /// set.
        /// </summary>
        public GetSyncStampResponse(): base()
        {
        }
        /// <summary>
        /// Used when the stamp is already known.
        /// </summary>
        public GetSyncStampResponse(Guid aSyncStamp)
        {
            SyncStamp = aSyncStamp;
        }
        public Guid SyncStamp { get; set; }
    
    }

}
