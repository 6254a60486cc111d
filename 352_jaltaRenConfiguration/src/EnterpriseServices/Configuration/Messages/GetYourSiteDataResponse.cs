/*
 * Typed response for DSYourSite data, stored in the base DataSet field and read back with a cast.
 * Its explicit constructor does nothing, so Data stays null until a caller assigns it or calls
 * CreateDataSet.
 */
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetYourSiteDataResponse")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite))]
    public class GetYourSiteDataResponse : GetDataResponse
    {
        public GetYourSiteDataResponse()
        {
        }
        /// <summary>
        /// Data
        /// </summary>
        public global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite Data
        {
            get
            {
                // Gives null if the stored set is null or is not a DSYourSite.
                return base.Data as global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
            }
            set
            {
                base.Data = value;
            }
        }

        public override void CreateDataSet()
        {
            DSYourSite d = new DSYourSite();
            // Assigns through the typed setter, which writes the base field.
            Data = d;
        }
    }
}
