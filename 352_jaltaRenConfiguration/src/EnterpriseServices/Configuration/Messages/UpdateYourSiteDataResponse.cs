/*
 * Response to a YourSite data update, with no members of its own. Empty builds a new instance on
 * every read instead of returning a shared one, so callers may change it.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType("UpdateYourSiteDataResponse", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class UpdateYourSiteDataResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        public static UpdateYourSiteDataResponse Empty
        {
            get { return new UpdateYourSiteDataResponse(); }
        }
    }
}
