/*
 * Typed reply for IQ data: a DSIQ is stored in the Data slot of GetDataResponse and read back
 * through a property that hides the base one.
 */
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;
using System.Runtime.Serialization;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetIQDataResponse")]
    [KnownType(typeof(jaltaRen.EnterpriseServices.Configuration.Types.DSIQ))]
    public class GetIQDataResponse : GetDataResponse
    {
        public GetIQDataResponse()
        {
        }

        public new DSIQ Data
        {
            get { return base.Data as DSIQ; }
            set { base.Data = value; }
        }
        /// <summary>
        /// Overrides the base factory so the new set is a DSIQ and the typed getter finds it.
        /// </summary>
        public override void CreateDataSet()
        {
            DSIQ data = new DSIQ();
            Data = data;
        }
    }
}
