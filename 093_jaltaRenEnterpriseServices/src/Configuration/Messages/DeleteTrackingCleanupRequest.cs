/*
 * XML-serialized request message carrying only a count of days for a tracking cleanup.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType("DeleteTrackingCleanupRequest", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class DeleteTrackingCleanupRequest
    {
        public DeleteTrackingCleanupRequest()
        {
        }

        /// <summary>
        /// Defaults to zero, and no range check is made here.
        /// </summary>
        public Int32 NumberOfDaysToDelete { get; set; }


    }
}
