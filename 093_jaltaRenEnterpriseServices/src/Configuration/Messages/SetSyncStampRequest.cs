/*
 * Request that carries a sync stamp for the service to store.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{

    /// <summary>
    /// Sets the Sync Stamp
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class SetSyncStampRequest : Request
    {

        /// <summary>
        /// With no argument a fresh random Guid is used, so each default-built request carries a
        /// different stamp unless it is overwritten.
        /// </summary>
        public SetSyncStampRequest()
            : this(Guid.NewGuid())
        {
        }

        public SetSyncStampRequest(Guid aSyncStamp)
        {
            SyncStamp = aSyncStamp;
        }

        public Guid SyncStamp { get; set;}

    }

}
