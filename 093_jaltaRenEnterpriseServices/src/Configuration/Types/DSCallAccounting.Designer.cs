// The typed DataSet DSCallAccounting (no piece of it and no .xsd survived): the data set that the call accounting
// messages (GetCallAccountingDataResponse, UpdateCallAccountingDataRequest) carry; no caller reads a typed table
// of it, so it declares none.
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlRoot("DSCallAccounting")]
    public partial class DSCallAccounting : DataSet {
        public DSCallAccounting() { this.DataSetName = "DSCallAccounting"; }
        protected DSCallAccounting(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
