/*
 * Typed schedule response: a DSSchedule is held in the DataSet field of GetDataResponse and
 * exposed through a hiding Data property. CreateDataSet stores a new, empty DSSchedule there.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetScheduleDataResponse")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSSchedule))]
    public class GetScheduleDataResponse : GetDataResponse
    {
        /// <summary>
        /// Data
        /// </summary>
        public global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSSchedule Data
        {
            get {
                // Code holding this object as a GetDataResponse reaches the base Data and sees an
                // untyped DataSet; this cast gives null for any value that is not a DSSchedule.
                return base.Data as global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSSchedule;
            }
            set {
                base.Data = value;
            }
        }

        
        public override void CreateDataSet()
        {
            Data = new DSSchedule();
        }
    }
}
