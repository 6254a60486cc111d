/*
 * Typed reply for schedule data, keeping a DSSchedule in the base Data field and offering a typed
 * property and factory.
 */
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;
using System.Runtime.Serialization;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetScheduleDataResponse")]
    [KnownType(typeof(jaltaRen.EnterpriseServices.Configuration.Types.DSSchedule))]
    public class GetScheduleDataResponse : GetDataResponse
    {
        public GetScheduleDataResponse()
        {
        }

        public new DSSchedule Data
        {
            get { return base.Data as DSSchedule; }
            set { base.Data = value; }
        }
        /// <summary>
        /// Assigning through the hiding setter lands in base.Data, so a later base Copy(true)
        /// copies this DSSchedule.
        /// </summary>
        public override void CreateDataSet()
        {
            DSSchedule data = new DSSchedule();
            Data = data;
        }
    }
}
