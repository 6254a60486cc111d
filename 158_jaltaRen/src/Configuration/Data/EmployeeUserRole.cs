/*
 * Saves and reads an employee's login account: user name, password, real-time site, security role,
 * mail server and printing options. All of this goes through stored procedures on the inherited
 * connection. AddNew and Update turn empty optional values into database nulls before calling
 * DataUtilities. getIndividualUserRoleByUserRoleID fills a DataTable through its own adapter.
 * ValidateUserIsNameUnique reads an output flag set by its procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace jaltaRen.Configuration.Data
{
public class EmployeeUserRole : BaseDeviceData
{
    private const string SPROC_PARAM_LOGIN_USER_NAME = "@LoginUserName";
    private const string SPROC_PARAM_PASSWORD = "@Password";
    private const string SPROC_PARAM_REALTIME_NODE = "@RealTimeNode";
    private const string SPROC_PARAM_SECURITY_ROLE = "@SecurityRole";
    private const string SPROC_PARAM_EMPLOYEE = "@Employee";

    public EmployeeUserRole(string vstrConnString)
        : base(vstrConnString)
    {
    }

    /// <summary>
    /// Guid.Empty for the real-time site is sent as DBNull, and so is a null or empty mail server;
    /// for example, MailServer "" is stored as NULL. PreferredPrinter is passed through unchanged
    /// here.
    /// </summary>
    public void Update(Guid vintID, string vstrLoginUserName, string vstrPassword, Guid vintRealTimeSite, Guid vintSecurityRole, Guid vintEmployee, string MailServer, string PreferredPrinter, bool PrintLocal, bool UseEmpEmailForReportDistribution)
    {
        // set parameters
        SqlParameter[] colParms = new SqlParameter[] {
            new SqlParameter("@ID", vintID),
            new SqlParameter(SPROC_PARAM_LOGIN_USER_NAME, vstrLoginUserName),
            new SqlParameter(SPROC_PARAM_PASSWORD, vstrPassword),
            new SqlParameter("@RealTimeSite", vintRealTimeSite.Equals(Guid.Empty) ? (object)DBNull.Value : vintRealTimeSite),
            new SqlParameter(SPROC_PARAM_SECURITY_ROLE, vintSecurityRole),
            new SqlParameter(SPROC_PARAM_EMPLOYEE, vintEmployee),
            new SqlParameter("@MailServer", string.IsNullOrEmpty(MailServer) ? (object)DBNull.Value : MailServer),
            new SqlParameter("@PreferredPrinter",PreferredPrinter),
            new SqlParameter("@PrintLocal",PrintLocal),
            new SqlParameter("@UseEmpEmailForReportDistribution",UseEmpEmailForReportDistribution)

        };

        // execute
        DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_UpdateEmployeeUserRole", ref _objCNN, colParms);

    }

    /// <summary>
    /// Builds the adapter and command by hand instead of using a DataUtilities helper, and fills a
    /// table named "Individual". The method returns the table when it has at least one row and null
    /// otherwise, so callers must test for null rather than for an empty table.
    /// </summary>
    public DataTable getIndividualUserRoleByUserRoleID(Guid vintID)
    {
        DataTable buff;

        // define parameters
        SqlParameter ParamAlarmID;
        DataTable objAll = new("Individual");

        // instantiate data adapter
        _objDA = new SqlDataAdapter();

        // set up Get Individual stored procedure
        SqlCommand cmdIndividual = new();
        cmdIndividual.CommandText = "legacy_proc_Config_getIndividualUserRole";

        // set command type
        cmdIndividual.CommandType = CommandType.StoredProcedure;
        // The command uses the inherited connection; Fill opens and closes it itself when it is
        // closed.
        cmdIndividual.Connection = _objCNN;

        // data input params
        ParamAlarmID = cmdIndividual.Parameters.Add("@ID", SqlDbType.UniqueIdentifier);
        ParamAlarmID.Value = vintID;

        // set select command
        _objDA.SelectCommand = cmdIndividual;

        // fil the data set
        _objDA.Fill(objAll);
        cmdIndividual = null;
        // _objDA is an inherited field; clearing it leaves no adapter held on the object after the
        // call.
        _objDA = null;

        if (objAll.Rows.Count > 0)
            buff = objAll;
        else
            buff = null;

        return buff;
    }


    /// <summary>
    /// Uses the same null rules as Update and also sends a null PreferredPrinter as DBNull. The new
    /// key comes back from ExecuteSprocAddNew.
    /// </summary>
    public Guid AddNew(string vstrLoginUserName, string vstrPassword, Guid vintRealTimeSite, Guid vintSecurityRole, Guid vintEmployee, string MailServer, string PreferredPrinter, bool PrintLocal, bool UseEmpEmailForReportDistribution)
    {
        // set parameters
        SqlParameter[] colParms = new SqlParameter[] { new SqlParameter(SPROC_PARAM_PASSWORD, vstrPassword), new SqlParameter(SPROC_PARAM_LOGIN_USER_NAME, vstrLoginUserName), new SqlParameter("@RealTimeSite", vintRealTimeSite.Equals(Guid.Empty) ? (object)DBNull.Value : vintRealTimeSite), new SqlParameter(SPROC_PARAM_SECURITY_ROLE, vintSecurityRole), new SqlParameter(SPROC_PARAM_EMPLOYEE, vintEmployee), new SqlParameter("@MailServer", string.IsNullOrEmpty(MailServer) ? (object)DBNull.Value : MailServer), new SqlParameter("@PreferredPrinter", PreferredPrinter is null ? (object)DBNull.Value : PreferredPrinter), new SqlParameter("@PrintLocal", PrintLocal), new SqlParameter("@UseEmpEmailForReportDistribution", UseEmpEmailForReportDistribution) };

        // execute
        return DataUtilities.ExecuteSprocAddNew("legacy_proc_Config_AddEmployeeUserRole", _objCNN, colParms);

    }

    public bool ValidateUserIsNameUnique(string userName, Guid EmployeePkey)
    {
        // set output parameter
        SqlParameter prmExists = new();
        prmExists.ParameterName = "@Exists";
        prmExists.Direction = ParameterDirection.Output;
        prmExists.SqlDbType = SqlDbType.Int;

        // execute sproc
        DataUtilities.ExecuteSprocWithReturnValue("legacy_proc_Config_ValidateUserNameUnique", _objCNN, new SqlParameter("@UserName", userName), new SqlParameter("@EmployeePkey", EmployeePkey), prmExists);

        return (int)prmExists.Value == 0;
    }

    /// <summary>
    /// Only Delete, getAll and getIndividual are mapped; any other value returns null.
    /// </summary>
    protected override string getStoredProc(enuStoredProcName vintStoredProc)
    {
        string strReturn = default;
        switch (vintStoredProc)
        {
            case enuStoredProcName.Delete:
                strReturn = "legacy_proc_Config_DeleteEmployeeUserRole";
                break;
            case enuStoredProcName.getAll:
                strReturn = "legacy_proc_Config_getAllUserAccounts";
                break;
            case enuStoredProcName.getIndividual:
                strReturn = "legacy_proc_Config_getEmployeeUserAttributes";
                break;
        }
        return strReturn;
    }

}
}
