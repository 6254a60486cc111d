using System;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// This class is used to get a sync type with the server
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class SyncRequest : Request
    {
        /// <summary>
        /// The default leaves SyncStamp as Guid.Empty.
        /// </summary>
        public SyncRequest()
        {
            //default constructor
        }

        public SyncRequest(Guid aSyncStamp)
        {
            SyncStamp = aSyncStamp;
        }

        public Guid SyncStamp { get; set; }

        /// <summary>
        /// Internal, so XmlSerializer does not serialize it and the flag never reaches the server.
        /// </summary>
        internal bool CompareLocally { get; set; }
    }
}
