/*
 * Typed employee response: the DSEmployee lives in the base class's DataSet field, and this Data
 * property hides the base one to give it the DSEmployee type. CreateDataSet fills that field with
 * a new, empty DSEmployee.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    using jaltaRen.Configuration.EnterpriseServices.Messages;
    using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

    /// <summary>
    /// GetEmployeeDataResponse
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetEmployeeDataResponse")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSEmployee))]
    public class GetEmployeeDataResponse : GetDataResponse
    {
        /// <summary>
        /// Data
        /// </summary>
        public global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSEmployee Data
        {
            get {
                // The as cast yields null, not an exception, when the stored DataSet is null or of
                // another type.
                return base.Data as global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSEmployee;
            }
            set {
                base.Data = value;
            }
        }
        
        public override void CreateDataSet()
        {
            Data = new DSEmployee();
        }
    }
}
