using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// The default constructor leaves SyncStamp as Guid.Empty. CompareLocally is internal, so
    /// XmlSerializer skips it. It never crosses the wire and is always false after deserialization.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class SyncRequest : Request
    {
        /// <summary>
        /// Default sync request.
        /// </summary>
        public SyncRequest()
        {
        }

        /// <summary>
        /// Sync request that contains a sync stamp.
        /// </summary>
        public SyncRequest(Guid aSyncStamp)
        {
            SyncStamp = aSyncStamp;
        }

        /// <summary>
        /// The guid that represents a version of the current active configuration.
        /// </summary>
        public Guid SyncStamp { get; set; }

        /// <summary>
        /// True if we want to compare sync stamps locally. False to default to 
        /// using the server to compare sync stamps.
        /// </summary>
        internal bool CompareLocally { get; set; }
    }
}
