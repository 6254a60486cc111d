using System;
using System.Data;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Types
{
    /// <summary>
    /// The licence violations of the last days as the licence service returns them: one table,
    /// tblLicense_Violation, whose columns come from the stored procedure's result merged into it.
    /// </summary>
    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlRoot("DSLicenseViolation")]
    public partial class DSLicenseViolation : DataSet
    {
        public DSLicenseViolation()
        {
            DataSetName = "DSLicenseViolation";
            Tables.Add("tblLicense_Violation");
        }

        public DataTable tblLicense_Violation { get { return Tables["tblLicense_Violation"]; } }
    }
}
