using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Represents a web service call to check if a sync stamp exists,
    /// and if not, add the sync stamp.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class SetSyncStampRequest : Request
    {
        /// <summary>
        /// This constructor is the one XmlSerializer uses, and it creates a random stamp. If the
        /// element is missing from the message, that random Guid remains.
        /// </summary>
        public SetSyncStampRequest()
            : this(Guid.NewGuid())
        {
        }

        public SetSyncStampRequest(Guid aSyncStamp)
        {
            SyncStamp = aSyncStamp;
        }

        public Guid SyncStamp { get; set; }
    }
}
