/*
 * Stores and reads an employee's exchange role settings through stored procedures on the
 * connection held in the inherited _objCNN field. AddNew and Update build parameter arrays and
 * hand them to DataUtilities helpers. PublicFolderNameIsUse asks the database whether a folder
 * name is already in use for an employee. getStoredProc supplies the procedure names for the
 * inherited delete and lookup operations.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace jaltaRen.Configuration.Data
{
public class EmployeeExchangeRole : BaseDeviceData
{
    /// <summary>
    /// These shared names keep AddNew, Update and PublicFolderNameIsUse sending the same argument
    /// names to their procedures.
    /// </summary>
    private const string SPROC_PARAM_BACKOFFICE_URL = "@BackOfficeURL";
    private const string SPROC_PARAM_EMPLOYEE = "@EmployeeID";

    public EmployeeExchangeRole(string vstrConnString)
        : base(vstrConnString)
    {
    }
    /// <summary>
    /// A new row gets only the back office URL and the employee; the public folder name is set
    /// later through Update. The Guid returned is whatever ExecuteSprocAddNew reports for the
    /// insert.
    /// </summary>
    public Guid AddNew(string vstrBackOfficeURL, Guid vintEmployeeID)
    {
        // set parameters
        SqlParameter[] colParms = new SqlParameter[] { new(SPROC_PARAM_BACKOFFICE_URL, vstrBackOfficeURL), new(SPROC_PARAM_EMPLOYEE, vintEmployeeID) };

        // execute
        return DataUtilities.ExecuteSprocAddNew("legacy_proc_Config_AddEmployeeExchangeRole", _objCNN, colParms);

    }
    /// <summary>
    /// Sends the row key together with the full set of values, including the public folder name
    /// that AddNew does not take.
    /// </summary>
    public void Update(string vstrBackOfficeURL, string vstrPublicFolderName, Guid vintID, Guid vintEmployeeID)
    {
        // set parameters
        SqlParameter[] colParms = new SqlParameter[] { new("@ID", vintID), new(SPROC_PARAM_BACKOFFICE_URL, vstrBackOfficeURL), new("@PublicFolderName", vstrPublicFolderName), new(SPROC_PARAM_EMPLOYEE, vintEmployeeID) };

        // execute
        DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_UpdateEmployeeExchangeRole", ref _objCNN, colParms);

    }

    /// <summary>
    /// Only Delete, getAll and getIndividual are mapped here. Any other value leaves strReturn at
    /// its default, so the method returns null.
    /// </summary>
    protected override string getStoredProc(enuStoredProcName vintStoredProc)
    {
        string strReturn = default;
        switch (vintStoredProc)
        {
            case enuStoredProcName.Delete:
                strReturn = "legacy_proc_Config_DeleteEmployeeExchangeRole";
                break;
            case enuStoredProcName.getAll:
                strReturn = "legacy_proc_Config_getAllExchangeRoles";
                break;
            case enuStoredProcName.getIndividual:
                strReturn = "legacy_proc_Config_getEmployeeExchangeAttributes";
                break;
        }
        return strReturn;
    }
    public int PublicFolderNameIsUse(Guid FKEmployee, string sFolderName)
    {
        // set parameters
        SqlParameter prmUserInfo = new SqlParameter(SPROC_PARAM_EMPLOYEE, SqlDbType.UniqueIdentifier)
        { Value = FKEmployee };
        // Both parameters are given explicit SQL types rather than having the type inferred from
        // the value. The integer returned is the one ExecuteSprocWithReturnValue yields for the
        // folder check.
        SqlParameter prmFolderName = new("@FolderName", SqlDbType.NVarChar)
        { Value = sFolderName };

        // execute
        return DataUtilities.ExecuteSprocWithReturnValue("legacy_proc_Config_PublicFolderAlreadyExists", _objCNN, prmUserInfo, prmFolderName);

    }
}
}
