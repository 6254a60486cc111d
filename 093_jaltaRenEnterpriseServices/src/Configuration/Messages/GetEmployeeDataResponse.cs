/*
 * Returns employee data as a DSEmployee; the set lives in the Data field of GetDataResponse, and
 * this class only adds a typed view and factory.
 */
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;
using System.Runtime.Serialization;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetEmployeeDataResponse")]
    [KnownType(typeof(jaltaRen.EnterpriseServices.Configuration.Types.DSEmployee))]
    public class GetEmployeeDataResponse : GetDataResponse
    {
        public GetEmployeeDataResponse()
        {
        }

        /// <summary>
        /// If something else stored a different DataSet in the base slot, this getter yields null
        /// instead of throwing.
        /// </summary>
        public new DSEmployee Data
        {
            get { return base.Data as DSEmployee; }
            set { base.Data = value; }
        }
        public override void CreateDataSet()
        {
            DSEmployee data = new DSEmployee();
            Data = data;
        }
    }
}
