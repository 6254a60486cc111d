/*
 * Response returning card designs as a DSMonitorCardDesign in an auto-property that stays null
 * until set. Unlike the typed GetDataResponse subclasses, it derives straight from Response, so it
 * has no CreateDataSet, Copy or cache flags.
 */
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// LoadCardDesignsResponse
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "LoadCardDesignsResponse")]
    public class LoadCardDesignsResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// CardDesignData
        /// </summary>
        public DSMonitorCardDesign CardDesignData
        {
            get; 
            set;
        }
    }
}
