/*
 * Binds the generic sync response to DSYourSite, so the inherited ConvertToDataSet returns a
 * DSYourSite. Both constructors only forward to SyncResponse, and the byte array holds the
 * compressed YourSite data.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Framework.Common.SerializationServices;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class SyncYourSiteResponse : SyncResponse<DSYourSite>
    {
        public SyncYourSiteResponse()
        {
        }

        public SyncYourSiteResponse(byte[] aYourSite, DateTime aTimeStamp)
            : base(aYourSite, aTimeStamp)
        {
        }
    }
}
