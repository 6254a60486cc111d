/*
 * Typed reply for YourSite data: a DSYourSite sits in the base Data slot, and this class adds a
 * typed accessor and factory.
 */
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;
using System.Runtime.Serialization;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetYourSiteDataResponse")]
    [KnownType(typeof(jaltaRen.EnterpriseServices.Configuration.Types.DSYourSite))]
    public class GetYourSiteDataResponse : GetDataResponse
    {
        public GetYourSiteDataResponse()
        {
        }

        public new DSYourSite Data
        {
            get { return base.Data as DSYourSite; }
            set { base.Data = value; }
        }
        /// <summary>
        /// Overrides the base factory, which would create a plain DataSet that the typed getter
        /// reads as null.
        /// </summary>
        public override void CreateDataSet()
        {
            DSYourSite data = new DSYourSite();
            Data = data;
        }
    }
}
