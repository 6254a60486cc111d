/*
 * Response message for the tracking cleanup that adds no members of its own, so any outcome
 * travels in the inherited configuration Response base.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Marked for binary, XML and data-contract serialization alike.
    /// </summary>
    [Serializable]
    [XmlType("DeleteTrackingCleanupResponse",
        Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    [System.Runtime.Serialization.DataContract]
    public class DeleteTrackingCleanupResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        public DeleteTrackingCleanupResponse()
        {
        }
    }
}
