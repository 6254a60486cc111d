using System;
using System.Data;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Types
{
    /// <summary>
    /// The license violations of the last days as the license service reads them
    /// (proc_GetLicenseViolations): one table, tblLicense_Violation, whose columns come with the
    /// rows that are merged in.
    /// </summary>
    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlRoot("DSLicenseViolation")]
    public partial class DSLicenseViolation : DataSet
    {
        public DSLicenseViolation()
        {
            DataSetName = "DSLicenseViolation";
            tblLicense_Violation = new DataTable("tblLicense_Violation");
            Tables.Add(tblLicense_Violation);
        }

        public DataTable tblLicense_Violation { get; private set; }
    }
}
