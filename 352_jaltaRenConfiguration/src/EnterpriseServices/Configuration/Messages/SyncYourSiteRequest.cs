/*
 * Sync request for YourSite data. It adds nothing to SyncRequest, and its Guid constructor passes
 * the caller's stamp to the base class.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class SyncYourSiteRequest : SyncRequest
    {
        public SyncYourSiteRequest()
        {
        }

        public SyncYourSiteRequest(Guid aSyncStamp)
            : base(aSyncStamp)
        {
        }
    }
}
